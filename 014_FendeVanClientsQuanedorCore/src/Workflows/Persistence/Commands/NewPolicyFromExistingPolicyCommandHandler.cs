using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Persistence.Common;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Persistence.Commands;
using FendeVan.Core.Workflows.Persistence.Helpers;
using Ninject;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Persistence.Commands
{
    /// <summary>
    /// Copies one IPA policy (IPAPolicyEx with its savings, participation, occupation, companies,
    /// projections and reports) under a new parent portfolio, then recreates the insured-coverage
    /// links with the new ids, as the core handler does for a plain policy.
    /// </summary>
    public class NewPolicyFromExistingPolicyCommandHandler : IAsyncRequestHandler<NewPolicyFromExistingPolicyCommand, NewPolicyFromExistingPolicyCommandResponse>
    {
        private readonly IKernel _kernel;
        private readonly IPersistenceHelper _persistenceHelper;
        private readonly IPersistenceMappingHelper _persistenceMappingHelper;

        public NewPolicyFromExistingPolicyCommandHandler(IPersistenceMappingHelper persistenceMappingHelper,
                                                         IPersistenceHelper persistenceHelper, IKernel kernel)
        {
            _persistenceMappingHelper = persistenceMappingHelper;
            _persistenceHelper = persistenceHelper;
            _kernel = kernel;
        }

        public async Task<NewPolicyFromExistingPolicyCommandResponse> HandleAsync(NewPolicyFromExistingPolicyCommand command)
        {
            var destinationDbContext = _persistenceHelper.GetFendeVanPortfolioDbContext(command.DestinationSchema);
            var entityMappings = new Dictionary<Guid, EntityMapping>();
            var policyEntity = command.Policy ?? await _kernel.Get<IPersistenceWorkflowHelper>().GetPolicyEntity(command.SourceSchema, command.PolicyId);
            var commandResponse = new NewPolicyFromExistingPolicyCommandResponse();

            _persistenceMappingHelper.PopulateEntityMapping(policyEntity, entityMappings, true);

            var originalInsuredCoverageList = policyEntity.Coverages.SelectMany(co => co.InsuredCoverages).ToList();
            var originalCoverageChildrenList = _persistenceMappingHelper.GenerateParentCoverageToChildrenCoveragesMapping(policyEntity);

            // The IPA map copies the IPA parts of the policy; a plain policy keeps the core map.
            Policy newPolicyEntity = policyEntity is IPAPolicyEx
                ? command.MappingEngine.Map<IPAPolicyEx>(policyEntity)
                : command.MappingEngine.Map<Policy>(policyEntity);

            newPolicyEntity.PortfolioId = command.ParentPortfolioId;
            // The policy map leaves the reports out: the copy gets the source's, each option on the
            // source's option (the option map leaves its key out), which the report screen and the
            // proposal read.
            foreach (var report in policyEntity.Reports)
            {
                var newReport = command.MappingEngine.Map<Report>(report);
                newReport.ReportOptions = report.ReportOptions.Select(o => new ReportReportOption { ReportOptionId = o.ReportOptionId, Value = o.Value }).ToList();
                newPolicyEntity.Reports.Add(newReport);
            }
            foreach (var participantEntity in newPolicyEntity.Insureds.Select(i => i.Participant))
            {
                participantEntity.PortfolioId = command.ParentPortfolioId;
            }

            destinationDbContext.Policies.Add(newPolicyEntity);
            // The first save gives the new policy, insured and coverage ids.
            await destinationDbContext.SaveChangesAsync();

            commandResponse.PolicyId = newPolicyEntity.PolicyId;

            _persistenceMappingHelper.PopulateEntityMapping(newPolicyEntity, entityMappings, false);
            _persistenceMappingHelper.RemapCoverageChildrenIdsWithNewlyCreatedCoverageIds(newPolicyEntity, originalCoverageChildrenList, entityMappings);
            _persistenceMappingHelper.ResetMappingIdentifierForEntitiesWithinTheGivenPolicy(newPolicyEntity, new List<EntityType> { EntityType.Insured, EntityType.Coverage });

            var newInsuredCoverageList = _persistenceMappingHelper.RemapIdsWithNewlyCreatedInsuredAndCoverageIds(originalInsuredCoverageList, entityMappings);
            for (var i = 0; i < newInsuredCoverageList.Count; i++)
            {
                // The core's remap makes plain links; an IPA link keeps its underwriting (class,
                // tobacco use, ratings), which the calculation reads.
                var ipaInsuredCoverage = originalInsuredCoverageList[i] as IPAInsuredCoverageEx;
                destinationDbContext.InsuredCoverages.Add(ipaInsuredCoverage == null ? newInsuredCoverageList[i] : new IPAInsuredCoverageEx
                {
                    InsuredId = newInsuredCoverageList[i].InsuredId,
                    CoverageId = newInsuredCoverageList[i].CoverageId,
                    InsuredType = newInsuredCoverageList[i].InsuredType,
                    IPA_UWClass = ipaInsuredCoverage.IPA_UWClass,
                    IPA_TobaccoUse = ipaInsuredCoverage.IPA_TobaccoUse,
                    IPA_InsuredHasRating = ipaInsuredCoverage.IPA_InsuredHasRating,
                    IPA_PermTableRating = ipaInsuredCoverage.IPA_PermTableRating,
                    IPA_TempFlatExtra = ipaInsuredCoverage.IPA_TempFlatExtra,
                    IPA_TempFlatExtraDuration = ipaInsuredCoverage.IPA_TempFlatExtraDuration
                });
            }

            await destinationDbContext.SaveChangesAsync();

            commandResponse.Success = true;
            return commandResponse;
        }
    }
}
