/*
 * Translation tables from numeric printer codes to readable labels, and a decoder that turns a
 * sub-unit status bitmask into a comma-separated list of state names. The dictionaries are plain
 * lookups keyed by the code, and a code absent from a table has no entry, so callers must handle a
 * missing key. Parse combines one state read from the low three bits with any of four independent
 * flag bits.
 */
using System;
using System.Collections.Generic;


namespace AgentCore.Data.CollectedData
{
    public class Identifiers
    {
        public static Dictionary<int, string> PrinterTechnology = new Dictionary<int, string>
            {
                { 1 , "Other"},
                { 2 , "Unknown"},
                { 3 , "Electrophotographic LED"},
                { 4 , "Electrophotographic Laser" },
                { 5 , "Electrophotographic Other" },
                { 6 , "Impact Moving Head Dot Matrix - 9 pins" },
                { 7 , "Impact Moving Head Dot Matrix - 24 pins" },
                { 8 , "Impact Moving Head Dot Matrix Other"},
                { 9 , "Impact Moving Head Fully Formed"},
                {10 , "Impact Band"},
                {11 , "Impact Other"},
                {12 , "Inkjet Aqueous"},
                {13 , "Inkjet Solid" },
                {14 , "Inkjet Other" },
                {15 , "Pen"},
                {16 , "Thermal Transfer"},
                {17 , "Thermal Sensitive"},
                {18 , "Thermal Diffusion"},
                {19 , "Thermal Other"},
                {20 , "Electroerosion"},
                {21 , "Electrostatic"},
                {22 , "Photographic Microfiche"},
                {23 , "Photographic Imagesetter"},
                {24 , "Photographic Other"},
                {25 , "Ion Deposition"},
                {26 , "E-Beam"},
                {27 , "Typesetter"},
            };

        /// <summary>
        /// Keys are sparse: only 3, 4, 8, 16 and 17 are present.
        /// </summary>
        public static Dictionary<int, string> TrayUnits = new Dictionary<int, string>
        {
            {3 , "0.0001 in"},
            {4, "micrometers"},
            {8, "sheets"},
            {16, "feet"},
            {17, "meters"}
        };

        public static Dictionary<int, string> CoverStatus = new Dictionary<int, string>
        {
            { 1, "Other" },
            { 3, "Door open" },
            { 4, "Door closed" },
            { 5, "Interlock open" },
            { 6, "Interlock closed" }
        };

        public class SubUnitStatus
        {
            /// <summary>
            /// Values 0x00 to 0x06 share the low three bits and name mutually exclusive
            /// availability states; 0x08 and above are single bits that Parse tests one at a time.
            /// </summary>
            public enum Status
            {
                AvailableAndIdle = 0x00,
                AvailableAndStandby = 0x02,
                AvailableAndActive = 0x04,
                AvailableAndBusy = 0x06,

                UnavailableAndOnRequest = 0x01,
                UnavailableBecauseBroken = 0x03,

                Unknown = 0x05,

                NonCriticalAlerts   = 0x08,
                CriticalAlerts      = 0x10,      // additional status bit

                IntendedStateOffLine = 0x20, // 32

                Transitioning       = 0x40,     // 64
            }

            public static string Parse(int mask)
            {
                var statusBits = new List<string>();

                /* filter out all the important bits (including Critical and NonCritical)*/
                var type = typeof(Status);

                // Masking with 0x07 keeps only the availability field, which Enum.GetName maps to
                // a member name.
                statusBits.Add(Enum.GetName(type , (mask & 0x07)));

                // Each flag is checked on its own, so several can be appended after the state
                // name, always in this fixed order.
                if ((mask & (int)Status.NonCriticalAlerts)  != 0) statusBits.Add(Enum.GetName(type, Status.NonCriticalAlerts));
                if ((mask & (int)Status.CriticalAlerts)     != 0) statusBits.Add(Enum.GetName(type, Status.CriticalAlerts));
                if ((mask & (int)Status.IntendedStateOffLine) != 0) statusBits.Add(Enum.GetName(type, Status.IntendedStateOffLine));
                if ((mask & (int)Status.Transitioning)      != 0) statusBits.Add(Enum.GetName(type, Status.Transitioning));

                // Example: mask 0x16 gives low bits 6 and sets 0x10 but not 0x08, so the result is
                // "AvailableAndBusy, CriticalAlerts".
                return string.Join(", ", statusBits.ToArray());
            }
        }
    }
}
