using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;
using FendeVan.Shared.Infrastructure.Ninject;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.Transactions
{
    /// <summary>
    ///     Class used to get any/all transaction options
    /// </summary>
    public class TransactionProductManager : BaseProductManager, ITransactionProductManager
    {
        #region Variables

        private readonly IFendeVanKernel _fendeVanKernel;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor to use for DEPENDENCY INJECTION
        /// </summary>
        /// <param name="currentInformationService"></param>
        /// <param name="fendeVanKernel"></param>
        public TransactionProductManager(ICurrentInformationService currentInformationService, IFendeVanKernel fendeVanKernel) : base(currentInformationService)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// Constructor to use when your policy is pulled outside of the normal workflow
        /// </summary>
        /// <param name="fendeVanKernel"></param>
        /// <param name="overridePolicyProduct"></param>
        public TransactionProductManager(IFendeVanKernel fendeVanKernel, PolicyProduct overridePolicyProduct) : base(overridePolicyProduct)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        #endregion

        #region ITransactionProductManager Methods

        /// <summary>
        /// Get all transaction options for the main transaction types
        /// </summary>
        /// <param name="transactionType"></param>
        /// <param name="transactionSubType"></param>
        /// <param name="transactionTertiaryType"></param>
        /// <returns></returns>
        public virtual List<IllustrationTxn> GetAllAvailableTransactionProducts(TransactionType transactionType, TransactionSubType? transactionSubType = null, TransactionTertiaryType? transactionTertiaryType = null)
        {
            PolicyProduct policyProduct = InnerGetPolicyProduct();

            // With no policy product, an empty list is returned rather than null, so callers can
            // enumerate the result directly.
            if (policyProduct == null)
                return new List<IllustrationTxn>();

            // Only a missing policy product is guarded, so the extension and configuration must be
            // present. ToList returns a new list, so callers can change it without touching the
            // product.
            return policyProduct.LifeProduct.OLifEExtension.LifeProductConfiguration.IllustrationTxnList
                .FilterByType(transactionType, transactionSubType, transactionTertiaryType)
                .ToList();
        }
        #endregion

        #region Retrieve Available Case Transaction Sub Types

        /// <summary>
        /// This will retrieve the available transaction sub types for the selected coverage entity
        /// </summary>
        /// <param name="coverageEntity"></param>
        /// <returns></returns>
        public virtual List<TransactionSubType> RetrieveAvailableCaseTransactionSubTypes(Coverage coverageEntity)
        {
            List<TransactionSubType> retVal = new List<TransactionSubType>();

            // Unlike the applicable lookups, this one first needs a current policy product, and
            // returns an empty list when there is none.
            if (InnerGetPolicyProduct() == null)
                return retVal;

            // The helper is resolved from the kernel on each call rather than held by the manager.
            // The lookup uses the entity's identifier, product code and lives type, while the
            // applicable lookups use only the coverage id.
            CoverageProduct coverageProduct =
                _fendeVanKernel.Get<ICoverageProductHelper>().RetrieveAvailableCoverageProduct(
                        coverageEntity.CoverageProductIdentifier(),
                        coverageProductCode: coverageEntity.ProductCode,
                        coverageLivesType: coverageEntity.CoverageLivesType);

            if (coverageProduct == null)
                return retVal;

            // The type check also covers a null extension, so callers get an empty list instead of
            // a cast failure.
            if (!(coverageProduct.OLifEExtension is Models.ACORD2.Extensions.CoverageProductOLifEExtension))
                return retVal;

            Models.ACORD2.Extensions.CoverageProductOLifEExtension cpExtension = (Models.ACORD2.Extensions.CoverageProductOLifEExtension)coverageProduct.OLifEExtension;

            // The result keeps the configuration's order, and duplicate codes are added once per
            // occurrence.
            foreach (Models.ACORD2.Extensions.SolveCoverageOption solveCoverageOption in cpExtension.CoverageProductConfiguration.SolveCoverageOptionList)
            {
                // A null code is skipped here, because TryParse would reject it anyway.
                if (solveCoverageOption.Attributes.tc != null)
                {
                    TransactionSubType transactionSubType;
                    // Enum.TryParse accepts a member name or a numeric string, and a numeric
                    // string succeeds even when it matches no defined member, so such values are
                    // added as they are. Names are matched case-sensitively, and anything else is
                    // skipped without error.
                    if (Enum.TryParse(solveCoverageOption.Attributes.tc, out transactionSubType))
                    {
                        retVal.Add(transactionSubType);
                    }
                }

            }

            return retVal;
        }

        /// <summary>
        /// This will retrieve the available transaction sub types for the selected coverage id
        /// </summary>
        /// <param name="coverageId"></param>
        /// <returns></returns>
        public virtual List<TransactionSubType> RetrieveApplicableCaseTransactionSubTypes(int coverageId)
        {
            // Here no policy product is required; a coverage id with no product gives an empty
            // list.
            CoverageProduct coverageProduct =
                _fendeVanKernel.Get<ICoverageProductHelper>().RetrieveApplicableCoverageProduct(coverageId);

            return InnerRetrieveApplicableCaseTransactionSubTypes(coverageProduct);
        }

        /// <summary>
        /// This will retrieve the available transaction sub types for the selected coverage id
        /// </summary>
        /// <param name="coverageId"></param>
        /// <returns></returns>
        public virtual async Task<List<TransactionSubType>> RetrieveApplicableCaseTransactionSubTypesAsync(int coverageId)
        {
            // The awaited lookup is the only asynchronous step, and the parsing afterwards runs
            // synchronously.
            CoverageProduct coverageProduct = await _fendeVanKernel.Get<ICoverageProductHelper>().RetrieveApplicableCoverageProductAsync(coverageId);

            return InnerRetrieveApplicableCaseTransactionSubTypes(coverageProduct);
        }

        /// <summary>
        /// This will retrieve the available transaction sub types for the selected coverageEntity
        /// </summary>
        /// <param name="coverageEntity"></param>
        /// <returns></returns>
        public virtual List<TransactionSubType> RetrieveApplicableCaseTransactionSubTypes(Coverage coverageEntity)
        {
            // Only CoverageId is used, so the entity's product code and lives type do not affect
            // this lookup.
            CoverageProduct coverageProduct =
                _fendeVanKernel.Get<ICoverageProductHelper>().RetrieveApplicableCoverageProduct(coverageEntity.CoverageId);

            return InnerRetrieveApplicableCaseTransactionSubTypes(coverageProduct);
        }

        /// <summary>
        /// The inner logic that will retrieve the available transaction sub types for the coverageProduct
        /// </summary>
        /// <param name="coverageProduct"></param>
        /// <returns></returns>
        protected virtual List<TransactionSubType> InnerRetrieveApplicableCaseTransactionSubTypes(CoverageProduct coverageProduct)
        {
            List<TransactionSubType> retval = new List<TransactionSubType>();

            if (coverageProduct == null)
                return retval;
            
            // The type check also covers a null extension, so callers get an empty list instead of
            // a cast failure.
            if (!(coverageProduct.OLifEExtension is Models.ACORD2.Extensions.CoverageProductOLifEExtension))
                return retval;
            
            Models.ACORD2.Extensions.CoverageProductOLifEExtension cpExtension = (Models.ACORD2.Extensions.CoverageProductOLifEExtension)coverageProduct.OLifEExtension;

            // The result keeps the configuration's order, and duplicate codes are added once per
            // occurrence.
            foreach (Models.ACORD2.Extensions.SolveCoverageOption solveCoverageOption in cpExtension.CoverageProductConfiguration.SolveCoverageOptionList)
            {
                if (solveCoverageOption.Attributes.tc != null)
                {
                    TransactionSubType transactionSubType;
                    // Enum.TryParse accepts a member name or a numeric string, and a numeric
                    // string succeeds even when it matches no defined member, so such values are
                    // added as they are. Names are matched case-sensitively, and anything else is
                    // skipped without error.
                    if (Enum.TryParse(solveCoverageOption.Attributes.tc, out transactionSubType))
                    {
                        retval.Add(transactionSubType);
                    }
                }
            }

            return retval;
        }
        #endregion
    }
}
