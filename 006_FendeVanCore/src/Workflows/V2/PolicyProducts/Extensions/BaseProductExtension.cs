using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject;
using Newtonsoft.Json.Linq;
using System.Xml.XPath;
using System.Xml.Linq;

namespace  FendeVan.Core.Workflows.V2.PolicyProducts.Extensions
{
    /// <summary>
    /// Policy Coverge Option Product Extensions
    /// </summary>
    public static class BaseProductExtension
    {
        /// <summary>
        /// IE kernel
        /// </summary>
        private static IFendeVanKernel _fendeVanKernel;
        /// <summary>
        /// Conflict Object identifier separator.
        /// </summary>
        public const char UniqueIdentifierSeparator = '_';

        /// <summary>
        /// Gets the kernel.
        /// </summary>
        /// <returns>Returns the kernel.</returns>
        public static IFendeVanKernel GetKernel()
        {
            // The kernel is resolved lazily once and cached; with no lock, concurrent first calls
            // may each resolve it.
            if (_fendeVanKernel != null)
            {
                return _fendeVanKernel;
            }

            _fendeVanKernel = FendeVanStaticKernel.GetInstance<IFendeVanKernel>();

            return _fendeVanKernel;
        }

        /// <summary>
        /// Gets the policy products age calculation method.
        /// </summary>
        /// <param name="policyProduct">The policy product</param>
        /// <returns>Returns the policy products age calculation method.</returns>
        public static AgeCalculationMethod GetAgeCalculationMethod(this PolicyProduct policyProduct)
        {
            var ageCalculationMethod = AgeCalculationMethod.NotSet;

            // A missing or unparseable type code leaves the result as NotSet; a failed TryParse also
            // resets the value to the enum default.
            if (policyProduct.AgeCalculationType.Attributes.tc != null)
            {
                Enum.TryParse(policyProduct.AgeCalculationType.Attributes.tc, out ageCalculationMethod);
            }

            return ageCalculationMethod;
}

        #region Check Conflict Object

        public static bool IsConflictingObject(this IList<CoverageEntityConflictObject> list, object productObject)
        {
            List<ConflictObjectInfo> conflictObjectList = new List<ConflictObjectInfo>();
            string uniqueIdentifier;
            // A null product never conflicts.
            if (productObject == null)
            {
                return false;
            }

            if (productObject is CoverageProduct)
            {
                var coverageProductObject = (CoverageProduct)productObject;
                conflictObjectList = coverageProductObject.ConflictObjectInfoList;
                uniqueIdentifier = coverageProductObject.CoverageProductIdentifier();
            }
            else
            {
                // Any non-null object that is not a CoverageProduct is cast here, so a different
                // type throws InvalidCastException.
                var covOptionCoverageProduct = (CovOptionProduct)productObject;
                conflictObjectList = covOptionCoverageProduct.ConflictObjectInfoList;
                uniqueIdentifier = covOptionCoverageProduct.CovOptionProductIdentifier();
            }

            foreach (var conflictObject in conflictObjectList)
            {
                // Object type code "117" (AcordObjectType.CoverageProduct) marks the conflict as aimed at a
                // coverage; any other code, or none, is matched against cov options.
                var isBaseProduct = conflictObject.ObjectType.Attributes.tc != null && conflictObject.ObjectType.Attributes.tc == "117";
                var coverageType = isBaseProduct ? CoverageType.Coverage : CoverageType.CovOption;

                if (conflictObject.ProductCode == CoverageProductCode.Base)
                {
                    // The lambda never reads the identifier of c, so this matches when this
                    // product's own identifier equals the conflict's identifier and any selected
                    // entry has the same coverage type.
                    if (conflictObject.OLifEExtension.CoverageProductIdentifier == null || !list.Any(c => (uniqueIdentifier == conflictObject.OLifEExtension.CoverageProductIdentifier.ToString()) && c.CoverageType == coverageType))
                    {
                        continue;
                    }

                    return true;
                }

                // Other conflicts match on product code and coverage type together, so a base and
                // an additional coverage sharing a code do not conflict with each other.
                if (list.Any(c => c.ProductCode == conflictObject.ProductCode && c.CoverageType == coverageType))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool HasAnyConflictingObject<T>(this IList<T> list) where T : class
        {
            // Only the first matching product type is checked: a list that contains any
            // CoverageProduct never has its CovOptionProduct entries examined.
            if (list.OfType<CoverageProduct>().Any())
            {
                return list.OfType<CoverageProduct>().Any(x => x.ConflictObjectInfoList.Any());
            }

            if (list.OfType<CovOptionProduct>().Any())
            {
                return list.OfType<CovOptionProduct>().Any(x => x.ConflictObjectInfoList.Any());
            }

            return false;
        }
        #endregion
    }
}
