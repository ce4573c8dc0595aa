/*
 * Small extension helpers for byte-wise IP address comparison, interruptible sleeping, range
 * checks and MAC formatting.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;

namespace AgentCore.Data.Helpers
{
	public static class HelperExtensions
	{
		public static bool EqualTo(this ReadOnlySpan<byte> lhs, ReadOnlySpan<byte> rhs) => lhs.SequenceEqual(rhs);

		public static bool EqualTo(this IPAddress lhs, IPAddress rhs)
		{
			ReadOnlySpan<byte> x = lhs.GetAddressBytes();
			ReadOnlySpan<byte> y = rhs.GetAddressBytes();

			return x.EqualTo(y);
		}

		/// <summary>
		/// Compares bytes lexicographically, which for equal-length addresses matches numeric
		/// order; mixing IPv4 and IPv6 throws.
		/// </summary>
		public static bool LessThanOrEqual(this IPAddress lhs, IPAddress rhs)
		{
			ReadOnlySpan<byte> x = lhs.GetAddressBytes();
			ReadOnlySpan<byte> y = rhs.GetAddressBytes();

			if (x.Length != y.Length) throw new ArgumentException();
			return x.SequenceCompareTo(y) <= 0;
		}

		/// <summary>
		/// Sleeps in one-second steps, checking breakCondition after each, then sleeps the
		/// remainder: 2500 gives two checked seconds then 500 ms, and the remainder is slept even
		/// after a break. Values up to 1000 sleep once without checking.
		/// </summary>
		public static void ThreadSleepWithCondition(int millisecondsTimeout, Func<bool> breakCondition)
		{
			if (millisecondsTimeout <= 1000)
			{
				Thread.Sleep(millisecondsTimeout);
				return;
			}

			var iterations = millisecondsTimeout / 1000;
			var extraMilliseconds = millisecondsTimeout % 1000;

			for (var i = 0; i < iterations; i++)
			{
				Thread.Sleep(1000);
				if (breakCondition()) break;
			}

			if (extraMilliseconds > 0)
			{
				Thread.Sleep(extraMilliseconds);
			}
		}

		/// <summary>
		/// Both ends are exclusive by default, so 5.InBetween(1, 5) is false unless includeR is
		/// true.
		/// </summary>
		public static bool InBetween(this int val, int lhs, int rhs, bool includeL = false, bool includeR = false)
		{
			var left = includeL ? val >= lhs : val > lhs;
			var right = includeR ? val <= rhs : val < rhs;

			return left && right;
		}

		public static string AsText(this PhysicalAddress mac)
		{
			return string.Join(":", mac.GetAddressBytes().Select(b => $"{b:X2}").ToArray());
		}
	}
}
