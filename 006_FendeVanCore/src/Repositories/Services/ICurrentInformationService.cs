/*
 * Gives the context of the current request: product, product group and configuration, age
 * calculation method, agent, portfolio and policy ids, machine name and mode flags. The ids, the
 * group code and the eApp mode are nullable, so callers must handle their absence.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.CurrentInformation;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Agents.Common;

namespace FendeVan.Core.Repositories.Services
{
    public interface ICurrentInformationService
    {
        bool HasCurrentInformation();

        PolicyProduct GetPolicyProduct();

        PolicyProductGroupCode? GetPolicyProductGroupCode();

        PolicyProductConfiguration GetPolicyProductConfiguration();

        AgeCalculationMethod GetAgeCalculationMethod();

        string GetAgentCode();

        string GetProductCode();

        int? GetPortfolioId();

        int? GetPolicyId();

        string GetServerMachineName();

        /// <summary>
        /// GetCurrentAgent and GetCurrentAgentSync return the same type, one wrapped in a Task and
        /// one directly, for async and sync callers.
        /// </summary>
        Task<AgentInformation> GetCurrentAgent();

        AgentInformation GetCurrentAgentSync();

        bool IsDesktopMode { get; }

        void SetProductCode(string productCode);

        bool IsGuestAgent();

        bool IsEApp();

        int? EAppMode();

        bool IsPolicyServicing();

        PolicyContextInformation GetPolicyContextInformation(int policyId);
    }
}
