using System.Configuration;

namespace FendeVan.Shared.Infrastructure.Configuration
{
    /// <summary>
    /// The application's settings, read from the appSettings of the host's configuration file
    /// under the name of each property; a missing setting leaves the property null.
    /// </summary>
    public class ApplicationConfiguration
    {
        public ApplicationConfiguration()
        {
            int maxWaitOpenDelay;
            if (int.TryParse(ConfigurationManager.AppSettings[nameof(MaxWaitOpenDelay)], out maxWaitOpenDelay))
            {
                MaxWaitOpenDelay = maxWaitOpenDelay;
            }

            bool caseAuthorityFeatureEnabled;
            bool.TryParse(ConfigurationManager.AppSettings[nameof(CaseAuthorityFeatureEnabled)], out caseAuthorityFeatureEnabled);
            CaseAuthorityFeatureEnabled = caseAuthorityFeatureEnabled;

            int caseAuthorityTimeoutMinutes;
            int.TryParse(ConfigurationManager.AppSettings[nameof(CaseAuthorityTimeoutMinutes)], out caseAuthorityTimeoutMinutes);
            CaseAuthorityTimeoutMinutes = caseAuthorityTimeoutMinutes;

            illustrationServer = ServerConfiguration.Read(nameof(illustrationServer));
            newBusinessServer = ServerConfiguration.Read(nameof(newBusinessServer));

            // "RemoteReportService:address"; the section is missing when the setting is.
            var reportServiceAddress = ConfigurationManager.AppSettings[nameof(RemoteReportService) + ":address"];
            if (reportServiceAddress != null)
            {
                RemoteReportService = new RemoteReportServiceConfiguration { address = reportServiceAddress };
            }
        }

        /// <summary>
        /// Seconds a portfolio's open marker stays live.
        /// </summary>
        public int? MaxWaitOpenDelay { get; set; }

        /// <summary>
        /// Whether portfolios are locked to the agent working on them; false when not set.
        /// </summary>
        public bool CaseAuthorityFeatureEnabled { get; set; }

        /// <summary>
        /// Minutes without action after which another agent may claim a portfolio.
        /// </summary>
        public int CaseAuthorityTimeoutMinutes { get; set; }

        /// <summary>
        /// The illustration server ("illustrationServer:Url"), null when not set.
        /// </summary>
        public ServerConfiguration illustrationServer { get; set; }

        /// <summary>
        /// The new business server ("newBusinessServer:Url"), null when not set.
        /// </summary>
        public ServerConfiguration newBusinessServer { get; set; }

        public RemoteReportServiceConfiguration RemoteReportService { get; set; }

        public class ServerConfiguration
        {
            public string Url { get; set; }

            internal static ServerConfiguration Read(string name)
            {
                var url = ConfigurationManager.AppSettings[name + ":Url"];
                return url == null ? null : new ServerConfiguration { Url = url };
            }
        }

        public class RemoteReportServiceConfiguration
        {
            public string address { get; set; }
        }
    }
}
