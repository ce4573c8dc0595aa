/*
 * Serializable connection options for the agent, with value equality, a matching hash and a copy
 * method. Nested SMTP and proxy settings are compared and copied through their own Equals and
 * Clone, so changes to those types carry through here.
 */
using System;
using System.Runtime.Serialization;

namespace AgentCore.Data.Remote
{
	// ReSharper disable once InconsistentNaming
	[DataContract(Name = "AgentConnectionSettings", Namespace = "Agent")]
	public class AgentConnectionSettings
	{
		[DataMember] public Guid? LocationId { get; set; }
		[DataMember] public AgentProxySettings Proxy { get; set; }
		[DataMember] public bool UseSSL { get; set; }
		[DataMember] public bool ForceTls12 { get; set; }
		[DataMember] public bool EnableSmtpReports { get; set; }
		[DataMember] public string EmailReportsReceiver { get; set; }
		[DataMember] public AgentSmtpSettings Smtp { get; set; }
		[DataMember] public bool UseGrpc { get; set; }

		/// <summary>
		/// Starts with non-null SMTP and proxy objects; Clone relies on both being set.
		/// </summary>
		public AgentConnectionSettings()
		{
			Smtp = new AgentSmtpSettings();
			Proxy = new AgentProxySettings();
		}

		/// <summary>
		/// A fresh instance on each read, so callers can modify it without affecting others.
		/// </summary>
		public static AgentConnectionSettings Default => new AgentConnectionSettings();

		protected bool Equals(AgentConnectionSettings other)
		{
			// Static object.Equals lets a null Proxy or Smtp on either side compare without
			// throwing.
			return LocationId.Equals(other.LocationId) && Equals(Proxy, other.Proxy) && UseSSL.Equals(other.UseSSL)
				&& ForceTls12.Equals(other.ForceTls12) && EnableSmtpReports.Equals(other.EnableSmtpReports)
				&& string.Equals(EmailReportsReceiver, other.EmailReportsReceiver) && Equals(Smtp, other.Smtp)
				&& Equals(UseGrpc, other.UseGrpc);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Exact type match, so an instance of a derived class never equals a base instance.
			if (obj.GetType() != GetType()) return false;
			return Equals((AgentConnectionSettings)obj);
		}

		public override int GetHashCode()
		{
			// Hashes the same fields that Equals compares, so equal settings give equal hashes;
			// unchecked lets the multiply by 397 wrap instead of overflowing.
			unchecked
			{
				var hashCode = LocationId.GetHashCode();
				hashCode = (hashCode * 397) ^ (Proxy?.GetHashCode() ?? 0);
				hashCode = (hashCode * 397) ^ UseSSL.GetHashCode();
				hashCode = (hashCode * 397) ^ ForceTls12.GetHashCode();
				hashCode = (hashCode * 397) ^ EnableSmtpReports.GetHashCode();
				hashCode = (hashCode * 397) ^ (EmailReportsReceiver?.GetHashCode() ?? 0);
				hashCode = (hashCode * 397) ^ (Smtp?.GetHashCode() ?? 0);
				hashCode = (hashCode * 397) ^ UseGrpc.GetHashCode();
				return hashCode;
			}
		}

		public AgentConnectionSettings Clone()
		{
			return new AgentConnectionSettings
			{
				LocationId = LocationId,
				EmailReportsReceiver = EmailReportsReceiver,
				Smtp = Smtp.Clone(),
				Proxy = Proxy.Clone(),
				EnableSmtpReports = EnableSmtpReports,
				UseSSL = UseSSL,
				ForceTls12 = ForceTls12,
				UseGrpc = UseGrpc
			};
		}
	}
}
