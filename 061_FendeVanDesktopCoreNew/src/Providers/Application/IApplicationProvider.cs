/*
 * Declares the application-level contract the desktop client uses for agents, case and business
 * card transfers, desktop tokens, version checks and language changes. Most operations come in two
 * forms: an async member that returns a Task, and a blocking counterpart with the same parameters.
 * RaiseLanguageChanged takes a thread, a LocalizeDictionary and a CultureInfo. Subscribers to
 * OnLanguageChanged receive LanguageChangedEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.DesktopTokens.Common;
using WPFLocalizeExtension.Engine;

namespace FendeVan.Desktop.CoreNew.Providers.Application
{
    public interface IApplicationProvider
    {
        Task UpdateAgentAsync(int agentId, ICollection<string> delegates, string email, string firstName,
            string lastName, string userGroup, ICollection<string> roles);

        /// <summary>
        /// Takes the same inputs as UpdateAgentAsync, except that a string code replaces the int
        /// agent id, and returns an int.
        /// </summary>
        Task<int> CreateAgentAsync(string code, ICollection<string> delegates, string email, string firstName,
            string lastName, string userGroup, ICollection<string> roles);

        Task<AgentInformation> GetAgentAsync(string agentCode);
        Task<bool> AgentExistsAsync(string agentCode);
        /// <summary>
        /// Both transfer members take a source agent id and a destination agent id and report the
        /// outcome as a bool.
        /// </summary>
        Task<bool> TransferAgentCasesAsync(int sourceAgentId, int destAgentId);
        Task<bool> TransferBusinessCardsAsync(int sourceAgentId, int destAgentId);
        Task<bool> IsCaseDirtyAsync(int portfolioId);
        Task SetDefaultDesktopCredentialsAsync();
        /// <summary>
        /// The setter takes a DesktopToken, but the getter returns a different type,
        /// DesktopTokenInformation. The delete member takes no argument.
        /// </summary>
        Task SetDesktopTokenAsync(DesktopToken desktopToken);
        Task<DesktopTokenInformation> GetDesktopTokenAsync();
        Task DeleteDesktopTokensAsync();

        Task<bool> DesktopIsLatestVersionAsync();
        void EnregistrerInformationSoftHardLimiteRegistre(DesktopToken desktopToken);
        void InitialiserNotifications();
        void RaiseLanguageChanged(Thread currentThread, LocalizeDictionary currentLocalizeDictionary, CultureInfo culture);

        event EventHandler<LanguageChangedEventArgs> OnLanguageChanged;

        void UpdateAgent(int agentId, ICollection<string> delegates, string email, string firstName,
            string lastName, string userGroup, ICollection<string> roles);

        int CreateAgent(string code, ICollection<string> delegates, string email, string firstName,
            string lastName, string userGroup, ICollection<string> roles);

        AgentInformation GetAgent(string agentCode);
        bool AgentExists(string agentCode);
        bool TransferAgentCases(int sourceAgentId, int destAgentId);
        bool TransferBusinessCards(int sourceAgentId, int destAgentId);
        bool IsCaseDirty(int portfolioId);
        void SetDefaultDesktopCredentials();
        void SetDesktopToken(DesktopToken desktopToken);
        DesktopTokenInformation GetDesktopToken();
        void DeleteDesktopTokens();

        bool DesktopIsLatestVersion();
        /// <summary>
        /// These three checks take a DesktopTokenInformation supplied by the caller rather than
        /// loading one, and they have no async form.
        /// </summary>
        bool IsSignedIn(DesktopTokenInformation token);
        bool EstSoftLimitJetonAtteinte(DesktopTokenInformation token);
        int DelaiHardLimitJeton(DesktopTokenInformation token);
    }
}
