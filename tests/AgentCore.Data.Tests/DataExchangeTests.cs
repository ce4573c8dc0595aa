using System.IO;
using System.Net;
using System.Runtime.Serialization;
using AgentCore.Data.CollectedData;
using Xunit;

namespace AgentCore.Data.Tests
{
    public class DataExchangeTests
    {
        internal static T RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void DiscoveredPrinterWithPollSurvivesTheContract()
        {
            var address = IPAddress.Parse("10.1.2.3");
            var mac = new byte[] { 0x00, 0x1B, 0x2C, 0x3D, 0x4E, 0x5F };
            var printer = new DiscoveredPrinter(7, address, "public") { MacAddressData = mac };
            var result = new PrinterPollResult(3, 7, address, "public");

            var back = RoundTrip(new DiscoveredPrinterWithPoll(printer, result));

            Assert.Equal(address, back.DiscoveredPrinter.IpAddress);
            Assert.Equal(mac, back.DiscoveredPrinter.MacAddress.GetAddressBytes());
            Assert.Equal(address, back.PolledPrinter.IpAddress);
        }
    }
}
