/*
 * Works out, for one coverage, which cost-of-insurance rate bases are offered and which ones it
 * may change to, by reading each coverage product's configuration from its OLifEExtension. Each
 * public entry point first gets the policy product from the base class and returns null when there
 * is none. It then either loads the coverage by id, synchronously or asynchronously, or takes a
 * Coverage the caller already has, and hands it to one of three Inner methods. The Inner methods
 * resolve ICoverageProductHelper from the kernel on every call and build their lists from the
 * products it returns.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CoverageProducts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Coverage = FendeVan.Core.Models.Coverage;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.CostOfInsurance
{
    public class CostOfInsuranceManager : BaseProductManager, ICostOfInsuranceManager
    {
        /// <summary>
        /// Used only by the id-based overloads to query the System schema, and assigned only by the
        /// first constructor.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        /// <summary>
        /// Policy product is resolved through the current-information service in the base class,
        /// and both dependencies are set.
        /// </summary>
        public CostOfInsuranceManager(ICurrentInformationService currentInformationService, IFendeVanDbContextFactory dbContextFactory, IFendeVanKernel fendeVanKernel) :
            base(currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// Pins the given policy product in the base class and leaves _dbContextFactory unset, so
        /// with this constructor callers pass a Coverage rather than an id.
        /// </summary>
        public CostOfInsuranceManager(PolicyProduct overridePolicyProduct, IFendeVanKernel fendeVanKernel) : base(overridePolicyProduct)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// The policy product only gates the call: the list itself depends on the coverage's lives
        /// type and the requested product code.
        /// </summary>
        public List<string> RetrieveAvailableCostOfInsuranceTypes(int coverageId, CoverageProductCode? coverageProductCode)
        {
            PolicyProduct pp = InnerGetPolicyProduct();
            if (pp == null)
            {
                return null;
            }

            // FirstOrDefault yields null for an unknown id, and the Inner method then reads
            // CoverageLivesType from that result, so the id must exist.
            Coverage cc = _dbContextFactory.Get(SchemaName.System).Coverages
                .Where(co => co.CoverageId == coverageId)
                .Include(co => co.Transactions)
                .Include(co => co.InsuredCoverages.Select(ic => ic.Insured))
                .Include(co => co.Policy)
                .Include(co => co.Policy.Portfolio)
                .FirstOrDefault();

            return InnerRetrieveAvailableCostOfInsuranceTypes(cc, pp, coverageProductCode);
        }

        /// <summary>
        /// Same flow as the synchronous overload; only the coverage query is awaited, and the
        /// policy-product check runs before it.
        /// </summary>
        public async Task<List<string>> RetrieveAvailableCostOfInsuranceTypesAsync(int coverageId, CoverageProductCode? coverageProductCode) 
        {
            PolicyProduct pp = InnerGetPolicyProduct();
            if (pp == null)
            {
                return null;
            }

            Coverage cc = await _dbContextFactory.Get(SchemaName.System).Coverages
                .Where(co => co.CoverageId == coverageId)
                .Include(co => co.Transactions)
                .Include(co => co.InsuredCoverages.Select(ic => ic.Insured))
                .Include(co => co.Policy)
                .Include(co => co.Policy.Portfolio)
                .FirstOrDefaultAsync();

            return InnerRetrieveAvailableCostOfInsuranceTypes(cc, pp, coverageProductCode);
        }

        /// <summary>
        /// No query runs here, so the caller's Coverage must already carry CoverageLivesType.
        /// </summary>
        public List<string> RetrieveAvailableCostOfInsuranceTypes(Coverage coverage, CoverageProductCode? coverageProductCode)
        {
            PolicyProduct pp = InnerGetPolicyProduct();
            if (pp == null)
            {
                return null;
            }

            return InnerRetrieveAvailableCostOfInsuranceTypes(coverage, pp, coverageProductCode);
        }

        /// <summary>
        /// Collects COIRateBase from every product that matches the code, which may be null and is
        /// passed through, and the coverage's lives type. Products with bases "A", "" and "B" give
        /// ["A", "B"], with duplicates kept and the helper's order preserved.
        /// </summary>
        public List<string> InnerRetrieveAvailableCostOfInsuranceTypes(Coverage coverage, PolicyProduct policyProduct, CoverageProductCode? coverageProductCode)
        {
            ICoverageProductHelper coverageProductHelper = _fendeVanKernel.Get<ICoverageProductHelper>();
            List<CoverageProduct> applicableCoverageProducts = coverageProductHelper
                .RetrieveAllAvailableCoverageProducts<CoverageProduct>(coverageProductCode, coverage.CoverageLivesType)
                .ToList();

            List<string> costOfInsuranceTypes = new List<string>();

            foreach (CoverageProduct cp in applicableCoverageProducts)
            {
                // The as-cast with ?. yields null for extensions of another type, so those
                // products are skipped rather than throwing.
                string costOfInsuranceType = (cp.OLifEExtension as CoverageProductOLifEExtension)?.CoverageProductConfiguration.COIRateBase;

                // Null and empty rate bases are both dropped.
                if (!string.IsNullOrEmpty(costOfInsuranceType))
                {
                    costOfInsuranceTypes.Add(costOfInsuranceType);
                }
            }

            // Empty, not null, when no product supplies a rate base.
            return costOfInsuranceTypes;
        }

        public List<string> RetrieveApplicableChangeCostOfInsuranceTypes(int coverageId, CoverageProductCode? coverageProductCode)
        {
            PolicyProduct pp = InnerGetPolicyProduct();
            if (pp == null)
            {
                return null;
            }

            // No includes are needed because the Inner method reads only CoverageId from the
            // coverage.
            Coverage ce = _dbContextFactory.Get(SchemaName.System).Coverages
                .FirstOrDefault(co => co.CoverageId == coverageId);

            return InnerRetrieveApplicableChangeCostOfInsuranceTypes(ce, pp, coverageProductCode);
        }

        public async Task<List<string>> RetrieveApplicableChangeCostOfInsuranceTypesAsync(int coverageId, CoverageProductCode? coverageProductCode)
        {
            PolicyProduct pp = InnerGetPolicyProduct();
            if (pp == null)
            {
                return null;
            }

            Coverage ce = await _dbContextFactory.Get(SchemaName.System).Coverages
                .FirstOrDefaultAsync(co => co.CoverageId == coverageId);

            // As in the synchronous overload, this uses the coverage's own applicable product.
            return InnerRetrieveApplicableChangeCostOfInsuranceTypes(ce, pp, coverageProductCode);
        }

        /// <summary>
        /// Overload for a Coverage already in hand; no query runs.
        /// </summary>
        public List<string> RetrieveApplicableChangeCostOfInsuranceTypes(Coverage coverage, CoverageProductCode? coverageProductCode)
        {
            PolicyProduct pp = InnerGetPolicyProduct();
            if (pp == null)
            {
                return null;
            }

            return InnerRetrieveApplicableChangeCostOfInsuranceTypes(coverage, pp, coverageProductCode);
        }

        /// <summary>
        /// Builds its result only from coverage.CoverageId: it asks the helper for the product
        /// currently applicable to that coverage and lists the ChangeCOITo of each section of that
        /// product's configuration, in configuration order.
        /// </summary>
        public List<string> InnerRetrieveApplicableChangeCostOfInsuranceTypes(Coverage coverage, PolicyProduct policyProduct, CoverageProductCode? coverageProductCode)
        {
            List<string> changeCOITypes = new List<string>();

            // Find correct product configuration.
            CoverageProduct currentCoverageProduct = _fendeVanKernel.Get<ICoverageProductHelper>().RetrieveApplicableCoverageProduct(coverage.CoverageId);
                
            // A coverage with no applicable product gives an empty list, which looks the same as a
            // product with no change sections.
            if (currentCoverageProduct == null)
            {
                return changeCOITypes;
            }

            // The extension is cast directly, so one of another type throws InvalidCastException
            // instead of being skipped as in InnerRetrieveAvailableCostOfInsuranceTypes.
            dynamic currentCoverageProductExtension = currentCoverageProduct.OLifEExtension;

            return ((CoverageProductOLifEExtension)currentCoverageProductExtension).CoverageProductConfiguration.ChangeCOISectionList
                .Select(ccoi => ccoi.ChangeCOITo)
                .ToList();
        }

        /// <summary>
        /// Returns whole ChangeCOISection entries rather than only their ChangeCOITo targets.
        /// </summary>
        public List<ChangeCOISection> RetrieveAvailableChangeToCostOfInsuranceTypes(int coverageId, CoverageProductCode? coverageProductCode)
        {
            PolicyProduct pp = InnerGetPolicyProduct();
            if (pp == null)
            {
                return null;
            }

            // Eager-loads the same graph as RetrieveAvailableCostOfInsuranceTypes; the Inner
            // method needs CoverageLivesType and CostOfInsuranceType.
            Coverage cc = _dbContextFactory.Get(SchemaName.System).Coverages
                .Where(co => co.CoverageId == coverageId)
                .Include(co => co.Transactions)
                .Include(co => co.InsuredCoverages.Select(ic => ic.Insured))
                .Include(co => co.Policy)
                .Include(co => co.Policy.Portfolio)
                .FirstOrDefault();

            return InnerRetrieveAvailableChangeToCostOfInsuranceTypes(cc, pp, coverageProductCode);
        }

        public async Task<List<ChangeCOISection>> RetrieveAvailableChangeToCostOfInsuranceTypesAsync(int coverageId, CoverageProductCode? coverageProductCode) 
        {
            PolicyProduct pp = InnerGetPolicyProduct();
            if (pp == null)
            {
                return null;
            }

            Coverage cc = await _dbContextFactory.Get(SchemaName.System).Coverages
                .Where(co => co.CoverageId == coverageId)
                .Include(co => co.Transactions)
                .Include(co => co.InsuredCoverages.Select(ic => ic.Insured))
                .Include(co => co.Policy)
                .Include(co => co.Policy.Portfolio)
                .FirstOrDefaultAsync();

            return InnerRetrieveAvailableChangeToCostOfInsuranceTypes(cc, pp, coverageProductCode);
        }

        /// <summary>
        /// Overload for a Coverage already in hand; it must have CostOfInsuranceType set for the
        /// match below.
        /// </summary>
        public List<ChangeCOISection> RetrieveAvailableChangeToCostOfInsuranceTypes(Coverage coverage, CoverageProductCode? coverageProductCode)
        {
            PolicyProduct pp = InnerGetPolicyProduct();
            if (pp == null)
            {
                return null;
            }

            return InnerRetrieveAvailableChangeToCostOfInsuranceTypes(coverage, pp, coverageProductCode);
        }

        /// <summary>
        /// Returns the change sections of the first matching product whose configured COIRateBase
        /// equals the coverage's current CostOfInsuranceType. With a coverage type "A" and products
        /// based on "B" then "A", the second product's sections come back.
        /// </summary>
        public List<ChangeCOISection> InnerRetrieveAvailableChangeToCostOfInsuranceTypes(Coverage coverage, PolicyProduct policyProduct, CoverageProductCode? coverageProductCode)
        {
            ICoverageProductHelper coverageProductHelper = _fendeVanKernel.Get<ICoverageProductHelper>();
            List<CoverageProduct> applicableCoverageProducts = coverageProductHelper
                .RetrieveAllAvailableCoverageProducts<CoverageProduct>(coverageProductCode, coverage.CoverageLivesType)
                .ToList();

            // Get the COI Configuration features of the applicable CoverageProducts and
            // find the one available with this coverage's current COIRateBase
            return applicableCoverageProducts
                .Select(cp => ((CoverageProductOLifEExtension)cp.OLifEExtension).CoverageProductConfiguration)
                .First(cpc => cpc.COIRateBase == coverage.CostOfInsuranceType)
                .ChangeCOISectionList;
        }
    }
}
