/*
 * Local agent settings with defaults from the constructor: auto-update on, connection options
 * created empty and a listen address.
 */
using System;
using System.Globalization;

namespace AgentCore.Data.Remote
{
	public class AgentSettings
	{
		public Guid DataCollectorId { get; set; }

		public bool EnableAutoUpdate { get; set; }

		public bool IsConfigured { get; set; }

		public string UiCultureCode { get; set; }

		/// <summary>
		/// The culture named by UiCultureCode, or the invariant culture while no code is set.
		/// </summary>
		public CultureInfo UiCulture => CultureInfo.GetCultureInfo(UiCultureCode ?? string.Empty);

		/// <summary>
		/// Not null after construction, since the constructor fills it.
		/// </summary>
		public AgentConnectionSettings Connection { get; set; }

		public Guid AccountId { get; set; }

		public string Password { get; set; }

		public string ListenOnUrls { get; set; }

		public string UsmUsername { get; set; }

		public string Communities { get; set; }

		public string UsmPrivPasswordHash { get; set; }

		public string UsmPrivPasswordSalt { get; set; }

		public string UsmAuthPasswordHash { get; set; }

		public string UsmAuthPasswordSalt { get; set; }

		public string ContextName { get; set; }

		public bool EnableDotTraceProfiler { get; set; }

		public AgentSettings()
		{
			Connection = new AgentConnectionSettings();
			EnableAutoUpdate = true;
			ListenOnUrls = @"http://0.0.0.0:36616";
		}

		/// <summary>
		/// Returns a new instance on each read.
		/// </summary>
		public static AgentSettings Default => new AgentSettings();
	}
}
