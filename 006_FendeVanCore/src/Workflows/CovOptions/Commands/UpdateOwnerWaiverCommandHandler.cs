/*
 * Applies an owner waiver change to a policy, either by adding or removing the whole waiver or by
 * editing one of its fields. HandleAsync tries the add/remove path first when IsCoverageOperation
 * is set. A non-null response from that path ends the request, and a null one falls through to the
 * field edit. The field edit resolves a named updater from the kernel, runs any adjustment rules
 * the updater reports, saves, and then publishes an owner waiver field change. Creation, deletion
 * and a field edit on a found coverage each pass the policy through the same kernel helper that
 * sets its calculation-results flag, then publish a policy field change.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.CovOptions.Commands.Information;
using FendeVan.Core.Workflows.CovOptions.Commands.Updaters;
using FendeVan.Core.Workflows.CovOptions.Notifications;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Workflows.Common.Information;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.CovOptions.Commands
{
    [Bind]
    public class UpdateOwnerWaiverCommandHandler : IAsyncRequestHandler<UpdateOwnerWaiverCommand, UpdateOwnerWaiverCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Logger named after this handler's type through reflection; it is used only for debug
        /// traces inside CreateOwnerWaiver.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly ICreateInsuredWithDefaultValuesHelper _createInsuredWithDefaultValuesHelper;
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly IIllustrationResourceTool _illustrationResourceTool;
        private readonly ICovOptionProductManager _covOptionProductManager;

        public UpdateOwnerWaiverCommandHandler(
            IMediator mediator,
            IFendeVanKernel fendeVanKernel,
            IFendeVanDbContextFactory dbContextFactory,
            ICreateInsuredWithDefaultValuesHelper createInsuredWithDefaultValuesHelper,
            IAdjustmentHelper adjustmentHelper,
            IIllustrationResourceTool illustrationResourceTool,
            ICovOptionProductManager covOptionProductManager)
        {
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
            _dbContextFactory = dbContextFactory;
            _createInsuredWithDefaultValuesHelper = createInsuredWithDefaultValuesHelper;
            _adjustmentHelper = adjustmentHelper;
            _illustrationResourceTool = illustrationResourceTool;
            _covOptionProductManager = covOptionProductManager;
        }

        public async Task<UpdateOwnerWaiverCommandResponse> HandleAsync(UpdateOwnerWaiverCommand command)
        {
            // A null result means neither add nor remove applied, so the command is then treated
            // as a field edit on the coverage in EntityId.
            if (command.IsCoverageOperation)
            {
                var response = await AddOrRemoveOwnerWaiverEntity(command);
                if (response != null) return response;
            }

            var dbContext = _dbContextFactory.Get(SchemaName.Dbo);;
            // If the coverage is missing, a plain Update response is returned with no flag change,
            // no save and no notifications.
            var coverageToUpdate = await dbContext.Coverages.FirstOrDefaultAsync(c => c.CoverageId == command.EntityId);
            if (coverageToUpdate == null)
                return new UpdateOwnerWaiverCommandResponse { EntityAction = EntityAction.Update };

            var adjustmentMessages = new List<Workflows.Validation.Common.ValidationMessage>();
            // The waiver's insured comes from its first link row; First throws if the coverage has
            // no InsuredCoverages.
            var entity = coverageToUpdate.InsuredCoverages.First().Insured;
            var ownerWaiverFieldUpdaterInformation = await UpdateOwnerWaiverFieldValue(command, coverageToUpdate, dbContext);
            // Only Loading actions keep results marked current. For example, an ActionType of FOB
            // gives false, so the policy is flagged for recalculation.
            var calcResultsAreUpToDate = command.ActionType == CommandActionType.Loading;
            coverageToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(coverageToUpdate.Policy, calcResultsAreUpToDate, dbContext);

            // Adjustment runs only when the updater reported rule names; otherwise
            // adjustmentMessages stays an empty list, not null, in the notification below.
            if (ownerWaiverFieldUpdaterInformation.NotificationRuleSet.Any())
                adjustmentMessages = await _adjustmentHelper.AdjustEntityAsync(entity, EntityType.OwnerWaiver, ownerWaiverFieldUpdaterInformation.NotificationRuleSet.ToArray());

            // Everything is stored before either notification is published.
            await dbContext.SaveChangesAsync();
            // Hub payload carrying the insured's first name, age and birth date, read from the
            // participant after the save.
            var hubInformationList = new List<object>
                {
                    new OwnerWaiverHubInformation
                    {
                        Insured = new Insureds.Common.InsuredInformation
                        {
                            FirstName = entity.Participant.FirstName,
                            Age = entity.Participant.Age,
                            BirthDate = entity.Participant.DateOfBirth
                        }
                    }
                };

            // FieldName and FieldValue are echoed from the command as sent, not re-read from the
            // saved coverage.
            await _mediator.NotifyAsync(new OwnerWaiverFieldChangedNotification
            {
                EntityId = command.EntityId,
                FieldName = command.FieldName,
                FieldValue = command.FieldValue,
                ConnectionId = command.ConnectionId,
                PortfolioId = coverageToUpdate.Policy.PortfolioId,
                AdjustmentMessages = adjustmentMessages,
                ActionType = command.ActionType,
                PolicyId = command.PolicyId,
                HubInformationList = hubInformationList
            });

            // The policy notification goes out after the waiver notification and carries the flag
            // value set above.
            await NotifyPolicyFieldChanged(command, coverageToUpdate.Policy);

            return new UpdateOwnerWaiverCommandResponse
            {
                EntityAction = EntityAction.Update,
            };
        }

        /// <summary>
        /// The updater is resolved by binding name, using the command's field name. A field with no
        /// bound updater returns an empty CoverageUpdaterInformation and changes nothing on the
        /// coverage.
        /// </summary>
        private async Task<BaseUpdaterInformation> UpdateOwnerWaiverFieldValue(UpdateOwnerWaiverCommand command, Coverage coverageToUpdate, IFendeVanDbContext dbContext)
        {
            var updater = _fendeVanKernel.TryGet<IOwnerWaiverFieldUpdater>(command.FieldName);
            if (updater != null)
                return await updater.Update(command, coverageToUpdate, dbContext);

            return new CoverageUpdaterInformation();
        }

        /// <summary>
        /// Builds a waiver from a parent coverage, one default cov option under it, a new owner
        /// insured, and one Primary link row from that insured to each coverage. It saves in stages
        /// because each stage needs database-generated ids from the one before. Returns null when
        /// the policy does not exist, and that null makes HandleAsync reply with an empty response.
        /// </summary>
        private async Task<Coverage> CreateOwnerWaiver(UpdateOwnerWaiverCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Dbo);
            var policyEntity = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == command.PolicyId);

            if (policyEntity == null)
                return null;

            // Takes the first available coverage product whose code is WaiverSpecifiedPremium; its
            // product code and short name are copied to the parent coverage.
            var coverageProduct = _fendeVanKernel.Get<ICoverageProductHelper>().RetrieveAllAvailableCoverageProducts<Models.ACORD2.CoverageProduct>(coverageProductCode: CoverageProductCode.WaiverSpecifiedPremium).FirstOrDefault();
            // Among the cov options available under WaiverSpecifiedPremium, picks the one whose
            // code is WaiverDisability.
            var ownerWaiverDefaultCovOption = _covOptionProductManager.AllAvailableCovOptionProducts(CoverageProductCode.WaiverSpecifiedPremium).FirstOrDefault(co => co.ProductCode == CoverageProductCode.WaiverDisability);
            _log.Debug("Creating coverage for Owner waiver");
            var newCoverage = new Coverage
            {
                PolicyId = command.PolicyId,
                ProductCode = coverageProduct.ProductCode,
                CoverageType = CoverageType.Coverage,
                CoverageLivesType = CoverageLivesType.Single,
                ShortName = coverageProduct.ShortName
            };

            dbContext.Coverages.Add(newCoverage);
            // This first save gives newCoverage its CoverageId, which the cov option needs as its
            // ParentCoverageId.
            await dbContext.SaveChangesAsync();

            _log.Debug("Creating coverage options for Owner waiver");
            var newCovOption = new Coverage
            {
                PolicyId = command.PolicyId,
                ProductCode = ownerWaiverDefaultCovOption.ProductCode,
                CoverageType = CoverageType.CovOption,
                CoverageLivesType = CoverageLivesType.Single,
                ParentCoverageId = newCoverage.CoverageId,
                ShortName = ownerWaiverDefaultCovOption.ShortName
            };

            // The insured starts from default values, is flagged as the owner, and gets a first
            // name generated from the policy's product code.
            var insured = await _createInsuredWithDefaultValuesHelper.CreateInsuredWithDefaultValues(policyEntity, false);
            insured.IsOwner = true;
            insured.Participant.FirstName = _illustrationResourceTool.GenerateOwnerFirstName(policyEntity.PolicyProductCode);
            dbContext.Insureds.Add(insured);
            dbContext.Coverages.Add(newCovOption);
            // Assigns the cov option and insured ids that the link rows below need.
            await dbContext.SaveChangesAsync();

            _log.Debug("Creating insured coverage for Owner waiver");
            var insuredCoverage = new InsuredCoverage
            {
                CoverageId = newCoverage.CoverageId,
                InsuredId = insured.InsuredId,
                InsuredType = InsuredType.Primary
            };

            _log.Debug("Creating insured coverage option for Owner waiver");
            var insuredCovOption = new InsuredCoverage
            {
                CoverageId = newCovOption.CoverageId,
                InsuredId = insured.InsuredId,
                InsuredType = InsuredType.Primary
            };

            dbContext.InsuredCoverages.Add(insuredCoverage);
            dbContext.InsuredCoverages.Add(insuredCovOption);

            // The policy is flagged stale before the final save, so the flag and the two link rows
            // are stored together.
            newCoverage.Policy = await SetCalcResultsAreUpToDateAsync(newCoverage.Policy, false, dbContext);

            await dbContext.SaveChangesAsync();

            // The Added notification uses the parent coverage's id, which is also the EntityId
            // returned to the caller.
            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                EntityType = EntityType.OwnerWaiver,
                PortfolioId = policyEntity.PortfolioId,
                ConnectionId = command.ConnectionId,
                EntityId = newCoverage.CoverageId,
                ActionType = command.ActionType,
                EntityAddRemoveType = EntityAddRemoveType.Added,
                PolicyId = policyEntity.PolicyId
            });

            await NotifyPolicyFieldChanged(command, newCoverage.Policy);
            return newCoverage;
        }

        /// <summary>
        /// Deletes the waiver coverage named by EntityId along with everything attached to it. That
        /// covers the child cov options found by ParentCoverageId with their link rows and
        /// transactions, the waiver's own transactions, and each insured linked to the waiver with
        /// its link row. It saves once, then publishes a Removed notification using the policy and
        /// portfolio ids captured before the deletion.
        /// </summary>
        private async Task DeleteOwnerWaiver(UpdateOwnerWaiverCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Dbo);
            var coverageToDelete = await dbContext.Coverages.FirstOrDefaultAsync(c => c.CoverageId == command.EntityId);
            var optionalBenefits = await dbContext.Coverages.Where(c => c.ParentCoverageId == command.EntityId).ToListAsync();
            var policyId = coverageToDelete.PolicyId;
            var portfolioId = coverageToDelete.Policy.PortfolioId;

            if (optionalBenefits.Any())
                foreach (var optionalBenefit in optionalBenefits)
                {
                    // ToList copies each navigation collection first, because removing an entity
                    // from the context also takes it out of that collection and would break the
                    // running enumeration.
                    if (optionalBenefit.InsuredCoverages.Any())
                        foreach (var insuredCoverageOptional in optionalBenefit.InsuredCoverages.ToList())
                            dbContext.InsuredCoverages.Remove(insuredCoverageOptional);

                    if (optionalBenefit.Transactions.Any())
                        foreach (var transactionOptional in optionalBenefit.Transactions.ToList())
                            dbContext.Transactions.Remove(transactionOptional);

                    dbContext.Coverages.Remove(optionalBenefit);
                }

            if (coverageToDelete != null)
            {
                if (coverageToDelete.InsuredCoverages.Any())
                    foreach (var insuredCoverage in coverageToDelete.InsuredCoverages.ToList())
                    {
                        // Removing the insured as well as the link row deletes the owner created
                        // for the waiver. Insureds linked only to child options are not removed
                        // here, only their link rows.
                        dbContext.Insureds.Remove(insuredCoverage.Insured);
                        dbContext.InsuredCoverages.Remove(insuredCoverage);
                    }

                if (coverageToDelete.Transactions.Any())
                    foreach (var transaction in coverageToDelete.Transactions.ToList())
                        dbContext.Transactions.Remove(transaction);

                // The policy is taken before the coverage is removed, so the flag can still be set
                // through it afterwards.
                Policy policy = coverageToDelete.Policy;

                dbContext.Coverages.Remove(coverageToDelete);

                policy = await SetCalcResultsAreUpToDateAsync(policy, false, dbContext);
                await NotifyPolicyFieldChanged(command, policy);
            }
            await dbContext.SaveChangesAsync();

            // CoverageId is still readable on the removed object, so the notification names the
            // deleted waiver.
            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                EntityType = EntityType.OwnerWaiver,
                PortfolioId = portfolioId,
                ConnectionId = command.ConnectionId,
                EntityId = coverageToDelete.CoverageId,
                ActionType = command.ActionType,
                EntityAddRemoveType = EntityAddRemoveType.Removed,
                PolicyId = policyId
            });
        }

        /// <summary>
        /// A FieldValue of exactly "true" (ordinal, case-sensitive comparison) creates a waiver.
        /// Any other value with a positive EntityId deletes one, and anything else returns null so
        /// HandleAsync falls back to a field edit. For example, FieldValue "True" with EntityId 0
        /// returns null.
        /// </summary>
        private async Task<UpdateOwnerWaiverCommandResponse> AddOrRemoveOwnerWaiverEntity(UpdateOwnerWaiverCommand command)
        {
            if (command.FieldValue == "true")
            {
                var ownerWaiver = await CreateOwnerWaiver(command);

                // A missing policy gives an empty, non-null response, so HandleAsync returns it
                // and skips the field edit.
                if (ownerWaiver == null)
                    return new UpdateOwnerWaiverCommandResponse();

                // ClientId is the id of the insured on the new coverage's first link row, which is
                // the owner created above.
                return new UpdateOwnerWaiverCommandResponse
                {
                    EntityId = ownerWaiver.CoverageId,
                    ClientId = ownerWaiver.InsuredCoverages.First().InsuredId,
                    CovOption = command.CoverageName,
                    EntityAction = EntityAction.Create
                };
            }
            else if (command.EntityId > 0)
            {
                await DeleteOwnerWaiver(command);
                // The delete response echoes the command's client id and leaves EntityId null.
                return new UpdateOwnerWaiverCommandResponse
                {
                    ClientId = command.ClientId,
                    CovOption = command.CoverageName,
                    EntityAction = EntityAction.Delete
                };
            }
            else
                return null;
        }

        /// <summary>
        /// EntityId is the policy's own id. The action type is always FOB, whatever the command's
        /// action type.
        /// </summary>
        private async Task NotifyPolicyFieldChanged(UpdateOwnerWaiverCommand command, Policy policy)
        {
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = policy.PolicyId,
                FieldName = nameof(policy.CalcResultsAreUpToDate),
                FieldValue = policy.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = policy,
                ActionType = CommandActionType.FOB
            });
        }

        /// <summary>
        /// Resolves the helper from the kernel on every call and returns the policy the helper
        /// hands back.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
