/*
 * Decides whether insureds carry a substandard rating for a policy product. It compares the rating
 * stored on the insured with the available base coverage product's substandard rating and with the
 * product's default values. AnyInsuredsHaveSubstandardRatingAsync runs the single-insured check
 * for every id concurrently and collects the answers in a thread-safe dictionary keyed by insured
 * id. The single check returns false early when the insured is not flagged as rated, has no base
 * coverage, or has no matching coverage product available. Otherwise a differing permanent rating
 * or a nonzero temporary flat extra makes it true.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Net.Mime;
using System.Threading.Tasks;
using FendeVan.Core.Engines.DefaultValues;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Common;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Extensions;
using FendeVan.Core.Workflows.V2.PolicyProducts.CoverageProducts.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Coverage = FendeVan.Core.Models.Coverage;

namespace FendeVan.Core.Workflows.V2.Insureds.Helpers
{
    [Bind]
    public class SubstandardRatingHelper : ISubstandardRatingHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly INewCoverageProductHelper _coverageProductHelper;
        private readonly IDefaultValuesFactory _defaultValuesFactory;

        public SubstandardRatingHelper(IFendeVanDbContextFactory dbContextFactory,
            INewCoverageProductHelper coverageProductHelper,
            IDefaultValuesFactory defaultValuesFactory)
        {
            _coverageProductHelper = coverageProductHelper;
            _defaultValuesFactory = defaultValuesFactory;
            _dbContextFactory = dbContextFactory;
        }

        public async Task<IDictionary<int, bool>> AnyInsuredsHaveSubstandardRatingAsync(IList<int> insuredIds,
            PolicyProduct policyProduct)
        {
            var hasSubstandardRatingGroupedByInsured = new ConcurrentDictionary<int, bool>();
            // Each check is started without a context, so every call asks the factory for its own.
            // If an id appears twice, both checks run and TryAdd keeps whichever answer arrives
            // first.
            await Task.WhenAll(insuredIds.Select(async insuredId =>
            {
               var hasSubstandardRating = await InsuredHasSubstandardRatingAsync(insuredId, policyProduct);
                hasSubstandardRatingGroupedByInsured.TryAdd(insuredId, hasSubstandardRating);
            }));

            return hasSubstandardRatingGroupedByInsured;
        }

        public async Task<bool> InsuredHasSubstandardRatingAsync(int insuredId, PolicyProduct policyProduct, IFendeVanDbContext dbContext = null)
        {
            dbContext = dbContext ?? _dbContextFactory.Get();

            // We only check against base coverages because adding rating would not change a job's stage.
            var insuredInformation = await dbContext.Insureds.Where(x => x.InsuredId == insuredId && x.InsuredHasRating &&
                                                                         x.InsuredCoverages.Any(ic => ic.Coverage.CoverageType == CoverageType.Coverage))
                                                                  .Include(x => x.InsuredCoverages.Select(y => y.Coverage))
                                                                  .FirstOrDefaultAsync();

            if (insuredInformation == null) { return false; }

            // First cannot fail here, because the query only matched insureds with at least one
            // base coverage; if there are several, the first one loaded is used.
            var coverage = insuredInformation.InsuredCoverages.Where(x => x.Coverage.CoverageType == CoverageType.Coverage).Select(x => x.Coverage).First();

            // The lookup is always made with the Base product code, using the identifier and lives
            // type of that base coverage.
            var availableCoverageProduct = await _coverageProductHelper.GetAvailableCoverageProductAsync(new CoverageProductRequest
                                                                                {
                                                                                    UniqueIdentifier = coverage.CoverageProductIdentifier(),
                                                                                    CoverageProductCode = CoverageProductCode.Base,
                                                                                    CoverageLivesType = coverage.CoverageLivesType,
                                                                                    PolicyProduct =  policyProduct
                                                                                });
            
            if (availableCoverageProduct == null) { return false; }

            var defaultValues = _defaultValuesFactory.GetDefaultValues(policyProduct);

            // When the product has no default values, both defaults stay at zero, so any nonzero
            // table rating or duration counts as different.
            var defaultPermTableRating = 0;
            var defaultFlatExtraDuration = 0;
            if (defaultValues != null)
            {
                defaultPermTableRating = defaultValues.PermTableRating;
                defaultFlatExtraDuration = defaultValues.TempFlatExtraDuration;
            }

            // A bogus flat extra value can still exist even if a table rating exists (ex: has $1 in flat extra).
            // Therefore we need to check if the flat extra amount has default values or a table rating exists.
            if (insuredInformation.PermTableRating != null)
            {
                // This is reached only when PermTableRating has a value. Example: product basis 0,
                // stored PermFlatExtra 1, table rating equal to the default; the flat extra
                // mismatch alone returns true.
                if (Convert.ToDecimal(availableCoverageProduct.SubstandardRating.FlatExtraPremBasis.Value) != insuredInformation.PermFlatExtra || insuredInformation.PermTableRating != defaultPermTableRating)
                {
                    return true;
                }
            }

            // With no temporary duration there is no temporary flat extra left to weigh, and the
            // permanent check above has already passed.
            if (insuredInformation.TempFlatExtraDuration == null)
            {
                return false;
            }

            // A temporary flat extra equal to the product amount, together with the default
            // duration, counts as unrated.
            if (Convert.ToDecimal(availableCoverageProduct.SubstandardRating.TempFlatExtraAmt) == insuredInformation.TempFlatExtra && insuredInformation.TempFlatExtraDuration == defaultFlatExtraDuration)
            {
                return false;
            }

            // Otherwise both the duration and the amount must be nonzero; for example, duration 5
            // with amount 0 gives false.
            return insuredInformation.TempFlatExtraDuration != null && insuredInformation.TempFlatExtraDuration != 0 && insuredInformation.TempFlatExtra != null && insuredInformation.TempFlatExtra != 0;
        }
    }
}
