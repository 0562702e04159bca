/*
 * Reads, writes and re-types the per-coverage case transactions that decide whether a coverage is
 * solved by a specified face amount or by a specified premium payment. Most operations go through
 * the mediator as queries or commands, and nearly every public method has a synchronous and an
 * asynchronous twin with the same logic. The solved face amount prefers a stored face-amount
 * transaction and otherwise falls back to the first value of an illustration data array. The
 * toggle finds whichever specified transaction exists and re-types it to the other kind. The list
 * builders turn an annuity's transactions into display records, mark each record valid or invalid
 * from rule validation and optionally from a whole-policy calculation check, and sort them by
 * order code.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using FendeVan.Core.Workflows.CaseTransactions.Commands;
using FendeVan.Core.Workflows.CaseTransactions.Extensions;
using FendeVan.Core.Workflows.CaseTransactions.Queries;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.PolicyProducts.Managers.ProductGroups;
using FendeVan.Core.Workflows.Validation.Commands;
using FendeVan.Core.Workflows.Validation.Helpers;
using ShortBus;
using FendeVan.Shared.Infrastructure.Extensions;

namespace FendeVan.Core.Workflows.CaseTransactions.Helpers
{
    /// <summary>
    /// Holds only the readonly services injected through the constructor and keeps no per-call
    /// state in fields, so each method's result depends only on its arguments, the mediator
    /// handlers and the database.
    /// </summary>
    public class CaseTransactionHelper : ICaseTransactionHelper
    {
        /// <summary>
        /// Used here only to open the Common schema context, for coverage lookups and for reloading
        /// an annuity with its related rows.
        /// </summary>
        private readonly IFendeVanDbContextFactory dbContextFactory;
        /// <summary>
        /// Carries every case-transaction query and command; a query's success is read through
        /// HasQueryError and a command's success through HasError.
        /// </summary>
        private readonly IMediator mediator;
        /// <summary>
        /// Picks the illustration data provider for the current policy product, which the
        /// solved-amount fallback reads from.
        /// </summary>
        private readonly IDataProviderFactory dataProviderFactory;
        /// <summary>
        /// Supplies the current policy product and its product manager; these come from the current
        /// context, not from the coverage or annuity passed in.
        /// </summary>
        private readonly ICurrentInformationService currentInformationService;
        private readonly IValidationHelper validationHelper;
        private readonly IValidationRulesProvider validationRulesProvider;
        private readonly IValidateCaseHelper validateCaseHelper;

        public CaseTransactionHelper(IFendeVanDbContextFactory dbContextFactory,
                                     IMediator mediator,
                                     IDataProviderFactory dataProviderFactory,
                                     ICurrentInformationService currentInformationService,
                                     IValidationHelper validationHelper,
                                     IValidationRulesProvider validationRulesProvider, 
                                     IValidateCaseHelper validateCaseHelper)
        {
            this.dbContextFactory = dbContextFactory;
            this.mediator = mediator;
            this.dataProviderFactory = dataProviderFactory;
            this.currentInformationService = currentInformationService;
            this.validationHelper = validationHelper;
            this.validationRulesProvider = validationRulesProvider;
            this.validateCaseHelper = validateCaseHelper;
        }

        /// <summary>
        /// A face-amount-specified transaction, when one exists, wins outright. Otherwise the
        /// coverage is loaded and the illustration's death-benefit array supplies the value. For
        /// example, a stored transaction with Amount 250000 returns 250000 without touching the
        /// database, and a missing coverage returns 0.
        /// </summary>
        public async Task<decimal> GetSolvedAmountAsync(int coverageId)
        {
            var caseTransactionQueryResponse = await mediator.RequestAsync(
                new CaseTransactionQuery
                    {
                        CoverageId = coverageId,
                        TransactionType = CaseTransactionType.FaceAmount,
                        SubType = CaseTransactionSubType.FaceAmountSpecified
                    });

            // HasQueryError is tested first, so Data is only read when the query succeeded.
            if (!caseTransactionQueryResponse.HasQueryError() && caseTransactionQueryResponse.Data.CaseTransaction != null)
            {
                // A transaction that exists but has a null Amount returns 0 here and never reaches
                // the illustration fallback.
                return caseTransactionQueryResponse.Data.CaseTransaction.Amount.HasValue ? caseTransactionQueryResponse.Data.CaseTransaction.Amount.Value : 0.00m;
            }

            decimal result;
            var dbContext = dbContextFactory.Get(SchemaName.Common);
            
            var coverage = await dbContext.Coverages.FirstOrDefaultAsync(c => c.CoverageId == coverageId);
            if (coverage != null)
            {
                // The provider is chosen from the current policy product, so the fallback assumes
                // the coverage belongs to the policy currently in context.
                PolicyProduct policyProduct = currentInformationService.GetPolicyProduct();
                IDataProvider dataProvider = dataProviderFactory.GetDataProvider(policyProduct);
                // Asks the provider for the named array for the coverage's policy at index 0 with
                // no entity type; the policy id is reached through the coverage's Policy
                // navigation property.
                DataItem dataItem = await dataProvider.GetValueAsync(coverage.Policy.PolicyId,
                                                    "TotalPolicyDeathBenefitArray",
                                                    0,
                                                    EntityType.None);
                // The value is treated as a list and only its first element is used, so [500000,
                // 480000] yields 500000, while a null item, a null value or an empty list yields
                // 0. The unboxing cast below needs that element to be a boxed decimal, or it
                // throws InvalidCastException.
                if (dataItem != null && dataItem.Value != null && ((IList)dataItem.Value).Count > 0)
                {
                    result = (decimal)((IList)dataItem.Value)[0];
                }
                else
                {
                    result = 0.0m;
                }
            }
            else
            {
                result = 0.0m;
            }

            return result;
        }

        /// <summary>
        /// Synchronous twin of GetSolvedAmountAsync with the same precedence and fallbacks. It
        /// reads the policy id from the coverage's own PolicyId column rather than through the
        /// Policy navigation property.
        /// </summary>
        public decimal GetSolvedAmount(int coverageId)
        {
            var caseTransactionQueryResponse = mediator.Request(
                new CaseTransactionQuery
                {
                    CoverageId = coverageId,
                    TransactionType = CaseTransactionType.FaceAmount,
                    SubType = CaseTransactionSubType.FaceAmountSpecified
                });

            if (!caseTransactionQueryResponse.HasQueryError() && caseTransactionQueryResponse.Data.CaseTransaction != null)
            {
                return caseTransactionQueryResponse.Data.CaseTransaction.Amount.HasValue ? caseTransactionQueryResponse.Data.CaseTransaction.Amount.Value : 0.00m;
            }

            decimal result;
            var dbContext = dbContextFactory.Get(SchemaName.Common);
            
            var coverage = dbContext.Coverages.FirstOrDefault(c => c.CoverageId == coverageId);
            if (coverage != null)
            {
                PolicyProduct policyProduct = currentInformationService.GetPolicyProduct();
                IDataProvider dataProvider = dataProviderFactory.GetDataProvider(policyProduct);
                DataItem dataItem = dataProvider.GetValue(coverage.PolicyId,
                                                    "TotalPolicyDeathBenefitArray",
                                                    0,
                                                    EntityType.None);
                if (dataItem != null && dataItem.Value != null && ((IList)dataItem.Value).Count > 0)
                {
                    result = (decimal)((IList)dataItem.Value)[0];
                }
                else
                {
                    result = 0.0m;
                }
            }
            else
            {
                result = 0.0m;
            }

            return result;
        }

        /// <summary>
        /// True exactly when the query succeeds and a premium-amount-specified transaction exists
        /// for the coverage. The amount is not examined, so such a transaction with a null amount
        /// still counts as solving by payment.
        /// </summary>
        public async Task<bool> IsSolveByPayment(int coverageId)
        {
            var caseTransactionQueryResponse = await mediator.RequestAsync(
                new CaseTransactionQuery
                {
                    CoverageId = coverageId,
                    TransactionType = CaseTransactionType.PremiumAmount,
                    SubType = CaseTransactionSubType.PremiumAmountSpecified
                });

            return !caseTransactionQueryResponse.HasQueryError() && caseTransactionQueryResponse.Data.CaseTransaction != null;
        }

        /// <summary>
        /// Blocking twin of IsSolveByPayment with the same query and the same rule.
        /// </summary>
        public bool IsSolveByPaymentSync(int coverageId)
        {
            var caseTransactionQueryResponse = mediator.Request(
                new CaseTransactionQuery
                {
                    CoverageId = coverageId,
                    TransactionType = CaseTransactionType.PremiumAmount,
                    SubType = CaseTransactionSubType.PremiumAmountSpecified
                });

            return !caseTransactionQueryResponse.HasQueryError() && caseTransactionQueryResponse.Data.CaseTransaction != null;
        }

        /// <summary>
        /// Returns the stored specified premium, or 0 when the query fails, no such transaction
        /// exists, or its Amount is null. Because 0 also means absent, callers use IsSolveByPayment
        /// to tell the cases apart.
        /// </summary>
        public async Task<decimal> GetSpecifyPayment(int coverageId)
        {
            var caseTransactionQueryResponse = await mediator.RequestAsync(
                new CaseTransactionQuery
                {
                    CoverageId = coverageId,
                    TransactionType = CaseTransactionType.PremiumAmount,
                    SubType = CaseTransactionSubType.PremiumAmountSpecified
                });

            if (!caseTransactionQueryResponse.HasQueryError() && caseTransactionQueryResponse.Data.CaseTransaction != null)
            {
                return caseTransactionQueryResponse.Data.CaseTransaction.Amount.HasValue ? caseTransactionQueryResponse.Data.CaseTransaction.Amount.Value : 0.00m;
            }

            return 0.00m;
        }

        /// <summary>
        /// Sends an update of the face-amount-specified transaction under the coverage case
        /// template. The command's response is not inspected, and the method returns a null
        /// UnitType as its no-value result.
        /// </summary>
        public async Task<UnitType> SetSolvedAmount(int coverageId, decimal amount)
        {
            await mediator.RequestAsync(
                new UpdateCaseTransactionAmountCommand
                    {
                        CoverageId = coverageId,
                        Amount = amount,
                        TransactionType = CaseTransactionType.FaceAmount,
                        SubType = CaseTransactionSubType.FaceAmountSpecified,
                        TransactionParent = CaseTransactionParent.CoverageCaseTemplate
                    });

            return null;
        }

        /// <summary>
        /// The face-amount transaction is looked up first. If found, it is re-typed to a
        /// premium-amount transaction; otherwise an existing premium-amount transaction is re-typed
        /// to a face amount. For example, a coverage whose face-amount transaction has id 17 gets
        /// command 17 with PremiumAmount, after which IsSolveByPayment returns true. The result is
        /// false when neither exists or the command reports an error.
        /// </summary>
        public async Task<bool> ToggleSolveByPaymentAsync(int coverageId)
        {
            // The mini query is enough here because only the transaction id is needed for the
            // re-typing command.
            var caseTransactionQueryResponse = await mediator.RequestAsync(
                new CaseTransactionMiniQuery
                {
                    CoverageId = coverageId,
                    TransactionType = CaseTransactionType.FaceAmount,
                    SubType = CaseTransactionSubType.FaceAmountSpecified
                });

            if (!caseTransactionQueryResponse.HasQueryError())
            {
                return await this.SetSolveForPremiumCaseTransactionAsync(caseTransactionQueryResponse.Data.CaseTransactionId);
            }

            // Only reached when the face-amount lookup reported an error, which is how a missing
            // face-amount transaction shows up here.
            caseTransactionQueryResponse = await mediator.RequestAsync(
                new CaseTransactionMiniQuery
            {
                CoverageId = coverageId,
                TransactionType = CaseTransactionType.PremiumAmount,
                SubType = CaseTransactionSubType.PremiumAmountSpecified
            });

            if (!caseTransactionQueryResponse.HasQueryError())
            {
                 return await this.SetSolveForFaceAmountCaseTransactionAsync(caseTransactionQueryResponse.Data.CaseTransactionId);
            }

            return false;
        }

        /// <summary>
        /// Blocking twin of ToggleSolveByPaymentAsync: same lookup order, same re-typing and the
        /// same false result when neither transaction is found.
        /// </summary>
        public bool ToggleSolveByPayment(int coverageId)
        {
            var caseTransactionQueryResponse = mediator.Request(
                new CaseTransactionMiniQuery
                {
                    CoverageId = coverageId,
                    TransactionType = CaseTransactionType.FaceAmount,
                    SubType = CaseTransactionSubType.FaceAmountSpecified
                });

            if (!caseTransactionQueryResponse.HasQueryError())
            {
                return this.SetSolveForPremiumCaseTransaction(caseTransactionQueryResponse.Data.CaseTransactionId);
            }

            caseTransactionQueryResponse = mediator.Request(
                new CaseTransactionMiniQuery
                {
                    CoverageId = coverageId,
                    TransactionType = CaseTransactionType.PremiumAmount,
                    SubType = CaseTransactionSubType.PremiumAmountSpecified
                });

            if (!caseTransactionQueryResponse.HasQueryError())
            {
                return this.SetSolveForFaceAmountCaseTransaction(caseTransactionQueryResponse.Data.CaseTransactionId);
            }

            return false;
        }

        /// <summary>
        /// Unlike SetSolvedAmount, the amount is nullable and is passed through unchanged, so null
        /// can be sent to the update command.
        /// </summary>
        public async Task<UnitType> SetSpecifyPayment(int coverageId, decimal? amount)
        {
            await mediator.RequestAsync(
                new UpdateCaseTransactionAmountCommand
                    {
                        CoverageId = coverageId,
                        Amount = amount,
                        TransactionType = CaseTransactionType.PremiumAmount,
                        SubType = CaseTransactionSubType.PremiumAmountSpecified,
                        TransactionParent = CaseTransactionParent.CoverageCaseTemplate
                    });

            return null;
        }

        /// <summary>
        /// Re-types the given transaction to premium-amount-specified through the reset-amount
        /// command; success means the command response carries no error.
        /// </summary>
        private async Task<bool> SetSolveForPremiumCaseTransactionAsync(int caseTransactionId)
        {
            var updateCaseTransactionTransactionTypesCommandResponse = await mediator.RequestAsync(
                                                                        new UpdateCaseTransactionTransactionTypesResetAmountCommand
                                                                        {
                                                                            CaseTransactionId = caseTransactionId,
                                                                            TransactionType = CaseTransactionType.PremiumAmount,
                                                                            SubType = CaseTransactionSubType.PremiumAmountSpecified
                                                                        });

            return !updateCaseTransactionTransactionTypesCommandResponse.HasError();
        }

        /// <summary>
        /// Blocking twin of SetSolveForPremiumCaseTransactionAsync.
        /// </summary>
        private bool SetSolveForPremiumCaseTransaction(int caseTransactionId)
        {
            var updateCaseTransactionTransactionTypesCommandResponse = mediator.Request(
                new UpdateCaseTransactionTransactionTypesResetAmountCommand
                {
                    CaseTransactionId = caseTransactionId,
                    TransactionType = CaseTransactionType.PremiumAmount,
                    SubType = CaseTransactionSubType.PremiumAmountSpecified
                });

            return !updateCaseTransactionTransactionTypesCommandResponse.HasError();
        }

        /// <summary>
        /// Re-types the given transaction to face-amount-specified through the same reset-amount
        /// command and reports success as the absence of an error.
        /// </summary>
        private bool SetSolveForFaceAmountCaseTransaction(int caseTransactionId)
        {
            var updateCaseTransactionTransactionTypesCommandResponse = mediator.Request(
                new UpdateCaseTransactionTransactionTypesResetAmountCommand
                {
                    CaseTransactionId = caseTransactionId,
                    TransactionType = CaseTransactionType.FaceAmount,
                    SubType = CaseTransactionSubType.FaceAmountSpecified
                });

            return !updateCaseTransactionTransactionTypesCommandResponse.HasError();
        }

        /// <summary>
        /// Async twin of SetSolveForFaceAmountCaseTransaction, used by ToggleSolveByPaymentAsync.
        /// </summary>
        private async Task<bool> SetSolveForFaceAmountCaseTransactionAsync(int caseTransactionId)
        {
            var updateCaseTransactionTransactionTypesCommandResponse = await mediator.RequestAsync(
                new UpdateCaseTransactionTransactionTypesResetAmountCommand
                {
                    CaseTransactionId = caseTransactionId,
                    TransactionType = CaseTransactionType.FaceAmount,
                    SubType = CaseTransactionSubType.FaceAmountSpecified
                });

            return !updateCaseTransactionTransactionTypesCommandResponse.HasError();
        }

        /// <summary>
        /// Reloads the annuity by id with its transactions, policy and insured annuities, so the
        /// transactions come from the database rather than from the passed object. When
        /// validateCalc is true, the whole policy is validated once before the loop, and a
        /// transaction is then valid only if rule validation yields no messages and no calculation
        /// message names its id.
        /// </summary>
        public async Task<List<CaseTransactionInformation>> GetCaseTransactionInformationListASync(Annuity annuity, bool validateCalc = true)
        {
            var result = new List<CaseTransactionInformation>();
            var annuityDb =
                    await
                    this.dbContextFactory.Get(SchemaName.Common)
                        .Annuities.Where(a => a.AnnuityId == annuity.AnnuityId)
                        .Include(a => a.CaseTransactions)
                        .Include(a => a.Policy)
                        .Include(a => a.InsuredAnnuities)
                        .FirstOrDefaultAsync();

            // Stays null when validateCalc is false, which sends every transaction down the
            // rule-only branch.
            ValidateFullPolicyCommandResponse validatePolicyAndCalc = null;

            if (validateCalc)
            {
                 validatePolicyAndCalc = await validateCaseHelper.ValidateCaseAndCalc(annuity.PolicyId, null);
            }

            foreach (var ct in annuityDb.CaseTransactions)
            {
                var caseTransactionInformation = GetCaseTransactionInformation(ct);
                // Each transaction is validated against the transaction rule set for the
                // CaseTransaction entity type; any message at all marks it invalid.
                var validationMessages = await this.validationHelper.ValidateEntityAsync(ct, EntityType.CaseTransaction, validationRulesProvider.GetTransactionValidationRules());
                var isValidFromValidator = validationMessages.Any() == false;
                // If the calculation check ran but returned null, validity falls back to the rule
                // result alone.
                if (validateCalc && validatePolicyAndCalc != null)
                {
                    // All over an empty message list is true, so a policy with no calculation
                    // messages leaves the rule result decisive.
                    var isValidFromCalc =
                            validatePolicyAndCalc.ValidationMessages.All(v => v.EntityId != ct.CaseTransactionId);

                    caseTransactionInformation.IsValid = isValidFromCalc && isValidFromValidator;

                }
                else
                {
                    caseTransactionInformation.IsValid = isValidFromValidator;
                }

                result.Add(caseTransactionInformation);
            }

            // OrderBy is stable, so transactions sharing an OrderCode keep the order in which they
            // were loaded.
            return result.OrderBy(ct => ct.OrderCode).ToList();
        }

        /// <summary>
        /// Uses the transactions already on the passed annuity without reloading them and skips the
        /// calculation check. It waits on the async rule validator synchronously, then sorts by
        /// OrderCode like the async version.
        /// </summary>
        public List<CaseTransactionInformation> GetCaseTransactionInformationList(Annuity annuity)
        {
            var result = new List<CaseTransactionInformation>();
           
            foreach (var ct in annuity.CaseTransactions)
            {
                var caseTransactionInformation = GetCaseTransactionInformation(ct);
                var isValid = validationHelper.ValidateEntityAsync(ct, EntityType.CaseTransaction, validationRulesProvider.GetTransactionValidationRules()).Result.Any() == false;
                caseTransactionInformation.IsValid = isValid;
                result.Add(caseTransactionInformation);
            }

            var ctList = result.OrderBy(ct => ct.OrderCode).ToList();

            return ctList;
        }


        /// <summary>
        /// Maps each transaction type the product offers for the annuity to a flag. With no
        /// existing transactions only PremiumAmount is flagged true; otherwise a type is flagged
        /// when the product lists at least one applicable subtype for it. An empty dictionary comes
        /// back when there is no annuity product manager or no annuity, and a repeated type from
        /// the product manager makes Add throw ArgumentException.
        /// </summary>
        public Dictionary<CaseTransactionType, bool> GetTransactionTypesList(Annuity annuity)
        {
            var transactionTypes = new Dictionary<CaseTransactionType, bool>();
            var productManager = currentInformationService.GetPolicyProductManager<IPolicyAnnuityProductManager>();
            if (productManager != null && annuity != null)
            {
                var annuityTransactionTypes = productManager.RetrieveAvailableCaseTransactionTypes(annuity);
                var annuityTransactionSubTypes = productManager.RetrieveApplicableCaseTransactionTypesWithCorrespondingCaseTransactionSubTypes(annuity);
                foreach (var annuityTransactionType in annuityTransactionTypes)
                {
                    if (annuity.CaseTransactions.Any() == false)
                    {
                        // The cast between the two enum types is by underlying numeric value, so
                        // it relies on both enums using the same numbers for the same types.
                        transactionTypes.Add((CaseTransactionType)annuityTransactionType, annuityTransactionType == TransactionType.PremiumAmount);
                    }
                    else
                    {
                        List<TransactionSubType> transactionSubTypes;
                        // TryGetValue leaves the list null when the type has no entry, which the
                        // next line treats as false.
                        annuityTransactionSubTypes.TryGetValue(annuityTransactionType, out transactionSubTypes);
                        transactionTypes.Add((CaseTransactionType)annuityTransactionType, transactionSubTypes != null && transactionSubTypes.Any());
                    }
                }
            }

            return transactionTypes;
        }

        /// <summary>
        /// Copies a transaction into a display record. Ages, years and the sort order code come
        /// from extension methods on the transaction, the class display flag is always set to true,
        /// and IsValid is left for the list builders to fill in.
        /// </summary>
        private CaseTransactionInformation GetCaseTransactionInformation(CaseTransaction ct)
        {
            var caseTransactionInformation = new CaseTransactionInformation()
                                                 {
                                                     CoverageId = ct.CoverageId,
                                                     AnnuityId = ct.AnnuityId,
                                                     Amount = ct.Amount,
                                                     CaseTransactionId = ct.CaseTransactionId,
                                                     Destination = ct.Destination,
                                                     EndAge = ct.GetEndAge(),
                                                     EndYear = ct.GetEndYear(),
                                                     Frequency = ct.Frequency,
                                                     Mode = ct.Mode,
                                                     Source = ct.Source,
                                                     StartAge = ct.GetStartAge(),
                                                     StartYear = ct.GetStartYear(),
                                                     SubType = ct.SubType,
                                                     TertiaryType = ct.TertiaryType,
                                                     TransactionType = ct.TransactionType,
                                                     TransitionRemainingBalanceInLastYear =
                                                         ct.TransitionRemainingBalanceInLastYear,
                                                     Unit = ct.Unit,
                                                     OrderCode = ct.GetOrderCode(),
                                                     CalcUniqueIdentifier = ct.CalcUniqueIdentifier,
                                                     DisplayTransactionClass = true
                                                 };

            return caseTransactionInformation;
        }
    }
}
