/*
 * Exercises the address-range pool, the address and number comparison extensions, the MAC text
 * helper and the conditional sleep.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using AgentCore.Data.CollectedData;
using AgentCore.Data.Helpers;
using Xunit;

namespace AgentCore.Data.Tests
{
    public class HelperTests
    {
        private static IPAddress Ip(string text) => IPAddress.Parse(text);

        [Fact]
        public void IpPoolEnumeratesInOrderAcrossAnOctet()
        {
            var expected = new[] { "10.0.0.254", "10.0.0.255", "10.0.1.0", "10.0.1.1" };
            var pool = new IpPool(new byte[] { 10, 0, 0, 254 }, new byte[] { 10, 0, 1, 1 });
            Assert.Equal(expected, pool.Select(a => a.ToString()));
            // Enumerating the same pool a second time yields the same sequence, so enumeration
            // restarts rather than resuming.
            Assert.Equal(expected, pool.Select(a => a.ToString()));
            var reversed = new IpPool(new byte[] { 10, 0, 1, 1 }, new byte[] { 10, 0, 0, 254 });
            // Bounds given in reverse still enumerate in ascending order.
            Assert.Equal(expected, reversed.Select(a => a.ToString()));
            var single = new IpPool(new byte[] { 10, 0, 0, 7 }, new byte[] { 10, 0, 0, 7 });
            Assert.Equal(new[] { "10.0.0.7" }, single.Select(a => a.ToString()));
        }

        [Fact]
        public void IpPoolContainsItsBoundsAndCountsUsableAddresses()
        {
            var pool = new IpPool(new byte[] { 10, 0, 0, 10 }, new byte[] { 10, 0, 0, 20 });
            // Both ends of the range count as contained.
            Assert.True(pool.Contain(Ip("10.0.0.10")));
            Assert.True(pool.Contain(Ip("10.0.0.20")));
            Assert.False(pool.Contain(Ip("10.0.0.9")));
            Assert.False(pool.Contain(Ip("10.0.0.21")));

            Assert.Equal(254, new IpPool(new byte[] { 10, 0, 0, 0 }, new byte[] { 10, 0, 0, 255 }).GetSize());
            Assert.Equal(255, new IpPool(new byte[] { 10, 0, 0, 1 }, new byte[] { 10, 0, 1, 1 }).GetSize());
        }

        [Fact]
        public void AddressComparisonAndBounds()
        {
            Assert.True(Ip("10.0.0.1").EqualTo(Ip("10.0.0.1")));
            Assert.False(Ip("10.0.0.1").EqualTo(Ip("10.0.0.2")));
            Assert.True(Ip("10.0.0.1").LessThanOrEqual(Ip("10.0.0.1")));
            Assert.True(Ip("10.0.0.255").LessThanOrEqual(Ip("10.0.1.0")));
            Assert.False(Ip("10.0.1.0").LessThanOrEqual(Ip("10.0.0.255")));
            // Comparing an IPv4 address with an IPv6 address throws instead of returning false.
            Assert.Throws<ArgumentException>(() => Ip("10.0.0.1").LessThanOrEqual(Ip("::1")));

            // InBetween excludes both ends unless includeL or includeR is set.
            Assert.False(5.InBetween(1, 5));
            Assert.False(1.InBetween(1, 5));
            Assert.True(5.InBetween(1, 5, includeR: true));
            Assert.True(1.InBetween(1, 5, includeL: true));
            Assert.True(3.InBetween(1, 5));

            // AsText writes each byte as two uppercase hex digits and joins them with colons.
            Assert.Equal("0A:FF", new PhysicalAddress(new byte[] { 0x0A, 0xFF }).AsText());
        }

        [Fact]
        public void SleepStopsItsSlicesOnceTheConditionHolds()
        {
            var calls = 0;
            // The condition holds at its first check, and the test expects exactly one call, so it
            // is not checked again.
            HelperExtensions.ThreadSleepWithCondition(2500, () => { calls++; return true; });
            Assert.Equal(1, calls);
        }
    }
}
