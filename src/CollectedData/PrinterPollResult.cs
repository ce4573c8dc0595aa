using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using AgentCore.Data.Helpers;
using Lextm.SharpSnmpLib;

namespace AgentCore.Data.CollectedData
{
    /// <summary>
    /// The contract name and namespace, not the class name, are what the receiver matches on.
    /// Renaming the class is harmless, but changing these strings breaks the exchange. KnownType
    /// lets the serializer accept the IPAddress member.
    /// </summary>
    [DataContract(Name = "PolledPrinter", Namespace = "Agent")]
    [KnownType(typeof (IPAddress))]
    public class PrinterPollResult
    {
        /// <summary>
        /// Null until a stored identity exists; neither constructor sets it.
        /// </summary>
        [DataMember] public long? Id { get; set; }
        [DataMember] public long PrinterId { get; set; }
        /// <summary>
        /// Not marked as a data member, so the poll id stays in this process and a deserialized
        /// copy carries 0.
        /// </summary>
        public long PollId { get; set; }
        /// <summary>
        /// The public constructors reject null here, and the KnownType above lets this member
        /// travel in the contract.
        /// </summary>
        [DataMember] public IPAddress IpAddress { get; set; }

        [DataMember] public string Community { get; set; }
        [DataMember] public string SysObjectId { get; set; }
        [DataMember] public string PrinterKey { get; set; }
        [DataMember] public string SerialNumber { get; set; }
        /// <summary>
        /// PhysicalAddress is kept out of the contract; MacAddressData below carries the same value
        /// as raw bytes.
        /// </summary>
        [IgnoreDataMember] public PhysicalAddress MacAddress { get; set; }

        [DataMember]
        public byte[] MacAddressData
        {
            // Serialized form of MacAddress. A null address travels as null rather than as an
            // empty array.
            get
            {
                if (MacAddress == null)
                    return null;
                return MacAddress.GetAddressBytes();
            }
            set
            {
                // Deserialization sets the address through here, so null is checked before the
                // PhysicalAddress constructor sees it.
                MacAddress = value == null ? null : new PhysicalAddress(value);
            }
        }

        [DataMember] public string[] MacAddresses { get; set; }

        [DataMember] public string Name { get; set; }

        [DataMember] public string Manufacturer { get; set; }
        [DataMember] public bool? IsColor { get; set; }
        [DataMember] public string Model { get; set; }
        [DataMember] public string Firmware { get; set; }
        [DataMember] public string Location { get; set; }

        /// <summary>
        /// Counters stay null unless set, which keeps "no value" apart from a reading of 0.
        /// </summary>
        [DataMember] public long? PrintTotal { get; set; }
        [DataMember] public long? BwTotal { get; set; }
        [DataMember] public long? ColorTotal { get; set; }

        [DataMember] public long? PrintBw { get; set; }
        [DataMember] public long? PrintBwTotal { get; set; }

        [DataMember] public long? PrintColor { get; set; }

        [DataMember] public long? PrintBwImpressions { get; set; }

        [DataMember] public long? PrintColorLevel1 { get; set; }
        [DataMember] public long? PrintColorLevel2 { get; set; }
        [DataMember] public long? PrintColorLevel3 { get; set; }

        [DataMember] public long? PrintImpressionsTotal { get; set; }

        [DataMember] public long? PrintColorTotal { get; set; }

        [DataMember] public long? CopyTotal { get; set; }
        [DataMember] public long? CopyBw { get; set; }
        [DataMember] public long? CopyColor { get; set; }
        [DataMember] public long? FaxTotal { get; set; }
        [DataMember] public long? FaxBw { get; set; }
        /// <summary>
        /// The IncludedInTotals flags are plain bool, so an unset flag reads and serializes as
        /// false, never as unknown.
        /// </summary>
        [DataMember] public bool FaxBwIncludedInTotals { get; set; }
        [DataMember] public long? FaxColor { get; set; }
        [DataMember] public bool FaxColorIncludedInTotals { get; set; }
        [DataMember] public long? ScanTotal { get; set; }
        [DataMember] public long? ScanBw { get; set; }
        [DataMember] public bool ScanBwIncludedInTotals { get; set; }
        [DataMember] public long? ScanColor { get; set; }
        [DataMember] public bool ScanColorIncludedInTotals { get; set; }

        [DataMember] public MeterReading<int> TonerLevelBlack { get; set; }
        [DataMember] public MeterReading<int> TonerLevelCyan { get; set; }
        [DataMember] public MeterReading<int> TonerLevelMagenta { get; set; }
        [DataMember] public MeterReading<int> TonerLevelYellow { get; set; }
        [DataMember] public MeterReading<int> TonerMaxCapacityBlack { get; set; }
        [DataMember] public MeterReading<int> TonerMaxCapacityCyan { get; set; }
        [DataMember] public MeterReading<int> TonerMaxCapacityMagenta { get; set; }
        [DataMember] public MeterReading<int> TonerMaxCapacityYellow { get; set; }
        [DataMember] public MeterReading<int> TonerRemainingPagesBlack { get; set; }
        [DataMember] public MeterReading<int> TonerRemainingPagesCyan { get; set; }
        [DataMember] public MeterReading<int> TonerRemainingPagesMagenta { get; set; }
        [DataMember] public MeterReading<int> TonerRemainingPagesYellow { get; set; }
        
        // 2020-07-15
        // non-canon extensions EWS-A4Life-TotalCount-Val (1.3.6.1.4.1.1602.1.1.1.1.1.26.0)
        [DataMember] public long? LifeCountA4 { get; set; }


        // PrtMarkerLifeCount.0:   1.3.6.1.2.1.43.10.2.1.4.1.1  Engine-total  -  Total pages printed (A4,LTR>=>A4)    DUPLEX+SIMPLEXRASTER
        //                         1.3.6.1.2.1.43.10.2.1.4.1.2  Engine-BW     -  Total pages printed (BW)              BLACK
        //                         1.3.6.1.2.1.43.10.2.1.4.1.3  Engine-Color  -  Total pages printed (color)           CYAN+MAGENTA+YELLOW

        //  PA-simplex-BW    SIMPLEX/ALL/ALL/A4,LTR/BLACK
        //  PA-simplex-Color SIMPLEX/ALL/ALL/A4,LTR/CYAN+MAGENTA+YELLOW
        //  CO-simplex-BW    SIMPLEX/ALL/ALL/ALL/BLACK
        //  CO-simplex-Color SIMPLEX/ALL/ALL/ALL/CYAN+MAGENTA+YELLOW
        [DataMember] public long? DuplexTotal { get; set; }
        [DataMember] public long? DuplexBw { get; set; }
        [DataMember] public long? DuplexColor { get; set; }

        [DataMember] public long? A3PrintTotal { get; set; }
        [DataMember] public long? A3PrintBw { get; set; }
        [DataMember] public bool A3PrintBwIncludedInTotals { get; set; }
        [DataMember] public long? A3PrintColor { get; set; }
        [DataMember] public bool A3PrintColorIncludedInTotals { get; set; }

        // 2020-07-15
        // non-canon extensions EWS-A5A5R-Bw-Val (1.3.6.1.4.1.1602.1.1.1.1.1.27.0)
        [DataMember] public long? A5Total { get; set; }
        // 2020-07-15
        // non-canon extensions EWS-A5A5R-Bw-Val (1.3.6.1.4.1.1602.1.1.1.1.1.27.0)
        [DataMember] public long? A5Bw { get; set; }
        // 2021-04-26 New Canon OID in-lieu of using SupplyLifeCountEssApps
        [DataMember] public long? A5Color { get; set; }
        // 2020-07-15
        // non-canon extensions EWS-A3Life-TotalCount-Val (1.3.6.1.4.1.1602.1.1.1.1.1.28.0)
        [DataMember] public long? LifeCountA3 { get; set; }

        // PrtMarkerLifeCount.0:   1.3.6.1.2.1.43.10.2.1.4.1.1  Engine-total  -  Total pages printed (A3)             DUPLEX+SIMPLEXRASTER
        //                         1.3.6.1.2.1.43.10.2.1.4.1.2  Engine-BW     -  Total pages printed (BW)              BLACK
        //                         1.3.6.1.2.1.43.10.2.1.4.1.3  Engine-Color  -  Total pages printed (color)           CYAN+MAGENTA+YELLOW
        //  PA-simplex-BW    SIMPLEX/ALL/ALL/A3/BLACK
        //  PA-simplex-Color SIMPLEX/ALL/ALL/A3/CYAN+MAGENTA+YELLOW
        [DataMember] public long? A3CopyTotal { get; set; }
        [DataMember] public long? A3CopyBw { get; set; }
        [DataMember] public bool A3CopyBwIncludedInTotals { get; set; }
        [DataMember] public long? A3CopyColor { get; set; }
        [DataMember] public bool A3CopyColorIncludedInTotals { get; set; }

        /// <summary>
        /// Non-nullable, so a result that was never stamped serializes DateTime.MinValue.
        /// </summary>
        [DataMember] public System.DateTime MeterTime { get; set; }

        [DataMember] public int Technology { get; set; }
        /// <summary>
        /// Derived text, excluded from the contract. A code missing from the lookup shows as "N/A".
        /// </summary>
        [IgnoreDataMember] public string TechnologyText => Identifiers.PrinterTechnology.ContainsKey(Technology) ? Identifiers.PrinterTechnology[Technology] : "N/A";
        
        [DataMember] public List<PrinterSupply> Supplies { get; set; }
        [DataMember] public List<PrinterInputTray> InputTrays { get; set; }
        [DataMember] public List<PrinterOutputTray> OutputTrays { get; set; }
        [DataMember] public List<PrinterCover> Covers { get; set; }
        [DataMember] public int SnmpVersion { get; set; }
        /// <summary>
        /// Any throws on a null list. The constructors create every list and the Set methods always
        /// replace them with new lists, so a list is null only if a caller assigns null or the
        /// object is built without running a constructor.
        /// </summary>
        [IgnoreDataMember] public bool SuppliesLow => Supplies.Any(s => s.DangerouslyLow);
        [IgnoreDataMember] public bool InputsLow => InputTrays.Any(t => t.DangerouslyLow);
        [IgnoreDataMember] public bool OutputsLow => OutputTrays.Any(t => t.DangerouslyLow);

        
        /// <summary>
        /// Supplies are tested on Percent, not on the raw Level in the supply's own units.
        /// </summary>
        public bool SuppliesBelow(int percent) => Supplies.Any(s => s.Percent.InBetween(0, percent));
        /// <summary>
        /// Trays are tested on CurrentCapacityPercent, so here the argument is a percentage.
        /// </summary>
        public bool InputsBelow(int percent) => InputTrays.Any(s => s.CurrentCapacityPercent.InBetween(0, percent));

        [DataMember] public List<PrinterAlert> Alerts { get; set; }

        /// <summary>
        /// "Page Count: The total number of pages successfully printed." - from RFC3805
        /// I don't particularly trust what this is in Canons, so use with utmost caution, probably
        /// equivalent to jobs printed or something.
        /// </summary>
        [DataMember] public long? PageCount { get; set; }

        /// <summary>
        /// RFC3805:Power-On Count: The total number of times the machine has been powered on over its lifetime. 
        /// Map To JobMediaSheetsStarted.
        /// </summary>
        [DataMember] public long? PowerOnCount { get; set; }

        /// <summary>
        /// Total uptime of the device. Usefull for sanity checking the counts.
        /// </summary>
        [DataMember] public long? SysUptime { get; set; }

        /// <summary>
        /// RFC2790: Indicates the running status of the overall device. From RFC2790, TimeTicker.
        /// </summary>
        [DataMember] public long? DeviceStatus { get; set; }

        /// <summary>
        /// RFC3805: Printer status: PrinterNoOp = 0. PrinterInit = 1, PrinterIdle = 2, PrinterWarmup = 3,PrinterWait = 4, PrinterPrinting = 5,
        /// PrinterSpecial = 6, PrinterMediaPath = 7, PrinterCoolDown = 8 .
        /// </summary>
        [DataMember] public long? PrinterStatus { get; set; }

        /// <summary>
        /// RFC3805:  Total number of monochrome images sent from any A3-size media input during a Fax Function. 
        /// </summary>
        [DataMember] public long? A3FaxBw { get; set; }

        /// <summary>
        /// Total number of color or mono-2-color images sent from any A3-size media
        /// input during a Fax Function.
        /// </summary>
        [DataMember] public long? A3FaxColor { get; set; }

        /// <summary>
        /// TOTAL NUMBER OF MONO OR 2 COLOR IMAGES SENT FROM ANY A3 SIZE UMEDIA INPUT DURING A SCAN-TO-FAX
        /// FUNCTION.
        /// </summary>
        [DataMember] public long? A3FaxMonoOr2Color { get; set; }

        /// <summary>
        /// TOTAL NUMBER OF MONOCHROME IMAGES SENT FROM ANY A3 SIZE MEDIA INPUT DURING A SCAN FUNCTION.
        /// </summary>
        [DataMember] public long? A3ScanBw { get; set; }

        /// <summary>
        /// TOTAL NUMBER OF COLOR OR MONO-2-COLOR IMAGES SENT FROM ANY A3 SIZE MEDIA INPUT DURING A SCAN FUNCTION.
        /// </summary>
        [DataMember] public long? A3ScanColor { get; set; }

        /// <summary>
        /// TOTAL NUMBER OF MON OR 2 COLOR IMAGES SENT FROM ANY A3 MEDIA INPUT DURING A SCAN FUNCTION.
        /// </summary>
        [DataMember] public long? A3ScanMonoOr2Color { get; set; }

        /// <summary>
        /// TOTAL NUMBER OF MONO OR 2 COLOR IMAGES CREATED FROM ANY A3 MEDIA INPUT DURING A COPY FUNCTION.
        /// </summary>
        [DataMember] public long? A3CopyMonoOr2Color { get; set; }

        /// <summary>
        /// TOTAL NUMBER OF MONO OR 2 COLOR IMAGES CREATED FROM ANY A3 MEDIA INPUT DURING A PRINT FUNCTION.
        /// </summary>
        [DataMember] public long? A3PrintMonoOr2Color { get; set; }

        /// <summary>
        /// TOTAL NUMBER of MONOCHROME IMAGES that were sent from any A4 media input during a Scan Function and
        /// Fax Function simultaneously.
        /// </summary>
        [DataMember] public long? ScanFaxBw { get; set; }

        /// <summary>
        /// TOTAL NUMBER of COLOR or MONO-2-COLOR IMAGES that were sent from any A4 media input during a Scan Function and
        /// Fax Function simultaneously.
        /// </summary>
        [DataMember] public long? ScanFaxColor { get; set; }

        /// <summary>
        /// TOTAL NUMBER of MONO or 2 COLOR IMAGES that were sent from any A4 media input during a Scan Function and
        /// Fax Function simultaneously.
        /// </summary>
        [DataMember] public long? ScanFaxMonoOr2Color { get; set; }

        /// <summary>
        /// TOTAL NUMBER of MONO or 2 COLOR IMAGES created from any A4 media input during a Print Function.
        /// </summary>
        [DataMember] public long? PrintMonoOr2Color { get; set; }


        /// <summary>
        /// TOTAL NUMBER of MONO or 2 COLOR IMAGES created from any A4 media input during a Copy Function.
        /// </summary>
        [DataMember] public long? CopyMonoOr2Color { get; set; }

        /// <summary>
        /// TOTAL NUMBER of MONO or 2 COLOR IMAGES sent from any A4 media input during a Fax Function.
        /// </summary>
        [DataMember] public long? FaxMonoOr2Color { get; set; }

        /// <summary>
        /// TOTAL NUMBER of MONO or 2 COLOR IMAGES sent from any A4 media input during a Scan Function.
        /// </summary>
        [DataMember] public long? ScanMonoOr2Color { get; set; }

        /// <summary>
        /// User-defined counter (via service mode). This is just one of the 6 user-defined counters that currently exist
        /// </summary>
        [DataMember] public long? Custom1Bw { get; set; }
        [DataMember] public long? Custom12Color { get; set; }
        [DataMember] public long? Custom1Color { get; set; }
        [DataMember] public long? Custom1Total { get; set; }

        // User-defined counter (via service mode et l)
        [DataMember] public long? Custom2Bw { get; set; }
        [DataMember] public long? Custom22Color { get; set; }
        [DataMember] public long? Custom2Color { get; set; }
        [DataMember] public long? Custom2Total { get; set; }

        /// <summary>
        /// TOTAL NUMBER of MONO or 2 COLOR DUPLEX IMAGES created from any A3 media input during a Copy and/or Print Function
        /// </summary>
        [DataMember] public long? A3DuplexBw { get; set; }

        /// <summary>
        /// TOTAL NUMBER of COLOR or MONO-2-COLOR DUPLEX IMAGES created from any A3 media input during a Copy and/or Print Function
        /// </summary>
        [DataMember] public long? A3DuplexColor { get; set; }

        /// <summary>
        /// "Page Count: The total number of pages successfully sent by fax."
        /// </summary>
        [DataMember] public long? FaxSent { get; set; }

        /// <summary>
        /// RFC3805: m^2 calculated by width x length for all pages printed by all IO (copy print fax).
        /// </summary>
        [DataMember] public long? PrintedAreaM2 { get; set; }

        /// <summary>
        /// RFC3805: Square inch calculated by width x length for all pages printed by all IO (copy print fax).
        /// </summary>
        [DataMember] public long? PrintedAreaIn2 { get; set; }

        /// <summary>
        /// TOTAL NUMBER of MONO or 2 COLOR SIMPLEX IMAGES created from any A3 media input during a Copy and/or Print Function
        /// </summary>
        [DataMember] public long? A3SimplexBw { get; set; }

        /// <summary>
        /// TOTAL NUMBER of COLOR or MONO-2-COLOR SIMPLEX IMAGES created from any A3 media input during a Copy and/or Print Function
        /// </summary>
        [DataMember] public long? A3SimplexColor { get; set; }

        /// <summary>
        /// TOTAL NUMBER of MONO or 2 COLOR SIMPLEX IMAGES created from any A4 media input during a Copy and/or Print Function
        /// </summary>
        [DataMember] public long? A4SimplexBw { get; set; }

        /// <summary>
        /// TOTAL NUMBER of COLOR or MONO-2-COLOR SIMPLEX IMAGES created from any A4 media input during a Copy and/or Print Function
        /// </summary>
        [DataMember] public long? A4SimplexColor { get; set; }

        /// <summary>
        /// TOTAL NUMBER of MONO or 2 COLOR DUPLEX IMAGES created from any A4 media input during a Copy and/or Print Function
        /// </summary>
        [DataMember] public long? A4DuplexBw { get; set; }

        /// <summary>
        /// TOTAL NUMBER of COLOR or MONO-2-COLOR DUPLEX IMAGES created from any A4 media input during a Copy and/or Print Function
        /// </summary>
        [DataMember] public long? A4DuplexColor { get; set; }

        /// <summary>
        /// Engine total are the figures used to calculate toner level 
        /// Replacement Time Count (Canon SNMP):  Engine-total  -  (A3 Copies)*2 + (A3 Print)*1
        /// PrtMarkerLifeCount.0:   1.3.6.1.2.1.43.10.2.1.4.1.1  Engine-total  -  Total pages printed  DUPLEX+SIMPLEXRASTER          
        /// </summary>
        [DataMember]
        public long? EngineLifecount
        {
            get;
            set;
        }

        /// <summary>
        /// Engine total are the figures used to calculate toner level 
        /// PrtMarkerLifeCount.0:   1.3.6.1.2.1.43.10.2.1.4.1.2  Engine-BW     -  Total pages printed (BW)             BLACK
        /// </summary>
        [DataMember]
        public long? EngineBw
        {
            get;
            set;
        }

        /// <summary>
        /// Engine total are the figures used to calculate toner level 
        ///                        1.3.6.1.2.1.43.10.2.1.4.1.3  Engine-Color  -  Total pages printed (color)          CYAN+MAGENTA+YELLOW
        /// </summary>
        [DataMember]
        public long? EngineColor
        {
            get;
            set;
        }

        /// <summary>
        /// RFC3805: Could be used for Mileage?
        /// 1.3.6.1.4.1.1602.1.11.1.3.1.4.202
        /// Total: Total usage (include Printer Label/RFID Label, If role switching function is set to Off.)
        /// </summary>
        [DataMember] public long? TotalLabelCount { get; set; }

        /// <summary>
        /// RFC3805: Could be used for Mileage?
        /// 1.3.6.1.4.1.1602.1.11.1.3.1.4.205
        /// Travel Meter Total(km):  Total feeding amount
        /// </summary>
        [DataMember] public long? MileageM { get; set; }

        /// <summary>
        /// RFC3805: Could be used for Mileage?
        /// 1.3.6.1.4.1.1602.1.11.1.3.1.4.206
        /// Print Length Total(cm):  Total printing length
        /// </summary>
        [DataMember] public long? MileageCm { get; set; }

        /// <summary>
        /// RFC3805: Could be used for Mileage?
        /// 1.3.6.1.4.1.1602.1.11.1.3.1.4.207 
        /// Used label length(m): Used label length (not including label rolls)
        /// </summary>
        [DataMember] public long? LabelMileageM { get; set; }

        /// <summary>
        /// RFC3805: A4 Total Black and White
        /// Canon EWS-A4-BW-Val1.3.6.1.4.1.1602.1.1.1.1.1.44
        /// </summary>
        [DataMember] public long? A4TotalBw { get; set; }

        /// <summary>
        /// RFC3805: A4 Total Color
        /// Canon EWS-A4-Color-Val    1.3.6.1.4.1.1602.1.1.1.1.1.45
        /// </summary>
        [DataMember] public long? A4TotalColor { get; set; }

        /// <summary>
        /// RFC3805: A3 Total Black and White
        /// Canon EWS-A3-BW-Val    1.3.6.1.4.1.1602.1.1.1.1.1.46
        /// </summary>
        [DataMember] public long? A3TotalBw { get; set; }

        /// <summary>
        /// RFC3805: A3 Total Color
        /// Canon EWS-A3-Color-Val 1.3.6.1.4.1.1602.1.1.1.1.1.47
        /// </summary>
        [DataMember] public long? A3TotalColor { get; set; }

        /// <summary>
        /// Shared setup for the public constructors. Every list starts empty and every toner
        /// reading starts non-null, each on its own two-arc identifier, so code reading a fresh
        /// result need not test them for null.
        /// </summary>
        private PrinterPollResult()
        {
            Alerts = new List<PrinterAlert>();
            Supplies = new List<PrinterSupply>();
            InputTrays = new List<PrinterInputTray>();
            OutputTrays = new List<PrinterOutputTray>();
            Covers = new List<PrinterCover>();
            TonerLevelCyan = new MeterReading<int>(new ObjectIdentifier(new uint[2]));
            TonerLevelMagenta = new MeterReading<int>(new ObjectIdentifier(new uint[2]));
            TonerLevelYellow = new MeterReading<int>(new ObjectIdentifier(new uint[2]));
            TonerLevelBlack = new MeterReading<int>(new ObjectIdentifier(new uint[2]));
            TonerMaxCapacityCyan = new MeterReading<int>(new ObjectIdentifier(new uint[2]));
            TonerMaxCapacityMagenta = new MeterReading<int>(new ObjectIdentifier(new uint[2]));
            TonerMaxCapacityYellow = new MeterReading<int>(new ObjectIdentifier(new uint[2]));
            TonerMaxCapacityBlack = new MeterReading<int>(new ObjectIdentifier(new uint[2]));
            TonerRemainingPagesCyan = new MeterReading<int>(new ObjectIdentifier(new uint[2]));
            TonerRemainingPagesMagenta = new MeterReading<int>(new ObjectIdentifier(new uint[2]));
            TonerRemainingPagesYellow = new MeterReading<int>(new ObjectIdentifier(new uint[2]));
            TonerRemainingPagesBlack = new MeterReading<int>(new ObjectIdentifier(new uint[2]));
        }

        /// <summary>
        /// Both arguments are checked before anything is assigned, so a result never exists without
        /// an address and a community. Id stays null.
        /// </summary>
        public PrinterPollResult(long pollId, long discoveredPrinterId, IPAddress ipAddress, string community) : this()
        {
            if (ipAddress == null)
                throw new System.ArgumentNullException(nameof(ipAddress));
            if (community == null)
                throw new System.ArgumentNullException(nameof(community));

            IpAddress = ipAddress;
            Community = community;
            PollId = pollId;
            PrinterId = discoveredPrinterId;
        }

        /// <summary>
        /// Copy constructor for snmp v3 USM auto-discovery.
        /// </summary>
        public PrinterPollResult(long pollId, long discoveredPrinterId, IPAddress ipAddress, string community, PrinterPollResult src) : this(pollId, discoveredPrinterId, ipAddress, community)
        {
            // Copy for rediscovery. The poll id, printer id, address and community come from the
            // arguments. Identity, counters, toner readings, IncludedInTotals flags, Technology
            // and MeterTime come from src. A null src throws NullReferenceException here, after
            // the argument checks have passed. Several members are not copied and keep the
            // defaults from this(): Id, SnmpVersion, the supply, tray, cover and alert lists,
            // PageCount, PowerOnCount, SysUptime, DeviceStatus and PrinterStatus. The same holds
            // for the impressions, colour-level, mono-or-2-colour, custom, A3 fax, A3 scan,
            // scan-fax, A3 duplex and FaxSent counters. A new property has to be added here to
            // survive rediscovery.
            SysObjectId = src.SysObjectId;
            PrinterKey = src.PrinterKey;
            SerialNumber = src.SerialNumber;
            // Reference assignment: the PhysicalAddress and the MacAddresses array are the same
            // objects as in src, so changing the array's elements changes both results.
            MacAddress = src.MacAddress;
            MacAddresses = src.MacAddresses;
            Name = src.Name;
            Manufacturer = src.Manufacturer;
            IsColor = src.IsColor;
            Model = src.Model;
            Firmware = src.Firmware;
            Location = src.Location;

            BwTotal = src.BwTotal;
            ColorTotal = src.ColorTotal;
            PrintTotal = src.PrintTotal;

            PrintBw = src.PrintBw;
            PrintBwTotal = src.PrintBwTotal;

            PrintColor = src.PrintColor;

            PrintColorTotal = src.PrintColorTotal;

            CopyTotal = src.CopyTotal;
            CopyBw = src.CopyBw;
            CopyColor = src.CopyColor;
            FaxTotal = src.FaxTotal;
            FaxBw = src.FaxBw;
            FaxColor = src.FaxColor;
            ScanTotal = src.ScanTotal;
            ScanBw = src.ScanBw;
            ScanColor = src.ScanColor;
            // These replace the readings made by the private constructor; those fresh ones are
            // dropped.
            TonerLevelBlack = src.TonerLevelBlack;
            TonerLevelCyan  = src.TonerLevelCyan;
            TonerLevelMagenta = src.TonerLevelMagenta;
            TonerLevelYellow = src.TonerLevelYellow;
            TonerMaxCapacityBlack = src.TonerMaxCapacityBlack;
            TonerMaxCapacityCyan = src.TonerMaxCapacityCyan;
            TonerMaxCapacityMagenta = src.TonerMaxCapacityMagenta;
            TonerMaxCapacityYellow = src.TonerMaxCapacityYellow;
            TonerRemainingPagesBlack = src.TonerRemainingPagesBlack;
            TonerRemainingPagesCyan = src.TonerRemainingPagesCyan;
            TonerRemainingPagesMagenta = src.TonerRemainingPagesMagenta;
            TonerRemainingPagesYellow = src.TonerRemainingPagesYellow;
            LifeCountA4 = src.LifeCountA4;
            DuplexTotal = src.DuplexTotal;
            DuplexBw = src.DuplexBw;
            DuplexColor = src.DuplexColor;
            A3PrintTotal = src.A3PrintTotal;
            A3PrintBw = src.A3PrintBw;
            A3PrintColor = src.A3PrintColor;
            A5Total = src.A5Total;
            A5Bw = src.A5Bw;
            A5Color = src.A5Color;
            LifeCountA3 = src.LifeCountA3;
            A3CopyTotal = src.A3CopyTotal;
            A3CopyBw = src.A3CopyBw;
            A3CopyColor = src.A3CopyColor;
            // Technology and MeterTime are non-nullable, so an unset src passes on 0 and
            // DateTime.MinValue as they are.
            Technology = src.Technology;
            MeterTime = src.MeterTime;
            A3CopyBwIncludedInTotals = src.A3CopyBwIncludedInTotals;
            A3CopyColorIncludedInTotals = src.A3CopyColorIncludedInTotals;
            A3PrintBwIncludedInTotals = src.A3PrintBwIncludedInTotals;
            A3PrintColorIncludedInTotals = src.A3PrintColorIncludedInTotals;
            FaxBwIncludedInTotals = src.FaxBwIncludedInTotals;
            FaxColorIncludedInTotals = src.FaxColorIncludedInTotals;
            ScanBwIncludedInTotals = src.ScanBwIncludedInTotals;
            ScanColorIncludedInTotals = src.ScanColorIncludedInTotals;
            EngineLifecount = src.EngineLifecount;
            EngineBw = src.EngineBw;
            EngineColor = src.EngineColor;
            PrintedAreaM2 = src.PrintedAreaM2;
            PrintedAreaIn2 = src.PrintedAreaIn2;
            A3SimplexBw = src.A3SimplexBw;
            A3SimplexColor = src.A3SimplexColor;
            A4SimplexBw = src.A4SimplexBw;
            A4SimplexColor = src.A4SimplexColor;
            A4DuplexBw = src.A4DuplexBw;
            A4DuplexColor = src.A4DuplexColor;
            TotalLabelCount = src.TotalLabelCount;
            MileageM = src.MileageM;
            MileageCm = src.MileageCm;
            LabelMileageM = src.LabelMileageM;
            A4TotalBw = src.A4TotalBw;
            A4TotalColor = src.A4TotalColor;
            A3TotalBw = src.A3TotalBw;
            A3TotalColor = src.A3TotalColor;
        }

        /// <summary>
        /// Copies into a new list, so later changes to the caller's sequence do not reach this
        /// result; the items themselves are shared. A null argument makes the List constructor
        /// throw ArgumentNullException.
        /// </summary>
        public void SetSupplies(IEnumerable<PrinterSupply> supplies)
        {
            Supplies = new List<PrinterSupply>(supplies);
        }

        /// <summary>
        /// Same copy rule as SetSupplies: a new list, shared items, and ArgumentNullException on
        /// null.
        /// </summary>
        public void SetInputTrays(IEnumerable<PrinterInputTray> trays)
        {
            InputTrays = new List<PrinterInputTray>(trays);
        }

        /// <summary>
        /// Same copy rule as SetSupplies.
        /// </summary>
        public void SetCovers(IEnumerable<PrinterCover> cover)
        {
            Covers = new List<PrinterCover>(cover);
        }

        /// <summary>
        /// Same copy rule as SetSupplies.
        /// </summary>
        public void SetOutputTrays(IEnumerable<PrinterOutputTray> trays)
        {
            OutputTrays = new List<PrinterOutputTray>(trays);
        }
    }

    /// <summary>
    /// Represents the result of getting supply information (usually toner or ink) for a specific printer.
    /// </summary>
    [DataContract(Name = "PrinterSupply", Namespace = "Agent")]
    public class PrinterSupply
    {
        /// <summary>
        /// Represents the PrtMarkerSupplies Information
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// An integer uniquely identifying the MIB row that makes up this supply (PrtMarkerSuppliesIndex)
        /// </summary>
        [DataMember]
        public int Index { get; set; }

        /// <summary>
        /// An integer uniquely identifying the MarkerIndex related to this row (PrtMarkerSuppliesMarkerIndex)
        /// </summary>
        [DataMember]
        public int MarkerIndex { get; set; }

        /// <summary>
        /// An integer uniquely identifying the Colorant related to this supply (PrtMarkerSuppliesColorantIndex)
        /// </summary>
        [DataMember]
        public int ColorantIndex { get; set; }

        /// <summary>
        /// The class (PrtMarkerSuppliesClass) (Bin: 1 , Receptacle: 2, NotApplicable: 3)
        /// </summary>
        [DataMember]
        public int Class { get; set; }

        /// <summary>
        /// Description of the ColorantValue (PrtMarkerColorantValue)
        /// </summary>
        [DataMember]
        public string ColorantValue { get; set; }

        /// <summary>
        /// The PrtMarkerSuppliesType
        /// </summary>
        [DataMember]
        public int Type { get; set; }

        /// <summary>
        /// SupplyType is keyed by long, so Type widens for the lookup. A code with no entry comes
        /// back as its number, e.g. 99 gives "99".
        /// </summary>
        public string TypeText
        {
            get
            {
                if (!SupplyType.ContainsKey(Type)) return Type.ToString();
                return SupplyType[Type];
            }
        }

        /// <summary>
        /// The description of this particular supply.
        /// (PrtMarkerSuppliesDescription)
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// The PrtMarkerSuppliesSupplyUnit
        /// </summary>
        [DataMember]
        public int Units { get; set; }

        public string UnitsText
        {
            get
            {
                // Unit codes with no entry give an empty string rather than a number, so
                // MaxCapacityText still formats them.
                if (!SupplyUnits.ContainsKey(Units)) return "";
                return SupplyUnits[Units];
            }
        }

        /// <summary>
        /// The PrtMarkerSuppliesMaxCapacity for this supply.
        /// If a known capacity is not available then:
        /// PrinterPollResult.MaxCapacity.Other is indicated if the Printer does not know the capacity
        /// PrinterPollResult.MaxCapacity.Unknown is indicated if the printer know the capacity but can't MIB expose it
        /// PrinterPollResult.MaxCapacity.NotEmpty if the supply is full but the printer does not know the capacity
        /// MaxCapacityText parses these extra values into MaxCapacity.ToString()
        /// </summary>
        [DataMember]
        public int MaxCapacity { get; set; }

        public string MaxCapacityText
        {
            get
            {
                // The capacity sentinels are tested first. Any other value, including 0, is
                // printed with its units: 500 with Units 7 gives "500 impressions", and 500 with
                // Units 0 gives "500 " with a trailing space.
                switch (MaxCapacity)
                {
                    case (int)PollResultSupplyCapacity.NotEmpty:
                        return "Not empty";
                    case (int)PollResultSupplyCapacity.Unknown:
                        return "Unknown";
                    case (int)PollResultSupplyCapacity.Other:
                        return "Other";
                    default:
                        return $"{MaxCapacity} {UnitsText}";
                }
            }
        }

        /// <summary>
        /// The current PrtMarkerSuppliesLevel for this supply.
        /// If a value is not available then:
        /// PrinterPollResult.Level.Other is indicated if the Printer does not know the value
        /// PrinterPollResult.Level.Unknown is indicated if the printer know the value but can't MIB expose it
        /// PrinterPollResult.Level.NotEmpty if the supply is full but the printer does not know its value
        /// LevelText parses these extra values into Level.ToString()
        /// </summary>
        [DataMember]
        public int Level { get; set; }

        public string LevelText
        {
            get
            {
                // Level is cast to the enum only to match sentinels. A value that matches no case,
                // including every real level, prints as the plain number.
                switch ((PollResultSupplyLevel) Level)
                {
                    case PollResultSupplyLevel.AlmostEmpty:
                        return "Low";
                    case PollResultSupplyLevel.Unknown:
                        return "Unknown";
                    case PollResultSupplyLevel.Other:
                        return "Other";
                    default:
                        return Level.ToString();
                }
            }
        }

        /// <summary>
        /// -1 stands for "no percentage": a capacity of zero or below, or a negative level.
        /// Otherwise integer division truncates, e.g. Level 37 of 400 gives 3700/400 = 9. A level
        /// above capacity gives more than 100. Level*100 is int arithmetic, so a level over
        /// 21,474,836 overflows.
        /// </summary>
        public int Percent
        {
            get
            {
                if (MaxCapacity <= 0) return -1;
                if (Level < 0) return -1;
                return (Level*100)/MaxCapacity;
            }
        }

        /// <summary>
        /// The lower bound is -1, the value Percent returns when level or capacity is unusable.
        /// The bound is excluded, so those supplies are not flagged.
        /// </summary>
        public bool DangerouslyLow => Percent.InBetween(-1, 10);

        /// <summary>
        /// Static and shared by every instance. The codes are the printer MIB's supply type values,
        /// and TypeText falls back to the number for anything absent.
        /// </summary>
        public static Dictionary<long, string> SupplyType = new Dictionary<long, string>
        {
            {1, "Other"},
            {2, "Unknown"},
            {3, "Toner"},
            {4, "Waste Toner"},
            {5, "Ink"},
            {6, "Ink Cartridge"},
            {7, "Ink Ribbon"},
            {8, "Waste Ink"},
            {9, "Organic Photo Conductor"},
            {10, "Developer"},
            {11, "Fuser Oil"},
            {12, "Solid Wax"},
            {13, "Ribbon Wax"},
            {14, "Waste Wax"},
            {15, "Fuser"},
            {16, "Corona Wire"},
            {17, "Fuser Oil Wick"},
            {18, "Cleaner Unit"},
            {19, "Fuser Cleaning Pad"},
            {20, "Transfer Unit"},
            {21, "Toner Cartridge"},
            {22, "Fuser Oiler"},
            {23, "Water"},
            {24, "Waste Water"},
            {25, "Glue Water Additive"},
            {26, "Waste Paper"},
            {27, "Binding Supply"},
            {28, "Banding Supply"},
            {29, "Stitching Wire"},
            {30, "Shrink Wrap"},
            {31, "PaperWrap"},
            {32, "Staples"},
            {33, "Inserts"},
            {34, "Covers"}
        };

        /// <summary>
        /// Only the listed unit codes have text; any other code gives an empty UnitsText.
        /// </summary>
        public static Dictionary<int, string> SupplyUnits = new Dictionary<int, string>
        {
            {3, "0.0001 in"},
            {4, "micrometers"},
            {5, "characters"},
            {6, "lines"},
            {7, "impressions"},
            {8, "sheets"},
            {9, "dot rows"},
            {11, "hours"},
            {12, "0.001 oz"},
            {13, "0.1 g"},
            {14, "0.01 fl oz"},
            {15, "0.1 ml"},
            {16, "feet"},
            {17, "meters"},
            {18, "items"},
            {19, "percent"}
        };

        /// <summary>
        /// Level starts at -1 and MaxCapacity at 0, so Percent reads -1 until a poll fills both.
        /// Description starts empty rather than null.
        /// </summary>
        public PrinterSupply()
        {
            Level = -1;
            Type = 0;
            Units = 0;
            MaxCapacity = 0;
            ColorantIndex = 0;
            Description = "";
        }
    }

    /// <summary>
    /// The RFC 3805 sentinels of PrinterSupply.MaxCapacity.
    /// </summary>
    public enum PollResultSupplyCapacity
    {
        NotEmpty = -3,
        Unknown = -2,
        Other = -1
    }

    /// <summary>
    /// The RFC 3805 sentinels of PrinterSupply.Level.
    /// </summary>
    public enum PollResultSupplyLevel
    {
        AlmostEmpty = -3,
        Unknown = -2,
        Other = -1
    }
}
