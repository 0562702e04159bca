/*
 * Wraps the owner waiver data. OwnerWaiver is null when the requested policy does not exist.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.CovOptions.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    public class OwnerWaiverQueryResponse : CommandResponse
    {
        public OwnerWaiverInformation OwnerWaiver { get; set; }
    }
}
