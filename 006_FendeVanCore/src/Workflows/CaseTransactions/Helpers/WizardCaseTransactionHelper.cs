/*
 * Works out the wizard's limits for an annuity's case transactions and edits its transaction list.
 * Elect-income age bounds start from the ElectIncome feature product, then are narrowed by plan
 * type and by the age calculation method from the current information service. Lump-sum deposit
 * bounds come from one PremiumAmount option product. That product is chosen by plan type and by
 * the class from GetCaseTransactionClass, so the bounds depend on whether an ElectIncome
 * transaction already exists. The removal methods change only the in-memory collection; nothing
 * here saves the context.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Annuities.Extensions;
using FendeVan.Core.Workflows.CaseTransactions.Helpers;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Managers.ProductGroups;

namespace FendeVan.Core.Workflows.CaseTransactions.Helpers
{
    public class WizardCaseTransactionHelper : IWizardCaseTransactionHelper
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly ICurrentInformationService currentInformationService;
        private readonly IPolicyAnnuityProductManager policyAnnuityProductManager;


        public WizardCaseTransactionHelper(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService, IPolicyAnnuityProductManager policyAnnuityProductManager)
        {
            this.dbContextFactory = dbContextFactory;
            this.currentInformationService = currentInformationService;
            this.policyAnnuityProductManager = policyAnnuityProductManager;
        }


        /// <summary>
        /// Loads the annuity by id from the Common schema context and hands it to the entity
        /// overload.
        /// </summary>
        public async Task<int?> GetMaxAgeElectIncome(int annuityId)
        {
            var dbContext = dbContextFactory.Get(SchemaName.Common);
            var annuity = await dbContext.Annuities.FirstOrDefaultAsync(a => a.AnnuityId == annuityId);

            return GetMaxAgeElectIncome(annuity);
        }

        public async Task<int?> GetMinAgeElectIncome(int annuityId)
        {
            var dbContext = dbContextFactory.Get(SchemaName.Common);
            var annuity = await dbContext.Annuities.FirstOrDefaultAsync(a => a.AnnuityId == annuityId);

            return GetMinAgeElectIncome(annuity);
        }

        public int? GetMaxAgeElectIncome(Annuity annuity)
        {
            var featureProduct = policyAnnuityProductManager.AllAvailableFeatureProducts()
                .AsQueryable().FilterByFeatureCode(TransactionType.ElectIncome).FirstOrDefault();


            // The baseline upper bound is the largest MaxIssueAge across the feature's option
            // products; an all-null or empty list gives 0. Plan types not named in the switch keep
            // this value.
            var maxIssueAge = featureProduct.FeatureOptProductList.Max(fop => fop.MaxIssueAge) ?? 0;

            var ageCalculationMethod = currentInformationService.GetAgeCalculationMethod();

            switch (annuity.PlanType)
            {
                case AnnuityPlanType.NonRegistered:
                case AnnuityPlanType.TFSA:
                    maxIssueAge = currentInformationService.GetPolicyProductConfiguration().LimitConfiguration.MaxIncomeGoalStartAgeNonRegisteredOrTFSA;
                    break;
                case AnnuityPlanType.RRSPToRRIF:
                    var maxAgeConfig = currentInformationService.GetPolicyProductConfiguration().LimitConfiguration.MaxIncomeGoalStartAgeRRSPToRRIF;
                    // The annuity must link an insured of type Primary, since .Insured is read
                    // from the lookup result.
                    var primaryInsured = annuity.InsuredAnnuities.FirstOrDefault(ia => ia.Insured.InsuredType == InsuredType.Primary).Insured;
                    // Shifts the configured limit by the gap between the insured's current age and
                    // the annuity's initial age. For example, a limit of 71, current age 65 and
                    // initial age 60 give 71 - 65 + 60 = 66.
                    maxIssueAge = maxAgeConfig - primaryInsured.CalculatedAge(ageCalculationMethod) + (annuity.InitialAge(ageCalculationMethod) ?? 0);
                    break;
                case AnnuityPlanType.RRIF:
                    // For RRIF the ceiling equals the initial age. Because the minimum is raised
                    // to at least that age, the range usually narrows to a single age.
                    maxIssueAge = annuity.InitialAge(ageCalculationMethod) ?? 0;
                    break;
            }

            return maxIssueAge;
        }


        public int? GetMinAgeElectIncome(Annuity annuity)
        {
            var featureProduct = policyAnnuityProductManager.AllAvailableFeatureProducts()
                .AsQueryable().FilterByFeatureCode(TransactionType.ElectIncome).FirstOrDefault();


            // The baseline lower bound is the smallest MinIssueAge across the option products,
            // with null becoming 0.
            var minIssueAge = featureProduct.FeatureOptProductList.Min(fop => fop.MinIssueAge) ?? 0;

            // Income may not start before the annuity's initial age. For example, a product
            // minimum of 55 and an initial age of 60 give 60.
            return Math.Max(minIssueAge, annuity.InitialAge(currentInformationService.GetAgeCalculationMethod()) ?? 0);
        }

        public decimal? GetMaxLumpSumDepositAmount(Annuity annuity)
        {
            var featureOptProduct = GetLumpSumDepositFeatureOptProduct(annuity);

            // Returns null when the matching option product has no maximum set.
            return featureOptProduct.MaxContractAmt;
        }

        public decimal? GetMinLumpSumDepositAmount(Annuity annuity)
        {
            var featureOptProduct = GetLumpSumDepositFeatureOptProduct(annuity);

            return featureOptProduct.MinContractAmt;
        }


        /// <summary>
        /// Income class applies only when an ElectIncome transaction starts at most 3 years after
        /// the initial age. For example, an initial age of 60 and a start of 62 give 2, so
        /// IncomeClass. A start of 65 gives 5, so InvestmentClass. A null age makes the difference
        /// null and the comparison false.
        /// </summary>
        public CaseTransactionClass GetCaseTransactionClass(Annuity annuity, AgeCalculationMethod ageCalculationMethod)
        {
            var electIncome = annuity.CaseTransactions.FirstOrDefault(ct => ct.TransactionType == CaseTransactionType.ElectIncome);

            if (electIncome != null)
            {
                int? annuityStartAge = electIncome.StartAge - annuity.InitialAge(ageCalculationMethod);

                if (annuityStartAge <= 3)
                    return CaseTransactionClass.IncomeClass;
            }

            return CaseTransactionClass.InvestmentClass;
        }

        public void RemoveRecurringDepositTransaction(Annuity annuity)
        {
            // Only the first PremiumAmount transaction with subtype PremiumAmountSpecified is
            // removed. With no match, the annuity is left unchanged.
            var recurringDeposit = annuity.CaseTransactions.FirstOrDefault(c => c.TransactionType == CaseTransactionType.PremiumAmount && c.SubType == CaseTransactionSubType.PremiumAmountSpecified);

            if (recurringDeposit != null)
                annuity.CaseTransactions.Remove(recurringDeposit);
        }

        public void RemoveLumpSumDepositTransaction(Annuity annuity)
        {
            var lumpSumDeposit = annuity.CaseTransactions.FirstOrDefault(c => c.TransactionType == CaseTransactionType.PremiumAmount && c.SubType == CaseTransactionSubType.LumpSum);

            if (lumpSumDeposit != null)
                annuity.CaseTransactions.Remove(lumpSumDeposit);
        }

        public void RemoveTransfertTransaction(Annuity annuity)
        {
            var transfer = annuity.CaseTransactions.FirstOrDefault(c => c.TransactionType == CaseTransactionType.Transfer);

            if (transfer != null)
                annuity.CaseTransactions.Remove(transfer);
        }


        /// <summary>
        /// First throws if there is no PremiumAmount feature product, or if no option product
        /// matches lump sum, plan type and class.
        /// </summary>
        private FeatureOptProduct GetLumpSumDepositFeatureOptProduct(Annuity annuity)
        {
            var ageCalculationMethod = currentInformationService.GetAgeCalculationMethod();
            var caseTransactionClass = GetCaseTransactionClass(annuity, ageCalculationMethod);

            var featureProduct = policyAnnuityProductManager.AllAvailableFeatureProducts().AsQueryable()
                .FilterByFeatureCode(TransactionType.PremiumAmount).First();

            var featureOptProduct = featureProduct.FeatureOptProductList.AsQueryable()
                .FilterByProductCode(TransactionSubType.LumpSum)
                .FilterByQualifierdPlan(annuity.PlanType)
                .FilterByPaymentModeMethDesc((TransactionClass)caseTransactionClass)
                .First();

            return featureOptProduct;
        }
    }
}
