// Stand-in for Lextm.SharpSnmpLib's ObjectIdentifier: only the members this library calls.
using System;
using System.Linq;

namespace Lextm.SharpSnmpLib
{
    /// <summary>
    /// An SNMP object identifier held as its arcs. [Serializable] keeps the arcs in a
    /// DataContract round trip.
    /// </summary>
    [Serializable]
    public sealed class ObjectIdentifier
    {
        private readonly uint[] _arcs;

        public ObjectIdentifier(uint[] id)
        {
            _arcs = id;
        }

        /// <summary>
        /// Dotted text such as "1.3.6.1.2.1.43.11.1.1.9.1.1". Text that is not arcs throws.
        /// </summary>
        public ObjectIdentifier(string text) : this(text.Split('.').Select(uint.Parse).ToArray())
        {
        }
    }
}
