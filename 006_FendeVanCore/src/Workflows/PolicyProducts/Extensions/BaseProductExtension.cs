using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Shared.Infrastructure;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Extensions
{
    public static class BaseProductExtension
    {
        #region dependency injection

        private static IFendeVanKernel _fendeVanKernel = null;

        /// <summary>
        /// Resolves the kernel once and caches it in a static field; the check and the assignment
        /// are not locked, so concurrent first calls may each resolve it.
        /// </summary>
        public static IFendeVanKernel GetKernel()
        {
            if (_fendeVanKernel != null)
            {
                return _fendeVanKernel;
            }

            _fendeVanKernel = FendeVanStaticKernel.GetInstance<IFendeVanKernel>();

            return _fendeVanKernel;
        }

        #endregion

        /// <summary>
        /// Gets AgeCalculationMethod of BasePolicyProduct
        /// </summary>
        /// <param name="policyProduct"></param>
        /// <returns></returns>
        public static AgeCalculationMethod GetAgeCalculationMethod(this PolicyProduct policyProduct)
        {
            var ageCalculationMethod = AgeCalculationMethod.NotSet;

            // A null tc, or a tc that does not parse, leaves NotSet, because TryParse resets
            // the out value to default on failure.
            if (policyProduct.AgeCalculationType.Attributes.tc != null)
            {
                Enum.TryParse(policyProduct.AgeCalculationType.Attributes.tc, out ageCalculationMethod);
            }

            return ageCalculationMethod;
        }


        /// <summary>
        /// char constant to be used for separate GUIDs of ProductID for Base products and ProductID for coverages
        /// </summary>
        public const char UniqueIdentifierSeparator = '_';

        /// <summary>
        /// This method can be Call for checking the order if the products is a CoverageProduct or not and also if it exist in the order or not.
        /// </summary>
        public static bool IsConflictingObject(this List<CoverageEntityConflictObject> list, object productObject)
        {
            string uniqueIdentifier;
            var conflictObjectInfoList = new List<ConflictObjectInfo>();

            if (productObject == null)
            {
                return false;
            }

            if (productObject is CoverageProduct)
            {
                var coverageProduct = (CoverageProduct) productObject;
                conflictObjectInfoList = coverageProduct.ConflictObjectInfoList;
                uniqueIdentifier = coverageProduct.CoverageProductIdentifier();
            }
            else
            {
                // Anything that is not a CoverageProduct is cast directly, so an object of another
                // type throws InvalidCastException here.
                var coverageOptionProduct = (CovOptionProduct) productObject;
                conflictObjectInfoList = coverageOptionProduct.ConflictObjectInfoList;
                uniqueIdentifier = coverageOptionProduct.CovOptionProductIdentifier();
            }

            foreach (var conflictObject in conflictObjectInfoList)
            {
                // ObjectType tc "117" (AcordObjectType.CoverageProduct) marks a conflict with a coverage; a
                // null or any other tc with a cov option, so the match below also requires that CoverageType.
                var isCoverage = conflictObject.ObjectType.Attributes.tc != null &&
                                 conflictObject.ObjectType.Attributes.tc == 117.ToString();

                var coverageType = isCoverage ? CoverageType.Coverage : CoverageType.CovOption;

                // If the conflictObject is itself, than it will be conflicting if it was in conflict with itself while in order and is also same as the coverageProduct
                if (conflictObject.ProductCode == CoverageProductCode.Base)
                {
                    // For a Base entry the order is matched by the product's own identifier, not
                    // by product code; the lambda never looks at c except for CoverageType, so any
                    // order entry of that type counts once the identifiers match.
                    if (((dynamic)conflictObject.OLifEExtension).CoverageProductIdentifier != null &&
                        list.Any(c => uniqueIdentifier == ((dynamic)conflictObject.OLifEExtension).CoverageProductIdentifier.ToString() && c.CoverageType == coverageType))
                    {
                        return true;
                    }

                    // A Base entry whose identifier is null or does not match never falls through
                    // to the product-code check.
                    continue;
                }

                // Any order entry with the same product code and coverage type is a conflict; the
                // first one found returns true.
                if (list.Any(c => c.ProductCode == conflictObject.ProductCode && c.CoverageType == coverageType))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
