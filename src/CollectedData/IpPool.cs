/*
 * Inclusive range of IPv4 addresses that can be tested for membership, sized and enumerated in
 * ascending order. The constructor orders the two endpoints so every other member can assume start
 * is not above end; comparisons go through the byte-wise helpers in HelperExtensions.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net;
using AgentCore.Data.Helpers;

namespace AgentCore.Data.CollectedData
{
    public class IpPool : IEnumerable<IPAddress>
    {
        private readonly IPAddress _start;
        private readonly IPAddress _end;

        public IpPool(byte[] start, byte[] end)
        {
            var s = new IPAddress(start);
            var e = new IPAddress(end);

            if (s.LessThanOrEqual(e))
            {
                _start = s;
                _end = e;
            }
            else
            {
                _start = e;
                _end = s;
            }
        }

        public bool Contain(IPAddress ip)
        {
            return _start.LessThanOrEqual(ip) && ip.LessThanOrEqual(_end);
        }

        public long GetSize()
        {
            var startO = _start.GetAddressBytes();
            var endO = _end.GetAddressBytes();

            var result = ((endO[0] - startO[0]) * 256L * 256L * 254L) +
                         ((endO[1] - startO[1]) * 256L * 254L) +
                         ((endO[2] - startO[2]) * 254L) +
                         (endO[3] - startO[3]) + 1L;

            if (((startO[3] == 0x00) || (endO[3] == 0x00)))
                if (startO[3] <= endO[3]) result--;

            if (startO[3] == 0xFF || endO[3] == 0xFF)
                if (startO[3] <= endO[3]) result--;

            return result;
        }

        protected void Increment(byte[] address)
        {
            byte carry = 1;

            for (var i = 3; i >= 0; i--)
            {
                var current = address[i] + carry;
                if (current == 256)
                {
                    address[i] = 0;
                    carry = 1;
                }
                else
                {
                    address[i] = (byte)current;
                    carry = 0;
                }
            }
        }

        public IEnumerator<IPAddress> GetEnumerator()
        {
            if (_start.EqualTo(_end))
            {
                yield return _start;
            }
            else
            {
                var curO = _start.GetAddressBytes();
                var endO = _end.GetAddressBytes();

                // Yields the current address before advancing and stops once the counter reaches
                // end, which is yielded after the loop; for .1 to .3 this gives .1, .2, .3.
                do
                {
                    yield return new IPAddress(curO);
                    Increment(curO);
                } while (!((System.ReadOnlySpan<byte>) curO).EqualTo(endO));
                yield return _end;
            }
        }

        IEnumerator<IPAddress> IEnumerable<IPAddress>.GetEnumerator() => GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
