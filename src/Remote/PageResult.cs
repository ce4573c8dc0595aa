/*
 * One page of items plus a flag telling whether more pages follow.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AgentCore.Data.Remote
{
	[DataContract]
	public class PageResult<T>
	{
		[DataMember]
		public List<T> Items { get; set; }

		[DataMember]
		public bool HasMore { get; set; }
	}
}
