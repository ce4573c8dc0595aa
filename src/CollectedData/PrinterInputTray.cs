/*
 * Describes one printer input tray and derives display values from its raw capacity, unit and
 * status numbers. Negative capacities act as markers rather than amounts. The text properties name
 * them, CurrentCapacityPercent maps them to -1, and DangerouslyLow tests that percentage, so the
 * derived values all read from the same few DataMember fields.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;
using AgentCore.Data.Helpers;
using log4net;

namespace AgentCore.Data.CollectedData
{
    [DataContract(Name = "PrinterInputTray", Namespace = "Agent")]
    public class PrinterInputTray
    {
        #region Properties

        [DataMember] public long Id { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public string MediaName { get; set; }

        [DataMember] public int CurrentCapacity { get; set; }

        public string CurrentCapacityText
        {
            get
            {
                // -3 is handled here but not in MaxCapacityText. Any other value, including other
                // negatives, prints as a number followed by the unit name.
                switch (CurrentCapacity)
                {
                    case -3:
                        return "Not empty";
                    case -2:
                        return "Unknown";
                    case -1:
                        return "Other";
                    default:
                        return $"{CurrentCapacity} {UnitText}";
                }
            }
        }

        public int CurrentCapacityPercent
        {
            get
            {
                // A percentage needs a positive maximum and a real amount, so -1 means it cannot
                // be computed. Otherwise integer division truncates: 37 of 250 gives 3700/250 =
                // 14.
                if(MaxCapacity<=0 || CurrentCapacity<0)
                    return -1;

                return ((CurrentCapacity*100)/MaxCapacity);

            }
        }
        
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

        [DataMember] public int Unit { get; set; }

        public string UnitText
        {
            get
            {
                if (!Identifiers.TrayUnits.ContainsKey(Unit))
                    return "";

                return Identifiers.TrayUnits[Unit];
            }
        }

        [DataMember] public int Status { get; set; }
        [DataMember] public int Index { get; set; }

        public string StatusText
        {
            get { return Identifiers.SubUnitStatus.Parse(Status); }
        }

        public bool DangerouslyLow
        {
            get
            {
                // An unknown level yields -1, so whether such a tray counts as low depends on
                // whether InBetween includes its lower bound.
                return CurrentCapacityPercent.InBetween(-1, 10);
            }
        }
        #endregion
    }
}
