/*
 * Adds an optional benefit to a policy as a coverage row of type CovOption, along one of three
 * paths. For an owner waiver it saves a parent waiver coverage and then a child cov option,
 * creates the primary insured through the mediator, and links both coverages to that insured.
 * Otherwise it runs CovOptionsQuery and uses the first applicable product. With a ClientId it adds
 * a child option under RootCovOptionId, linked to that insured, plus a case transaction holding a
 * default amount; without one it adds a root option. Every path that gets past the lookup marks
 * the policy's calculation results as stale, saves, and, when a ConnectionId is present, publishes
 * an added-entity notification and a policy-field notification.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.CovOptions.Queries;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Insureds.Commands;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Engines.DefaultValues;
using ShortBus;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.CovOptions.Commands
{
    /// <summary>
    /// IsOwnerWaiver selects a path that reads only PolicyId and ConnectionId, so
    /// OptionalBenefitUniqueIdentifier, ClientId and RootCovOptionId are ignored when it is true.
    /// </summary>
    public class CreateCovOptionCommand : IAsyncRequest<CreateCovOptionCommandResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
        public int ClientId { get; set; }

        /// <summary>
        /// Becomes the ParentCoverageId of the new option, and is read only on the per-insured
        /// path, where ClientId is greater than zero.
        /// </summary>
        public int RootCovOptionId { get; set; }

        /// <summary>
        /// Sent to CovOptionsQuery, and only the first product that query returns is used.
        /// </summary>
        public string OptionalBenefitUniqueIdentifier { get; set; }

        public bool IsOwnerWaiver { get; set; }
    }

    [Bind]
    public class CreateCovOptionCommandHandler : IAsyncRequestHandler<CreateCovOptionCommand, CreateCovOptionCommandResponse>
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly IMediator mediator;
        private readonly IDefaultValuesFactory defaultValuesFactory;
        /// <summary>
        /// Supplies the coverage and cov option product managers and the current policy product,
        /// and through HasCurrentInformation decides whether the per-insured option is added at
        /// all.
        /// </summary>
        private readonly ICurrentInformationService currentInformationService;
        private readonly ILog log = LogManager.GetCurrentClassLogger();

        public CreateCovOptionCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IDefaultValuesFactory defaultValuesFactory, ICurrentInformationService currentInformationService)
        {
            this.dbContextFactory = dbContextFactory;
            this.mediator = mediator;
            this.defaultValuesFactory = defaultValuesFactory;
            this.currentInformationService = currentInformationService;
        }

        /// <summary>
        /// Returns a response whose EntityId is the new CoverageId, or 0 with an error message when
        /// the query finds no applicable benefit.
        /// </summary>
        [Logging]
        public virtual async Task<CreateCovOptionCommandResponse> HandleAsync(CreateCovOptionCommand command)
        {
            // All entities on every path are added to this one context, so the final
            // SaveChangesAsync stores them together with the policy flag change.
            var dbContext = dbContextFactory.Get(SchemaName.Common);
            var commandResponse = new CreateCovOptionCommandResponse();

            // First get all the required information
            var policyEntity = await dbContext.Policies.FirstOrDefaultAsync(c => c.PolicyId == command.PolicyId);

            // Get all the necessary helpers
            var coverageProductManager = currentInformationService.GetPolicyProductManager<ICoverageProductManager>();
            var covOptionProductManager = currentInformationService.GetPolicyProductManager<ICovOptionProductManager>();

            Coverage newCoverage;

            if (command.IsOwnerWaiver)
            {
                // If it must be Owner Waiver, add the owner waiver coverage and cov option
                var ownerWaiverProduct =
                    coverageProductManager
                        .AllAvailableCoverageProducts(CoverageProductCode.WaiverSpecifiedPremium)
                        .FirstOrDefault();

                // The default option is the WaiverDisability product found among the cov option
                // products offered under WaiverSpecifiedPremium.
                var ownerWaiverDefaultCovOption =
                    covOptionProductManager
                        .AllAvailableCovOptionProducts(CoverageProductCode.WaiverSpecifiedPremium)
                        .FirstOrDefault(co => co.ProductCode == CoverageProductCode.WaiverDisability);

                log.Debug($"Creating coverage for Owner waiver");
                newCoverage = new Coverage
                {
                    PolicyId = command.PolicyId,
                    ProductCode = ownerWaiverProduct.ProductCode,
                    CoverageType = CoverageType.Coverage,
                    CoverageLivesType = CoverageLivesType.Single,
                    ShortName = ownerWaiverProduct.ShortName,
                };
                dbContext.Coverages.Add(newCoverage);
                // This early save gives newCoverage its stored CoverageId, which the child's
                // ParentCoverageId and insuredCoverage below read; without it both would hold the
                // unsaved value.
                await dbContext.SaveChangesAsync();

                log.Debug($"Creating coverage options for Owner waiver");
                var newCovOption = new Coverage
                {
                    PolicyId = command.PolicyId,
                    ProductCode = ownerWaiverDefaultCovOption.ProductCode,
                    CoverageType = CoverageType.CovOption,
                    CoverageLivesType = CoverageLivesType.Single,
                    ParentCoverageId = newCoverage.CoverageId,
                    ShortName = ownerWaiverDefaultCovOption.ShortName,
                };

                // Need to add primary insured and associate the coverages to the insured
                var createOwnerWaiverInsuredCommandResponse =
                    await mediator.RequestAsync(new CreateOwnerWaiverInsuredCommand
                    {
                        PolicyId = policyEntity.PolicyId,
                        ConnectionId = command.ConnectionId,
                    });
                // This insured's InsuredId is used for both the coverage link and the cov option
                // link, each of them with InsuredType.Primary.
                var newInsured = createOwnerWaiverInsuredCommandResponse.Data.Insured;

                log.Debug($"Creating insured coverage for Owner waiver");
                // The link can use the plain CoverageId because newCoverage was already saved
                // above.
                var insuredCoverage =
                    new InsuredCoverage
                    {
                        CoverageId = newCoverage.CoverageId,
                        InsuredId = newInsured.InsuredId,
                        InsuredType = InsuredType.Primary,
                    };

                log.Debug($"Creating insured coverage option for Owner waiver");
                // newCovOption is not saved yet, so the link follows the entity and gets its
                // CoverageId when it is saved.
                var insuredCovOption =
                    new InsuredCoverage
                    {
                        Coverage = newCovOption,
                        InsuredId = newInsured.InsuredId,
                        InsuredType = InsuredType.Primary,
                    };

                // These three rows are stored by the shared save at the end, together with the
                // policy flag.
                dbContext.Coverages.Add(newCovOption);
                dbContext.InsuredCoverages.Add(insuredCoverage);
                dbContext.InsuredCoverages.Add(insuredCovOption);
            }
            else
            {
                // Otherwise, look up the CovOption
                var applicableCovOptionsQueryResponse = await mediator.RequestAsync(new CovOptionsQuery
                {
                    PolicyId = policyEntity.PolicyId,
                    OptionalBenefitUniqueIdentifier = command.OptionalBenefitUniqueIdentifier,
                });

                // When the query returns more than one product, all products after the first are
                // ignored.
                var covOptionProduct = applicableCovOptionsQueryResponse.Data.ApplicableCovOptions.FirstOrDefault();
                
                // No product means nothing is added, the policy flag is left untouched, no save
                // runs and no notification is published; the caller gets EntityId 0 and an error
                // message.
                if (covOptionProduct == null)
                {
                    commandResponse.EntityId = 0;
                    commandResponse.Messages.Add(new Message("CreateCovOptionNoBenefitAvailable", MessageSeverity.Error, "No Benefit Available"));
                    return commandResponse;
                }

                // A ClientId of 0 or less builds a root option, with no parent, insured link or
                // transaction.
                if (command.ClientId > 0)
                {
                    log.Debug($"Creating optional benefit coverage option for an insured");
                    newCoverage = new Coverage
                    {
                        PolicyId = command.PolicyId,
                        ProductCode = covOptionProduct.ProductCode,
                        CoverageType = CoverageType.CovOption,
                        CoverageLivesType = CoverageLivesType.Single,
                        ParentCoverageId = command.RootCovOptionId,
                        ShortName = covOptionProduct.ShortName,
                    };

                    // Linked through the navigation property because newCoverage has no key yet;
                    // the insured is tagged Other, not Primary.
                    var newInsuredCoverage = new InsuredCoverage
                    {
                        Coverage = newCoverage,
                        InsuredId = command.ClientId,
                        InsuredType = InsuredType.Other,
                    };

                    // The coverage, the insured link and the transaction are added to the context
                    // only inside this branch.
                    if (currentInformationService.HasCurrentInformation())
                    {
                        var defaultValues = defaultValuesFactory.GetDefaultValues(currentInformationService.GetPolicyProduct());

                        // Product codes not listed in the switch keep an amount of 0.
                        decimal defaultAmount = 0;
                        switch (newCoverage.ProductCode)
                        {
                            case CoverageProductCode.AccidentalDeathBenefit:
                                defaultAmount = defaultValues.DefaultADBBenefit;
                                break;
                            case CoverageProductCode.BusinessValueProtection:
                                defaultAmount = defaultValues.DefaultBVPBenefit;
                                break;
                            case CoverageProductCode.ChildrensLevelTermRider:
                                defaultAmount = defaultValues.DefaultCTBBenefit;
                                break;
                            case CoverageProductCode.GuaranteedInsurability:
                                defaultAmount = defaultValues.DefaultGIBBenefit;
                                break;
                        }

                        // For example, an AccidentalDeathBenefit option gets a transaction whose
                        // Amount is defaultValues.DefaultADBBenefit, while any unlisted product
                        // gets 0.
                        var newCaseTransaction = new CaseTransaction
                        {
                            Coverage = newCoverage,
                            TransactionType = CaseTransactionType.CovOption,
                            Amount = defaultAmount,
                        };

                        dbContext.Coverages.Add(newCoverage);
                        dbContext.InsuredCoverages.Add(newInsuredCoverage);
                        dbContext.CaseTransactions.Add(newCaseTransaction);
                    }
                }
                else
                {
                    log.Debug($"Creating the optional benefit root coverage");
                    // A root option has no ParentCoverageId and no InsuredCoverage, and
                    // per-insured options later point to its CoverageId through RootCovOptionId.
                    newCoverage = new Coverage
                    {
                        PolicyId = command.PolicyId,
                        ProductCode = covOptionProduct.ProductCode,
                        CoverageType = CoverageType.CovOption,
                        CoverageLivesType = CoverageLivesType.Single,
                        ShortName = covOptionProduct.ShortName,
                    };
                    dbContext.Coverages.Add(newCoverage);
                }
            }

            // This flag is set to true here and read only in the notification branch below, so the
            // field-changed notification follows whenever a ConnectionId is present.
            var notifyCalcResultsAreUpToDateChange = true;
            // Adding any benefit marks the policy's calculation results as stale, and this change
            // is saved in the same call as the new rows.
            policyEntity.CalcResultsAreUpToDate = false;

            // After this save, newCoverage.CoverageId holds the stored key that the notification
            // and the response read.
            await dbContext.SaveChangesAsync();

            // With a null ConnectionId the changes are still saved, but no notification is
            // published.
            if (command.ConnectionId != null)
            {
                await mediator.NotifyAsync(new EntityAddedOrRemovedNotification
                {
                    EntityType = EntityType.OptionalBenefit,
                    IsOwnerWaiver = command.IsOwnerWaiver,
                    PortfolioId = policyEntity.PortfolioId,
                    ConnectionId = command.ConnectionId,
                    EntityId = newCoverage.CoverageId,
                    EntityAddRemoveType = EntityAddRemoveType.Added,
                    Entity = newCoverage,
                    PolicyId = command.PolicyId,
                });

                if (notifyCalcResultsAreUpToDateChange)
                {
                    // Reports the new false value of CalcResultsAreUpToDate, with ActionType
                    // NoValidationRequired.
                    await mediator.NotifyAsync(new PolicyFieldChangedNotification
                    {
                        EntityId = policyEntity.PolicyId,
                        FieldName = nameof(Policy.CalcResultsAreUpToDate),
                        FieldValue = policyEntity.CalcResultsAreUpToDate,
                        ModelFieldName = nameof(Policy.CalcResultsAreUpToDate),
                        ConnectionId = command.ConnectionId,
                        Policy = policyEntity,
                        ActionType = CommandActionType.NoValidationRequired,
                    });
                }
            }

            // On the owner-waiver path this is the parent waiver coverage, not its child cov
            // option.
            commandResponse.EntityId = newCoverage.CoverageId;

            return commandResponse;
        }
    }

    /// <summary>
    /// EntityId is nullable, but the handler above always sets it: to 0 on failure and to the
    /// CoverageId on success.
    /// </summary>
    public class CreateCovOptionCommandResponse : CommandResponse
    {
        public int? EntityId { get; set; }
    }
}
