/*
 * Proxy configuration whose members can only be changed through its mode methods or by subclasses,
 * with value equality and copying. NoProxy, HttpProxy and AutoDetectedProxy choose the mode, while
 * WithAuthentication and WithoutAuthentication set or clear the credentials independently.
 */
using System;
using System.Runtime.Serialization;

namespace AgentCore.Data.Remote
{
	// ReSharper disable once InconsistentNaming
	[DataContract(Name = "AgentProxySettings", Namespace = "Agent")]
	public class AgentProxySettings
	{
		[DataMember]
		public ProxyType ProxyType { get; protected set; }

		[DataMember]
		public Uri ProxyUri { get; protected set; }

		[DataMember]
		public bool IsAuthenticationEnabled { get; protected set; }

		[DataMember]
		public string Username { get; protected set; }

		[DataMember]
		public string Password { get; protected set; }

		[DataMember]
		public string Domain { get; protected set; }

		public AgentProxySettings()
		{
			ProxyType = ProxyType.None;
		}

		/// <summary>
		/// Clears the URI and credentials as well, leaving no values from an earlier mode.
		/// </summary>
		public void NoProxy()
		{
			ProxyType = ProxyType.None;
			ProxyUri = null;
			WithoutAuthentication();
		}

		/// <summary>
		/// Leaves any credentials set earlier in place, so call WithAuthentication or
		/// WithoutAuthentication afterwards as needed.
		/// </summary>
		public void HttpProxy(Uri proxyUri)
		{
			ProxyType = ProxyType.Http;
			ProxyUri = proxyUri;
		}

		public void WithAuthentication(string username, string password, string domain)
		{
			IsAuthenticationEnabled = true;
			Username = username;
			Password = password;
			Domain = domain;
		}

		public void WithoutAuthentication()
		{
			IsAuthenticationEnabled = false;
			Username = null;
			Password = null;
			Domain = null;
		}

		/// <summary>
		/// Clears credentials but keeps ProxyUri unchanged.
		/// </summary>
		public void AutoDetectedProxy()
		{
			ProxyType = ProxyType.System;
			WithoutAuthentication();
		}

		protected bool Equals(AgentProxySettings other)
		{
			// Compares all six members, password included, with ordinal string equality.
			return ProxyType == other.ProxyType && Equals(ProxyUri, other.ProxyUri)
				&& IsAuthenticationEnabled.Equals(other.IsAuthenticationEnabled) && string.Equals(Username, other.Username)
				&& string.Equals(Password, other.Password) && string.Equals(Domain, other.Domain);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((AgentProxySettings)obj);
		}

		/// <summary>
		/// Built from the same six members as Equals, with null strings and a null URI contributing
		/// zero.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				var hashCode = (int)ProxyType;
				hashCode = (hashCode * 397) ^ (ProxyUri != null ? ProxyUri.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ IsAuthenticationEnabled.GetHashCode();
				hashCode = (hashCode * 397) ^ (Username != null ? Username.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (Password != null ? Password.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (Domain != null ? Domain.GetHashCode() : 0);
				return hashCode;
			}
		}

		/// <summary>
		/// Copies every member into a new instance; the object initializer can use the protected
		/// setters because it runs inside the class.
		/// </summary>
		public AgentProxySettings Clone()
		{
			return new AgentProxySettings
			{
				Password = Password,
				Domain = Domain,
				IsAuthenticationEnabled = IsAuthenticationEnabled,
				ProxyType = ProxyType,
				ProxyUri = ProxyUri,
				Username = Username
			};
		}
	}
}
