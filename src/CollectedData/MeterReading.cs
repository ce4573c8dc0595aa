/*
 * Holds an SNMP object identifier together with an optional reading of any value type; the value
 * may be absent.
 */
using System;
using System.Runtime.Serialization;
using Lextm.SharpSnmpLib;

namespace AgentCore.Data.CollectedData
{
    // ReSharper disable once InconsistentNaming
    [DataContract(Name = "MeterReading", Namespace = "Agent")]
    public class MeterReading<TValue> where TValue : struct
    {
        /// <summary>
        /// Only Id carries DataMember, so the value is not part of the serialized contract.
        /// </summary>
        private readonly TValue? _value;
        [DataMember]
        public ObjectIdentifier Id { get; private set; }
        public TValue? Value => _value;
        public bool HasValue => _value.HasValue;

        public MeterReading(ObjectIdentifier id, TValue? value = null)
        {
            if (id == null) { throw new ArgumentNullException(@"id"); }

            _value = value;
            Id = id;
        }

        public MeterReading(string id, TValue? value) : this(new ObjectIdentifier(id), value) { }
    }
}
