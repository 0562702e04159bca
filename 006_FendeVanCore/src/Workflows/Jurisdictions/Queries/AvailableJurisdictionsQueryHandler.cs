/*
 * Returns the jurisdictions the current policy product may be used in. The handler takes the full
 * list from the jurisdictions repository and the approval entries of the current policy product.
 * When the product has any approvals, only jurisdictions that appear among them are kept;
 * otherwise the full list is returned unfiltered.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Repositories;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Jurisdictions.Queries
{
    public class AvailableJurisdictionsQuery : IAsyncRequest<AvailableJurisdictionsQueryResponse>
    {
    }

    [Bind]
    public class AvailableJurisdictionsQueryHandler : IAsyncRequestHandler<AvailableJurisdictionsQuery, AvailableJurisdictionsQueryResponse>
    {
        private readonly IJurisdictionsRepository _jurisdictionsRepository;
        private readonly ICurrentInformationService _currentInformationService;

        public AvailableJurisdictionsQueryHandler(IJurisdictionsRepository jurisdictionsRepository, ICurrentInformationService currentInformationService)
        {
            _jurisdictionsRepository = jurisdictionsRepository;
            _currentInformationService = currentInformationService;
        }

        public async Task<AvailableJurisdictionsQueryResponse> HandleAsync(AvailableJurisdictionsQuery request)
        {
            AvailableJurisdictionsQueryResponse response = new AvailableJurisdictionsQueryResponse();
            List<Jurisdiction> jurisdictions = _jurisdictionsRepository.Jurisdictions;
            ICollection<JurisdictionApproval> jurisdictionsApprovalStatus = _currentInformationService.GetPolicyProduct().JurisdictionApprovalList;
            // Intersect keeps the repository's order and drops duplicates: a repository list of A,
            // B, C with approvals C, A gives A, C. With no approvals, the response holds the very
            // list object the repository property returned, not a copy.
            response.AvailableJurisdictions = jurisdictionsApprovalStatus.Any() ? jurisdictions.Intersect(jurisdictionsApprovalStatus.Select(x => x.Jurisdiction)).ToList() : jurisdictions;

            return response;
        }
    }

    public class AvailableJurisdictionsQueryResponse : QueryResponse
    {
        public List<Jurisdiction> AvailableJurisdictions { get; set; }
    }
}
