/*
 * Decides whether the desktop application may or must update, and launches the external updater.
 * CheckUpdate is the main path: it honours the ForceNoUpdate setting, tests the service, falls
 * back on registry values when offline, and otherwise asks the service for an update plan keyed by
 * the application tag and current version. The registry value LastUpdateCheckDate is shared state:
 * it is reset when no update is found and read by the soft limit, hard limit and days-left
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Common.Logging;

using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Engines.UpdateService.Requests;
using FendeVan.Core.Models;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Desktop.CoreNew.Providers.Update;
using FendeVan.Desktop.CoreNew.Providers.WebServer;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Query;

using ShortBus;

using FendeVan.Core.Workflows.UpdateService.Extensions;
using UpdateExtension = FendeVan.Core.Workflows.UpdateService.Extensions.UpdateExtension;
using FendeVan.Desktop.CoreNew.Tools;

namespace FendeVan.Desktop.CoreNew.Helpers
{
    public class UpdateHelper : IUpdateHelper
    {
        #region Attribut(s)

        private readonly ILog _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        private readonly IUpdateServiceConfigurationHelper _updateServiceConfigurationHelper;
        private readonly IUpdateServiceClient _updateServiceClient;
        private readonly IVersionHelper _versionHelper;
        private readonly IWebServerProvider _webServerProvider;
        private readonly IMediator _mediator;
        #endregion

        #region CTOR
        public UpdateHelper(
           IUpdateServiceConfigurationHelper updateServiceConfigurationHelper,
           IUpdateServiceClient updateServiceClient,
           IVersionHelper versionHelper,
           IWebServerProvider webServerProvider,
           IMediator mediator
           )
        {
            _updateServiceConfigurationHelper = updateServiceConfigurationHelper;
            _updateServiceClient = updateServiceClient;
            _versionHelper = versionHelper;
            _webServerProvider = webServerProvider;
            _mediator = mediator;
        }
        #endregion

        #region Methodes
        public bool IsUpdateServiceOnline()
        {
            // Online requires DNS resolution first; after that any non-null response to the
            // last-update-date request counts as online, whatever it contains.
            if (InternetHelper.Connected())
            {
                var response = _updateServiceClient.GetLastUpdateDate(new GetLastUpdateDateRequest()
                {
                    ApplicationTag = _updateServiceConfigurationHelper.GetApplicationTag()
                });

                var permissionOnline = response != null;

                _log.Debug(permissionOnline ? "UpdateService Online" : "UpdateService Offline");

                return permissionOnline;
            }
            return false;
        }

        public ICollection<Update> GetAvailableUpdates()
        {
            // Each call sends a fresh plan request for the tag and the version from
            // GetCurrentUpdateVersion; a null response yields an empty list rather than null.
            var response = _updateServiceClient.GetUpdatePlanEx(new GetUpdatePlanRequest()
            {
                ApplicationTag = _updateServiceConfigurationHelper.GetApplicationTag(),
                Version = this.GetCurrentUpdateVersion()
            });

            return response != null ? response.Updates : new List<Update>();
        }

        public bool HasAvailableUpdates()
        {
            return GetAvailableUpdates().Any();
        }

        public bool HasAvailableMandatoryUpdates()
        {
            var forceNoUpdate = false;
            // TryParse leaves false for a missing or unparseable setting and accepts "true" in any
            // letter case; when set, no mandatory update is reported, so CanAccessToSyncWindow
            // returns true.
            bool.TryParse(ConfigurationManager.AppSettings["ForceNoUpdate"], out forceNoUpdate);
            if (forceNoUpdate) {
              return false;
            }
            return GetAvailableUpdates().Any(u => u.IsMandatory);
        }

        public bool CanAccessToSyncWindow()
        {
            return !HasAvailableMandatoryUpdates();
        }

        public void Update()
        {
            var tag = _updateServiceConfigurationHelper.GetApplicationTag();
            var pathUpdater = _updateServiceConfigurationHelper.GetUpdaterExecutablePath();
            _log.Debug(string.Format("Lancement de l'updater avec la culture : {0}", Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName + "-CA"));
            // Arguments carry the tag, the UI language with a "-CA" suffix (a French UI gives "-c
            // fr-CA") and the update web server URI from configuration. UseShellExecute must stay
            // true for the "runas" verb to request elevation.
            var startInfo = new ProcessStartInfo
            {
                Arguments = string.Format("-a {0} -c {1}-CA -u {2}", tag, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName, ConfigurationManager.AppSettings["ExternalService:UpdateWebServerURI"]),
                WindowStyle = ProcessWindowStyle.Normal,
                CreateNoWindow = false,
                FileName = pathUpdater,
                UseShellExecute = true
            };
            // Elevation is requested unless the marker file sits next to the assembly; an error
            // while checking also leads to elevation.
            if (!FichierNonAdminExiste())
            {
                _log.Info("Update runas Admin = true");
                startInfo.Verb = "runas";
            }
            else
            {
                _log.Info("Update runas Admin = false");
            }

            Process.Start(startInfo);
            // The local web server is stopped only after the updater process has been started.
            _webServerProvider.Stop();
        }

        private bool FichierNonAdminExiste()
        {
            try
            {
                // CodeBase is a URI rather than a plain path, so the combined value goes through
                // Uri.LocalPath before File.Exists.
                var executionPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                var uri = new Uri(Path.Combine(executionPath, "UpdateNonAdmin.txt")).LocalPath;

                var result = File.Exists(uri);
                _log.Info("Verification de " + uri + " : " + result.ToString());
                return result;
            }
            catch (Exception e)
            {
                _log.Warn("FichierNonAdminExiste exception :" + e.ToString());
                return false;
            }
        }

        public string GetCurrentUpdateVersion()
        {
            var getUpdateListQueryResponse = _mediator.Request(new GetUpdateListQuery() { ApplicationTag = _updateServiceConfigurationHelper.GetApplicationTag() });

            var updates = getUpdateListQueryResponse.Data.Updates;
            var updateVersion = updates.FirstOrDefault();

            var updateVersionStr = _versionHelper.GetSoftVersion();
            var updateVersionNr = new Version(_versionHelper.GetSoftVersion());

            if (updateVersion != null && new Version(updateVersion.GetVersion()).CompareTo(updateVersionNr) > 0)
            {
                updateVersionStr = updateVersion.GetVersion();
            }

            return updateVersionStr;
        }

        public void ResetSoftAndHardLimitCounter()
        {
            // Today's date starts both the soft and hard limit periods; the limit checks and
            // GetDaysLeftBeforeHardLimit measure from it.
            RegistryTool.Write("LastUpdateCheckDate", DateTime.Today);
        }

        public bool IsSoftLimitReached()
        {
            var limitInDays = _updateServiceConfigurationHelper.GetExpirationDateSoftLimitDelayInDays();

            var dateLimit = RegistryTool.Read("LastUpdateCheckDate");

            if (dateLimit == null)
                return !RegistryTool.Write("LastUpdateCheckDate", DateTime.Today);

            var lastCheckDate = DateTime.Parse(dateLimit);

            // Elapsed time uses DateTime.Now, so fractional days count; with a 7-day limit and a
            // last check ten days ago, 10 ≥ 7 and the soft limit is reached.
            var daysDifference = (DateTime.Now - lastCheckDate).TotalDays;

            return daysDifference >= limitInDays;
        }

        public bool IsHardLimitReached()
        {
            var limitInDays = _updateServiceConfigurationHelper.GetExpirationDateHardLimitDelayInDays();

            var dateLimit = RegistryTool.Read("LastUpdateCheckDate");

            if (dateLimit == null)
                return !RegistryTool.Write("LastUpdateCheckDate", DateTime.Today);

            var lastCheckDate = DateTime.Parse(dateLimit);

            // Here whole days against today's date are compared; with a 30-day limit and a last
            // check 30 days ago, the hard limit counts as reached.
            var daysDifference = (DateTime.Today - lastCheckDate).TotalDays;

            return daysDifference >= limitInDays;
        }

        public int GetDaysLeftBeforeHardLimit()
        {
            var limitInDays = _updateServiceConfigurationHelper.GetExpirationDateHardLimitDelayInDays();

            var strLastCheckDate = RegistryTool.Read("LastUpdateCheckDate");

            if (strLastCheckDate == null)
            {
                this.ResetSoftAndHardLimitCounter();
                // A missing date starts a new period, so the full limit is reported.
                return limitInDays;
            }

            var lastCheckDate = DateTime.Parse(strLastCheckDate);
            var hardLimitDate = lastCheckDate.AddDays(limitInDays);

            // Days until the last check date plus the limit: a 30-day limit with a check 25 days
            // ago gives 5; once that date has passed the value is negative.
            var daysDifference = (hardLimitDate - DateTime.Today).TotalDays;

            return (int)daysDifference;
        }

        public UpdateInformationEnum CheckUpdate()
        {
            var forceNoUpdate = false;
            // ForceNoUpdate short-circuits everything, including the online check and every
            // registry write.
            bool.TryParse(ConfigurationManager.AppSettings["ForceNoUpdate"], out forceNoUpdate);
            if (forceNoUpdate) {
              return UpdateInformationEnum.NoUpdateAvailable;
            }

            #region verification du service
            if (!IsUpdateServiceOnline())
            {
                // Offline, a stored mandatory flag of "1" wins over the limits, and the hard limit
                // is tested before the soft one, so SoftLimitReached means the hard limit is not
                // yet reached.
                var sMajObligatoireDemande = RegistryTool.Read("PossedeMiseAJourObligatoire");
                if (sMajObligatoireDemande == "1") {
                    return UpdateInformationEnum.UpdateMandatoryOffline;
                }
                else if (this.IsHardLimitReached())
                {
                    return UpdateInformationEnum.HardLimitReached;
                }
                else if (this.IsSoftLimitReached())
                {
                    return UpdateInformationEnum.SoftLimitReached;
                }
            }
            // Reached when online, or offline with no flag and neither limit reached; either way
            // the stored mandatory flag is cleared and the service checks below still run.
            RegistryTool.Write("PossedeMiseAJourObligatoire", "0");
            #endregion

            #region verification des versions disponibles
            var hasAvailableUpdates = this.HasAvailableUpdates();

            if (!hasAvailableUpdates)
            {
                // Finding no updates restarts the soft and hard limit periods.
                this.ResetSoftAndHardLimitCounter();
                return UpdateInformationEnum.NoUpdateAvailable;
            }
            #endregion

            return HasAvailableMandatoryUpdates() ?
                UpdateInformationEnum.UpdateMandatoryAvailable :
                UpdateInformationEnum.UpdateAvailable;
        }
        #endregion

    }
}
