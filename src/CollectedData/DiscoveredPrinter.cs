/*
 * Data contract for one printer found on the network, carrying its address, raw MAC bytes, SNMP
 * credentials and discovery metadata, plus a pairing type that joins such a printer with its poll
 * result. Both types are plain holders; only the constructors set defaults and only MacAddress
 * derives a value.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using log4net;

namespace AgentCore.Data.CollectedData
{
    [DataContract(Name = "DiscoveredPrinter", Namespace = "Agent")]
    [KnownType(typeof(IPAddress))]
    public class DiscoveredPrinter
    {
        private static readonly ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        [DataMember]
        public bool IsHidden { get; set; }

        [DataMember]
        public long? Id { get; set; }

        [DataMember]
        public IPAddress IpAddress { get; set; }

        [DataMember]
        public byte[] MacAddressData { get; set; }

        /// <summary>
        /// Rebuilt from MacAddressData on every read and kept out of the contract, so the byte
        /// array is the only serialized form; null only when the bytes are null.
        /// </summary>
        [IgnoreDataMember]
        public PhysicalAddress MacAddress
        {
            get
            {
                if (MacAddressData != null)
                {
                    return new PhysicalAddress(MacAddressData);
                }

                return null;
            }
        }

        [DataMember]
        public string Community { get; set; }

        [DataMember]
        public string SysObjectId { get; set; }

        [DataMember]
        public string PrinterKey { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public DateTime DiscoveryTime { get; set; }

        [DataMember]
        public long? DiscoveryId { get; set; }

        [DataMember]
        public int SnmpVersion { get; set; }

        [DataMember]
        public string ContextName { get; set; }

        [DataMember]
        public Snmp3AuthProtocol? Snmp3Auth { get; set; }

        [DataMember]
        public Snmp3PrivProtocol? Snmp3Priv { get; set; }

        /// <summary>
        /// Id stays null here; the other constructor supplies one.
        /// </summary>
        public DiscoveredPrinter(IPAddress address, string community)
        {
            Id = null;
            Community = community;
            IpAddress = address;
            // PhysicalAddress.None has no bytes, so a new printer starts with an empty array
            // rather than null, and MacAddress then returns an empty address.
            MacAddressData = PhysicalAddress.None.GetAddressBytes();
            DiscoveryTime = DateTime.MinValue;
        }

        /// <summary>
        /// Runs the address and community constructor first, so every default set there applies
        /// before Id is replaced.
        /// </summary>
        public DiscoveredPrinter(long id, IPAddress address, string community) : this(address, community)
        {
            Id = id;
        }
    }

    // ReSharper disable once InconsistentNaming
    [DataContract(Name = "DiscoveredPrinterWithPoll", Namespace = "Agent")]
    public class DiscoveredPrinterWithPoll
    {
        [DataMember]
        public DiscoveredPrinter DiscoveredPrinter { get; set; }

        [DataMember]
        public PrinterPollResult PolledPrinter { get; set; }

        public DiscoveredPrinterWithPoll(DiscoveredPrinter discovered, PrinterPollResult polled)
        {
            DiscoveredPrinter = discovered;
            PolledPrinter = polled;
        }
    }
}
