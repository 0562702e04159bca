/*
 * Applies one field edit to an optional benefit coverage, or adds or removes the benefit when the
 * command is a coverage operation. Adds and removes are passed on through the mediator as
 * CreateCovOptionCommand or DeleteCovOptionCommand. Ordinary edits load the coverage, change it or
 * its owner-waiver insured, set the policy's CalcResultsAreUpToDate flag, run adjustment rules for
 * the fields that name a rule, save, and then publish a benefit-changed and a policy-changed
 * notification. The helper methods fill a shared rule-name list that is read only after the
 * switch, so they must run before the adjustment step.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Common.Exceptions;
using FendeVan.Core.Workflows.CovOptions.Notifications;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using ShortBus;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

// ReSharper disable once CheckNamespace
namespace FendeVan.Core.Workflows.CovOptions.Commands
{
    [Bind]
    public class UpdateCovOptionCommandHandler : IAsyncRequestHandler<UpdateCovOptionCommand, UpdateCovOptionCommandResponse>
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly IMediator mediator;
        private readonly ICurrentInformationService currentInformationService;
        private readonly IAdjustmentHelper adjustmentHelper;
        private readonly ILog log = LogManager.GetCurrentClassLogger();

        public UpdateCovOptionCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator,
            ICurrentInformationService currentInformationService, IAdjustmentHelper adjustmentHelper)
        {
            this.dbContextFactory = dbContextFactory;
            this.mediator = mediator;
            this.currentInformationService = currentInformationService;
            this.adjustmentHelper = adjustmentHelper;
        }

        [Logging]
        public virtual async Task<UpdateCovOptionCommandResponse> HandleAsync(UpdateCovOptionCommand command)
        {
            // A null result from the add/remove path falls through to the plain Update response
            // returned at the end.
            if (command.IsCoverageOperation)
            {
                var covOptionResponse = await AddOrRemoveCovOptionEntity(command);
                if (covOptionResponse != null) return covOptionResponse;
            }
            else
            {
                
                // Ordinary edits read and save everything through this one Common-schema context,
                // so all changes below go out in a single SaveChangesAsync.
                var dbContext = dbContextFactory.Get(SchemaName.Common);

                var covOptionEntity = await dbContext.Coverages
                        .FirstOrDefaultAsync(c => c.CoverageId == command.EntityId);
                
                // An unknown coverage id is not an error: nothing is changed, no notification is
                // sent, and an Update response comes back.
                if (covOptionEntity == null)
                    return new UpdateCovOptionCommandResponse()
                    {
                        EntityAction = EntityAction.Update
                    };

                var adjustmentMessages = new List<ValidationMessage>();
                // Rule names collected here decide whether adjustment runs; only Amount and the
                // owner-waiver BirthDate, Age and FirstName edits add one.
                var notificationRuleSet = new List<string>();

                // By default the adjustment target is the coverage itself; the owner-waiver branch
                // swaps it for the insured.
                object entity = covOptionEntity;
                var entityType = EntityType.OptionalBenefit;
                if (command.OptionalBenefitName == "OwnerWaiver")
                {
                    // Assumes the coverage has at least one InsuredCoverage; First throws when the
                    // collection is empty.
                    var insuredToUpdate = covOptionEntity.InsuredCoverages.First().Insured;
                    entity = insuredToUpdate;
                    entityType = EntityType.OwnerWaiver;
                    UpdateOwnerWaiver(dbContext, insuredToUpdate, covOptionEntity.CoverageId,command, notificationRuleSet);
                }
                else
                {
                    switch (command.FieldName)
                    {
                        case "Amount":
                            notificationRuleSet.Add("OptionalBenefit_Amount");                            
                            // FirstAsync throws if the coverage has no CovOption case transaction,
                            // so Amount edits expect one to exist.
                            var covOptionTransaction = await dbContext.CaseTransactions.
                               FirstAsync(c => c.CoverageId == command.EntityId &&
                                 c.TransactionType == CaseTransactionType.CovOption);
                            // A blank value clears the amount to zero; for example "" gives 0 and
                            // "2500" gives 2500, while non-numeric text makes decimal.Parse throw.
                            covOptionTransaction.Amount = string.IsNullOrWhiteSpace(command.FieldValue) ? decimal.Zero : decimal.Parse(command.FieldValue);
                            break;
                        case "Rating":
                            // Same rule for the table rating: blank becomes 0, otherwise the text
                            // must parse as an int.
                            covOptionEntity.PermTableRating = string.IsNullOrWhiteSpace(command.FieldValue) ? 0 : int.Parse(command.FieldValue);
                            break;
                    }
                }

                // Results count as up to date only for a Trigger action; any other action type
                // marks them stale.
                covOptionEntity.Policy.CalcResultsAreUpToDate = command.ActionType == CommandActionType.Trigger;
                                
                if (notificationRuleSet.Any())
                {
                    adjustmentMessages = await this.adjustmentHelper.AdjustEntityAsync(entity, entityType,
                    notificationRuleSet.ToArray());
                }

                // Saving happens after adjustment and before the notifications, so listeners are
                // only told about changes once they are written.
                await dbContext.SaveChangesAsync();
              
                // The benefit notification always carries the coverage entity, even when the edit
                // was to the owner-waiver insured.
                await mediator.NotifyAsync(new OptionalBenefitFieldChangedNotification
                {
                    EntityId = command.EntityId,
                    FieldName = command.FieldName,
                    FieldValue = command.FieldValue,
                    ConnectionId = command.ConnectionId,
                    PortfolioId = covOptionEntity.Policy.PortfolioId,
                    OptionalBenefit = covOptionEntity,
                    AdjustmentMessages = adjustmentMessages,
                    ActionType = command.ActionType,
                    PolicyId = command.PolicyId
                });

                // Reports the flag set above to policy listeners, with NoValidationRequired
                // regardless of the command's own action type.
                await mediator.NotifyAsync(new PolicyFieldChangedNotification
                {
                    EntityId = covOptionEntity.Policy.PolicyId,
                    FieldName = "CalcResultsAreUpToDate",
                    FieldValue = covOptionEntity.Policy.CalcResultsAreUpToDate,
                    ModelFieldName = "CalcResultsAreUpToDate",
                    ConnectionId = command.ConnectionId,
                    Policy = covOptionEntity.Policy,
                    ActionType = CommandActionType.NoValidationRequired
                });
            }
            return new UpdateCovOptionCommandResponse()
            {
                EntityAction = EntityAction.Update
            };
        }

        private async Task<UpdateCovOptionCommandResponse> AddOrRemoveCovOptionEntity(UpdateCovOptionCommand command)
        {
            // Only the exact, case-sensitive text "true" creates; any other value, such as "True"
            // or "false", takes the delete path.
            if (command.FieldValue == "true")
            {
                var addResponse = await mediator.RequestAsync(
                        new CreateCovOptionCommand()
                        {
                            ConnectionId = command.ConnectionId,
                            OptionalBenefitUniqueIdentifier = command.OptionalBenefitUniqueIdentifier,
                            ClientId = command.ClientId,
                            PolicyId = command.PolicyId,
                            RootCovOptionId = command.RootCovOptionId,
                            IsOwnerWaiver = command.OptionalBenefitName == "OwnerWaiver"
                        });
                // A missing result or a non-positive id counts as a failed create, and the caller
                // then answers with Update instead of Create.
                if (addResponse.Data == null || addResponse.Data.EntityId <= 0)
                    return null;
                return new UpdateCovOptionCommandResponse
                {
                    EntityId = addResponse.Data.EntityId,
                    ClientId = command.ClientId,
                    CovOption = command.OptionalBenefitName,
                    EntityAction = EntityAction.Create
                };
            }

            // Without a positive coverage id there is nothing to delete, so null is returned and
            // the caller answers with Update.
            if (!(command.EntityId > 0))
                return null;

            await mediator.RequestAsync(
                new DeleteCovOptionCommand
                {
                    CoverageId = command.EntityId,
                    ConnectionId = command.ConnectionId,
                    OptionalBenefitName = command.OptionalBenefitName,
                    CoverageProductCode = command.CoverageProductCode,
                    ClientId = command.ClientId,
                    PolicyId = command.PolicyId,
                    IsOwnerWaiver = command.OptionalBenefitName == "OwnerWaiver"
                });

            return new UpdateCovOptionCommandResponse
            {
                ClientId = command.ClientId,
                CovOption = command.OptionalBenefitName,
                EntityAction = EntityAction.Delete
            };
        }


        /// <summary>
        /// Dispatches an owner-waiver edit by field name. Named cases use dedicated setters, and
        /// any other name is copied by reflection from command.Insured onto the tracked insured.
        /// </summary>
        private void UpdateOwnerWaiver(IFendeVanDbContext dbContext, Insured insuredEntity, int coverageId, UpdateCovOptionCommand command, List<string> notificationRuleSet)
        {
            switch (command.FieldName)
            {
                case "OwnerWaiverType":
                    // The waiver type lives on the child cov option coverage whose parent is the
                    // edited coverage, not on the edited coverage; First throws if no such child
                    // exists on the policy.
                    var coverageEntity = dbContext.Coverages
                        .First(c => c.PolicyId == command.PolicyId && c.CoverageType == CoverageType.CovOption && c.ParentCoverageId == coverageId);                    
                    UpdateOwnerWaiverType(coverageEntity, command);
                    break;
                case "BirthDate":
                    UpdateOwnerWaiverBirthDate(insuredEntity, command, notificationRuleSet);
                    break;
                case "Age":
                    UpdateOwnerWaiverAge(insuredEntity, command, notificationRuleSet);
                    break;
                case "Smoker":
                    UpdateOwnerWaiverSmoker(dbContext, insuredEntity, command);
                    break;
                case "FirstName":
                    UpdateOwnerWaiverFirstName(insuredEntity, command, notificationRuleSet);
                    break;
                case "LastName":
                    UpdateOwnerWaiverLastName(insuredEntity, command);
                    break;
                case "Gender":
                    UpdateOwnerWaiverGender(insuredEntity, command);
                    break;
                default:
                    // Fallback: the name must be a property of the command's insured model and not
                    // a key or foreign key in the entity model; otherwise the edit is only logged
                    // and skipped.
                    var fieldProperty = command.Insured.GetType().GetProperty(command.FieldName);
                    if (fieldProperty == null || IsKeyOrForeignKey(dbContext, command.FieldName))
                    {
                        log.Warn("Owner waiver field '" + command.FieldName + "' cannot be updated.");
                        break;
                    }
                    var fieldNewValue = fieldProperty.GetValue(command.Insured, null);
                    // Sets the value through the change tracker by property name, so the column is
                    // written on the next save.
                    dbContext.Entry(insuredEntity).Property(command.FieldName).CurrentValue = fieldNewValue;
                    break;
            }   
        }

        /// <summary>
        /// Reads the entity-model metadata for Insured and reports whether the name is one of its
        /// key members or a dependent (foreign key) property of any of its navigation properties.
        /// </summary>
        private static bool IsKeyOrForeignKey(IFendeVanDbContext dbContext, string propertyName)
        {
            var insuredType = ((IObjectContextAdapter)dbContext).ObjectContext.CreateObjectSet<Insured>().EntitySet.ElementType;
            return insuredType.KeyMembers.Any(k => k.Name == propertyName)
                || insuredType.NavigationProperties.SelectMany(n => n.GetDependentProperties()).Any(p => p.Name == propertyName);
        }

        /// <summary>
        /// Looks the requested product code up among the WaiverSpecifiedPremium cov option products
        /// the policy's product manager offers; an unknown code leaves the coverage unchanged
        /// without any message.
        /// </summary>
        private void UpdateOwnerWaiverType(Coverage coverageEntity, UpdateCovOptionCommand command)
        {
            var covOptionProductManager = currentInformationService.GetPolicyProductManager<ICovOptionProductManager>();
            var covOptionProduct =
                covOptionProductManager
                .AllAvailableCovOptionProducts(CoverageProductCode.WaiverSpecifiedPremium)
                .FirstOrDefault(co => co.ProductCode == command.CoverageProductCode);

            if (covOptionProduct == null) return;
            coverageEntity.ProductCode = covOptionProduct.ProductCode;
            coverageEntity.ShortName = covOptionProduct.ShortName;
        }

        /// <summary>
        /// Switching to a birth date sets HasDateOfBirth, reads the value through ModelFieldName
        /// rather than FieldName, and then recomputes the stored age with the configured
        /// age-calculation method.
        /// </summary>
        private void UpdateOwnerWaiverBirthDate(Insured insuredEntity, UpdateCovOptionCommand command, List<string> notificationRuleSet)
        {
            notificationRuleSet.Add("OwnerWaiver_BirthDate");
            insuredEntity.Participant.HasDateOfBirth = true;
            var birthDate = command.Insured.GetType().GetProperty(command.ModelFieldName).GetValue(command.Insured, null);
            insuredEntity.Participant.DateOfBirth = (System.DateTime?)birthDate;
            var calculatedAge = insuredEntity.CalculatedAge(currentInformationService.GetAgeCalculationMethod());
            insuredEntity.Participant.Age = calculatedAge;
        }
        
        /// <summary>
        /// Entering an age directly clears the birth date and HasDateOfBirth, so the age no longer
        /// depends on a date.
        /// </summary>
        private void UpdateOwnerWaiverAge(Insured insuredEntity, UpdateCovOptionCommand command, List<string> notificationRuleSet)
        {
            notificationRuleSet.Add("OwnerWaiver_Age");
            insuredEntity.Participant.HasDateOfBirth = false;
            insuredEntity.Participant.DateOfBirth = null;
            var insuredAge = command.Insured.GetType().GetProperty(command.ModelFieldName).GetValue(command.Insured, null);
            insuredEntity.Participant.Age = (int?)insuredAge;
        }

        /// <summary>
        /// Sets TobaccoUse through the change tracker and always resets UwClass to Standard when
        /// smoker status changes.
        /// </summary>
        private void UpdateOwnerWaiverSmoker(IFendeVanDbContext dbContext, Insured insuredEntity, UpdateCovOptionCommand command)
        {
            var isInsuredSmoker = command.Insured.GetType().GetProperty(command.ModelFieldName).GetValue(command.Insured, null);
            dbContext.Entry(insuredEntity).Property("TobaccoUse").CurrentValue = isInsuredSmoker;
            dbContext.Entry(insuredEntity).Property("UwClass").CurrentValue = UnderwritingClassType.Standard;
        }

        private void UpdateOwnerWaiverGender(Insured insuredEntity, UpdateCovOptionCommand command)
        {
            var insuredGenderValue = command.Insured.GetType().GetProperty(command.ModelFieldName).GetValue(command.Insured, null);
            insuredEntity.Participant.Gender = (string)insuredGenderValue;
        }

        /// <summary>
        /// First and last names are read through FieldName, unlike birth date, age, smoker and
        /// gender, which use ModelFieldName.
        /// </summary>
        private void UpdateOwnerWaiverFirstName(Insured insuredEntity, UpdateCovOptionCommand command, List<string> notificationRuleSet)
        {
            notificationRuleSet.Add("OwnerWaiver_FirstName");
            var insuredFirstName = command.Insured.GetType().GetProperty(command.FieldName).GetValue(command.Insured, null);
            insuredEntity.Participant.FirstName = (string)insuredFirstName;
        }

        private void UpdateOwnerWaiverLastName(Insured insuredEntity, UpdateCovOptionCommand command)
        {
            var insuredLastName = command.Insured.GetType().GetProperty(command.FieldName).GetValue(command.Insured, null);
            insuredEntity.Participant.LastName = (string)insuredLastName;
        }
    }
}
