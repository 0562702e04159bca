/*
 * Works out which optional-benefit products apply to a policy's insureds. Each public entry point
 * loads or receives a policy with its insureds and coverages, then runs every insured through the
 * same three-stage filter: products applicable to that insured on the base coverage, then narrowed
 * against the other insureds, then against the policy's coverages. The results are either merged
 * into one de-duplicated list, optionally cut down by included or excluded product codes, or kept
 * per insured. Async paths filter all insureds concurrently into concurrent dictionaries, while
 * the synchronous path loops and blocks on the same async filter.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Common.Extensions;
using FendeVan.Core.Workflows.CovOptions.Helpers.Information;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.CovOptionProducts;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CovOptionProducts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
   [Bind]
   public class GetApplicableOptionalBenefitsHelper : IGetApplicableOptionalBenefitsHelper
   {
      private readonly IFendeVanDbContextFactory _dbContextFactory;
      private readonly ICurrentInformationService _currentInformationService;
      private readonly ICovOptionProductManager _covOptionProductManager;
      /// <summary>
      /// Used to resolve the two filter helpers anew on each grouping call instead of holding them
      /// from the constructor.
      /// </summary>
      private readonly IFendeVanKernel _fendeVanKernel;
      private readonly ICovOptionProductHelper _covOptionProductHelper;

      public GetApplicableOptionalBenefitsHelper(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService, ICovOptionProductManager covOptionProductManager, IFendeVanKernel fendeVanKernel, ICovOptionProductHelper covOptionProductHelper)
      {
         _dbContextFactory = dbContextFactory;
         _currentInformationService = currentInformationService;
         _covOptionProductManager = covOptionProductManager;
         _fendeVanKernel = fendeVanKernel;
         _covOptionProductHelper = covOptionProductHelper;
      }

      /// <summary>
      /// This will not check the tribal/non-tribal of the insured.
      /// </summary>
      public virtual async Task<List<CovOptionProduct>> GetAsync(GetApplicableOptionalBenefitsInformation getApplicableOptionalBenefitsInformation)
      {
         // Uses the caller's context when one is supplied, so the loaded policy is tracked by that
         // context; otherwise a context from the factory is used. Insureds and coverages are
         // eagerly loaded because the filter stages read both collections.
         var policyEntity = await (getApplicableOptionalBenefitsInformation.DbContext ?? _dbContextFactory.Get(SchemaName.PolicyWizard)).Policies.Where(p => p.PolicyId == getApplicableOptionalBenefitsInformation.PolicyId)
            .Include(x => x.Insureds)
            .Include(x => x.Coverages)
            .FirstOrDefaultAsync();

         // The catalogue of products for the requested coverage code, used below only to decide
         // which applicable products survive the product-code filters.
         var availableCovOptionProducts = _covOptionProductManager.AllAvailableCovOptionProducts(getApplicableOptionalBenefitsInformation.CoverageProductCode);
         var applicableCovOptionProducts = await GetApplicablesCovOptionProducts(policyEntity, getApplicableOptionalBenefitsInformation.OptionalBenefitUniqueIdentifier);

         // The unfiltered merged list is returned only when both the excluded and the included
         // code lists are null or empty; if either one has entries, both filters are applied.
         if (getApplicableOptionalBenefitsInformation.ExcludedAvailableProductCodes == null || !getApplicableOptionalBenefitsInformation.ExcludedAvailableProductCodes.Any())
             if (getApplicableOptionalBenefitsInformation.IncludedAvailableProductCodes == null || !getApplicableOptionalBenefitsInformation.IncludedAvailableProductCodes.Any())
                 return applicableCovOptionProducts;

         // Exclusion runs before inclusion, so a code that appears in both lists is still filtered
         // by the exclusion step first.
         var availableCovOptionProductInfos = GetCovOptionProductInfos(availableCovOptionProducts)
             .ExcludeAllByProductCode(getApplicableOptionalBenefitsInformation.ExcludedAvailableProductCodes)
             .IncludeOnlyByProductCode(getApplicableOptionalBenefitsInformation.IncludedAvailableProductCodes);

         // Keeps an applicable product only if some remaining catalogue entry has the same
         // identifier; for example applicable A, B, C against remaining catalogue entries B and D
         // returns just B.
         return applicableCovOptionProducts.Where(x => availableCovOptionProductInfos.Any(y => y.CovOptionProductIdentifier == x.CovOptionProductIdentifier())).ToList();
      }

      /// <summary>
      /// This will not check the tribal/non-tribal of the insured.
      /// </summary>
      public virtual async Task<Dictionary<Insured, List<CovOptionProduct>>> GetGroupedByInsuredAsync(GetApplicableOptionalBenefitsInformation getApplicableOptionalBenefitsInformation)
      {
         // Loads untracked and always from a new factory context, so the returned insureds are
         // detached from any change tracking.
         var policyEntity = await _dbContextFactory.Get(SchemaName.PolicyWizard).Policies.Where(p => p.PolicyId == getApplicableOptionalBenefitsInformation.PolicyId)
            .Include(x => x.Insureds).Include(x => x.Coverages)
            .AsNoTracking()
            .FirstOrDefaultAsync();
         return await GetApplicablesOptionalBenefitProductsGroupedByInsuredAsync(policyEntity, getApplicableOptionalBenefitsInformation.OptionalBenefitUniqueIdentifier);
      }

      public virtual async Task<bool> IsOptionBenefitApplicableAsync(Insured insuredEntity, string optionalBenefitUniqueIdentifier, CoverageProductCode? coverageProductCode)
      {
         var covOptionProductsGroupedByInsured = await GetApplicablesOptionalBenefitProductsGroupedByInsuredAsync(insuredEntity.Policy, optionalBenefitUniqueIdentifier);
         // Keys are matched by InsuredId rather than by the Insured instance, since the grouping
         // may hold different objects for the same row. An empty grouping also makes All true, so
         // an insured with no applicable products returns false here.
         if (covOptionProductsGroupedByInsured.Keys.All(x => x.InsuredId != insuredEntity.InsuredId)) 
            return false;

         var applicableInsured = covOptionProductsGroupedByInsured.Keys.FirstOrDefault(x => x.InsuredId == insuredEntity.InsuredId);
         // An insured is only present as a key when its list was non-empty, so in practice this
         // reduces to whether the insured was found.
         return applicableInsured != null && covOptionProductsGroupedByInsured[applicableInsured].Any();
      }

      public virtual bool IsOptionBenefitApplicable(Insured insuredEntity, string optionalBenefitUniqueIdentifier, CoverageProductCode? coverageProductCode)
      {
         // Same check as the async overload, but built through the blocking grouping path, which
         // reads the policy product from the current information service.
         var covOptionProductsGroupedByInsured = GetApplicablesOptionalBenefitProductsGroupedByInsured(insuredEntity.Policy, optionalBenefitUniqueIdentifier);
         if (covOptionProductsGroupedByInsured.Keys.All(x => x.InsuredId != insuredEntity.InsuredId)) 
            return false;

         var applicableInsured = covOptionProductsGroupedByInsured.Keys.FirstOrDefault(x => x.InsuredId == insuredEntity.InsuredId);
         return applicableInsured != null && covOptionProductsGroupedByInsured[applicableInsured].Any();
      }

      /// <summary>
      /// Produces one combined list across all insureds with no duplicate product identifiers,
      /// unlike the grouping methods, which keep each insured's list separate.
      /// </summary>
      protected virtual async Task<List<CovOptionProduct>> GetApplicablesCovOptionProducts(Policy policyEntity, string optionalBenefitUniqueIdentifier)
      {
         var applicableOptionalBenefitProducts = new List<CovOptionProduct>();

         var filterOptionalBenefitWithInsuredHelper = _fendeVanKernel.Get<IFilterOptionalBenefitsWithInsuredsHelper>();
         var filterOptionalBenefitByClientHelper = _fendeVanKernel.Get<IFilterOptionalBenefitsByClientHelper>();
         var insuredEntities = policyEntity.Insureds.ToList();
         var coverageEntities = policyEntity.Coverages.ToList();


         // Keyed by InsuredId; if two insureds shared an id, TryAdd would keep whichever finished
         // first and drop the other's list.
         var applicableCovOptionProductsGroupedByInsured = new ConcurrentDictionary<int, List<CovOptionProduct>>();
         // Each insured's filter runs concurrently and WhenAll waits for all of them, so the merge
         // below only starts once every list is present.
         await Task.WhenAll(insuredEntities.Select(async insuredEntity =>
         {
            var filteredOptionalBenefits = await GetFilteredOptionalBenefitsForInsuredAsync(insuredEntity, insuredEntities, coverageEntities, optionalBenefitUniqueIdentifier,
               filterOptionalBenefitWithInsuredHelper, filterOptionalBenefitByClientHelper);
            applicableCovOptionProductsGroupedByInsured.TryAdd(insuredEntity.InsuredId, filteredOptionalBenefits);
         }));

         foreach (var insuredEntityId in applicableCovOptionProductsGroupedByInsured.Keys)
         {
            var filteredOptionalBenefits = applicableCovOptionProductsGroupedByInsured[insuredEntityId];
            if (!filteredOptionalBenefits.Any()) 
               continue;

            // Adds a product only when no product with the same identifier is already in the
            // result, so the first occurrence wins; for example insured 1 yielding A, B and
            // insured 2 yielding B, C gives A, B, C.
            foreach (var filteredOptionalBenefit in filteredOptionalBenefits.Where(filteredOptionalBenefit => applicableOptionalBenefitProducts.All(x => x.CovOptionProductIdentifier() != filteredOptionalBenefit.CovOptionProductIdentifier())))
               applicableOptionalBenefitProducts.Add(filteredOptionalBenefit);
         }

         return applicableOptionalBenefitProducts;
      }

      protected virtual async Task<Dictionary<Insured, List<CovOptionProduct>>> GetApplicablesOptionalBenefitProductsGroupedByInsuredAsync(Policy policyEntity, string optionalBenefitUniqueIdentifier)
      {
         var filterOptionalBenefitWithInsuredHelper = _fendeVanKernel.Get<IFilterOptionalBenefitsWithInsuredsHelper>();
         var filterOptionalBenefitByClientHelper = _fendeVanKernel.Get<IFilterOptionalBenefitsByClientHelper>();
         var insuredEntities = policyEntity.Insureds.ToList();
         var coverageEntities = policyEntity.Coverages.ToList();

         // Keyed by the Insured object itself, so lookups elsewhere search the keys by InsuredId
         // instead of indexing directly.
         var applicableCovOptionProductsGroupedByInsured = new ConcurrentDictionary<Insured, List<CovOptionProduct>>();
         await Task.WhenAll(insuredEntities.Select(async insuredEntity =>
         {
            var filteredOptionalBenefits = await GetFilteredOptionalBenefitsForInsuredAsync(insuredEntity, insuredEntities, coverageEntities, optionalBenefitUniqueIdentifier,
               filterOptionalBenefitWithInsuredHelper, filterOptionalBenefitByClientHelper);
            // Insureds with no applicable products are left out entirely, so callers treat a
            // missing key as "not applicable".
            if (!filteredOptionalBenefits.Any())
               return;

            applicableCovOptionProductsGroupedByInsured.TryAdd(insuredEntity, filteredOptionalBenefits);
         }));

         // Copies into a plain Dictionary so callers get a simple snapshot after all concurrent
         // adds have completed.
         return applicableCovOptionProductsGroupedByInsured.ToDictionary(x => x.Key, x => x.Value);
      }

      /// <summary>
      /// Sequential counterpart of the async grouping; an insured is added only when its filtered
      /// list is non-empty, and Add would throw if the same Insured instance appeared twice.
      /// </summary>
      protected virtual Dictionary<Insured, List<CovOptionProduct>> GetApplicablesOptionalBenefitProductsGroupedByInsured(Policy policyEntity, string optionalBenefitUniqueIdentifier)
      {
         var applicableCovOptionProductsGroupedByInsured = new Dictionary<Insured, List<CovOptionProduct>>();

         var filterOptionalBenefitWithInsuredHelper = _fendeVanKernel.Get<IFilterOptionalBenefitsWithInsuredsHelper>();
         var filterOptionalBenefitByClientHelper = _fendeVanKernel.Get<IFilterOptionalBenefitsByClientHelper>();
         var insuredEntities = policyEntity.Insureds.ToList();
         var coverageEntities = policyEntity.Coverages.ToList();

         foreach (var insuredEntity in insuredEntities)
         {
            var filteredOptionalBenefits = GetFilteredOptionalBenefitsForInsured(insuredEntity, insuredEntities, coverageEntities, optionalBenefitUniqueIdentifier,
               filterOptionalBenefitWithInsuredHelper, filterOptionalBenefitByClientHelper);
            if (!filteredOptionalBenefits.Any())
               continue;

            applicableCovOptionProductsGroupedByInsured.Add(insuredEntity, filteredOptionalBenefits);
         }

         return applicableCovOptionProductsGroupedByInsured;
      }

      /// <summary>
      /// Pipeline order matters: each stage takes the previous stage's output, so the insured and
      /// client filters only ever narrow the base list. policyProduct stays null when called from
      /// the async paths.
      /// </summary>
      protected virtual async Task<List<CovOptionProduct>> GetFilteredOptionalBenefitsForInsuredAsync(Insured insuredEntity, List<Insured> insuredEntities, List<Coverage> coverageEntities, string optionalBenefitUniqueIdentifier, IFilterOptionalBenefitsWithInsuredsHelper filterOptionalBenefitsWithInsuredsHelper, IFilterOptionalBenefitsByClientHelper filterOptionalBenefitsByClientHelper, PolicyProduct policyProduct = null)
      {
         // Always queries against the base coverage product code, whatever code the caller
         // requested elsewhere.
         var filteredOptionalBenefitsForInsured = await _covOptionProductHelper.RetrieveApplicableCovOptionProductsForInsuredAsync(insuredEntity.InsuredId, CoverageProductCode.Base, optionalBenefitUniqueIdentifier, policyProduct);
         var additionallyFilteredOptionalBenefits = await filterOptionalBenefitsWithInsuredsHelper.FilterOptionalBenefitsWithInsuredsAsync(filteredOptionalBenefitsForInsured, insuredEntity, insuredEntities);
         return await filterOptionalBenefitsByClientHelper.FilterOptionalBenefitsByClientAsync(additionallyFilteredOptionalBenefits, coverageEntities);
      }

      protected virtual List<CovOptionProduct> GetFilteredOptionalBenefitsForInsured(Insured insuredEntity, List<Insured> insuredEntities, List<Coverage> coverageEntities, string optionalBenefitUniqueIdentifier, IFilterOptionalBenefitsWithInsuredsHelper filterOptionalBenefitsWithInsuredsHelper, IFilterOptionalBenefitsByClientHelper filterOptionalBenefitsByClientHelper)
      {
         // The policy product is read on the calling thread before switching threads and passed in
         // explicitly rather than looked up inside the async pipeline.
         var policyProduct = _currentInformationService.GetPolicyProduct();
         // Task.Run moves the async work to a thread-pool thread, so its continuations don't need
         // the calling thread that is blocked waiting on GetResult.
         return Task.Run(() => GetFilteredOptionalBenefitsForInsuredAsync(insuredEntity, insuredEntities, coverageEntities, optionalBenefitUniqueIdentifier, filterOptionalBenefitsWithInsuredsHelper, filterOptionalBenefitsByClientHelper, policyProduct)).GetAwaiter().GetResult();
      }

      /// <summary>
      /// Projects products into info records that carry the current policy product code, the shape
      /// the product-code include and exclude extensions work on; the identifier is what GetAsync
      /// later matches on.
      /// </summary>
      protected virtual List<CovOptionProductInfo> GetCovOptionProductInfos(List<CovOptionProduct> covOptionProducts)
      {
         var policyProduct = _currentInformationService.GetPolicyProduct();
         return covOptionProducts.Select(cop => new CovOptionProductInfo
         {
            PolicyProductCode = policyProduct.ProductCode,
            CovOptionProductIdentifier = cop.CovOptionProductIdentifier(),
            ShortName = cop.ShortName,
            ProductCode = cop.ProductCode
         }).ToList();
      }
   }
}
