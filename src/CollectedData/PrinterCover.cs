/*
 * Describes one printer cover and its numeric status, resolving the status to a name through
 * Identifiers.CoverStatus and returning an empty string for codes that table lacks.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace AgentCore.Data.CollectedData
{
    [DataContract(Name = "PrinterCover", Namespace = "Agent")]
    public class PrinterCover
    {
        #region Properties

        [DataMember] public long Id { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public int Status { get; set; }

        public string StatusText
        {
            get
            {
                if (!Identifiers.CoverStatus.ContainsKey(Status))
                    return "";

                return Identifiers.CoverStatus[Status];
            }
        }

        #endregion
    }

}
