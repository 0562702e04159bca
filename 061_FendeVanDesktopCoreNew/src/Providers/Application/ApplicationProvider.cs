/*
 * Gives the desktop application one entry point over the core command and query helpers for
 * agents, desktop tokens, portfolios and business cards. Many members are thin async and blocking
 * pairs that forward to one helper call. Beyond delegation, it checks the installed version
 * against a remote sync service and writes token limit dates and notification settings to the
 * registry. It also launches the notifications executable, found from an install path read from
 * the registry. Language changes go through RaiseLanguageChanged, which applies the culture and
 * raises OnLanguageChanged; a handler attached in the constructor stores the culture name in the
 * settings provider.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.AgentRoles.Commands.Helpers;
using FendeVan.Core.Workflows.Agents.Commands.Helpers;
using FendeVan.Core.Workflows.BusinessCards.Commands.Helpers;
using FendeVan.Core.Workflows.DesktopTokens.Commands.Helpers;
using FendeVan.Core.Workflows.DesktopTokens.Queries.Helpers;
using FendeVan.Core.Workflows.DesktopTokens.Common;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using FendeVan.Core.Workflows.Portfolios.Queries.Helpers;
using FendeVan.Desktop.CoreNew.Extensions;
using FendeVan.Desktop.CoreNew.Tools;
using FendeVan.Desktop.CoreNew.Exceptions;
using Microsoft.Win32;
using Newtonsoft.Json;
using WPFLocalizeExtension.Engine;
using FendeVan.Desktop.CoreNew.Providers.Settings;

namespace FendeVan.Desktop.CoreNew.Providers.Application
{
    public class ApplicationProvider : IApplicationProvider
    {
        private readonly ISettingsProvider _settingsProvider;
        private readonly IVersionHelper _versionHelper;
        private readonly IAgentQueryHelper _agentQueryHelper;
        private readonly IDesktopTokenQueryHelper _desktopTokenQueryHelper;
        private readonly IAgentRolesCommandHelper _agentRolesCommandHelper;
        private readonly IAgentsCommandHelper _agentsCommandHelper;
        private readonly IDesktopTokenCommandHelper _desktopTokenCommandHelper;
        private readonly IPortfolioQueryHelper _caseQueryHelper;
        private readonly IPortfolioCommandHelper _caseCommandHelper;
        private readonly IBusinessCardCommandHelper _businessCardCommandHelper;
        /// <summary>
        /// GetCurrentMethod in a field initializer yields the constructor, whose DeclaringType is
        /// this class, so the logger is named for ApplicationProvider.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Agent code given default rights when no desktop token is stored.
        /// </summary>
        private const string Guest = "Guest";

        /// <summary>
        /// Process.GetProcessesByName expects the name without .exe, so the bare name serves the
        /// running check and the .exe form builds the path that is launched and registered for
        /// startup.
        /// </summary>
        private const string NomApplicationNotificationsSansExtension = "VALVIVIO.IPA.Application.Notifications";
        private const string NomApplicationNotificationsAvecExtension = "VALVIVIO.IPA.Application.Notifications.exe";

        /// <summary>
        /// Raised only from RaiseLanguageChanged, after the localization dictionary and thread
        /// cultures are set.
        /// </summary>
        public event EventHandler<LanguageChangedEventArgs> OnLanguageChanged;

        public ApplicationProvider(IVersionHelper versionHelper,
                                   IAgentQueryHelper agentQueryHelper,
                                   IDesktopTokenQueryHelper desktopTokenQueryHelper,
                                   IAgentRolesCommandHelper agentRolesCommandHelper,
                                   IAgentsCommandHelper agentsCommandHelper,
                                   IDesktopTokenCommandHelper desktopTokenCommandHelper,
                                   IPortfolioQueryHelper caseQueryHelper,
                                   IPortfolioCommandHelper caseCommandHelper,
                                   IBusinessCardCommandHelper businessCardCommandHelper,
                                   ISettingsProvider settingsProvider)
        {
            _versionHelper = versionHelper;
            _agentQueryHelper = agentQueryHelper;
            _desktopTokenQueryHelper = desktopTokenQueryHelper;
            _agentRolesCommandHelper = agentRolesCommandHelper;
            _agentsCommandHelper = agentsCommandHelper;
            _desktopTokenCommandHelper = desktopTokenCommandHelper;
            _caseQueryHelper = caseQueryHelper;
            _caseCommandHelper = caseCommandHelper;
            _businessCardCommandHelper = businessCardCommandHelper;

            _settingsProvider = settingsProvider;
            // Subscribing here means any caller of RaiseLanguageChanged persists the choice
            // without needing ISettingsProvider.
            OnLanguageChanged += SauvegarderPreferenceLangue;
        }

        private void SauvegarderPreferenceLangue(object sender, LanguageChangedEventArgs e)
        {
            // Stores only the culture name, for example fr-CA, so whatever reads NomCulture has to
            // rebuild the culture from that string.
            _settingsProvider.NomCulture = e.Culture.Name;
        }

        /// <summary>
        /// Compares the server's version with the SoftVersion app setting; a new HttpClient is
        /// built on each call.
        /// </summary>
        public async Task<bool> DesktopIsLatestVersionAsync()
        {
            try
            {
                // Relative paths resolve by standard Uri rules: a base ending in sync/ keeps that
                // segment, so api/softversion lands under it, while a base ending in sync without
                // the slash drops that segment.
                var client = new System.Net.Http.HttpClient
                             {
                                 BaseAddress = new Uri(ConfigurationManager.AppSettings["ExternalService:SyncServiceURI"])
                             };
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                var response = await client.GetAsync("api/softversion");
                // ReadAsAsync uses the default formatters, so the body is expected to be a JSON
                // string literal, the version in quotes.
                var latestVersion = await response.Content.ReadAsAsync<string>();

                string currentVersion = ConfigurationManager.AppSettings["SoftVersion"];
                

                // Ordinal, case-sensitive equality: 3.2 and 3.2.0 count as different, and a null
                // server value throws NullReferenceException, which the catch below wraps.
                return latestVersion.Equals(currentVersion);
            }
            catch (Exception ex)
            {
                // Every failure reaches callers as CommunicationException with the cause as inner
                // exception. This includes a missing SyncServiceURI setting (new Uri(null) throws
                // ArgumentNullException), a network error or an unreadable body.
                throw new CommunicationException("Error while communicating with remote host. See inner exception for details.", ex);
            }

        }

        public bool DesktopIsLatestVersion()
        {
            try
            {
                // Blocking variant: WebClient resolves api/softversion against BaseAddress by the
                // same Uri rules and holds the calling thread until the body arrives.
                var client = new System.Net.WebClient
                             {
                                 BaseAddress = new Uri(ConfigurationManager.AppSettings["ExternalService:SyncServiceURI"]).AbsoluteUri
                             };

                client.Headers[System.Net.HttpRequestHeader.Accept] = "application/json";


                var response = client.DownloadString("api/softversion");
                // DeserializeObject<string> strips the JSON quotes; a body of null yields null,
                // which makes Equals below throw, and that is then wrapped.
                var latestVersion = JsonConvert.DeserializeObject<string>(response);
                // Compares against the version helper's compatibility version, not the SoftVersion
                // setting the async variant reads, so the two checks can disagree.
                var currentVersion = _versionHelper.GetCompatibilityVersion();

                return latestVersion.Equals(currentVersion);
            }

            catch (Exception ex)
            {
                throw new CommunicationException("Error while communicating with remote host. See inner exception for details.", ex);
            }
        }

        #region Agent
        public async Task UpdateAgentAsync(int agentId, ICollection<string> delegates, string email, string firstName,
                                           string lastName, string userGroup, ICollection<string> roles)
        {
            // The public order is delegates, email, first name, last name, group, roles. The
            // helper takes first name, last name, email, roles, delegates, group. Several of these
            // share a type, so a swap here would still compile.
            await _agentsCommandHelper.UpdateAgentAsync(agentId, firstName, lastName, email, roles, delegates, userGroup);
        }

        public void UpdateAgent(int agentId, ICollection<string> delegates, string email, string firstName,
            string lastName, string userGroup, ICollection<string> roles)
        {
            _agentsCommandHelper.UpdateAgent(agentId, firstName, lastName, email, roles, delegates, userGroup);
        }

        public async Task<int> CreateAgentAsync(string code, ICollection<string> delegates, string email, string firstName,
                                                string lastName, string userGroup, ICollection<string> roles)
        {
            // Same reordering as the update call, with null passed as the helper's fifth argument
            // between email and roles; the helper's int result is returned as is.
            return await _agentsCommandHelper.CreateAgentAsync(code, firstName, lastName, email, null, roles, delegates,
                userGroup);
        }

        public int CreateAgent(string code, ICollection<string> delegates, string email, string firstName,
            string lastName, string userGroup, ICollection<string> roles)
        {
            return _agentsCommandHelper.CreateAgent(code, firstName, lastName, email, null, roles, delegates,
                userGroup);
        }

        public async Task<AgentInformation> GetAgentAsync(string agentCode)
        {
            return await _agentQueryHelper.AgentFromCodeAsync(agentCode);
        }

        public AgentInformation GetAgent(string agentCode)
        {
            return _agentQueryHelper.AgentFromCode(agentCode);
        }

        public async Task<bool> AgentExistsAsync(string agentCode)
        {
            return await _agentQueryHelper.AgentExistsAsync(agentCode);
        }

        public bool AgentExists(string agentCode)
        {
            return _agentQueryHelper.AgentExists(agentCode);
        }
        #endregion

        #region Authentification Co-Illustrateur Hors Concierge

        /// <summary>
        /// Does nothing when a desktop token is returned; otherwise grants the Guest agent the role
        /// named by the DefaultRole setting.
        /// </summary>
        public async Task SetDefaultDesktopCredentialsAsync()
        {
            var desktopToken = await _desktopTokenQueryHelper.GetOnlyDesktopTokenAsync();
            if (desktopToken != null)
                return;

            // On utilise le code de l'agent Guest comme valeur par défaut
            // Selon les guideliens du SSD des droits doivent être accordés à cet utilisateur
            _log.Debug("user authenticated in desktop mode as Guest");
            // A missing DefaultRole setting yields null, and the list then holds one null entry.
            var defaultRole = ConfigurationManager.AppSettings["DefaultRole"];
            var guestInformation = await _agentQueryHelper.AgentFromCodeAsync(Guest);
            // If the Guest lookup returns null, reading AgentId throws NullReferenceException to
            // the caller.
            await _agentRolesCommandHelper.UpdateAgentRolesAsync(guestInformation.AgentId, new List<string> { defaultRole });
        }

        public void SetDefaultDesktopCredentials()
        {
            var desktopToken = _desktopTokenQueryHelper.GetOnlyDesktopToken();
            if (desktopToken != null)
                return;

            // On utilise le code de l'agent Guest comme valeur par défaut
            _log.Debug("user authenticated in desktop mode as Guest");
            var defaultRole = ConfigurationManager.AppSettings["DefaultRole"];
            var guestInformation = _agentQueryHelper.AgentFromCode(Guest);
        }

        #endregion

        #region Détenteur jeton
        public async Task SetDesktopTokenAsync(DesktopToken desktopToken)
        {
            await _desktopTokenCommandHelper.CreateOrUpdateTokenFromTokenAsync(desktopToken);
        }

        /// <remarks>
        /// Écrire les dates de soft et hard limite dans la registre pour le key logger.
        /// </remarks>
        public void EnregistrerInformationSoftHardLimiteRegistre(DesktopToken desktopToken)
        {
            // Ces valeurs doivent être écrites dans le registre pour que le KeyLogger puisse les savoir
            RegistryTool.Write("DesktopTokenSoftLimit", desktopToken.ExpirationDateSoftLimit.ToString("dd/M/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture));
            // Both limits use a 12-hour clock with an invariant AM/PM designator: 14:05:09 on day
            // 2 of month 3 is written as 02/3/ plus the year, then 02:05:09 PM.
            RegistryTool.Write("DesktopTokenHardLimit", desktopToken.ExpirationDateHardLimit.ToString("dd/M/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture));
        }

        private void ReinitialiserIndicateurNotification()
        {
            // CreateSubKey opens the key under HKEY_CURRENT_USER or creates it. The flag is stored
            // as the string 1, not a DWORD, so readers compare text.
            var subKey = Registry.CurrentUser.CreateSubKey("Software\\Quanedor\\Notifications");
            subKey.SetValue("AfficherNotification", "1");
        }

        /// <summary>
        /// Steps run in a fixed order under one catch: reset the display flag, write the startup
        /// entry, then launch. An exception in any step is logged and skips the steps after it.
        /// </summary>
        public void InitialiserNotifications()
        {
            try
            {
                ReinitialiserIndicateurNotification();

                AjouterApplicationAuCurrentUserStartup();

                DemarrerApplicationNotification();
            }
            catch (Exception exc)
            {
                _log.Error(exc);
            }
        }

        private void DemarrerApplicationNotification()
        {
            // Matches any process with that name on the machine, so a copy already running skips
            // the launch.
            var processes = Process.GetProcessesByName(NomApplicationNotificationsSansExtension);

            if (processes.Length < 1)
            {
                var pathCompletNotifications = ObtenirPathCompletNotificationsAvecExtension();

                // Checking the file first turns a missing module into a log entry instead of a
                // Process.Start exception.
                if (File.Exists(pathCompletNotifications))
                {
                    Process.Start(pathCompletNotifications);
                }
                else
                {
                    _log.ErrorFormat("Le module de notification est introuvable : {0}", pathCompletNotifications);
                }
            }
        }

        private string ObtenirPathCompletNotificationsAvecExtension()
        {
            string pathCompletNotificationsAvecExtension = string.Empty;

            var cheminInstallationModeLocal = ObtenirPathInstallationModeLocal();

            // NotificationsNouveau wins whenever that folder exists, even if it lacks the
            // executable. For example, install path C:\App with both folders gives
            // C:\App\NotificationsNouveau\ plus the .exe name. An empty install path yields a
            // relative path resolved against the current directory.
            if (Directory.Exists(Path.Combine(cheminInstallationModeLocal, @"NotificationsNouveau")))
            {
                pathCompletNotificationsAvecExtension = Path.Combine(cheminInstallationModeLocal, Path.Combine(@"NotificationsNouveau", NomApplicationNotificationsAvecExtension));
            }
            else
            {
                pathCompletNotificationsAvecExtension = Path.Combine(cheminInstallationModeLocal, Path.Combine(@"Notifications", NomApplicationNotificationsAvecExtension));
            }

            return pathCompletNotificationsAvecExtension;
        }

        private void AjouterApplicationAuCurrentUserStartup()
        {
            // Opened writable; if the Run key is absent OpenSubKey returns null and SetValue
            // throws, which InitialiserNotifications logs before the launch step.
            using (var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
            {
                // A fixed value name makes repeat calls overwrite the per-user autostart entry
                // instead of adding another, keeping it pointed at the current path.
                key.SetValue("Quanedor.Notifications", ObtenirPathCompletNotificationsAvecExtension());
            }
        }

        /// <summary>
        ///  Cette méthode sert à obtenir le chemin de l'exécutable de l'application en mode install local
        ///  On utilise le registre pour retrouver ce chemin
        ///  Pour les versions 32 et 64 bits des applications
        /// </summary>
        /// <returns>Le chemin de l'exécutable de l'application</returns>
        public string ObtenirPathInstallationModeLocal()
        {
            string valeurRegistrePathModeLocal = string.Empty;

            //Vérification pour application 64bits
            valeurRegistrePathModeLocal = ObtenirValeurRegistrePathModeLocal(valeurRegistrePathModeLocal, RegistryView.Registry64, @"SOFTWARE\Wow6432Node\Quanedor\Illustration");

            //Vérification pour application 32bits
            if (string.IsNullOrEmpty(valeurRegistrePathModeLocal))
            {
                // The 32-bit view and plain SOFTWARE path are probed only when the 64-bit probe
                // gave null or empty; if neither key exists, the initial empty string is returned.
                valeurRegistrePathModeLocal = ObtenirValeurRegistrePathModeLocal(valeurRegistrePathModeLocal, RegistryView.Registry32, @"SOFTWARE\Quanedor\Illustration");
            }

            return valeurRegistrePathModeLocal;
        }

        /// <summary>
        /// The incoming value comes back unchanged when the key is missing, which is how the empty
        /// default survives both probes. If the key exists but has no InstallPath value, GetValue
        /// returns null and ToString throws NullReferenceException.
        /// </summary>
        private string ObtenirValeurRegistrePathModeLocal(string valeurRegistrePathModeLocal, RegistryView typeRegistre, string registreRouteCleInstallationIllustration)
        {
            RegistryKey clé;
            // OpenBaseKey with an explicit view reads the 64-bit or 32-bit registry regardless of
            // this process's bitness.
            clé = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, typeRegistre);
            clé = clé.OpenSubKey(registreRouteCleInstallationIllustration);
            if (clé != null)
            {
                valeurRegistrePathModeLocal = clé.GetValue("InstallPath").ToString();
            }

            return valeurRegistrePathModeLocal;
        }

        public void SetDesktopToken(DesktopToken desktopToken)
        {
            _desktopTokenCommandHelper.CreateOrUpdateTokenFromToken(desktopToken);
        }

        public async Task DeleteDesktopTokensAsync()
        {
            await _desktopTokenCommandHelper.DeleteAllDesktopTokensAsync();
        }

        public void DeleteDesktopTokens()
        {
            _desktopTokenCommandHelper.DeleteAllDesktopTokens();
        }

        public DesktopTokenInformation GetDesktopToken()
        {
            return _desktopTokenQueryHelper.GetOnlyDesktopToken();
        }

        public async Task<DesktopTokenInformation> GetDesktopTokenAsync()
        {
            return await _desktopTokenQueryHelper.GetOnlyDesktopTokenAsync();
        }
        #endregion

        /// <summary>
        /// Configures the localization dictionary first, then the passed thread's formatting and UI
        /// cultures. The event fires last, so handlers, including the settings save, run with the
        /// culture already applied.
        /// </summary>
        public void RaiseLanguageChanged(Thread currentThread, LocalizeDictionary currentLocalizeDictionary, System.Globalization.CultureInfo culture)
        {
            currentLocalizeDictionary.SetCurrentThreadCulture = true;
            currentLocalizeDictionary.Culture = culture;
            currentThread.CurrentCulture = culture;
            currentThread.CurrentUICulture = culture;

            if (OnLanguageChanged != null)
            {
                OnLanguageChanged(this, new LanguageChangedEventArgs(culture));
            }
        }

        public async Task<bool> IsCaseDirtyAsync(int portfolioId)
        {
            return await _caseQueryHelper.CaseIsDirtyAsync(portfolioId);
        }

        public bool IsCaseDirty(int portfolioId)
        {
            return _caseQueryHelper.CaseIsDirty(portfolioId);
        }

        public bool IsSignedIn(DesktopTokenInformation token)
        {
            // IsValid is evaluated first, so an invalid token never reaches HasExpired.
            return token.IsValid() && !token.DesktopToken.HasExpired();
        }

        public bool EstSoftLimitJetonAtteinte(DesktopTokenInformation token)
        {
            // The soft limit counts only for a token that passes IsValid, with the same
            // short-circuit as IsSignedIn.
            return token.IsValid() && token.DesktopToken.SoftLimitAtteinte();
        }

        public int DelaiHardLimitJeton(DesktopTokenInformation token)
        {
            // Counts whole calendar days from today's UTC date to the hard-limit date, ignoring
            // times. A limit on day 10 at 23:00 checked on day 7 at 01:00 UTC gives 3; the same
            // day gives 0, and a passed limit gives a negative number. IsValid is not consulted
            // here.
            return token.DesktopToken.ExpirationDateHardLimit.Date.Subtract(DateTime.UtcNow.Date).Days;
        }

        public async Task<bool> TransferAgentCasesAsync(int sourceAgentId, int destAgentId)
        {
            // AssignCases returns Task<bool>, which this awaits.
            return await _caseCommandHelper.AssignCases(sourceAgentId, destAgentId);
        }

        public bool TransferAgentCases(int sourceAgentId, int destAgentId)
        {
            // Blocks on .Result, so a helper failure surfaces as an AggregateException wrapping it
            // rather than as the exception itself.
            return _caseCommandHelper.AssignCases(sourceAgentId, destAgentId).Result;
        }

        public async Task<bool> TransferBusinessCardsAsync(int sourceAgentId, int destAgentId)
        {
            // Unlike cases, business cards have separate async and blocking helper methods.
            return await _businessCardCommandHelper.AssignBusinessCardsAsync(sourceAgentId, destAgentId);
        }

        public bool TransferBusinessCards(int sourceAgentId, int destAgentId)
        {
            return _businessCardCommandHelper.AssignBusinessCards(sourceAgentId, destAgentId);
        }
    }
}
