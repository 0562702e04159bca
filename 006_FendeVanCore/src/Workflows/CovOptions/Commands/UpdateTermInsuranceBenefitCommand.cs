/*
 * Handles term insurance benefit requests in one of two modes, chosen by IsCoverageOperation. In
 * add/remove mode, a FieldValue of exactly "true" creates a term benefit. When ParentInsuredId is
 * set, it first creates an additional insured with its own coverage and a relation to the parent.
 * Otherwise, a positive EntityId deletes the benefit, and each outcome is announced through entity
 * added/removed notifications. In field mode, the coverage named by EntityId is loaded with its
 * policy, a field updater resolved by FieldName changes it, adjustment rules from the updater run,
 * and the context is saved before the field-changed and calc status notifications go out.
 * Add/remove requests that produce nothing return null internally and fall back to a plain update
 * response.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Commands;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.CovOptions.Commands.Information;
using FendeVan.Core.Workflows.CovOptions.Commands.Updaters;
using FendeVan.Core.Workflows.CovOptions.Helpers.TermInsurance;
using FendeVan.Core.Workflows.CovOptions.Notifications;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Commands.Helpers;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;

namespace FendeVan.Core.Workflows.CovOptions.Commands
{
    /// <summary>
    /// Carries the benefit request; EntityId is the coverage to change or delete, FieldName selects
    /// the updater in field mode, and FieldValue doubles as the add/remove switch in coverage mode.
    /// </summary>
    public class UpdateTermInsuranceBenefitCommand : IllustrationBaseUpdateCommand, IAsyncRequest<UpdateTermInsuranceBenefitCommandResponse>
    {
        public string TermInsuranceName { get; set; }
        /// <summary>
        /// Insured the benefit belongs to; when an additional insured is created, this is
        /// overwritten with the new insured's id before the benefit is created.
        /// </summary>
        public int ClientId { get; set; }
        /// <summary>
        /// True routes the request to the add/remove path; false routes it to the single-field
        /// update path.
        /// </summary>
        public bool IsCoverageOperation { get; set; }
        /// <summary>
        /// When set, adding creates a new additional insured under this parent, and deleting uses
        /// the insured-level delete helper.
        /// </summary>
        public int? ParentInsuredId { get; set; }
        public string TermInsuranceUniqueIdentifier { get; set; }
        public InsuredInformation Insured { get; set; }
    }

    [Bind]
    public class UpdateTermInsuranceBenefitCommandHandler : IAsyncRequestHandler<UpdateTermInsuranceBenefitCommand, UpdateTermInsuranceBenefitCommandResponse>
    {
        /// <summary>
        /// Used as a locator at call time: field updaters are fetched by name and notification and
        /// product helpers are fetched on demand rather than injected.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IMediator _mediator;
        private readonly IPolicyStatusHelper _policyStatusHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly Core.Engines.Adjustment.Helpers.IAdjustmentHelper _adjustmentHelper;
        private readonly ICreateTermInsuranceBenefitHelper _createTermInsuranceBenefitHelper;
        private readonly IDeleteTermInsuranceBenefitHelper _deleteTermInsuranceBenefitHelper;
        private readonly ICreateTermAdditionalInsuredCommandHelper _createTermAdditionalInsuredCommandHelper;

        public UpdateTermInsuranceBenefitCommandHandler(IFendeVanKernel fendeVanKernel, IMediator mediator,
            IPolicyStatusHelper policyStatusHelper, IFendeVanDbContextFactory dbContextFactory,
            Core.Engines.Adjustment.Helpers.IAdjustmentHelper adjustmentHelper, ICreateTermInsuranceBenefitHelper createTermInsuranceBenefitHelper,
            IDeleteTermInsuranceBenefitHelper deleteTermInsuranceBenefitHelper, ICreateTermAdditionalInsuredCommandHelper createTermAdditionalInsuredCommandHelper)
        {
            _fendeVanKernel = fendeVanKernel;
            _mediator = mediator;
            _policyStatusHelper = policyStatusHelper;
            _dbContextFactory = dbContextFactory;
            _adjustmentHelper = adjustmentHelper;
            _createTermInsuranceBenefitHelper = createTermInsuranceBenefitHelper;
            _deleteTermInsuranceBenefitHelper = deleteTermInsuranceBenefitHelper;
            _createTermAdditionalInsuredCommandHelper = createTermAdditionalInsuredCommandHelper;
        }

        /// <summary>
        /// Returns the add/remove response when that path produced one; every other case, including
        /// a missing coverage or an add that created nothing, ends with an Update response.
        /// </summary>
        public async Task<UpdateTermInsuranceBenefitCommandResponse> HandleAsync(UpdateTermInsuranceBenefitCommand command)
        {
            if (command.IsCoverageOperation)
            {
                var performUpdate = await AddOrRemoveCovOptionEntity(command);
                // A null here means nothing was added or removed, so control drops to the generic
                // Update response below.
                if (performUpdate != null)
                    return performUpdate;

            }
            else
            {
                // Field mode loads the coverage together with its Policy, because the policy is
                // needed for the calc status update and for the notification's PortfolioId.
                var dbContext = _dbContextFactory.Get(SchemaName.Active);

                var coverageToUpdate = await dbContext.Coverages.Where(x => x.CoverageId == command.EntityId)
                    .Include(x => x.Policy)
                    .FirstOrDefaultAsync();

                // An unknown coverage id changes nothing and skips every notification; CovOption
                // is left unset in this response.
                if (coverageToUpdate == null)
                    return new UpdateTermInsuranceBenefitCommandResponse
                    {
                        EntityAction = EntityAction.Update
                    };

                var adjustmentMessages = new List<ValidationMessage>();

                var updateTermInsuranceBenefitInformation = await UpdateTermInsuranceBenefitFieldValue(command, coverageToUpdate, dbContext);

                var isCalculation = command.ActionType == CommandActionType.Calculation;
                // Passes whether the request is a calculation, so the policy's calc status
                // reflects the kind of action that made the change.
                coverageToUpdate.Policy = await _policyStatusHelper.SetCalcResultsAreUpToDateAsync(coverageToUpdate.Policy, isCalculation, dbContext);

                // Adjustments only run when the updater named rules; the adjuster's list replaces
                // the empty one, and the updater's own messages are appended after it, so adjuster
                // messages come first.
                if (updateTermInsuranceBenefitInformation.NotificationRuleSet.Any())
                    adjustmentMessages = await _adjustmentHelper.AdjustEntityAsync(coverageToUpdate, EntityType.TermInsuranceBenefit,
                        updateTermInsuranceBenefitInformation.NotificationRuleSet.ToArray());

                adjustmentMessages.AddRange(updateTermInsuranceBenefitInformation.AdjustmentMessages);

                // A single save persists the updater's changes, the policy status and any
                // adjustments together, before anything is broadcast.
                await dbContext.SaveChangesAsync();

                // Echoes the raw FieldName and FieldValue from the command, along with the
                // combined messages and the hub information returned by the updater.
                await _mediator.NotifyAsync(new TermInsuranceBenefitFieldChangedNotification
                {
                    EntityId = command.EntityId,
                    FieldName = command.FieldName,
                    FieldValue = command.FieldValue,
                    ConnectionId = command.ConnectionId,
                    PortfolioId = coverageToUpdate.Policy.PortfolioId,
                    AdjustmentMessages = adjustmentMessages,
                    ActionType = command.ActionType,
                    PolicyId = command.PolicyId,
                    HubInformationList = updateTermInsuranceBenefitInformation.HubInformationList
                });

               await _policyStatusHelper.NotifyCalcResultsStatusAsync(coverageToUpdate.Policy, command.ConnectionId);
            }

            return new UpdateTermInsuranceBenefitCommandResponse
            {
                EntityAction = EntityAction.Update,
                CovOption = command.TermInsuranceName
            };
        }

        /// <summary>
        /// Resolves an updater registered under the field name; an unknown name returns a default
        /// information object and leaves the coverage untouched.
        /// </summary>
        private async Task<CoverageUpdaterInformation> UpdateTermInsuranceBenefitFieldValue(UpdateTermInsuranceBenefitCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            var updater = _fendeVanKernel.TryGet<ITermInsuranceBenefitFieldUpdater>(command.FieldName);
            
            if (updater != null)
                return await updater.Update(command, coverageToUpdate, dbContext);

            return new CoverageUpdaterInformation();
        }

        /// <summary>
        /// Returns the Create or Delete response, or null when FieldValue is not "true" and there
        /// is no positive EntityId, or when nothing could be created.
        /// </summary>
        private async Task<UpdateTermInsuranceBenefitCommandResponse> AddOrRemoveCovOptionEntity(UpdateTermInsuranceBenefitCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Active);
            var policyEntity = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == command.PolicyId);
            // Passes false as the up-to-date flag whatever ActionType says, unlike the field path,
            // which uses the calculation flag.
            policyEntity = await _policyStatusHelper.SetCalcResultsAreUpToDateAsync(policyEntity, false, dbContext);

            // The comparison is exact and case-sensitive, so "True" is not treated as an add and
            // goes to the delete check instead.
            if (command.FieldValue == "true")
            {
                Coverage newCoverage;

                // With a parent, the benefit is created for a newly created additional insured;
                // without one, it is created for the ClientId supplied by the caller.
                if (command.ParentInsuredId.HasValue)
                {
                    Insured insured = await CreateAdditionalTermInsuredAndAddTermInsuranceCovOption(command.PolicyId, command.ParentInsuredId.Value,
                        dbContext);
                    // ClientId is overwritten so the response and hub information carry the new
                    // insured. If no additional-insured product is available, the helper returns
                    // null and nothing is created.
                    if (insured == null)
                        return null;
                    command.ClientId = insured.InsuredId;
                    newCoverage = await _createTermInsuranceBenefitHelper.CreateTermInsuranceBenefit(command.PolicyId, command.ClientId, command.ParentInsuredId, dbContext);
                }
                else
                {
                    newCoverage = await _createTermInsuranceBenefitHelper.CreateTermInsuranceBenefit(command.PolicyId, command.ClientId, command.ParentInsuredId, dbContext);
                }
                

                // If the helper created no coverage, null is returned and the caller answers with
                // the plain Update response.
                if (newCoverage == null)
                    return null;

                // Hub information carries the insured id, which is the new additional insured's id
                // when one was created, together with the parent id.
                var hubInformationList = new List<object>
                {
                    new TermInsuranceHubInformation
                    {
                        InsuredId = command.ClientId,
                        ParentInsuredId = command.ParentInsuredId
                    },
                };

                // The added notification and the calc status notice are only sent when a
                // connection id is present; the Create response is returned either way.
                if (command.ConnectionId != null)
                {
                    var entityAddedOrRemovedNotification = new EntityAddedOrRemovedNotification
                    {
                        EntityType = EntityType.TermInsuranceBenefit,
                        IsOwnerWaiver = false,
                        PortfolioId = policyEntity.PortfolioId,
                        ConnectionId = command.ConnectionId,
                        EntityId = newCoverage.CoverageId,
                        EntityAddRemoveType = EntityAddRemoveType.Added,
                        Entity = newCoverage,
                        PolicyId = command.PolicyId,
                        HubInformationList = hubInformationList
                    };
                    await _fendeVanKernel.Get<Coverages.Helpers.IEntityAddedOrRemovedNotificationHelper>()
                        .SendEntityAddedOrRemovedNotificationAsync(entityAddedOrRemovedNotification, policyEntity);
                    await _policyStatusHelper.NotifyCalcResultsStatusAsync(policyEntity, command.ConnectionId);
                }

                return new UpdateTermInsuranceBenefitCommandResponse
                {
                    EntityId = newCoverage.CoverageId,
                    ClientId = command.ClientId,
                    ParentClientId = command.ParentInsuredId,
                    CovOption = command.TermInsuranceName,
                    EntityAction = EntityAction.Create
                };
            }
            else if (command.EntityId > 0)
            {

                // The parent id picks which delete helper runs; both return notifications that are
                // dispatched in order by NotifyAsync.
                if (command.ParentInsuredId.HasValue)
                {
                    var notifications = await _deleteTermInsuranceBenefitHelper.DeleteTermInsuranceBenefitInsured(command.PolicyId,
                        command.EntityId,
                        command.ClientId,
                        command.ParentInsuredId);
                    await NotifyAsync(notifications, command.ConnectionId, policyEntity);
                }
                else
                {
                    var notifications = await _deleteTermInsuranceBenefitHelper.DeleteTermInsuranceBenefit(command.PolicyId,
                        command.EntityId,
                        command.ClientId,
                        command.ParentInsuredId);
                    await NotifyAsync(notifications, command.ConnectionId, policyEntity);
                }

                // Unlike the add branch, this policy field notice for CalcResultsAreUpToDate is
                // sent even without a connection id, and only after the deletion notifications.
                await _mediator.NotifyAsync(new PolicyFieldChangedNotification
                {
                    EntityId = policyEntity.PolicyId,
                    FieldName = "CalcResultsAreUpToDate",
                    FieldValue = policyEntity.CalcResultsAreUpToDate,
                    ConnectionId = command.ConnectionId,
                    Policy = policyEntity,
                    ActionType = CommandActionType.PerformUpdate
                });


                return new UpdateTermInsuranceBenefitCommandResponse
                {
                    ClientId = command.ClientId,
                    CovOption = command.TermInsuranceName,
                    ParentClientId = command.ParentInsuredId,
                    EntityAction = EntityAction.Delete
                };
            }

            return null;
        }

        /// <summary>
        /// Stamps the connection id on each notification. Added/removed ones go through the entity
        /// helper together with the policy, and all others go through the mediator, keeping the
        /// list order.
        /// </summary>
        private async Task NotifyAsync(List<Core.Engines.Notifications.BaseNotification> notifications, string connectionId, Policy policy)
        {
            foreach (var notification in notifications)
            {
                notification.ConnectionId = connectionId;
                if (notification is EntityAddedOrRemovedNotification)
                {
                    var addedOrRemovedNotification = (EntityAddedOrRemovedNotification)notification;
                    await _fendeVanKernel.Get<Coverages.Helpers.IEntityAddedOrRemovedNotificationHelper>()
                        .SendEntityAddedOrRemovedNotificationAsync(addedOrRemovedNotification, policy);
                }
                else
                {
                    await _mediator.NotifyAsync(notification);
                }
            }
        }

        /// <summary>
        /// Returns null before creating anything when no TermAdditionalInsured product is
        /// available; otherwise it saves the insured, its coverage and its links to the parent.
        /// </summary>
        private async Task<Insured> CreateAdditionalTermInsuredAndAddTermInsuranceCovOption(int policyId, int parentInsuredId, IFendeVanDbContext dbContext)
        {
            var coverageProductHelper = _fendeVanKernel.Get<ICoverageProductHelper>();
            var termInsuredProduct = coverageProductHelper
                .RetrieveAllAvailableCoverageProducts<CoverageProduct>(CoverageProductCode.TermAdditionalInsured).FirstOrDefault();

            if (termInsuredProduct == null)
                return null;

            // SaveToDatabase is set so the insured is persisted by the helper, and its InsuredId
            // is then available for the link rows.
            var createInsuredInformation = await _createTermAdditionalInsuredCommandHelper.CreateInsured(new Insureds.Commands.Information.CreateTermAdditionalInsuredInformation
            {
                PolicyId = policyId,
                SaveToDatabase = true
            });

            var insuredEntity = createInsuredInformation.Insured;

            var coverageEntity = new Coverage
            {
                PolicyId = policyId,
                ProductCode = termInsuredProduct.ProductCode,
                CoverageType = CoverageType.Coverage,
                CoverageLivesType = CoverageLivesType.Single,
                ShortName = termInsuredProduct.ShortName
            };

            dbContext.Coverages.Add(coverageEntity);
            // The coverage is saved on its own first so its generated CoverageId exists before the
            // InsuredCoverage row that references it is built.
            await dbContext.SaveChangesAsync();

            var insuredCoverage = new InsuredCoverage
            {
                CoverageId = coverageEntity.CoverageId,
                InsuredId = insuredEntity.InsuredId,
                InsuredType = InsuredType.Additional
            };

            // Links the parent to the new child insured, using the created insured's own
            // InsuredType as the relation type.
            var insuredRelation = new InsuredRelation
            {
                ParentInsuredId = parentInsuredId,
                ChildInsuredId = insuredEntity.InsuredId,
                InsuredRelationType = createInsuredInformation.Insured.InsuredType
            };
            dbContext.InsuredCoverages.Add(insuredCoverage);
            dbContext.InsuredRelations.Add(insuredRelation);
            // A second save writes the coverage link and the parent relation; both rows depend on
            // the ids produced by the earlier saves.
            await dbContext.SaveChangesAsync();

            return insuredEntity;
        }
    }

    /// <summary>
    /// EntityId is set only on Create, ClientId and ParentClientId are set on Create and Delete,
    /// and CovOption echoes TermInsuranceName in every case except the missing-coverage update.
    /// </summary>
    public class UpdateTermInsuranceBenefitCommandResponse : CommandResponse
    {
        public int? EntityId { get; set; }
        public EntityAction EntityAction { get; set; }
        public int ClientId { get; set; }
        public int? ParentClientId { get; set; }
        public string CovOption { get; set; }
    }
}
