/*
 * Carries one printer alert as a serializable data contract: nullable integer codes, a
 * description, a raw time value and the moment it occurred. Four static tables turn the numeric
 * codes into readable names. The record itself holds no logic, and nothing in the class reads the
 * tables, so translating a code is left to whichever caller looks it up. Properties marked
 * DataMember travel under the contract name PrinterAlert in the Agent namespace, while Id stays
 * local.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using log4net;

// ReSharper disable once CheckNamespace
namespace AgentCore.Data.CollectedData
{
    /// <summary>
    /// The explicit Name and Namespace fix the contract's wire identity, so renaming the class or
    /// moving its C# namespace does not change what serialized data is matched against.
    /// </summary>
    [DataContract(Name = "PrinterAlert", Namespace = "Agent")]
    public class PrinterAlert
    {
        #region Variables

        /// <summary>
        /// Id has no DataMember, so the data contract serializer skips it and it comes back as 0
        /// after a round trip; it can only identify the alert on the side that assigned it.
        /// </summary>
        public long Id { get; set; }
       
        #endregion

        #region Properties

        /// <summary>
        /// The codes are nullable so an alert can be sent with fields left unset; null is distinct
        /// from 0, which none of the tables below lists.
        /// </summary>
        [DataMember] public int? AlertIndex { get; set; }
        [DataMember] public int? SeverityLevel { get; set; }
        [DataMember] public int? TrainingLevel { get; set; }
        [DataMember] public int? AlertGroup { get; set; }
        [DataMember] public int? AlertGroupIndex { get; set; }
        [DataMember] public int? AlertLocation { get; set; }
        [DataMember] public int? AlertCode { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public long? AlertTime { get; set; }

        /// <summary>
        /// Unlike the codes, OccuredAt is a non-nullable DateTime, so an alert that never sets it
        /// carries DateTime.MinValue rather than null.
        /// </summary>
        [DataMember] public DateTime OccuredAt { get; set; }

        #endregion

        #region enum

        /// <summary>
        /// Keys are not contiguous and 2 is absent, so looking up an unlisted level with the
        /// indexer throws KeyNotFoundException; callers need ContainsKey or TryGetValue, as the
        /// other CollectedData classes do with their own tables.
        /// </summary>
        public static Dictionary<int, string> SeverityLevelDict = new Dictionary<int, string>
        {
            { 1, "Other" },
            { 3, "Critical" },
            { 4, "Warning" },
            { 5, "WarningBinaryChangeEvent" }
        };

        /// <summary>
        /// Keys run 1 through 7 with no gaps, so any TrainingLevel outside that range has no name.
        /// </summary>
        public static Dictionary<int, string> TrainingLevelDict = new Dictionary<int, string>
        {
            { 1, "Other" },
            { 2, "Unknown" },
            { 3, "Untrained" },
            { 4, "Trained" },
            { 5, "FieldService" },
            { 6, "Management" },
            { 7, "NoInterventionRequired" }
        };

        /// <summary>
        /// Keys 2 and 19 to 29 are absent, and these group numbers reappear as the hundreds part of
        /// most AlertCodeDict keys.
        /// </summary>
        public static Dictionary<int, string> AlertGroupDict = new Dictionary<int, string>
        {
            { 1, "Other" },
            { 3, "hostResourcesMIBStorageTable" },
            { 4, "hostResourcesMIBDeviceTable" },
            { 5, "GeneralPrinter" },
            { 6, "Cover" },
            { 7, "Localization" },
            { 8, "Input" },
            { 9, "Output" },
            { 10, "Marker" },
            { 11, "MarkerSupplies" },
            { 12, "MarkerColorant" },
            { 13, "MediaPath" },
            { 14, "Channel" },
            { 15, "Interpreter" },
            { 16, "ConsoleDisplayBuffer" },
            { 17, "ConsoleLights" },
            { 18, "Alert" },
            { 30, "FinDevice" },
            { 31, "FinSupply" },
            { 32, "FinSupplyMediaInput" },
            { 33, "FinAttribute" }
        };

        /// <summary>
        /// Codes 1 to 38 carry no group prefix. Codes from 501 up equal an AlertGroupDict key times
        /// 100 plus a sequence number, so 1104 falls under group 11, MarkerSupplies, and 807 under
        /// group 8, Input. Within a group the sequence can skip, as 1508 does.
        /// </summary>
        public static Dictionary<int, string> AlertCodeDict = new Dictionary<int, string>
        {
            { 1, "Other" },
            { 2, "Unknown" },
            { 3, "CoverOpen" },
            { 4, "CoverClosed" },
            { 5, "InterlockOpen" },
            { 6, "InterlockClosed" },
            { 7, "ConfigurationChange" },
            { 8, "Jam" },
            { 9, "SubunitMissing" },
            { 10, "SubunitLifeAlmostOver" },
            { 11, "SubunitLifeOver" },
            { 12, "SubunitAlmostEmpty" },
            { 13, "SubunitEmpty" },
            { 14, "SubunitAlmostFull" },
            { 15, "SubunitFull" },
            { 16, "SubunitNearLimit" },
            { 17, "SubunitAtLimit" },
            { 18, "SubunitOpened" },
            { 19, "SubunitClosed" },
            { 20, "SubunitTurnedOn" },
            { 21, "SubnunitTurnedOff" },
            { 22, "SubunitOffline" },
            { 23, "SubunitPowerSaver" },
            { 24, "SubunitWarmup" },
            { 25, "SubunitAdded" },
            { 26, "SubunitRemoved" },
            { 27, "SubunitResourceAdded" },
            { 28, "SubunitResourceRemoved" },
            { 29, "SubunitRecoverableFailure" },
            { 30, "SubunitUnrecoverableFailure" },
            { 31, "SubunitRecoverableStorageError" },
            { 32, "SubunitUnrecoverableStorageError" },
            { 33, "SubunitMotorFailure" },
            { 34, "SubunitMemoryExhausted" },
            { 35, "SubunitUnderTemperature" },
            { 36, "SubunitOverTemperature" },
            { 37, "SubunitTimingFailure" },
            { 38, "SubunitThermistorFailure" },
            { 501, "DoorOpen" },
            { 502, "DoorClosed" },
            { 503, "PowerUp" },
            { 504, "PowerDown" },
            { 505, "PrinterNMSReset" },
            { 506, "PrinterManualReset" },
            { 507, "PrinterReadyToPrint" },
            { 801, "IntputMediaTrayMissing" },
            { 802, "IntputMediaSizeChange" },
            { 803, "IntputMediaWeightChange" },
            { 804, "IntputMediaTypeChange" },
            { 805, "IntputMediaColorChange" },
            { 806, "IntputMediaFormPartsChange" },
            { 807, "IntputMediaSupplyLow" },
            { 808, "IntputMediaSupplyEmpty" },
            { 809, "IntputMediaChangeRequest" },
            { 810, "IntputTrayManualInputRequest" },
            { 811, "IntputTrayPositionFailure" },
            { 812, "IntputTrayElevationFailure" },
            { 813, "InputCannotFeedSizeSelected" },
            { 901, "OutputMediaTrayMissing" },
            { 902, "OutputMediaTrayAlmostFull" },
            { 903, "OutputMediaTrayFull" },
            { 904, "OutputMailboxSelectFailure" },
            { 1001, "MarkerFuserUnderTemperature" },
            { 1002, "MarkerFuserOverTemperature" },
            { 1003, "MarkerFuserTimingFailure" },
            { 1004, "MarkerFuserThemistorFailure" },
            { 1005, "MarkerAdjustingPrintQuality" },
            { 1101, "MarkerTonerEmpty" },
            { 1102, "MarkerInkEmpty" },
            { 1103, "MarkerPrintRibbonEmpty" },
            { 1104, "MarkerTonerAlmostEmpty" },
            { 1105, "MarkerInkAlmostEmpty" },
            { 1106, "MarkerPrintRibbonAlmostEmpty" },
            { 1107, "MarkerWasteTonerReceptacleAlmostFull" },
            { 1108, "MarkerWasteInkReceptacleAlmostFull" },
            { 1109, "MarkerWasteTonerReceptacleFull" },
            { 1110, "MarkerWasteIncReceptacleFull" },
            { 1111, "MarkerOpcLifeAlmostOver" },
            { 1112, "MarkerOpcLifeOver" },
            { 1113, "MarkerDeveloperAlmostEmpty" },
            { 1114, "MarkerDeveloperEmpty" },
            { 1115, "MarkerTonerCartridgeMissing" },
            { 1301, "MediaPathMediaTrayMissing" },
            { 1302, "MediaPathMediaTrayAlmostFull" },
            { 1303, "MediaPathMediaTrayFull" },
            { 1304, "MediaPathCannotDuplexMediaSelected" },
            { 1501, "InterpreterMemoryIncrease" },
            { 1502, "InterpreterMemoryDecrease" },
            { 1503, "InterpreterCartridgeAdded" },
            { 1504, "InterpreterCartridgeDeleted" },
            { 1505, "InterpreterResourceAdded" },
            { 1506, "InterpreterResourceDeleted" },
            { 1507, "InterpreterResourceUnavailable" },
            { 1509, "InterpreterComplexPageEncountered" },
            { 1801, "AlertRemovalOfBinaryChangeEntry" }
        };

        #endregion
    }






}
