/*
 * Applies one change to an optional benefit on a policy and announces it through the mediator. A
 * coverage operation whose value is the string "true" creates a benefit, and any other value
 * deletes the benefit named by EntityId. When the operation is not a coverage operation, or a
 * delete has no positive EntityId, one field of the coverage named by EntityId is changed by an
 * updater the kernel resolves by field name. After that the policy's calc-results flag is set,
 * adjustment rules run, the context is saved and a field-changed notification is sent. Each path
 * gathers hub information, plus policy metadata when that helper resolves, into the notification
 * it sends.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using ShortBus;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CovOptions.Commands;
using FendeVan.Core.Workflows.CovOptions.Commands.Information;
using FendeVan.Core.Workflows.CovOptions.Commands.Updaters;
using FendeVan.Core.Workflows.CovOptions.Notifications;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Shared.Workflows.Common.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Ninject; 

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    [Bind]
    public class UpdateOptionalBenefitHelper: IUpdateOptionalBenefitHelper
    {
        private readonly IMediator _mediator;
        /// <summary>
        /// Used to resolve helpers at call time, some optionally with TryGet and the field updater
        /// by name.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly ICreateOptionalBenefitHelper _createOptionalBenefitHelper;

        public UpdateOptionalBenefitHelper(IMediator mediator
            , IFendeVanKernel fendeVanKernel
            , IAdjustmentHelper adjustmentHelper
            , ICreateOptionalBenefitHelper createOptionalBenefitHelper)
        {
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
            _adjustmentHelper = adjustmentHelper;
            _createOptionalBenefitHelper = createOptionalBenefitHelper;
        }

        /// <summary>
        /// When forceUpdate is true, every notification this class sends asks for a recalculation
        /// at the Scenario1FirstYearOnly level; otherwise RecalcLevel is null.
        /// </summary>
        public virtual async Task<UpdateOptionalBenefitCommandResponse> Update(UpdateOptionalBenefitCommand command, bool forceUpdate, IFendeVanDbContext dbContext)
        {
            if (command.IsCoverageOperation)
            {
                UpdateOptionalBenefitCommandResponse response;

                // Compared exactly and case-sensitively, so "True" or "1" goes down the delete
                // path.
                if (command.FieldValue == "true")
                {
                    // No context is passed here; the created benefit comes back from the create
                    // helper.
                    response = await AddOptionalBenefitEntity(command, forceUpdate);
                }
                else
                {
                    response = await RemoveOptionalBenefitEntity(command, forceUpdate, dbContext);
                }

                // The add path never returns null, and the remove path returns null only when
                // EntityId is zero or negative, so only that delete request falls through to the
                // field update below.
                if (response != null)
                {
                    return response;
                }
            }

            var coverageToUpdate = await dbContext.Coverages.FirstOrDefaultAsync(c => c.CoverageId == command.EntityId);

            var hubInformations = new List<object>();

            // A missing coverage ends the call with an Update response, without saving or
            // notifying.
            if (coverageToUpdate == null)
            {
                return new UpdateOptionalBenefitCommandResponse { EntityAction = EntityAction.Update };
            }

            var optionalBenefitUpdaterInformation = await UpdateOptionalBenefitFieldValue(command, coverageToUpdate, dbContext);

            // The flag is true only for Processor actions; any other action type marks the
            // policy's calc results as not up to date.
            var calcResultsAreUpToDate = command.ActionType == CommandActionType.Processor;
            // The helper returns the policy, which is assigned back so the later steps use the
            // instance it returned.
            coverageToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(coverageToUpdate.Policy, calcResultsAreUpToDate, dbContext);

            // Runs after the field update so the rules see the new value; it may append to the
            // updater's hub list, which is why that list is copied only afterwards.
            var adjustmentMessages = await AdjustEntity(optionalBenefitUpdaterInformation, coverageToUpdate);

            if (optionalBenefitUpdaterInformation.HubInformationList.Any())
            {
                hubInformations.AddRange(optionalBenefitUpdaterInformation.HubInformationList);
            }

            await AddMetadataHubInformation(hubInformations, coverageToUpdate.Policy);
            // One save persists the field change, the calc-results flag and any other context
            // changes made by the steps above.
            await dbContext.SaveChangesAsync();

            // ForceValidation is always true here, whether or not a recalculation is forced.
            await _mediator.NotifyAsync(new OptionalBenefitFieldChangedNotification
            {
                EntityId = command.EntityId,
                FieldName = command.FieldName,
                FieldValue = command.FieldValue,
                ConnectionId = command.ConnectionId,
                PortfolioId = coverageToUpdate.Policy.PortfolioId,
                AdjustmentMessages = adjustmentMessages,
                ActionType = command.ActionType,
                PolicyId = command.PolicyId,
                HubInformationList = hubInformations,
                ForceRecalc = forceUpdate,
                ForceValidation = true,
                RecalcLevel = forceUpdate ? IllustrationLevel.Scenario1FirstYearOnly : null
            });

            return new UpdateOptionalBenefitCommandResponse { EntityAction = EntityAction.Update };
        }

        /// <summary>
        /// Does nothing and returns an empty list when the updater produced no rules. When the
        /// adjustment yields messages, an extra hub entry is queued; it reads the first insured
        /// link and the first transaction, so the coverage needs at least one of each, and a null
        /// amount is sent as 0.
        /// </summary>
        protected virtual async Task<List<ValidationMessage>> AdjustEntity(BaseUpdaterInformation updaterInformation, Coverage optionalBenefit)
        {
            var adjustmentMessages = new List<ValidationMessage>();

            if (updaterInformation.NotificationRuleSet.Any())
            {
                adjustmentMessages = await _adjustmentHelper.AdjustEntityAsync(optionalBenefit, EntityType.OptionalBenefit, updaterInformation.NotificationRuleSet.ToArray());

                if (adjustmentMessages.Any())
                {
                    updaterInformation.HubInformationList.Add(new OptionalBenefitHubInformation
                    {
                        ProductIdentifier = optionalBenefit.CovOptionProductIdentifier(),
                        InsuredId = optionalBenefit.InsuredCoverages.First().InsuredId,
                        Amount = optionalBenefit.Transactions.First().Amount.GetValueOrDefault()
                    });
                }
            }

            return adjustmentMessages;
        }

        protected virtual async Task AddMetadataHubInformation(List<object> hubInformations, Policy policy)
        {
            // TryGet lets the metadata step be optional: when the kernel yields no helper, no
            // metadata entries are added.
            var policyMetadataHelper = _fendeVanKernel.TryGet<IPolicyMetadataHelper>();

            if (policyMetadataHelper != null)
            {
                var metadataHubInformationList = await policyMetadataHelper.GetPolicyMetadataHubInformation(policy);
                if (metadataHubInformationList.Any())
                {
                    hubInformations.AddRange(metadataHubInformationList);
                }
            }
        }

        protected virtual async Task<BaseUpdaterInformation> UpdateOptionalBenefitFieldValue(UpdateOptionalBenefitCommand command,
            Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            // The updater is looked up by the command's field name; when none resolves, an empty
            // CoverageUpdaterInformation is returned, so the field stays unchanged but the flag
            // update, save and notification still happen.
            var optionalBenefitUpdater = _fendeVanKernel.TryGet<IOptionalBenefitFieldUpdater>(command.FieldName);

            if (optionalBenefitUpdater != null)
            {
                return await optionalBenefitUpdater.Update(command, coverageToUpdate, dbContext);
            }

            return new CoverageUpdaterInformation();
        }

        /// <summary>
        /// Returns an empty response when the create helper yields null, and otherwise a Create
        /// response carrying the new coverage id.
        /// </summary>
        protected virtual async Task<UpdateOptionalBenefitCommandResponse> AddOptionalBenefitEntity(UpdateOptionalBenefitCommand command, bool forceUpdate)
        {
            var hubInformations = new List<object>();

            var optionalBenefit = await _createOptionalBenefitHelper.CreateOptionalBenefit(command.PolicyId, command.ClientId,
                command.RootCovOptionId, command.OptionalBenefitUniqueIdentifier);

            var clientId = command.ClientId;

            if (optionalBenefit == null)
            {
                return new UpdateOptionalBenefitCommandResponse();
            }

            // With ClientId 0 the hub entry falls back to the first insured linked to the new
            // benefit; the returned response still reports command.ClientId as given.
            if (clientId == 0 && optionalBenefit.InsuredCoverages.Any())
            {
                clientId = optionalBenefit.InsuredCoverages.First().InsuredId;
            }

            hubInformations.Add(new OptionalBenefitHubInformation
            {
                ProductIdentifier = optionalBenefit.CovOptionProductIdentifier(),
                InsuredId = clientId,
                OptionalBenefitId = optionalBenefit.CoverageId,
                RefreshOptionalBenefitsSection = optionalBenefit.ProductCode == CoverageProductCode.GuaranteedInsurability ||
                                                 optionalBenefit.ProductCode == CoverageProductCode.BusinessValueProtection ||
                                                 optionalBenefit.ProductCode == CoverageProductCode.ReturnOfPremiumOnDeath,
                RefreshOwnerWaiverSection = optionalBenefit.ProductCode == CoverageProductCode.BusinessValueProtection ||
                                            optionalBenefit.ProductCode == CoverageProductCode.PartnerProtection,
                RefreshTermInsuranceSection = optionalBenefit.ProductCode == CoverageProductCode.ReturnOfPremiumOnDeath
            });

            await AddMetadataHubInformation(hubInformations, optionalBenefit.Policy);
            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                EntityType = EntityType.OptionalBenefit,
                PortfolioId = optionalBenefit.Policy.PortfolioId,
                ConnectionId = command.ConnectionId,
                EntityId = optionalBenefit.CoverageId,
                EntityAddRemoveType = EntityAddRemoveType.Added,
                PolicyId = command.PolicyId,
                HubInformationList = hubInformations,
                ForceRecalc = forceUpdate,
                ForceValidation = true,
                RecalcLevel = forceUpdate ? IllustrationLevel.Scenario1FirstYearOnly : null
            });

            return new UpdateOptionalBenefitCommandResponse
            {
                EntityId = optionalBenefit.CoverageId,
                ClientId = command.ClientId,
                EntityAction = EntityAction.Create
            };
        }

        /// <summary>
        /// Returns null only for a non-positive EntityId, an empty response when nothing was
        /// deleted, and otherwise a Delete response with the client id as given.
        /// </summary>
        protected virtual async Task<UpdateOptionalBenefitCommandResponse> RemoveOptionalBenefitEntity(UpdateOptionalBenefitCommand command, bool forceUpdate, IFendeVanDbContext dbContext)
        {
            var hubInformations = new List<object>();

            if (command.EntityId <= 0)
            {
                return null;
            }

            // Uses Get rather than TryGet, so this path relies on the delete helper being
            // resolvable.
            var deleteCovOptionHelper = _fendeVanKernel.Get<IDeleteOptionalBenefitHelper>();

            var deletedCoverage = await deleteCovOptionHelper.DeleteOptionalBenefit(command.EntityId, dbContext);

            if (deletedCoverage == null)
            {
                return new UpdateOptionalBenefitCommandResponse();
            }

            // FirstAsync throws when no policy has command.PolicyId, after the delete has already
            // run.
            var policy = await dbContext.Policies.Where(p => p.PolicyId == command.PolicyId).FirstAsync();

            // A cov option entry for the insured is queued before the benefit entry; both use
            // command.ClientId with no fallback when it is 0.
            hubInformations.Add(new CovOptionHubInformation
            {
                InsuredId = command.ClientId
            });

            hubInformations.Add(new OptionalBenefitHubInformation
            {
                ProductIdentifier = deletedCoverage.CovOptionProductIdentifier(),
                InsuredId = command.ClientId,
                OptionalBenefitId = deletedCoverage.CoverageId,
                RefreshOptionalBenefitsSection = deletedCoverage.ProductCode == CoverageProductCode.GuaranteedInsurability ||
                                                 deletedCoverage.ProductCode == CoverageProductCode.BusinessValueProtection ||
                                                 deletedCoverage.ProductCode == CoverageProductCode.ReturnOfPremiumOnDeath,
                RefreshOwnerWaiverSection = deletedCoverage.ProductCode == CoverageProductCode.BusinessValueProtection ||
                                            deletedCoverage.ProductCode == CoverageProductCode.PartnerProtection,
                RefreshTermInsuranceSection = deletedCoverage.ProductCode == CoverageProductCode.ReturnOfPremiumOnDeath
            });

            await AddMetadataHubInformation(hubInformations, policy);
            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                EntityType = EntityType.OptionalBenefit,
                PortfolioId = policy.PortfolioId,
                ConnectionId = command.ConnectionId,
                EntityId = deletedCoverage.CoverageId,
                ActionType = command.ActionType,
                EntityAddRemoveType = EntityAddRemoveType.Removed,
                PolicyId = command.PolicyId,
                HubInformationList = hubInformations,
                ForceRecalc = forceUpdate,
                ForceValidation = true,
                RecalcLevel = forceUpdate ? IllustrationLevel.Scenario1FirstYearOnly : null
            });

            return new UpdateOptionalBenefitCommandResponse
            {
                ClientId = command.ClientId,
                EntityAction = EntityAction.Delete
            };
        }

        /// <summary>
        /// Resolves its helper with Get on every call, so a binding for
        /// ICalcResultsAreUpToDateHelper must exist.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            var calcResultsAreUpToDateHelper = _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();
            return await calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
