/*
 * Checks that printer data survives a DataContract round trip and that a few types start in the
 * expected state. Write and Read wrap DataContractSerializer over a MemoryStream, and RoundTrip
 * chains them. The other test classes reuse all three, so they are internal. The wrapper test
 * first inspects the raw XML for its root name and namespace. It then reads the XML back and
 * compares it field by field, including members that are expected to come back empty.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Xml.Linq;
using AgentCore.Data.CollectedData;
using Xunit;

namespace AgentCore.Data.Tests
{
    public class DataExchangeTests
    {
        internal static byte[] Write<T>(T value)
        {
            using (var stream = new MemoryStream())
            {
                new DataContractSerializer(typeof(T)).WriteObject(stream, value);
                // ToArray hands back the written XML as bytes, for Read or for parsing with
                // XDocument.
                return stream.ToArray();
            }
        }

        internal static T Read<T>(byte[] xml)
        {
            using (var stream = new MemoryStream(xml))
            {
                // The serializer is built for T, so the XML root must match T's contract name and
                // namespace or reading fails.
                return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
            }
        }

        internal static T RoundTrip<T>(T value) => Read<T>(Write(value));

        [Fact]
        public void DiscoveredPrinterWithPollSurvivesTheContract()
        {
            var address = IPAddress.Parse("10.1.2.3");
            var mac = new byte[] { 0x00, 0x1B, 0x2C, 0x3D, 0x4E, 0x5F };
            var printer = new DiscoveredPrinter(7, address, "public")
            {
                MacAddressData = mac, SnmpVersion = 3, Snmp3Auth = Snmp3AuthProtocol.SHA1, Snmp3Priv = Snmp3PrivProtocol.AES
            };
            var result = new PrinterPollResult(3, 7, address, "public") { PrintTotal = 1200, ColorTotal = 200, MacAddress = printer.MacAddress };
            result.SetSupplies(new[] { new PrinterSupply { Id = 9, Type = 3, Level = 40, MaxCapacity = 100 } });
            result.SetInputTrays(new[] { new PrinterInputTray { Description = "Tray 1", CurrentCapacity = 37 } });
            result.SetOutputTrays(new[] { new PrinterOutputTray { Description = "Bin", RemainingCapacity = 120 } });
            result.SetCovers(new[] { new PrinterCover { Description = "Front", Status = 3 } });
            result.Alerts.Add(new PrinterAlert { Id = 5, AlertCode = 1104, Description = "Toner low" });
            result.TonerLevelBlack = new MeterReading<int>("1.3.6.1.2.1.43.11.1.1.9.1.1", 40);

            var xml = Write(new DiscoveredPrinterWithPoll(printer, result));
            var root = XDocument.Load(new MemoryStream(xml)).Root;
            // The contract namespace is the plain string Agent, not a URI.
            Assert.Equal(XName.Get("DiscoveredPrinterWithPoll", "Agent"), root.Name);
            Assert.NotNull(root.Element(XName.Get("PolledPrinter", "Agent")));

            var back = Read<DiscoveredPrinterWithPoll>(xml);
            Assert.Equal(address, back.DiscoveredPrinter.IpAddress);
            // The MAC comes back through its byte form, so the bytes must match exactly.
            Assert.Equal(mac, back.DiscoveredPrinter.MacAddress.GetAddressBytes());
            Assert.Equal(Snmp3AuthProtocol.SHA1, back.DiscoveredPrinter.Snmp3Auth);
            Assert.Equal(Snmp3PrivProtocol.AES, back.DiscoveredPrinter.Snmp3Priv);
            var polled = back.PolledPrinter;
            Assert.Equal(address, polled.IpAddress);
            Assert.Equal(mac, polled.MacAddressData);
            Assert.Equal(1200, polled.PrintTotal);
            Assert.Equal(200, polled.ColorTotal);
            // BwTotal was never set, so it stays null rather than turning into zero.
            Assert.Null(polled.BwTotal);
            Assert.Equal(7, polled.PrinterId);
            Assert.Equal(40, polled.Supplies.Single().Level);
            Assert.Equal("Tray 1", polled.InputTrays.Single().Description);
            Assert.Equal(120, polled.OutputTrays.Single().RemainingCapacity);
            // StatusText is read from the restored cover, whose Status 3 decodes to this text.
            Assert.Equal("Door open", polled.Covers.Single().StatusText);
            Assert.Equal(1104, polled.Alerts.Single().AlertCode);
            // The reading's identifier survives even though its value does not, as the checks
            // below show.
            Assert.NotNull(polled.TonerLevelBlack.Id);
            // Not data members: they come back as their defaults.
            Assert.Equal(0, polled.PollId);
            Assert.Equal(0, polled.Supplies[0].Id);
            Assert.Equal(0, polled.Alerts[0].Id);
            Assert.False(polled.TonerLevelBlack.HasValue);
        }

        /// <summary>
        /// A reading with a null value reports no value, and a null identifier is rejected at
        /// construction.
        /// </summary>
        [Fact]
        public void MeterReadingHasItsValueAndNeedsAnIdentifier()
        {
            var reading = new MeterReading<int>("1.3.6.1.2.1.43.11.1.1.9.1.1", 37);
            Assert.True(reading.HasValue);
            Assert.Equal(37, reading.Value);

            var empty = new MeterReading<int>("1.3.6.1.2.1.43.11.1.1.8.1.1", null);
            Assert.False(empty.HasValue);
            Assert.Null(empty.Value);

            // The cast picks the ObjectIdentifier constructor, since a bare null would also match
            // the string one.
            Assert.Throws<ArgumentNullException>(() => new MeterReading<int>((Lextm.SharpSnmpLib.ObjectIdentifier)null, 1));
        }

        [Fact]
        public void DiscoveredPrinterStartsWithAnEmptyMacAndNoDiscoveryTime()
        {
            var printer = new DiscoveredPrinter(4, IPAddress.Parse("10.1.2.3"), "public");
            Assert.Equal(4, printer.Id);
            Assert.NotNull(printer.MacAddress);
            // A fresh printer holds an empty address object rather than null, so MacAddress can be
            // used without a null check.
            Assert.Empty(printer.MacAddress.GetAddressBytes());
            Assert.Equal(DateTime.MinValue, printer.DiscoveryTime);

            printer.MacAddressData = new byte[] { 0x00, 0x1B, 0x2C, 0x3D, 0x4E, 0x5F };
            // PhysicalAddress.ToString prints the bytes as uppercase hex with no separators.
            Assert.Equal("001B2C3D4E5F", printer.MacAddress.ToString());
        }
    }
}
