/*
 * Input to CreateInsured: the target policy, optional insured values (null means configured
 * defaults), and an action type and connection id that are echoed into notifications.
 */
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Workflows.Insureds.Commands.Information
{
    public class CreateInsuredInformation
    {
        public CommandActionType ActionType { get; set; }
        public int PolicyId { get; set; }
        public InsuredInformation Insured { get; set; }
        public string ConnectionId { get; set; }
    }
}
