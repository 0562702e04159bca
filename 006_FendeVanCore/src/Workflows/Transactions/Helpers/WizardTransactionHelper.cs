/*
 * Supplies limits and clean-up steps for annuity transactions: age bounds for electing income,
 * lump-sum deposit bounds, the transaction class, and removal of deposit and transfer
 * transactions. Limits start from feature products listed by an IPolicyAnnuityProductManager
 * resolved from the kernel on each call. They are then adjusted by plan type, insured and annuity
 * ages and the current policy product configuration. Deposit bounds depend on GetTransactionClass,
 * which reads the annuity's ElectIncome transaction, so electing income changes which deposit
 * option applies.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Data.Entity;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Managers.ProductGroups;
using FendeVan.Core.Workflows.Annuities.Extensions;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    [Bind]
    public class WizardTransactionHelper: IWizardTransactionHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanKernel _fendeVanKernel;

        public WizardTransactionHelper(IFendeVanDbContextFactory dbContextFactory,
            ICurrentInformationService currentInformationService,
            IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// Loads the annuity by id from a factory-supplied context, then defers to the overload
        /// taking an Annuity; GetMinAgeElectIncome(int) works the same way.
        /// </summary>
        public async Task<int?> GetMaxAgeElectIncome(int annuityId)
        {   
            var annuity = await _dbContextFactory.Get().Annuities.FirstOrDefaultAsync(a => a.AnnuityId == annuityId);
            return GetMaxAgeElectIncome(annuity);
        }

        public async Task<int?> GetMinAgeElectIncome(int annuityId)
        {
            var annuity = await _dbContextFactory.Get().Annuities.FirstOrDefaultAsync(a => a.AnnuityId == annuityId);
            return GetMinAgeElectIncome(annuity);
        }

        /// <summary>
        /// Starts from the largest MaxIssueAge among the ElectIncome feature's option products,
        /// which is 0 when all are null or the list is empty. The plan types handled below replace
        /// it, and any other plan type keeps that product value.
        /// </summary>
        public int? GetMaxAgeElectIncome(Annuity annuity)
        {   
            var policyAnnuityProductManager = _fendeVanKernel.TryGet<IPolicyAnnuityProductManager>();
            // The annuity feature products must include an ElectIncome entry, since its option
            // list is read straight off the FirstOrDefault result.
            var reviewIncomeMaxAge = policyAnnuityProductManager.AllAvailableFeatureProducts(FeatureMappingCode.Annuity)
                .AsQueryable()
                .FilterByFeatureCode(TransactionType.ElectIncome)
                .FirstOrDefault()
                .FeatureOptProductList.Max(fop => fop.MaxIssueAge).GetValueOrDefault();

            var calculationAgeCalculationMethod = _currentInformationService.GetAgeCalculationMethod();

            switch (annuity.PlanType)
            {
                // Non-registered and TFSA plans share one configured limit, ignoring both the
                // product value and any age.
                case AnnuityPlanType.NonRegistered:
                case AnnuityPlanType.TFSA:
                    reviewIncomeMaxAge = _currentInformationService.GetPolicyProductConfiguration()
                    .LimitConfiguration
                    .MaxIncomeGoalStartAgeNonRegisteredOrTFSA;
                    break;
                case AnnuityPlanType.RRSPToRRIF:
                    var maxIncomeGoalStartAgeRRSPToRRIF = _currentInformationService.GetPolicyProductConfiguration()
                                                                                    .LimitConfiguration
                                                                                    .MaxIncomeGoalStartAgeRRSPToRRIF;

                    var insured = annuity.InsuredAnnuities.FirstOrDefault(ia => ia.Insured.InsuredType == InsuredType.Primary).Insured;

                    // Subtracts the primary insured's retained age from the configured limit and
                    // adds the annuity's initial age (0 when null): a limit of 71, retained age 60
                    // and initial age 55 give 71 - 60 + 55 = 66.
                    reviewIncomeMaxAge = maxIncomeGoalStartAgeRRSPToRRIF - insured.RetainedAge(calculationAgeCalculationMethod) + annuity.InitialAge(calculationAgeCalculationMethod).GetValueOrDefault();
                    break;
                case AnnuityPlanType.RRIF:
                    // For RRIF plans the maximum is the initial age itself; since
                    // GetMinAgeElectIncome never returns less than the initial age, both bounds
                    // meet at that age unless the product minimum is higher.
                    reviewIncomeMaxAge = annuity.InitialAge(calculationAgeCalculationMethod).GetValueOrDefault();
                    break;
            }

            return reviewIncomeMaxAge;             
        }

        /// <summary>
        /// Returns the larger of the smallest ElectIncome MinIssueAge (0 when none is set) and the
        /// annuity's initial age: a product minimum of 50 with initial age 55 gives 55, and a null
        /// initial age leaves 50.
        /// </summary>
        public int? GetMinAgeElectIncome(Annuity annuity)
        {
            var policyAnnuityProductManager = _fendeVanKernel.TryGet<IPolicyAnnuityProductManager>();
            var reviewIncomeMinAge = policyAnnuityProductManager.AllAvailableFeatureProducts(FeatureMappingCode.Annuity)
                .AsQueryable()
                .FilterByFeatureCode(TransactionType.ElectIncome)
                .FirstOrDefault()
                .FeatureOptProductList.Min(fop => fop.MinIssueAge).GetValueOrDefault();

            var initialAge = annuity.InitialAge(_currentInformationService.GetAgeCalculationMethod()).GetValueOrDefault();

            return Math.Max(reviewIncomeMinAge,initialAge);
        }

        /// <summary>
        /// Both deposit bounds read the single option chosen by GetLumpSumDepositFeatureOptProduct,
        /// so they always describe the same option.
        /// </summary>
        public decimal? GetMaxLumpSumDepositAmount(Annuity annuity)
        {
            return GetLumpSumDepositFeatureOptProduct(annuity).MaxContractAmt;
        }

        public decimal? GetMinLumpSumDepositAmount(Annuity annuity)
        {
            return GetLumpSumDepositFeatureOptProduct(annuity).MinContractAmt;
        }

        /// <summary>
        /// Uses the first ElectIncome transaction: initial age 65 with start age 68 gives 3 and
        /// IncomeClass, while start age 69 gives 4 and InvestmentClass.
        /// </summary>
        public TransactionClass GetTransactionClass(Annuity annuity, AgeCalculationMethod ageCalculationMethod)
        {
            var electedIncomeTransaction = annuity.Transactions.FirstOrDefault(ct => ct.TransactionType == TransactionType.ElectIncome);

            if (electedIncomeTransaction != null)
            {
                // A null initial age makes the difference null, so the comparison is false and
                // InvestmentClass is returned, as it is when no ElectIncome transaction exists; a
                // negative difference still counts as income class.
                var relativeYears = electedIncomeTransaction.StartAge - annuity.InitialAge(ageCalculationMethod);

                if (relativeYears <= 3)
                {
                    return TransactionClass.IncomeClass;
                }
            }

            return TransactionClass.InvestmentClass;
        }

        public void RemoveRecurringDepositTransaction(Annuity annuity)
        {
            // Removes only the first PremiumAmount transaction with subtype
            // PremiumAmountSpecified, leaves any further matches, and does nothing when none
            // exist; the lump-sum and transfer removals below follow the same rule.
            var removedTransaction =
                annuity.Transactions.FirstOrDefault(
                    c => c.TransactionType == TransactionType.PremiumAmount && c.SubType == TransactionSubType.PremiumAmountSpecified);

            if(removedTransaction != null)
            {
                annuity.Transactions.Remove(removedTransaction);
            }
        }

        public void RemoveLumpSumDepositTransaction(Annuity annuity)
        {
            var removedTransaction =
                annuity.Transactions.FirstOrDefault(
                    c => c.TransactionType == TransactionType.PremiumAmount && c.SubType == TransactionSubType.AdditionalPremium);

            if(removedTransaction != null)
            {
                annuity.Transactions.Remove(removedTransaction);
            }
        }

        public void RemoveTransfertTransaction(Annuity annuity)
        {
            var removedTransaction =
                annuity.Transactions.FirstOrDefault(c => c.TransactionType == TransactionType.Transfer);

            if(removedTransaction != null)
            {
                annuity.Transactions.Remove(removedTransaction);
            }
        }

        /// <summary>
        /// Narrows the PremiumAmount feature's options to the AdditionalPremium product code, the
        /// annuity's plan type and the payment mode for its transaction class.
        /// </summary>
        private FeatureOptProduct GetLumpSumDepositFeatureOptProduct(Annuity annuity)
        {
            var ageCalculationMethod = _currentInformationService.GetAgeCalculationMethod();

            var transactionClass = GetTransactionClass(annuity, ageCalculationMethod);

            var policyAnnuityProductManager = _fendeVanKernel.TryGet<IPolicyAnnuityProductManager>();
            // First throws InvalidOperationException when no PremiumAmount feature is listed,
            // unlike the FirstOrDefault used for ElectIncome.
            var featureProduct = policyAnnuityProductManager.AllAvailableFeatureProducts(FeatureMappingCode.Annuity)
                .AsQueryable()
                .FilterByFeatureCode(TransactionType.PremiumAmount)
                .First()
                .FeatureOptProductList;

            // At least one option must survive all three filters or First throws; when several do,
            // the earliest in list order is returned.
            return featureProduct.AsQueryable()
                .FilterByProductCode(TransactionSubType.AdditionalPremium)
                .FilterByQualifierdPlan(annuity.PlanType)
                .FilterByPaymentModeMethDesc(transactionClass)
                .First();
        }
    }
}
