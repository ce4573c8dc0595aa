/*
 * One meter event with status, type, name, OID and details; Id has no DataMember, so it is not
 * serialized.
 */
using System.Runtime.Serialization;

namespace AgentCore.Data.Remote
{
	// ReSharper disable once InconsistentNaming
	[DataContract(Name = "MeterEvent", Namespace = "Agent")]
	public class MeterEvent
	{
		public long Id { get; set; }
		[DataMember] public MeterStatus Status { get; set; }
		[DataMember] public string Type { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public string Oid { get; set; }
		[DataMember] public string Details { get; set; }
	}
}
