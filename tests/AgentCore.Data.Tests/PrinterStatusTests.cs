/*
 * Pins down how raw printer codes and counts turn into the texts, percentages and low flags a
 * report shows. In the expected values, negative counts are codes mapped to words. Unknown codes
 * fall back to N/A, an empty string or the number itself, and percentages truncate toward zero.
 * The last tests cover the poll result's constructor checks, its copying setters and its low flags
 * over the lists. They also cover the constructor that carries data over from an earlier result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using AgentCore.Data.CollectedData;
using Xunit;

namespace AgentCore.Data.Tests
{
    public class PrinterStatusTests
    {
        private static readonly IPAddress Address = IPAddress.Parse("10.1.2.3");

        [Fact]
        public void StatusCodesAreDecoded()
        {
            // A status code decodes to a comma-separated list of names, so one value can report
            // several conditions at once.
            Assert.Equal("AvailableAndActive, CriticalAlerts", Identifiers.SubUnitStatus.Parse(0x14));
            Assert.Equal("UnavailableAndOnRequest, NonCriticalAlerts, CriticalAlerts, IntendedStateOffLine, Transitioning",
                Identifiers.SubUnitStatus.Parse(0x79));
            Assert.Equal("Door open", new PrinterCover { Status = 3 }.StatusText);
            // A cover status with no text gets an empty string, not N/A or the number.
            Assert.Equal("", new PrinterCover { Status = 2 }.StatusText);
            Assert.Equal("Electrophotographic Laser", new PrinterPollResult(1, 1, Address, "public") { Technology = 4 }.TechnologyText);
            // An unknown technology code decodes to N/A.
            Assert.Equal("N/A", new PrinterPollResult(1, 1, Address, "public") { Technology = 99 }.TechnologyText);
        }

        [Fact]
        public void GroupSpecificAlertCodesNameTheirGroup()
        {
            // Group-specific alert codes carry their group in the hundreds, so 1104 / 100 gives
            // group 11.
            Assert.Equal("MarkerSupplies", PrinterAlert.AlertGroupDict[1104 / 100]);
            // Every alert code of 100 or more must have a group entry, so adding a code without
            // its group fails here.
            Assert.All(PrinterAlert.AlertCodeDict.Keys.Where(code => code >= 100),
                code => Assert.True(PrinterAlert.AlertGroupDict.ContainsKey(code / 100), code.ToString()));
        }

        [Fact]
        public void InputTrayReport()
        {
            var tray = new PrinterInputTray { Unit = 8, MaxCapacity = 250, CurrentCapacity = 37, Status = 0x04 };
            Assert.Equal("37 sheets", tray.CurrentCapacityText);
            // 37 of 250 is 14.8 %, truncated to 14.
            Assert.Equal(14, tray.CurrentCapacityPercent);
            Assert.False(tray.DangerouslyLow);
            Assert.Equal("AvailableAndActive", tray.StatusText);
            // The negative counts -3, -2 and -1 are codes and are shown as words instead of
            // sheets.
            Assert.Equal(new[] { "Not empty", "Unknown", "Other" },
                new[] { -3, -2, -1 }.Select(c => new PrinterInputTray { Unit = 8, CurrentCapacity = c }.CurrentCapacityText));
            // A zero maximum gives -1 instead of dividing by zero.
            Assert.Equal(-1, new PrinterInputTray { MaxCapacity = 0, CurrentCapacity = 10 }.CurrentCapacityPercent);

            Assert.True(new PrinterInputTray { MaxCapacity = 100, CurrentCapacity = 5 }.DangerouslyLow);
            // An unknown count (-2) does not raise the low flag, though it is numerically small.
            Assert.False(new PrinterInputTray { MaxCapacity = 100, CurrentCapacity = -2 }.DangerouslyLow);
        }

        [Fact]
        public void OutputTrayReport()
        {
            var tray = new PrinterOutputTray { Unit = 8, MaxCapacity = 500, RemainingCapacity = 120 };
            // RemainingCapacity is free room: 120 of 500 is 24 %, and CurrentCapacity is the other
            // 380 sheets.
            Assert.Equal(24, tray.RemainingCapacityPercent);
            Assert.Equal(380, tray.CurrentCapacity);
            Assert.Equal("380 sheets", tray.CurrentCapacityText);
            Assert.False(tray.DangerouslyLow);
            // For an output tray, low means little room left: 25 of 500 remaining is 5 %.
            Assert.True(new PrinterOutputTray { MaxCapacity = 500, RemainingCapacity = 25 }.DangerouslyLow);
            // A remaining code of -2 gives 0 sheets, not 500 - (-2).
            Assert.Equal(0, new PrinterOutputTray { MaxCapacity = 500, RemainingCapacity = -2 }.CurrentCapacity);
        }

        [Fact]
        public void SupplyReport()
        {
            Assert.Equal("Toner", new PrinterSupply { Type = 3 }.TypeText);
            // An unknown supply type falls back to its number.
            Assert.Equal("99", new PrinterSupply { Type = 99 }.TypeText);
            Assert.Equal(new[] { "Not empty", "Unknown", "Other", "500 impressions" },
                new[] { -3, -2, -1, 500 }.Select(c => new PrinterSupply { Units = 7, MaxCapacity = c }.MaxCapacityText));
            // Level -3 reads Low, while the same code as a capacity reads Not empty.
            Assert.Equal(new[] { "Low", "Unknown", "Other", "40" },
                new[] { -3, -2, -1, 40 }.Select(l => new PrinterSupply { Level = l }.LevelText));

            // 37 of 400 is 9.25 %, truncated to 9.
            Assert.Equal(9, new PrinterSupply { Level = 37, MaxCapacity = 400 }.Percent);
            Assert.Equal(-1, new PrinterSupply { Level = 37, MaxCapacity = 0 }.Percent);
            // A negative level is a code, so no percentage is computed.
            Assert.Equal(-1, new PrinterSupply { Level = -3, MaxCapacity = 400 }.Percent);

            Assert.True(new PrinterSupply { Level = 5, MaxCapacity = 100 }.DangerouslyLow);
            // As with trays, an unknown level does not count as low.
            Assert.False(new PrinterSupply { Level = -2, MaxCapacity = 100 }.DangerouslyLow);
            Assert.False(new PrinterSupply { Level = 50, MaxCapacity = 100 }.DangerouslyLow);
        }

        [Fact]
        public void NewPollResultNeedsAnAddressAndCommunity()
        {
            Assert.Throws<ArgumentNullException>(() => new PrinterPollResult(1, 1, null, "public"));
            // Both the address and the community are required.
            Assert.Throws<ArgumentNullException>(() => new PrinterPollResult(1, 1, Address, null));

            var result = new PrinterPollResult(1, 1, Address, "public");
            Assert.Empty(result.Supplies);
            Assert.Empty(result.InputTrays);
            Assert.Empty(result.OutputTrays);
            Assert.Empty(result.Covers);
            Assert.Empty(result.Alerts);
            Assert.All(new[]
            {
                result.TonerLevelBlack, result.TonerLevelCyan, result.TonerLevelMagenta, result.TonerLevelYellow,
                result.TonerMaxCapacityBlack, result.TonerMaxCapacityCyan, result.TonerMaxCapacityMagenta, result.TonerMaxCapacityYellow,
                result.TonerRemainingPagesBlack, result.TonerRemainingPagesCyan, result.TonerRemainingPagesMagenta, result.TonerRemainingPagesYellow
            }, reading => Assert.False(reading.HasValue));
            // With empty lists, none of the low flags is set.
            Assert.False(result.SuppliesLow || result.InputsLow || result.OutputsLow);
        }

        [Fact]
        public void PollResultListsAndLowFlags()
        {
            var result = new PrinterPollResult(1, 1, Address, "public");
            var supplies = new List<PrinterSupply> { new PrinterSupply { Units = 7, Level = 500, MaxCapacity = 10000 } };
            var inputs = new List<PrinterInputTray> { new PrinterInputTray { MaxCapacity = 250, CurrentCapacity = 200 } };
            var outputs = new List<PrinterOutputTray> { new PrinterOutputTray { MaxCapacity = 500, RemainingCapacity = 400 } };
            var covers = new List<PrinterCover> { new PrinterCover { Status = 4 } };
            result.SetSupplies(supplies);
            result.SetInputTrays(inputs);
            result.SetOutputTrays(outputs);
            result.SetCovers(covers);
            // Clearing the caller's lists leaves the result's lists intact, so each setter keeps
            // its own copy.
            supplies.Clear();
            inputs.Clear();
            outputs.Clear();
            covers.Clear();
            Assert.Single(result.Supplies);
            Assert.Single(result.InputTrays);
            Assert.Single(result.OutputTrays);
            Assert.Single(result.Covers);

            // The supply is at 5 % though its Level is 500: the thresholds are percentages.
            Assert.True(result.SuppliesLow);
            Assert.True(result.SuppliesBelow(10));
            Assert.False(result.InputsLow);
            Assert.False(result.InputsBelow(50));
            Assert.True(result.InputsBelow(90));
            Assert.False(result.OutputsLow);
            // The flag follows a tray changed in place: 20 of 500 remaining is 4 %, which is low.
            result.OutputTrays[0].RemainingCapacity = 20;
            Assert.True(result.OutputsLow);

            // SetSupplies replaces the earlier list. 5 of 6 is 83 %, so neither flag is set.
            result.SetSupplies(new[] { new PrinterSupply { Units = 19, Level = 5, MaxCapacity = 6 } });
            Assert.False(result.SuppliesBelow(10));
            Assert.False(result.SuppliesLow);
        }

        [Fact]
        public void RediscoveryCopiesIdentityCountersAndReadings()
        {
            var src = new PrinterPollResult(1, 2, IPAddress.Parse("10.9.9.9"), "old")
            {
                Id = 77, SerialNumber = "SN1", Model = "M1", MacAddress = new PhysicalAddress(new byte[] { 1, 2, 3, 4, 5, 6 }),
                PrintTotal = 100, A3CopyColor = 7, A4TotalBw = 9, ScanColorIncludedInTotals = true,
                Technology = 4, MeterTime = new DateTime(2026, 1, 2), PageCount = 5,
                TonerLevelBlack = new MeterReading<int>("1.3.6.1.2.1.43.11.1.1.9.1.1", 40)
            };
            src.SetSupplies(new[] { new PrinterSupply() });
            src.Alerts.Add(new PrinterAlert());

            // The ids, address and community come from the arguments. Identity, counters,
            // technology, meter time and readings come from src.
            var copy = new PrinterPollResult(3, 4, Address, "public", src);

            Assert.Equal(3, copy.PollId);
            Assert.Equal(4, copy.PrinterId);
            Assert.Equal(Address, copy.IpAddress);
            Assert.Equal("public", copy.Community);
            Assert.Equal("SN1", copy.SerialNumber);
            Assert.Equal("M1", copy.Model);
            Assert.Equal(src.MacAddress, copy.MacAddress);
            Assert.Equal(100, copy.PrintTotal);
            Assert.Equal(7, copy.A3CopyColor);
            Assert.Equal(9, copy.A4TotalBw);
            Assert.True(copy.ScanColorIncludedInTotals);
            Assert.Equal(4, copy.Technology);
            Assert.Equal(src.MeterTime, copy.MeterTime);
            // Readings are shared with src, not copied.
            Assert.Same(src.TonerLevelBlack, copy.TonerLevelBlack);
            // The record id, the page count, supplies and alerts are not carried over.
            Assert.Null(copy.Id);
            Assert.Null(copy.PageCount);
            Assert.Empty(copy.Supplies);
            Assert.Empty(copy.Alerts);
        }
    }
}
