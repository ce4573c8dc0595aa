/*
 * Walks a three-address range, builds a discovered printer and a poll result with one toner supply
 * and one input tray, and prints their decoded texts, percentages and low flags. It then writes
 * the printer and its poll together to the console as indented DataContract XML.
 */
using System;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Xml;
using AgentCore.Data.CollectedData;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            // Walk a small range, as a discovery does, and take its first address.
            var pool = new IpPool(new byte[] { 127, 0, 0, 10 }, new byte[] { 127, 0, 0, 12 });
            Console.WriteLine($"Range of {pool.GetSize()}: {string.Join(", ", pool)}");
            // The pool enumerates upward from its start, so this is 127.0.0.10.
            var address = pool.First();

            var printer = new DiscoveredPrinter(1, address, "public") { MacAddressData = new byte[] { 0, 0x1B, 0x2C, 0x3D, 0x4E, 0x5F } };
            var result = new PrinterPollResult(1, 1, address, "public") { Technology = 4, PrintTotal = 12345 };
            // Level 500 of MaxCapacity 10000 is 5 %, which the tests count as low. Units 7 makes
            // the capacity text read in impressions.
            result.SetSupplies(new[] { new PrinterSupply { Type = 3, Units = 7, MaxCapacity = 10000, Level = 500, Description = "Black Toner" } });
            // 37 of 250 gives 14 % after integer truncation, which is not low. Unit 8 prints the
            // count as sheets.
            result.SetInputTrays(new[] { new PrinterInputTray { Description = "Tray 1", Unit = 8, MaxCapacity = 250, CurrentCapacity = 37, Status = 0x04 } });

            var supply = result.Supplies[0];
            var tray = result.InputTrays[0];
            Console.WriteLine($"{result.TechnologyText}, MAC {printer.MacAddress}");
            Console.WriteLine($"{supply.Description}: {supply.TypeText} {supply.LevelText} of {supply.MaxCapacityText} ({supply.Percent} %)");
            Console.WriteLine($"{tray.Description}: {tray.CurrentCapacityText} of {tray.MaxCapacityText} ({tray.CurrentCapacityPercent} %), {tray.StatusText}");
            Console.WriteLine($"Supplies low: {result.SuppliesLow}, inputs low: {result.InputsLow}, supplies below 10 %: {result.SuppliesBelow(10)}");

            // What the agent sends to its server.
            using (var writer = XmlWriter.Create(Console.Out, new XmlWriterSettings { Indent = true }))
            {
                // Serializes the printer and its poll as one object, the same shape the exchange
                // tests inspect.
                new DataContractSerializer(typeof(DiscoveredPrinterWithPoll)).WriteObject(writer, new DiscoveredPrinterWithPoll(printer, result));
            }
            Console.WriteLine();
        }
    }
}
