/*
 * Lists the SNMPv3 authentication and privacy protocol choices, and the contracts for discovery
 * and poll runs: each has a nullable Id and can be completed; a poll can also be cancelled.
 */
namespace AgentCore.Data.CollectedData
{
    public enum Snmp3AuthProtocol
    {
        /// <summary>
        /// None is the first member, so it is the enum's default (zero) value.
        /// </summary>
        None,
        MD5,
        SHA1
    }

    public enum Snmp3PrivProtocol
    {
        None,
        DES,
        AES
    }

    public interface IDiscovery
    {
        public long? Id {get;set;}
        void Complete();
    }

    public interface IPoll
    {
        public long? Id {get;set;}
        void Complete();
        void Cancel();
    }
}
