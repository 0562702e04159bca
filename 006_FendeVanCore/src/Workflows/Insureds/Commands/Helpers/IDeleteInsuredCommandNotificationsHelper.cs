using FendeVan.Core.Models;
using FendeVan.Core.Workflows.CovOptions.Commands.Information;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    /// <summary>
    /// Interface for the <see cref="DeleteInsuredCommandNotificationsHelper">DeleteInsuredCommandNotificationsHelper</see> implementation.
    /// </summary>
    public interface IDeleteInsuredCommandNotificationsHelper
    {
        /// <summary>
        /// Sends notifications to hub to update the client side.
        /// </summary>
        /// <param name="policyEntity">Indicates the Policy entity.</param>
        /// <param name="command">Indicates the <see cref="DeleteInsuredCommand"/> object.</param>
        /// <param name="optionalBenefitHubInformation">Indicates the list of Optional Benefits being removed as a result of removing the Insured from the policy.</param>
        /// <param name="coverageToRemoveHubInformation">Indicates the list of Coverages being removed as a result of removing the Insured from the policy.</param>
        Task SendNotifications(Policy policyEntity, DeleteInsuredCommand command, OptionalBenefitHubInformation optionalBenefitHubInformation, CoverageToRemoveHubInformation coverageToRemoveHubInformation);
    }
}
