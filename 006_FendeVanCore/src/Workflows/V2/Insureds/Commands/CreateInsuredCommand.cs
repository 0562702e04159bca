/*
 * Request to create an insured under a policy, optionally from supplied details, and tag it with
 * role code types. It is answered with the new insured's id.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.Insureds.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands
{
    public class CreateInsuredCommand : IAsyncRequest<CreateInsuredCommandResponse>
    {
        public int PolicyId { get; set; }

        public InsuredInformation InsuredInformation { get; set; }

        public List<RoleCodeType> RoleCodeTypes { get; set; }
    }
}
