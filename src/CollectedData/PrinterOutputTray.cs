/*
 * Describes one printer output tray, for which the device reports free space rather than fill
 * level. Display text and percentages come from the raw MaxCapacity, RemainingCapacity, Unit and
 * Status fields, with negative capacities treated as markers. CurrentCapacity subtracts remaining
 * space from the maximum to give used space.
 */
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;
using AgentCore.Data.Helpers;

namespace AgentCore.Data.CollectedData
{
    [DataContract(Name = "PrinterOutputTray", Namespace = "Agent")]
    public class PrinterOutputTray
    {
        #region Properties

        [DataMember] public long Id { get; set; }
        [DataMember] public string Description { get; set; }

        [DataMember] public int MaxCapacity { get; set; }

        public string MaxCapacityText
        {
            get
            {
                switch (MaxCapacity)
                {
                    case -2:
                        return "Unknown";
                    case -1:
                        return "Other";
                    default:
                        return $"{MaxCapacity} {UnitText}";
                }
            }
        }

        [DataMember] public int RemainingCapacity { get; set; }

        public string RemainingCapacityText
        {
            get
            {
                switch (RemainingCapacity)
                {
                    case -3:
                        return "Not empty";
                    case -2:
                        return "Unknown";
                    case -1:
                        return "Other";
                    default:
                        return $"{RemainingCapacity} {UnitText}";
                }
            }
        }

        public int RemainingCapacityPercent
        {
            get
            {
                // This measures free space, so MaxCapacity 500 with 120 remaining returns 24. It
                // returns -1 when either value cannot yield a percentage.
                if (MaxCapacity <= 0 || RemainingCapacity < 0)
                    return -1;

                return ((RemainingCapacity*100)/MaxCapacity);

            }
        }

        /// <summary>
        /// Space already used: a MaxCapacity of 500 with 120 remaining gives 380. A negative
        /// MaxCapacity or RemainingCapacity reports 0.
        /// </summary>
        public int CurrentCapacity
        {
            get
            {
                if (MaxCapacity < 0 || RemainingCapacity < 0)
                    return 0;

                return MaxCapacity - RemainingCapacity;
            }
        }
        public string CurrentCapacityText
        {
            get
            {
                // There are no marker cases here, because CurrentCapacity already turns negative
                // inputs into 0, so the text reads as zero used.
                return $"{CurrentCapacity} {UnitText}";
            }
        }
        [DataMember] public int Unit { get; set; }

        public string UnitText
        {
            get
            {
                // Units missing from Identifiers.TrayUnits give an empty string, which leaves the
                // capacity texts with a trailing space.
                if (!Identifiers.TrayUnits.ContainsKey(Unit))
                    return "";

                return Identifiers.TrayUnits[Unit];
            }
        }

        [DataMember] public int Status { get; set; }

        public string StatusText
        {
            get { return Identifiers.SubUnitStatus.Parse(Status); }
        }

        public bool DangerouslyLow
        {
            get
            {
                // Low means little free space remains, so the tray is close to full. An unknown
                // level gives -1, so the result for it depends on InBetween's bounds.
                return RemainingCapacityPercent.InBetween(-1, 10);
            }
        }
        #endregion
    }
}
