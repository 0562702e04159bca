using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.FeatureProducts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.ProductGroups
{
    public class TalbeRioPolicyProductManager : BaseProductManager, IPolicyAnnuityProductManager
    {
        #region Constructors & Destructors

        /// <summary>
        /// The factory is used for a fresh lookup by id on every call. The Policy or Annuity
        /// overloads skip that query and use the given entity as loaded.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        private readonly IFendeVanKernel _fendeVanKernel;
        
        public TalbeRioPolicyProductManager(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService, IFendeVanKernel fendeVanKernel)
            : base(currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// This overload pins the product instead of resolving it through the current-information
        /// service, and every method here reads it via InnerGetPolicyProduct.
        /// </summary>
        public TalbeRioPolicyProductManager(IFendeVanDbContextFactory dbContextFactory, PolicyProduct overridePolicyProduct, IFendeVanKernel fendeVanKernel)
            : base(overridePolicyProduct)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        #endregion  Constructors & Destructors

        #region IIncomePayoutProductConstraint

        /// <summary>
        /// Get all available plan types
        /// </summary>
        /// <returns></returns>
        public virtual List<AnnuityPlanType> AllAvailablePlanTypes()
        {
            // Step 1: Retrieve the whole policy product
            var policyProduct = InnerGetPolicyProduct();

            var applicablePlanTypes = new List<AnnuityPlanType>();

            // Step 2: Retrieve all income payout product options, from the income payout product option 
            //          get all qualified plan entity, from the qualified plan entity, get the qualified plan type
            foreach (var qualifiedPlanEntity in policyProduct.RetrieveAllAvailableIncomePayoutProductOptions().SelectMany(option => option.QualifiedPlanEntityList))
            {
                // Plan types are compared by the qualified plan option's QualifiedPlan, not by a
                // plan type code, and are kept once each in first-seen order. policyProduct is not
                // null-checked here, unlike the policy-specific path.
                if (!applicablePlanTypes.Any(type => type == qualifiedPlanEntity.QualifiedPlanOption.QualifiedPlan))
                {
                    applicablePlanTypes.Add(qualifiedPlanEntity.QualifiedPlanOption.QualifiedPlan);
                }
            }

            // Step 3: return
            return applicablePlanTypes;
        }

        /// <summary>
        /// Get applicable plan types for the policy
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        public virtual List<AnnuityPlanType> RetrieveApplicablePlanTypes(int policyId)
        {
            // Step 1: retrieve policy with income product fields related information
            var policyEntity = _dbContextFactory.Get(SchemaName.Funds)
                .Policies
                .Where(p => p.PolicyId == policyId)
                .Include(p => p.Annuities)
                .Include(p => p.Portfolio)
                .FirstOrDefault();

            // Step 2: map the policy field information to the base information
            return InnerRetrieveApplicablePlanTypes(policyEntity);
        }

        /// <summary>
        /// Get applicable plan types for the policy asynchronously
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        public virtual async Task<List<AnnuityPlanType>> RetrieveApplicablePlanTypesAsync(int policyId)
        {
            // Step 1: retrieve policy with income product fields related information
            var policyEntity = await _dbContextFactory.Get(SchemaName.Funds)
                .Policies
                .Where(p => p.PolicyId == policyId)
                .Include(p => p.Annuities)
                .Include(p => p.Portfolio)
                .FirstOrDefaultAsync();

            // Step 2: map the policy field information to the base information
            return InnerRetrieveApplicablePlanTypes(policyEntity);
        }

        /// <summary>
        /// Get applicable plan types for the policy
        /// </summary>
        /// <param name="policyEntity"></param>
        /// <returns></returns>
        public virtual List<AnnuityPlanType> RetrieveApplicablePlanTypes(Policy policyEntity)
        {
            return InnerRetrieveApplicablePlanTypes(policyEntity);
        }

        /// <summary>
        /// Get applicable plan types for the policy
        /// </summary>
        /// <param name="policyEntity"></param>
        /// <returns></returns>
        private List<AnnuityPlanType> InnerRetrieveApplicablePlanTypes(Policy policyEntity)
        {
            // Step 1: Retrieve the whole policy product
            var policyProduct = InnerGetPolicyProduct();
            var applicablePlanTypes = new List<AnnuityPlanType>();

            // With no configured product, an empty list is returned, and the policy entity, even
            // if null, is never inspected.
            if (policyProduct == null) return applicablePlanTypes;
            
            // Step 2: Retrieve all applicable income payout product options
            var incomePayoutProductOptions = policyProduct.RetrieveApplicableIncomePayoutProductOptionsForPolicy(policyEntity);

            // Step 3: Retrieve all applicable qualified plan options
            foreach (var qualifiedPlanEntity in incomePayoutProductOptions
                .SelectMany(option => option.QualifiedPlanEntityList))
            {
                // The result has one entry per distinct QualifiedPlan, even when several options
                // or entities map to it.
                if (!applicablePlanTypes.Any(type => type == qualifiedPlanEntity.QualifiedPlanOption.QualifiedPlan))
                {
                    applicablePlanTypes.Add(qualifiedPlanEntity.QualifiedPlanOption.QualifiedPlan);
                }
            }

            // Step 4: return, we check by qualifiedplanentity's qualifiedplanoption's qualifiedplan
            // instead of qualifiedplanoptionqualifiedplantypecode because there is overlapping in the old codes
            return applicablePlanTypes;
        }
        #endregion  IIncomePayoutProductConstraint

        /// <summary>
        /// Get applicable income payout product options for the policy
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        public virtual List<IncomePayoutProductOption> RetrieveApplicableIncomePayoutProductOptions(int policyId)
        {
            // Step 1: We retrieve the policy object
            var policyEntity = _dbContextFactory.Get(SchemaName.Funds)
                .Policies
                .Where(p => p.PolicyId == policyId)
                .Include(p => p.Annuities)
                .Include(p => p.Portfolio)
                .FirstOrDefault();

            // Step 2: We retrieve the applicable options for the policy entity
            return InnerRetrieveApplicableIncomePayoutProductOptions(policyEntity);
        }

        /// <summary>
        /// Get applicable income payout product options for the policy asynchronously
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        public virtual async Task<List<IncomePayoutProductOption>> RetrieveApplicableIncomePayoutProductOptionsAsync(int policyId)
        {
            // Step 1: We retrieve the policy object
            var policyEntity = await _dbContextFactory.Get(SchemaName.Funds)
                .Policies
                .Where(p => p.PolicyId == policyId)
                .Include(p => p.Annuities)
                .Include(p => p.Portfolio)
                .FirstOrDefaultAsync();

            // Step 2: We retrieve the applicable options for the policy entity
            return InnerRetrieveApplicableIncomePayoutProductOptions(policyEntity);
        }

        /// <summary>
        /// Get applicable income payout product option for the policy
        /// </summary>
        /// <param name="policyEntity"></param>
        /// <returns></returns>
        public virtual List<IncomePayoutProductOption> RetrieveApplicableIncomePayoutProductOptions(Policy policyEntity)
        {
            return InnerRetrieveApplicableIncomePayoutProductOptions(policyEntity);
        }

        /// <summary>
        /// For inner use only
        /// </summary>
        public virtual List<IncomePayoutProductOption> InnerRetrieveApplicableIncomePayoutProductOptions(Policy policyEntity)
        {
            // Step 1: Retrieve the whole policy product
            var policyProduct = InnerGetPolicyProduct();
            // An empty list rather than null is returned when no product is configured.
            var returnValue = new List<IncomePayoutProductOption>();

            // Step 2: Process
            if (policyProduct != null)
            {
                returnValue = policyProduct.RetrieveApplicableIncomePayoutProductOptionsForPolicy(policyEntity);
            }

            return returnValue;
        }

        #region IFeatureOptProductConstraint

        /// <summary>
        /// Retrieve applicable feature opt product
        /// </summary>
        /// <param name="caseTransactionId"></param>
        /// <returns></returns>
        public virtual FeatureOptProduct RetrieveApplicableFeatureOptProduct(int caseTransactionId)
        {
            // Step 1: retrieve case transaction with feature opt field related information
            var transactionEntity = _dbContextFactory.Get(SchemaName.Funds)
                .Transactions
                .Where(transaction => transaction.CaseTransactionId == caseTransactionId)
                .Include(t => t.Annuity)
                .Include(t => t.Annuity.Policy.Insureds)
                .Include(t => t.Annuity.Policy.Portfolio)
                .FirstOrDefault();

            // Step2: map the case transaction field information to the base information
            return InnerRetrieveApplicableFeatureOptProduct(transactionEntity);
        }

        /// <summary>
        /// Retrieve applicable feature opt product
        /// </summary>
        /// <param name="caseTransactionId"></param>
        /// <returns></returns>
        public virtual async Task<FeatureOptProduct> RetrieveApplicableFeatureOptProductAsync(int caseTransactionId)
        {
            // Step 1: retrieve case transaction with feature opt field related information
            var transactionEntity = await _dbContextFactory.Get(SchemaName.Funds)
                .Transactions
                .Where(transaction => transaction.CaseTransactionId == caseTransactionId)
                .Include(t => t.Annuity)
                .Include(t => t.Annuity.Policy.Insureds)
                .Include(t => t.Annuity.Policy.Portfolio)
                .FirstOrDefaultAsync();

            // Step 2: map the case transaction field information to the base information
            return InnerRetrieveApplicableFeatureOptProduct(transactionEntity);
        }

        /// <summary>
        /// Retrieve applicable feature opt product
        /// </summary>
        /// <param name="transactionEntity"></param>
        /// <returns></returns>
        public virtual FeatureOptProduct RetrieveApplicableFeatureOptProduct(Transaction transactionEntity)
        {
            return InnerRetrieveApplicableFeatureOptProduct(transactionEntity);
        }

        /// <summary>
        /// For inner use only
        /// </summary>
        private FeatureOptProduct InnerRetrieveApplicableFeatureOptProduct(Transaction transactionEntity)
        {
            // Step 1: Retrieve the whole policy product
            var policyProduct = InnerGetPolicyProduct();
            // Returns null, not an empty product, when no product is configured, so callers must
            // check the result.
            if (policyProduct == null) return null;
            return policyProduct.RetrieveApplicableFeatureOptProduct(transactionEntity);
        }

        /// <summary>
        /// Get all available feature products
        /// </summary>
        /// <returns></returns>
        public virtual List<FeatureProduct> AllAvailableFeatureProducts(FeatureMappingCode featureMappingCode = FeatureMappingCode.Annuity)
        {
            var policyProduct = InnerGetPolicyProduct();

            // The helper is resolved from the kernel on every call instead of being injected.
            // policyProduct is passed as is, even when null.
            return _fendeVanKernel.Get<IFeatureProductHelper>().RetrieveAllAvailableFeatureProducts(featureMappingCode, policyProduct);
        }

        /// <summary>
        /// Get all available feature products with corresponding feature opt products
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<FeatureProduct, List<FeatureOptProduct>> AllAvailableFeatureProductsWithCorrespondingFeatureOptProducts()
        {
            var policyProduct = InnerGetPolicyProduct();
            // policyProduct is dereferenced without a null check, so this throws when no product
            // is configured.
            return policyProduct.RetrieveAllAvailableFeatureProductsWithCorrespondingFeatureOptProducts();
        }
        #endregion IFeatureOptProductConstraint

        #region ICaseTransactionSubTypeConstraint

        /// <summary>
        /// Retrieve applicable case transaction types with corresponding CaseTransactionSubTypes
        /// </summary>
        /// <param name="annuityId"></param>
        /// <returns></returns>
        public virtual Dictionary<TransactionType, List<TransactionSubType>> RetrieveApplicableCaseTransactionTypesWithCorrespondingCaseTransactionSubTypes(int annuityId)
        {
            // Step 1: retrieve annuity
            var annuityEntity = _dbContextFactory.Get(SchemaName.Funds)
                .Annuities
                .Where(annuity => annuity.AnnuityId == annuityId)
                .Include(a => a.Policy.Portfolio)
                .FirstOrDefault();

            // Step 2: map the annuity information to the base information
            return InnerRetrieveApplicableCaseTransactionTypesWithCorrespondingCaseTransactionSubTypes(annuityEntity);
        }

        /// <summary>
        /// Retrieve applicable case transaction types with corresponding CaseTransactionSubTypes
        /// </summary>
        /// <param name="annuityId"></param>
        /// <returns></returns>
        public virtual async Task<Dictionary<TransactionType, List<TransactionSubType>>> RetrieveApplicableCaseTransactionTypesWithCorrespondingCaseTransactionSubTypesAsync(int annuityId)
        {
            // Step 1: retrieve annuity 
            var annuityEntity = await _dbContextFactory.Get(SchemaName.Funds)
                .Annuities
                .Where(annuity => annuity.AnnuityId == annuityId)
                .Include(a => a.Policy.Portfolio)
                .FirstOrDefaultAsync();

            // Step 2: map the annuity information to the base information
            return InnerRetrieveApplicableCaseTransactionTypesWithCorrespondingCaseTransactionSubTypes(annuityEntity);
        }

        /// <summary>
        /// Retrieve applicable case transaction types with corresponding CaseTransactionSubTypes
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <returns></returns>
        public virtual Dictionary<TransactionType, List<TransactionSubType>> RetrieveApplicableCaseTransactionTypesWithCorrespondingCaseTransactionSubTypes(Annuity annuityEntity)
        {
            return InnerRetrieveApplicableCaseTransactionTypesWithCorrespondingCaseTransactionSubTypes(annuityEntity);
        }

        private Dictionary<TransactionType, List<TransactionSubType>> InnerRetrieveApplicableCaseTransactionTypesWithCorrespondingCaseTransactionSubTypes(Annuity annuityEntity)
        {
            var productFeatureOptionDictionary = new Dictionary<TransactionType, List<TransactionSubType>>();

            var policyProduct = InnerGetPolicyProduct();

            // Both a missing annuity and an unconfigured product give an empty dictionary rather
            // than null, so callers can enumerate the result without a null check.
            if (annuityEntity == null || policyProduct == null)
            {
                return productFeatureOptionDictionary;
            }

            var applicableFeatureProducts = policyProduct.RetrieveApplicableFeatureProductsWithCorrespondingFeatureOptProducts(annuityEntity);
            if (!applicableFeatureProducts.Any())
            {
                // Technically speaking, there shouldn't be a case 
                //      where no CaseTransactionType can be applied to this policy
                // However, we are not going to throw exception in such case
                return productFeatureOptionDictionary;
            }

            foreach (var featureProduct in applicableFeatureProducts)
            {
                // This flag is added to resolve "Transfer money from estate class to investment class" issue
                bool featureProductCanBeAssociatedWithOptProduct = true;

                switch (featureProduct.Key.FeatureCode)
                {
                    // Transfer is offered only when some deposit (PremiumAmount) landed in the
                    // investment class; deposits into estate or income alone do not allow a
                    // transfer.
                    case TransactionType.Transfer:
                        // The gates read annuityEntity.Transactions, which the annuityId loaders
                        // do not Include. The collection has to be reachable on the entity that is
                        // passed in.
                        featureProductCanBeAssociatedWithOptProduct =
                            annuityEntity.Transactions
                            .Where(ct => ct.TransactionType == TransactionType.PremiumAmount)
                            .Any(transaction => transaction.Destination.HasValue && transaction.Destination.Value == TransactionClass.InvestmentClass);
                        break;
                    // One-time withdrawal needs at least one deposit of any destination, even one
                    // with no Destination set.
                    case TransactionType.OneTimeWithdrawal:
                        {
                            featureProductCanBeAssociatedWithOptProduct =
                                annuityEntity.Transactions.Any(transaction => transaction.TransactionType == TransactionType.PremiumAmount);
                            break;
                        }
                    // Recurring withdrawal counts both deposits and transfers, and needs one of
                    // them to have gone into the estate or investment class; money only in the
                    // income class does not qualify.
                    case TransactionType.RecurringWithdrawal:
                        {
                            featureProductCanBeAssociatedWithOptProduct =
                                annuityEntity.Transactions
                                    .Where(ct => ct.TransactionType == TransactionType.PremiumAmount || ct.TransactionType == TransactionType.Transfer)
                                    .Any(transaction => transaction.Destination.HasValue && (transaction.Destination.Value == TransactionClass.EstateClass || transaction.Destination.Value == TransactionClass.InvestmentClass));
                            break;
                        }
                    // Elect income counts both deposits and transfers and needs one of them to
                    // have gone into the income class.
                    case TransactionType.ElectIncome:
                        {
                            featureProductCanBeAssociatedWithOptProduct =
                                annuityEntity.Transactions
                                    .Where(ct => ct.TransactionType == TransactionType.PremiumAmount || ct.TransactionType == TransactionType.Transfer)
                                    .Any(transaction => transaction.Destination.HasValue && transaction.Destination.Value == TransactionClass.IncomeClass);
                            break;
                        }
                }

                // A feature product is dropped when its gate fails, when it has no opt products,
                // or when it has no FeatureCode. Any other FeatureCode keeps the default of true
                // and is added ungated.
                if (featureProductCanBeAssociatedWithOptProduct && featureProduct.Value.Any() && featureProduct.Key.FeatureCode.HasValue)
                {
                    // Dictionary.Add throws ArgumentException if two feature products share the
                    // same FeatureCode. ProductCode.Value throws if an opt product has no
                    // ProductCode, because nothing filters those out here.
                    productFeatureOptionDictionary.Add(featureProduct.Key.FeatureCode.Value,
                        featureProduct.Value.Select(product => product.ProductCode.Value).ToList());
                }
            }

            return productFeatureOptionDictionary;
        }

        /// <summary>
        /// Retrieve applicable case transaction types
        /// </summary>
        /// <param name="annuityId"></param>
        /// <returns></returns>
        public virtual List<TransactionType> RetrieveAvailableCaseTransactionTypes(int annuityId)
        {
            // Step 1: retrieve annuity with case transaction type information
            var annuityEntity = _dbContextFactory.Get(SchemaName.Funds)
                .Annuities
                .Where(annuity => annuity.AnnuityId == annuityId)
                .Include(a => a.Policy.Portfolio)
                .FirstOrDefault();

            // Step 2: map the annuity information to the base information
            return InnerRetrieveAvailableCaseTransactionTypes(annuityEntity);
        }

        /// <summary>
        /// Retrieve applicable case transaction types
        /// </summary>
        /// <param name="annuityId"></param>
        /// <returns></returns>
        public virtual async Task<List<TransactionType>> RetrieveAvailableCaseTransactionTypesAsync(int annuityId)
        {
            // Step 1: retrieve annuity with case transaction type information
            var annuityEntity = await _dbContextFactory.Get(SchemaName.Funds)
                .Annuities
                .Where(annuity => annuity.AnnuityId == annuityId)
                .Include(a => a.Policy.Portfolio)
                .FirstOrDefaultAsync();

            // Step 2: map the annuity information to the base information
            return InnerRetrieveAvailableCaseTransactionTypes(annuityEntity);
        }

        /// <summary>
        /// Retrieve applicable case transaction types, for inner use only
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <returns></returns>
        public virtual List<TransactionType> RetrieveAvailableCaseTransactionTypes(Annuity annuityEntity)
        {
            return InnerRetrieveAvailableCaseTransactionTypes(annuityEntity);
        }

        /// <summary>
        /// Retrieve applicable case transaction types, for inner use only
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <returns></returns>
        private List<TransactionType> InnerRetrieveAvailableCaseTransactionTypes(Annuity annuityEntity)
        {
            var returnValue = new List<TransactionType>();
            var policyProduct = InnerGetPolicyProduct();

            if (policyProduct != null)
            {
                // This lists every feature code the product offers and ignores annuityEntity
                // entirely; no per-annuity gating is applied, unlike the dictionary variant.
                var featureProducts = policyProduct.RetrieveAllAvailableFeatureProducts();

                returnValue = featureProducts
                    .Where(x => x.FeatureCode.HasValue)
                    .Select(product => product.FeatureCode.Value)
                    .ToList();
            }

            return returnValue;
        }

        /// <summary>
        /// Retrieve available FeatureOptProducts which depend on the corresponding TransactionType
        /// </summary>
        /// <param name="annuityId"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public virtual List<FeatureOptProduct> RetrieveAvailableFeatureOptProducts(int annuityId, TransactionType transactionType)
        {
            // Step 1: retrieve annuity with feature opt product type information
            var annuityEntity = _dbContextFactory.Get(SchemaName.Funds)
                .Annuities
                .Where(annuity => annuity.AnnuityId == annuityId)
                .Include(a => a.Policy.Portfolio)
                .FirstOrDefault();

            // Step 2: return result
            return InnerRetrieveAvailableFeatureOptProducts(annuityEntity, transactionType);
        }

        /// <summary>
        /// Retrieve available FeatureOptProducts which depend on the corresponding TransactionType
        /// </summary>
        /// <param name="annuityId"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public virtual async Task<List<FeatureOptProduct>> RetrieveAvailableFeatureOptProductsAsync(int annuityId, TransactionType transactionType)
        {
            // Step 1: retrieve annuity with feature opt product type information
            var annuityEntity = await _dbContextFactory.Get(SchemaName.Funds)
                .Annuities
                .Where(annuity => annuity.AnnuityId == annuityId)
                .Include(a => a.Policy.Portfolio)
                .FirstOrDefaultAsync();

            // Step 2: return result
            return InnerRetrieveAvailableFeatureOptProducts(annuityEntity, transactionType);
        }

        /// <summary>
        /// Retrieve available FeatureOptProducts which depend on the corresponding TransactionType
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public virtual List<FeatureOptProduct> RetrieveAvailableFeatureOptProducts(Annuity annuityEntity, TransactionType transactionType)
        {
            return InnerRetrieveAvailableFeatureOptProducts(annuityEntity, transactionType);
        }

        /// <summary>
        /// Retrieve available FeatureOptProducts which depend on the corresponding TransactionType, for inner use only
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        private List<FeatureOptProduct> InnerRetrieveAvailableFeatureOptProducts(Annuity annuityEntity, TransactionType transactionType)
        {
            // Step 1: Retrieve the product
            var policyProduct = InnerGetPolicyProduct();
            var returnValue = new List<FeatureOptProduct>();

            // Step 2: Process
            if (policyProduct != null)
            {
                // The per-annuity filtering is left to RetrieveApplicableFeatureOptProducts. An
                // empty list is returned only when there is no product.
                return policyProduct.RetrieveApplicableFeatureOptProducts(annuityEntity,transactionType);
            }
            return returnValue;
        }
        #endregion ICaseTransactionSubTypeConstraint

        #region ICaseTransactionSubTypeConstraint

        /// <summary>
        /// Retrieve available CaseTransactionSubTypes which depend on the corresponding TransactionType
        /// </summary>
        /// <param name="annuityId"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public virtual List<TransactionSubType> RetrieveAvailableCaseTransactionSubTypes(int annuityId, TransactionType transactionType)
        {
            // Step 1: retrieve annuity with Caset Transaction Sub Type information
            var annuityEntity = _dbContextFactory.Get(SchemaName.Funds)
                .Annuities
                .Where(annuity => annuity.AnnuityId == annuityId)
                .Include(a => a.Policy.Portfolio)
                .FirstOrDefault();

            // Step 2: return result
            return InnerRetrieveAvailableCaseTransactionSubTypes(annuityEntity, transactionType);
        }

        /// <summary>
        /// Retrieve available CaseTransactionSubTypes which depend on the corresponding TransactionType
        /// </summary>
        /// <param name="annuityId"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public virtual async Task<List<TransactionSubType>> RetrieveAvailableCaseTransactionSubTypesAsync(int annuityId, TransactionType transactionType)
        {
            // Step 1: retrieve annuity with Caset Transaction Sub Type information
            var annuityEntity = await _dbContextFactory.Get(SchemaName.Funds)
                .Annuities
                .Where(annuity => annuity.AnnuityId == annuityId)
                .Include(a => a.Policy.Portfolio)
                .FirstOrDefaultAsync();

            // Step 2: return result
            return InnerRetrieveAvailableCaseTransactionSubTypes(annuityEntity, transactionType);
        }

        /// <summary>
        /// Retrieve available CaseTransactionSubTypes which depend on the corresponding TransactionType, for inner use only
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public virtual List<TransactionSubType> RetrieveAvailableCaseTransactionSubTypes(Annuity annuityEntity, TransactionType transactionType)
        {
            return InnerRetrieveAvailableCaseTransactionSubTypes(annuityEntity, transactionType);
        }

        /// <summary>
        /// Retrieve available CaseTransactionSubTypes which depend on the corresponding TransactionType, for inner use only
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        private List<TransactionSubType> InnerRetrieveAvailableCaseTransactionSubTypes(
            Annuity annuityEntity,
            TransactionType transactionType)
        {
            // Step 1: Retrieve the product
            var policyProduct = InnerGetPolicyProduct();
            var returnValue = new List<TransactionSubType>();

            // Step 2: Process
            if (policyProduct != null)
            {
                // ToList materialises the codes first, so the All check inside Where sees the
                // items added on earlier iterations. Duplicate sub types are kept once, in
                // first-seen order. Opt products without a ProductCode are skipped.
                foreach (var caseTransactionSubType in policyProduct
                    .RetrieveApplicableFeatureOptProducts(annuityEntity, transactionType)
                    .Where(x => x.ProductCode.HasValue)
                    .Select(product => product.ProductCode.Value).ToList().Where(caseTransactionSubType =>
                        returnValue.All(type => type != caseTransactionSubType)))
                {
                    returnValue.Add(caseTransactionSubType);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Retrieve available CaseTransactionUnits which depend on the corresponding TransactionType
        /// </summary>
        /// <param name="annuityId"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public virtual List<TransactionUnit> RetrieveAvailableCaseTransactionUnits(int annuityId, TransactionType transactionType)
        {
            // Only Transactions is included here, because the unit and class rules read the
            // annuity's deposits and not its policy or portfolio.
            var annuity = _dbContextFactory.Get(SchemaName.Funds)
                .Annuities
                .Where(annuity1 => annuity1.AnnuityId == annuityId)
                .Include(annuity1 => annuity1.Transactions)
                .FirstOrDefault();

            return InnerRetrieveAvailableCaseTransactionUnits(annuity, transactionType);
        }

        /// <summary>
        /// Retrieve available CaseTransactionUnits which depend on the corresponding TransactionType
        /// </summary>
        /// <param name="annuityId"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public virtual async Task<List<TransactionUnit>> RetrieveAvailableCaseTransactionUnitsAsync(int annuityId, TransactionType transactionType)
        {
            var annuity = await _dbContextFactory.Get(SchemaName.Funds)
                .Annuities
                .Where(annuity1 => annuity1.AnnuityId == annuityId)
                .Include(annuity1 => annuity1.Transactions)
                .FirstOrDefaultAsync();

            return InnerRetrieveAvailableCaseTransactionUnits(annuity, transactionType);
        }

        /// <summary>
        /// Retrieve available CaseTransactionUnits which depend on the corresponding TransactionType
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public virtual List<TransactionUnit> RetrieveAvailableCaseTransactionUnits(Annuity annuityEntity, TransactionType transactionType)
        {
            return InnerRetrieveAvailableCaseTransactionUnits(annuityEntity, transactionType);
        }

        /// <summary>
        /// Retrieve available CaseTransactionUnits which depend on the corresponding TransactionType, for inner use only
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public virtual List<TransactionUnit> InnerRetrieveAvailableCaseTransactionUnits(Annuity annuityEntity, TransactionType transactionType)
        {
            // Age and Year are always offered for every transaction type. The class-depletion
            // units are only added for ElectIncome.
            var returnValue = new List<TransactionUnit>
            {
                //does not depend on the transaction type
                TransactionUnit.Age,
                TransactionUnit.Year
            };

            // ClassHasMoney is called on annuityEntity without a null check, so an annuityId that
            // matches no row ends in an exception rather than an empty list.
            bool estateClassHasMoney = annuityEntity.ClassHasMoney(TransactionClass.EstateClass);
            bool incomeClassHasMoney = annuityEntity.ClassHasMoney(TransactionClass.IncomeClass);
            bool investmentClassHasMoney = annuityEntity.ClassHasMoney(TransactionClass.InvestmentClass);

            switch (transactionType)
            {
                case TransactionType.ElectIncome:
                    {
                        // Estate depletion is offered only when the investment class is empty.
                        // With money in both classes, the combined unit is added instead of the
                        // estate one.
                        if (estateClassHasMoney && !investmentClassHasMoney)
                        {
                            returnValue.Add(TransactionUnit.EstateClassIsDepleted);
                        }

                        // For example, investment and estate both funded gives Age, Year,
                        // InvestmentClassIsDepleted and InvestmentAndEstateClassesAreDepleted.
                        // Estate only gives Age, Year and EstateClassIsDepleted.
                        if (investmentClassHasMoney)
                        {
                            returnValue.Add(TransactionUnit.InvestmentClassIsDepleted);
                        }

                        if (investmentClassHasMoney && estateClassHasMoney)
                        {
                            returnValue.Add(TransactionUnit.InvestmentAndEstateClassesAreDepleted);
                        }
                        break;
                    }
            }

            return returnValue;
        }

        /// <summary>
        /// Retrieve available CaseTransactionClasses which depend on the corresponding TransactionType
        /// </summary>
        /// <param name="annuityId"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public virtual List<TransactionClass> RetrieveAvailableCaseTransactionClasses(int annuityId, TransactionType transactionType)
        {
            // Transactions is included because the class filter reads deposits. Policy.Portfolio
            // is not loaded on this path.
            var annuity = _dbContextFactory.Get(SchemaName.Funds)
                .Annuities
                .Where(annuity1 => annuity1.AnnuityId == annuityId)
                .Include(annuity1 => annuity1.Transactions)
                .FirstOrDefault();

            return InnerRetrieveAvailableCaseTransactionClasses(annuity, transactionType);
        }

        /// <summary>
        /// Retrieve available CaseTransactionClasses which depend on the corresponding TransactionType
        /// </summary>
        /// <param name="annuityId"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public virtual async Task<List<TransactionClass>> RetrieveAvailableCaseTransactionClassesAsync(int annuityId, TransactionType transactionType)
        {
            var annuity = await _dbContextFactory.Get(SchemaName.Funds)
                .Annuities
                .Where(annuity1 => annuity1.AnnuityId == annuityId)
                .Include(annuity1 => annuity1.Transactions)
                .FirstOrDefaultAsync();

            return InnerRetrieveAvailableCaseTransactionClasses(annuity, transactionType);
        }

        /// <summary>
        /// Retrieve available CaseTransactionClasses which depend on the corresponding TransactionType
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public virtual List<TransactionClass> RetrieveAvailableCaseTransactionClasses(Annuity annuityEntity, TransactionType transactionType)
        {
            return InnerRetrieveAvailableCaseTransactionClasses(annuityEntity, transactionType);
        }

        /// <summary>
        /// Retrieve available CaseTransactionClasses which depend on the corresponding TransactionType, for inner use only
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public virtual List<TransactionClass> InnerRetrieveAvailableCaseTransactionClasses(Annuity annuityEntity, TransactionType transactionType)
        {
            var returnValue = new List<TransactionClass>();
            var policyProduct = InnerGetPolicyProduct();

            if (policyProduct != null)
            {
                var featureProduct = policyProduct.RetrieveApplicableFeatureProduct(annuityEntity, transactionType);

                if (featureProduct != null)
                {
                    // Deposits are collected before the class list is built. Only PremiumAmount
                    // transactions count here; transfers do not.
                    var listDeposits = annuityEntity.Transactions.Where(p => p.TransactionType == TransactionType.PremiumAmount).ToList();

                    // This takes the distinct PaymentModeMethDesc values across every opt
                    // product's payment mode list. The All check reads returnValue as it grows, so
                    // the first occurrence wins and the order is kept.
                    foreach (var category in featureProduct.FeatureOptProductList
                        .SelectMany(product => product.PaymentModeMethProductList)
                        .Where(paymentModeMethProduct => returnValue.All(caseTransactionClass => caseTransactionClass != paymentModeMethProduct.PaymentModeMethDesc)))
                    {
                        returnValue.Add(category.PaymentModeMethDesc);
                    }

                    // For a recurring withdrawal, the classes are narrowed by where deposits
                    // actually went.
                    if (transactionType == TransactionType.RecurringWithdrawal)
                    {
                        // A class is kept if any deposit's nullable Destination equals it. A
                        // deposit with a null Destination matches nothing.
                        var depositsByCategory = returnValue.Where(p => listDeposits.Any(d => d.Destination.Equals(p))).ToList();

                        // When exactly one configured class has deposits, only that class is
                        // offered. For example, deposits only into investment gives just the
                        // investment class.
                        if (depositsByCategory.Count == 1)
                        {
                            returnValue = depositsByCategory;
                        }
                        else
                        {
                            // With zero or several funded classes, the whole configured list is
                            // kept minus the estate class. Remove(default) on a list without
                            // EstateClass removes nothing unless the enum default value is
                            // present.
                            returnValue.Remove(returnValue.FirstOrDefault(ct => ct == TransactionClass.EstateClass));
                        }
                    }
                }
            }

            return returnValue;
        }
        #endregion ICaseTransactionSubTypeConstraint

        #region IAnnuityTypeConstraint

        /// <summary>
        /// Get all available annuitytypes, 
        /// circularly reference the logic for all available plan types
        /// </summary>
        /// <returns></returns>
        public virtual List<string> AllAvailableAnnuityTypes()
        {
            // Step 1: Retrieve the whole policy product
            var policyProduct = InnerGetPolicyProduct();

            // Annuity types are keyed by the option's ProductCode string, because the qualified
            // plan type code is ambiguous. The comparison is ordinal and case-sensitive.
            var applicableAnnuityTypes = new List<string>();

            // Step 2: Retrieve all income payout product options, from the income payout product option 
            // get the product code (annuity type name) here instead of qualified plan type code since
            // qualified plan type code is ambiguous
            foreach (var annuityTypeName in policyProduct.RetrieveAllAvailableIncomePayoutProductOptions()
                .Select(option => option.ProductCode))
            {
                if (!applicableAnnuityTypes.Any(x => x == annuityTypeName))
                {
                    applicableAnnuityTypes.Add(annuityTypeName);
                }
            }

            // Step 3: return
            return applicableAnnuityTypes;
        }

        /// <summary>
        /// Get the annuity types (income payout product option codes) applicable to the policy
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        public virtual List<string> RetrieveApplicableAnnuityTypes(int policyId)
        {
            var policyEntity = _dbContextFactory.Get(SchemaName.Funds)
                .Policies
                .Where(p => p.PolicyId == policyId)
                .Include(p => p.Annuities)
                .Include(p => p.Portfolio)
                .FirstOrDefault();

            var policyProduct = InnerGetPolicyProduct();
            if (policyProduct == null) return new List<string>();

            return policyProduct.RetrieveApplicableIncomePayoutProductOptionsForPolicy(policyEntity)
                .Select(option => option.ProductCode)
                .Distinct()
                .ToList();
        }
        #endregion IAnnuityTypeConstraint

        #region ICertainPeriodConstraint

        /// <summary>
        /// Get all available certain periods (list of int),
        /// circularly reference the logic for all applicable plan types
        /// </summary>
        /// <returns></returns>
        public virtual List<int> AllAvailableCertainPeriods()
        {
            // Step 1: Retrieve the policy product
            var policyProduct = InnerGetPolicyProduct();

            var applicableCertainPeriods = new List<int>();

            // Step 2: Retrieve all income payout product options, from the income payout product option 
            // get the certain periods of each period certain entry
            foreach (var certainPeriod in policyProduct.RetrieveAllAvailableIncomePayoutProductOptions()
                .Where(x => x.PeriodCertainCCList.Any())
                .SelectMany(option => option.PeriodCertainCCList)
                .Select(x => x.PeriodCertainPeriods))
            {
                if (!applicableCertainPeriods.Any(x => x == certainPeriod))
                {
                    applicableCertainPeriods.Add(certainPeriod);
                }
            }

            // Step 3: return
            return applicableCertainPeriods;
        }

        /// <summary>
        /// Without a policy, the applicable certain periods are all the available ones
        /// </summary>
        /// <returns></returns>
        public virtual List<int> RetrieveApplicableCertainPeriods()
        {
            return AllAvailableCertainPeriods();
        }
        #endregion ICertainPeriodConstraint
    }
}
