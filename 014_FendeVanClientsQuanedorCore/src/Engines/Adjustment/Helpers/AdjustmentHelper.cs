/*
 * Runs the adjustors held for one kind of entity against that entity and turns the failures into a
 * list of ValidationMessage. The sync and async paths follow the same steps. First,
 * GetEntityAdjustors picks adjustors by EntityType. Then a FluentValidation
 * RulesetValidatorSelector limits them to the requested rule sets, and AdjustmentExtensions runs
 * them. Finally, an IIPAValidationResultHelper extracts the errors and converts them. Both the
 * result helper and the adjustor factory are resolved from the Ninject kernel on every call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FluentValidation;
using FluentValidation.Internal;
using FluentValidation.Results;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Engines.Adjustment;
using FendeVan.Core.Engines.Adjustment.Extensions;
using FendeVan.Core.Models;
using Ninject;

namespace FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Helpers
{
    public class AdjustmentHelper : IAdjustmentHelper
    {
        /// <summary>
        /// This kernel is the only state the class keeps. It resolves both helpers at call time,
        /// not at construction.
        /// </summary>
        private readonly IKernel _kernel;

        public AdjustmentHelper(IKernel kernel)
        {
            _kernel = kernel;
        }

        public List<ValidationMessage> AdjustEntity(object entity, EntityType entityType, string[] ruleSetTypes)
        {
            var adjustmentUtilitaireHelper = _kernel.Get<IIPAValidationResultHelper>();

            var adjustorsList = GetEntityAdjustors(entityType);
            var entityRulesetAdjustorSelector = new RulesetValidatorSelector(ruleSetTypes);
            // For EntityType.Participation_PaiementAbrege and any unmapped type, adjustorsList is
            // null, and that null is passed on unchanged.
            var validationResultList = AdjustmentExtensions.AdjustEntity(entity, adjustorsList, entityRulesetAdjustorSelector);
            var validationErrors = adjustmentUtilitaireHelper.GetValidationErrors(validationResultList);
            return adjustmentUtilitaireHelper.ConvertToValidationMessages(validationErrors);
        }

        public async Task<List<ValidationMessage>> AdjustEntityAsync(object entity, EntityType entityType, string[] ruleSetTypes)
        {
            var validationResultHelper = _kernel.Get<IIPAValidationResultHelper>();

            var entityAdjustors = GetEntityAdjustors(entityType);
            var entityRulesetAdjustorSelector = new RulesetValidatorSelector(ruleSetTypes);

            // This call is not awaited here. Its result goes straight to GetValidationErrorsAsync,
            // which is the method's only await.
            var adjustorsList = AdjustmentExtensions.AdjustEntityAsync(entity, entityAdjustors, entityRulesetAdjustorSelector);

            var validationErrors = await validationResultHelper.GetValidationErrorsAsync(adjustorsList);

            return validationResultHelper.ConvertToValidationMessages(validationErrors);
        }

        /// <summary>
        /// Several entity types share adjustors. Insured and OwnerWaiver both get Insured, and
        /// Policy and PlanDetails both get Policy. Coverage and OptionalBenefit both use the
        /// Coverage model but pass different key strings to the factory.
        /// </summary>
        private IEnumerable<IValidator> GetEntityAdjustors(EntityType entityType)
        {
            var fendeVanAdjustorFactory = _kernel.Get<IFendeVanAdjustorFactory>();

            switch(entityType)
            {
                case EntityType.Insured:
                case EntityType.OwnerWaiver:
                    return fendeVanAdjustorFactory.GetAdjustors<Insured>();
                case EntityType.InsuredCoverage:
                    return fendeVanAdjustorFactory.GetAdjustors<InsuredCoverage>();
                case EntityType.Coverage:
                    return fendeVanAdjustorFactory.GetAdjustors<Coverage>("Coverage");
                case EntityType.OptionalBenefit:
                    return fendeVanAdjustorFactory.GetAdjustors<Coverage>("OptionalBenefit");
                case EntityType.Policy:
                case EntityType.PlanDetails:
                    return fendeVanAdjustorFactory.GetAdjustors<Policy>();
                case EntityType.Case:
                    return fendeVanAdjustorFactory.GetAdjustors<Portfolio>();
                case EntityType.Epargne:
                    return fendeVanAdjustorFactory.GetAdjustors<IPAEpargne>();
                case EntityType.Participation:
                    return fendeVanAdjustorFactory.GetAdjustors<IPAParticipation>();
                // Participation_PaiementAbrege falls through to default, so like any unmatched
                // type it yields null rather than an empty sequence.
                case EntityType.Participation_PaiementAbrege:
                default:
                    return null;
            }
        }
    }
}
