using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.ProductGroups
{
    /// <summary>
    /// Supplies the annuity plan types, annuity types, income payout options, feature options and
    /// case transaction choices that the illustration screens offer.
    /// </summary>
    public interface IPolicyAnnuityProductManager : IBasePolicyProductManager
    {
        /// <summary>
        /// Returns the full catalogue of plan types, not only those applicable to a given policy.
        /// </summary>
        List<AnnuityPlanType> AllAvailablePlanTypes();

        /// <summary>
        /// Returns every annuity type code known to the product set, regardless of policy.
        /// </summary>
        List<string> AllAvailableAnnuityTypes();

        /// <summary>
        /// Marked obsolete, so callers receive a compiler warning; new code should go through
        /// ICertainPeriodHelper.
        /// </summary>
        [System.Obsolete("Please use the ICertainPeriodHelper interface")]
        List<int> AllAvailableCertainPeriods();

        /// <summary>
        /// Narrows the plan types to those that apply to the policy with this id.
        /// </summary>
        List<AnnuityPlanType> RetrieveApplicablePlanTypes(int policyId);

        /// <summary>
        /// Narrows the annuity type codes to those that apply to the policy with this id.
        /// </summary>
        List<string> RetrieveApplicableAnnuityTypes(int policyId);

        /// <summary>
        /// Marked obsolete, like AllAvailableCertainPeriods; the replacement is
        /// ICertainPeriodHelper.
        /// </summary>
        [System.Obsolete("Please use the ICertainPeriodHelper interface")]
        List<int> RetrieveApplicableCertainPeriods();

        /// <summary>
        /// Asynchronous form of the policy-id overload, with the same filtering rules.
        /// </summary>
        Task<List<AnnuityPlanType>> RetrieveApplicablePlanTypesAsync(int policyId);

        /// <summary>
        /// Takes an already loaded policy entity, which saves a second lookup when the caller has
        /// one.
        /// </summary>
        List<AnnuityPlanType> RetrieveApplicablePlanTypes(Policy policyEntity);

        /// <summary>
        /// Returns the income payout options allowed for the policy with this id.
        /// </summary>
        List<IncomePayoutProductOption> RetrieveApplicableIncomePayoutProductOptions(int policyId);

        /// <summary>
        /// Asynchronous form of the policy-id overload for income payout options.
        /// </summary>
        Task<List<IncomePayoutProductOption>> RetrieveApplicableIncomePayoutProductOptionsAsync(int policyId);

        /// <summary>
        /// Overload for a loaded policy entity; it should return the same options as the id
        /// overload for the same policy.
        /// </summary>
        List<IncomePayoutProductOption> RetrieveApplicableIncomePayoutProductOptions(Policy policyEntity);

        /// <summary>
        ///  Retrieve the corresponding applicable <see cref="FeatureOptProduct"/>.
        /// </summary>
        /// <param name="caseTransactionId">The id of the case transaction.</param>
        /// <returns>Applicable <see cref="FeatureOptProduct"/>.</returns>
        FeatureOptProduct RetrieveApplicableFeatureOptProduct(int caseTransactionId);

        /// <summary>
        ///  Retrieve the corresponding applicable <see cref="FeatureOptProduct"/>.
        /// </summary>
        /// <param name="caseTransactionId">The id of the case transaction.</param>
        /// <returns>Applicable <see cref="FeatureOptProduct"/>.</returns>
        Task<FeatureOptProduct> RetrieveApplicableFeatureOptProductAsync(int caseTransactionId);

        /// <summary>
        ///  Retrieve the corresponding applicable <see cref="FeatureOptProduct"/>.
        /// </summary>
        /// <param name="transactionEntity">The <see cref="Models.Transaction"/> associated with the case transaction.</param>
        /// <returns>Applicable <see cref="FeatureOptProduct"/>.</returns>
        FeatureOptProduct RetrieveApplicableFeatureOptProduct(Transaction transactionEntity);

        /// <summary>
        /// Defaults to the Annuity mapping code, so a call with no argument lists annuity features
        /// only.
        /// </summary>
        List<FeatureProduct> AllAvailableFeatureProducts(FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity);

        /// <summary>
        /// Pairs each feature product with its feature option products, so callers can build option
        /// lists without one query per feature.
        /// </summary>
        Dictionary<FeatureProduct, List<FeatureOptProduct>> AllAvailableFeatureProductsWithCorrespondingFeatureOptProducts();

        /// <summary>
        ///  Retrieve a list of the applicable transaction types.
        /// </summary>
        /// <param name="annuityId">The id of the annuity.</param>
        /// <returns>List of applicable transaction types.</returns>
        Dictionary<TransactionType, List<TransactionSubType>> RetrieveApplicableCaseTransactionTypesWithCorrespondingCaseTransactionSubTypes(int annuityId);

        /// <summary>
        ///  Retrieve a list of the applicable transaction types.
        /// </summary>
        /// <param name="annuityId">The id of the annuity.</param>
        /// <returns>List of applicable transaction types.</returns>
        Task<Dictionary<TransactionType, List<TransactionSubType>>> RetrieveApplicableCaseTransactionTypesWithCorrespondingCaseTransactionSubTypesAsync(int annuityId);


        /// <summary>
        ///  Retrieve a list of the applicable transaction types.
        /// </summary>
        /// <param name="annuityEntity">The entity class of <see cref="Annuity"/>.</param>
        /// <returns>List of applicable transaction types.</returns>
        Dictionary<TransactionType, List<TransactionSubType>> RetrieveApplicableCaseTransactionTypesWithCorrespondingCaseTransactionSubTypes(Annuity annuityEntity);

        /// <summary>
        ///  Retrieve a list of the applicable transaction types for the annuity.
        /// </summary>
        /// <param name="annuityId">The id of the annuity.</param>
        /// <returns>List of applicable transaction types.</returns>
        List<TransactionType> RetrieveAvailableCaseTransactionTypes(int annuityId);

        /// <summary>
        ///  Retrieve a list of the applicable transaction types for the annuity.
        /// </summary>
        /// <param name="annuityId">The id of the annuity.</param>
        /// <returns>List of applicable transaction types.</returns>
        Task<List<TransactionType>> RetrieveAvailableCaseTransactionTypesAsync(int annuityId);


        /// <summary>
        ///  Retrieve a list of the applicable transaction types for the annuity.
        /// </summary>
        /// <param name="annuityEntity">The entity class of <see cref="Annuity"/>.</param>
        /// <returns>List of applicable transaction types.</returns>
        List<TransactionType> RetrieveAvailableCaseTransactionTypes(Annuity annuityEntity);

        /// <summary>
        ///  Retrieve the corresponding applicable <see cref="FeatureOptProduct"/>.
        /// </summary>
        /// <param name="annuityId">The id of the annuity.</param>
        /// <param name="transactionType">The <see cref="TransactionType"/>.</param>
        /// <returns>Applicable <see cref="FeatureOptProduct"/>.</returns>
        List<FeatureOptProduct> RetrieveAvailableFeatureOptProducts(int annuityId, TransactionType transactionType);

        /// <summary>
        ///  Retrieve the corresponding applicable <see cref="FeatureOptProduct"/>.
        /// </summary>
        /// <param name="annuityId">The id of the annuity.</param>
        /// <param name="transactionType">The <see cref="TransactionType"/>.</param>
        /// <returns>Applicable <see cref="FeatureOptProduct"/>.</returns>
        Task<List<FeatureOptProduct>> RetrieveAvailableFeatureOptProductsAsync(int annuityId, TransactionType transactionType);


        /// <summary>
        ///  Retrieve the corresponding applicable <see cref="FeatureOptProduct"/>.
        /// </summary>
        ///  <param name="annuityEntity">The entity class of <see cref="Annuity"/>.</param>
        ///  <param name="transactionType">The <see cref="TransactionType"/>.</param>
        /// <returns>Applicable <see cref="FeatureOptProduct"/>.</returns>
        List<FeatureOptProduct> RetrieveAvailableFeatureOptProducts(Annuity annuityEntity, TransactionType transactionType);

        /// <summary>
        ///  Retrieve a list of the applicable transaction sub types for the annuity.
        /// </summary>
        /// <param name="annuityId">The id of the annuity.</param>
        /// <param name="transactionType">The <see cref="TransactionType"/>.</param>
        /// <returns>List of applicable transaction sub types.</returns>
        List<TransactionSubType> RetrieveAvailableCaseTransactionSubTypes(int annuityId, TransactionType transactionType);

        /// <summary>
        ///  Retrieve a list of the applicable transaction sub types for the annuity.
        /// </summary>
        /// <param name="annuityId">The id of the annuity.</param>
        /// <param name="transactionType">The <see cref="TransactionType"/>.</param>
        /// <returns>List of applicable transaction sub types.</returns>
        Task<List<TransactionSubType>> RetrieveAvailableCaseTransactionSubTypesAsync(int annuityId, TransactionType transactionType);


        /// <summary>
        ///  Retrieve a list of the applicable transaction sub types for the annuity.
        /// </summary>
        ///  <param name="annuityEntity">The entity class of <see cref="Annuity"/>.</param>
        /// <param name="transactionType">The <see cref="TransactionType"/>.</param>
        /// <returns>List of applicable transaction sub types.</returns>
        List<TransactionSubType> RetrieveAvailableCaseTransactionSubTypes(Annuity annuityEntity, TransactionType transactionType);

        /// <summary>
        ///  Retrieve a list of the applicable transaction units for the annuity.
        /// </summary>
        /// <param name="annuityId">The id of the annuity.</param>
        /// <param name="transactionType">The <see cref="TransactionType"/>.</param>
        /// <returns>List of applicable transaction units.</returns>
        List<TransactionUnit> RetrieveAvailableCaseTransactionUnits(int annuityId, TransactionType transactionType);

        /// <summary>
        ///  Retrieve a list of the applicable transaction units for the annuity.
        /// </summary>
        /// <param name="annuityId">The id of the annuity.</param>
        /// <param name="transactionType">The <see cref="TransactionType"/>.</param>
        /// <returns>List of applicable transaction units.</returns>
        Task<List<TransactionUnit>> RetrieveAvailableCaseTransactionUnitsAsync(int annuityId, TransactionType transactionType);

        /// <summary>
        ///  Retrieve a list of the applicable transaction units for the annuity.
        /// </summary>
        ///  <param name="annuityEntity">The entity class of <see cref="Annuity"/>.</param>
        /// <param name="transactionType">The <see cref="TransactionType"/>.</param>
        /// <returns>List of applicable transaction units.</returns>
        List<TransactionUnit> RetrieveAvailableCaseTransactionUnits(Annuity annuityEntity, TransactionType transactionType);

        /// <summary>
        ///  Retrieve a list of the applicable transaction classes for the annuity.
        /// </summary>
        /// <param name="annuityId">The id of the annuity.</param>
        /// <param name="transactionType">The <see cref="TransactionType"/>.</param>
        /// <returns>List of applicable transaction classes.</returns>
        List<TransactionClass> RetrieveAvailableCaseTransactionClasses(int annuityId, TransactionType transactionType);

        /// <summary>
        ///  Retrieve a list of the applicable transaction classes for the annuity.
        /// </summary>
        /// <param name="annuityId">The id of the annuity.</param>
        /// <param name="transactionType">The <see cref="TransactionType"/>.</param>
        /// <returns>List of applicable transaction classes.</returns>
        Task<List<TransactionClass>> RetrieveAvailableCaseTransactionClassesAsync(int annuityId, TransactionType transactionType);


        /// <summary>
        ///  Retrieve a list of the applicable transaction classes for the annuity.
        /// </summary>
        ///  <param name="annuityEntity">The entity class of <see cref="Annuity"/>.</param>
        /// <param name="transactionType">The <see cref="TransactionType"/>.</param>
        /// <returns>List of applicable transaction classes.</returns>
        List<TransactionClass> RetrieveAvailableCaseTransactionClasses(Annuity annuityEntity, TransactionType transactionType);
    }
}
