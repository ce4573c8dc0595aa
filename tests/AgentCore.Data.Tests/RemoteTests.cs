/*
 * Covers reading an update descriptor and the value equality, deep cloning and serialization of
 * connection settings. It also covers settings defaults, proxy mode switching, exception messages,
 * and the status, paging and event types. Settings builds a fully populated connection
 * configuration and is called twice to get two separate but equal objects. RoundTrip and Read come
 * from DataExchangeTests, so these types go through the same DataContractSerializer path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using AgentCore.Data.Remote;
using Xunit;

namespace AgentCore.Data.Tests
{
    public class RemoteTests
    {
        /// <summary>
        /// Shared by every Settings call, so two built configurations carry the same location and
        /// can compare equal.
        /// </summary>
        private static readonly Guid Location = Guid.NewGuid();

        private static AgentConnectionSettings Settings()
        {
            var settings = new AgentConnectionSettings
            {
                LocationId = Location, UseSSL = true, EnableSmtpReports = true, EmailReportsReceiver = "ops@example.com"
            };
            settings.Smtp.SmtpServer = "mail.example.com";
            settings.Smtp.Password = "secret";
            // Sets the HTTP proxy first, and authentication is added on top of it.
            settings.Proxy.HttpProxy(new Uri("http://proxy.example.com:8080"));
            settings.Proxy.WithAuthentication("user", "pass", "DOMAIN");
            return settings;
        }

        [Fact]
        public void VersionDetailsIsReadFromAVersionConfig()
        {
            const string xml = "<VersionConfig><AppFileURL>https://updates.example.com/agent.zip</AppFileURL>"
                + "<AvailableVersion>2.4.1</AvailableVersion><Checksum>ab12</Checksum></VersionConfig>";

            // The XML names differ from the property names: AppFileURL fills DownloadUrl.
            var details = DataExchangeTests.Read<VersionDetails>(Encoding.UTF8.GetBytes(xml));

            Assert.Equal("https://updates.example.com/agent.zip", details.DownloadUrl);
            Assert.Equal("2.4.1", details.AvailableVersion);
            Assert.Equal("ab12", details.Checksum);
        }

        [Fact]
        public void ConnectionSettingsCompareByValueAndCloneDeeply()
        {
            var settings = Settings();
            var same = Settings();
            Assert.Equal(settings, same);
            // Equal settings must also hash alike.
            Assert.Equal(settings.GetHashCode(), same.GetHashCode());
            same.Smtp.Password = "other";
            // Equality reaches into the nested SMTP settings, down to the password.
            Assert.NotEqual(settings, same);

            var clone = settings.Clone();
            Assert.Equal(settings, clone);
            clone.Smtp.SmtpPort = 587;
            clone.Proxy.NoProxy();
            // Changing the clone's nested objects leaves the original alone, so Clone copies Smtp
            // and Proxy rather than sharing them. 25 is the default port.
            Assert.Equal(25, settings.Smtp.SmtpPort);
            Assert.Equal(ProxyType.Http, settings.Proxy.ProxyType);

            // Serialization keeps every field that equality compares.
            Assert.Equal(settings, DataExchangeTests.RoundTrip(settings));
        }

        [Fact]
        public void AgentSettingsDefaults()
        {
            var settings = AgentSettings.Default;
            Assert.True(settings.EnableAutoUpdate);
            // By default the agent listens on all IPv4 interfaces at port 36616.
            Assert.Equal("http://0.0.0.0:36616", settings.ListenOnUrls);
            Assert.NotNull(settings.Connection);
            Assert.Equal(25, settings.Connection.Smtp.SmtpPort);
            // With no culture code, the UI culture is the invariant one.
            Assert.Equal(CultureInfo.InvariantCulture, settings.UiCulture);
            // Setting UiCultureCode changes the UiCulture read back.
            Assert.Equal("de-DE", new AgentSettings { UiCultureCode = "de-DE" }.UiCulture.Name);
        }

        [Fact]
        public void ProxyModes()
        {
            var proxy = new AgentProxySettings();
            var uri = new Uri("http://proxy.example.com:8080");
            proxy.HttpProxy(uri);
            proxy.WithAuthentication("user", "pass", "DOMAIN");
            Assert.Equal(ProxyType.Http, proxy.ProxyType);
            Assert.Equal(uri, proxy.ProxyUri);
            Assert.True(proxy.IsAuthenticationEnabled);
            Assert.Equal(new[] { "user", "pass", "DOMAIN" }, new[] { proxy.Username, proxy.Password, proxy.Domain });

            proxy.AutoDetectedProxy();
            Assert.Equal(ProxyType.System, proxy.ProxyType);
            // Switching to the detected proxy drops any credentials set before.
            Assert.False(proxy.IsAuthenticationEnabled);
            Assert.Null(proxy.Username);
            Assert.Null(proxy.Password);
            Assert.Null(proxy.Domain);

            proxy.HttpProxy(uri);
            proxy.WithAuthentication("user", "pass", "DOMAIN");
            proxy.NoProxy();
            Assert.Equal(ProxyType.None, proxy.ProxyType);
            // NoProxy clears the address as well as the credentials.
            Assert.Null(proxy.ProxyUri);
            Assert.False(proxy.IsAuthenticationEnabled);
            Assert.Null(proxy.Password);
        }

        [Fact]
        public void ServerErrorsCarryTheirMessages()
        {
            var inner = new TimeoutException();
            Assert.Equal("Cannot connect to the agent server", new CannotConnectToTheServerException().Message);
            var wrapped = new CannotConnectToTheServerException(inner);
            Assert.Equal("Cannot connect to the agent server", wrapped.Message);
            // The wrapping constructor keeps the fixed message and stores the cause as
            // InnerException.
            Assert.Same(inner, wrapped.InnerException);
            Assert.Equal("Location Id is not available", new LocationIdHasNotBeenSpecified().Message);

            var uri = new Uri("https://server.example.com/agent");
            var location = Guid.NewGuid();
            var invalid = new ProvidedLocationIdIsInvalid(uri, location);
            // The message names both the endpoint and the location, which are also exposed as
            // properties.
            Assert.Contains(uri.ToString(), invalid.Message);
            Assert.Contains(location.ToString(), invalid.Message);
            Assert.Equal(uri, invalid.EndpointAddress);
            Assert.Equal(location, invalid.LocationId);
        }

        [Fact]
        public void StatusPagingAndEvents()
        {
            var task = PeriodicalTaskStatus.Default;
            Assert.False(task.IsRunning);
            // A task that has never run shows - as its status and has no run times.
            Assert.Equal("-", task.Status);
            Assert.Null(task.PreviousRunAt);
            Assert.Null(task.NextRunAt);
            var reporting = ReportingStatus.Default;
            // Before any report, the last report counts as a success with an empty status.
            Assert.True(reporting.PreviousReportSuccess);
            Assert.Equal("", reporting.PreviousReportStatus);

            var page = new PageResult<LocationInfo>
            {
                Items = new List<LocationInfo> { new LocationInfo { Id = Guid.NewGuid(), Name = "HQ", CompanyName = "Example" } },
                HasMore = true
            };
            var pageBack = DataExchangeTests.RoundTrip(page);
            Assert.True(pageBack.HasMore);
            // The generic page keeps its items and its HasMore flag across the round trip.
            Assert.Equal(page.Items[0].Id, pageBack.Items[0].Id);
            Assert.Equal("HQ", pageBack.Items[0].Name);

            var meterEvent = DataExchangeTests.RoundTrip(new MeterEvent { Id = 8, Name = "Toner", Oid = "1.3.6.1.2.1.43.11.1.1.9.1.1" });
            // Status was never set, so it reads Unknown.
            Assert.Equal(MeterStatus.Unknown, meterEvent.Status);
            Assert.Equal("Toner", meterEvent.Name);
            // Id does not survive the round trip, while Name does.
            Assert.Equal(0, meterEvent.Id);
        }
    }
}
