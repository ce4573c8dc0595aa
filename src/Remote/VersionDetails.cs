/*
 * Version record read as the "VersionConfig" contract with no namespace; the "AppFileURL" element
 * maps onto DownloadUrl.
 */
using System.Runtime.Serialization;

namespace AgentCore.Data.Remote
{
	[DataContract(Name = "VersionConfig", Namespace = "")]
	public class VersionDetails
	{
		[DataMember(Name = "AppFileURL")]
		public string DownloadUrl { get; set; }

		[DataMember]
		public string Checksum { get; set; }

		[DataMember]
		public string AvailableVersion { get; set; }
	}
}
