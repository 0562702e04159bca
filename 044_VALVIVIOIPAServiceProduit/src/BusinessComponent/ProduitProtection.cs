/*
 * Looks up coverage products in an ICoverageProductCache, which is the only state the class holds.
 * Most lookups either scan the full set (Tous) or the set the cache reports as valid on a date
 * (ValidesSelonDate), then filter by product code, protection code with lives type, or shortname.
 * Platform and product-type lookups pass straight through to the cache. The three family methods
 * resolve one product with a lookup here, then turn its family type code into a PolicyProductType,
 * throwing KeyNotFoundException when there is no product or no parsable code.
 */
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.Helpers;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Produit.BusinessComponent
{
    public class ProduitProtection : IProduitProtection
    {
        private readonly ICoverageProductCache _coverageProductCache;

        public ProduitProtection(ICoverageProductCache coverageProductCache)
        {
            _coverageProductCache = coverageProductCache;
        }

        public CoverageProduct ObtenirProduitPlusRecent(CoverageProductCode productCode)
        {
            // Like the overload that takes a protection code, every product with this code is
            // ranked by SaleEffectiveDate, withdrawn or not, so a special quote gets the latest
            // version. Returns null when nothing matches.
            return _coverageProductCache.Tous
                .Where(x => x.ProductCode == productCode)
                .OrderByDescending(o => o.SaleEffectiveDate)
                .FirstOrDefault();
        }


        public CoverageProduct ObtenirProduitPourShortName(string shortname)
        {
            // A shortname is expected as plan code and scale joined by '_': "ABC_12" gives plan
            // "ABC" and scale "12", and any third part is ignored. With no ordering, the first
            // match in cache order wins.
            string[] splitShortName = shortname.Split('_');
            return _coverageProductCache.Tous
                .FirstOrDefault(x => ((List<IPACodePlanDef>)x.OLifEExtension.IPAGestionCodePlan.IPAListeCodePlan).Any(a => a.IPACodePlan == splitShortName[0] && a.IPABareme == splitShortName[1]));
        }

        public CoverageProduct ObtenirProduitDisponibleSelonDate(CoverageProductCode productCode, DateTime date)
        {
            // Unlike ObtenirProduitPlusRecent, nothing is sorted here, so when several valid
            // products share the code, the cache's order decides which one is returned.
            return _coverageProductCache.ValidesSelonDate(date)
                .FirstOrDefault(x => x.ProductCode == productCode);
        }

        public CoverageProduct ObtenirProduitDisponibleSelonDate(string codeProtection, CoverageLivesType typeProtection,  DateTime date)
        {
            // The lives type is compared as text: the enum's integer value is turned into a
            // string, so a member worth 2 matches a tc of "2" but not "02".
            return _coverageProductCache.ValidesSelonDate(date)
                .FirstOrDefault(x => x.LivesType.Attributes.tc == ((int)typeProtection).ToString() && x.OLifEExtension.IPACodeProtection == codeProtection);
                
        }

        public CoverageProduct ObtenirProduitPlusRecent(string codeProtection, CoverageLivesType typeProtection)
        {
            return _coverageProductCache.Tous
                .Where(x => x.LivesType.Attributes.tc == ((int)typeProtection).ToString() && x.OLifEExtension.IPACodeProtection == codeProtection)
                .OrderByDescending(o => o.SaleEffectiveDate)
                .FirstOrDefault();
        }

        public IEnumerable<CoverageProduct> ObtenirProduitsTous(IEnumerable<CoverageProductCode> productCodes)
        {
            // ToList builds the result once, so callers get a fixed list rather than a query rerun
            // on each enumeration. An empty productCodes yields an empty list.
            return _coverageProductCache.Tous
                .Where(x => productCodes.Contains(x.ProductCode))
                .ToList();
        }

        public IEnumerable<CoverageProduct> ObtenirProduitsValidesSelonDate(IEnumerable<CoverageProductCode> productCodes, DateTime date)
        {
            return _coverageProductCache.ValidesSelonDate(date)
                .Where(x => productCodes.Contains(x.ProductCode))
                .ToList();
        }

        public IEnumerable<CoverageProduct> ObtenirProduitsTous(string codeProtection)
        {
            // Filters on the protection code alone, so products of every lives type sharing that
            // code are returned.
            return _coverageProductCache.Tous.Where(x => x.OLifEExtension.IPACodeProtection == codeProtection).ToList();
        }
        public IEnumerable<CoverageProduct> ObtenirProduitsValidesSelonDate(string codeProtection, DateTime date)
        {
            return _coverageProductCache.ValidesSelonDate(date).Where(x => x.OLifEExtension.IPACodeProtection == codeProtection).ToList();
        }
        
        public IEnumerable<CoverageProduct> ObtenirProduitsTous(string plateforme, PolicyProductType typeProduit)
        {
            // The cache does the filtering; the "Tous" and "ValidesSelonDate" pairs below follow
            // the same all-versus-valid-on-date split as the lookups above.
            return _coverageProductCache.ObtenirPourPlateformeEtTypeTous(plateforme, typeProduit);
        }

        public IEnumerable<CoverageProduct> ObtenirProduitsValidesSelonDate(string plateforme, PolicyProductType typeProduit, DateTime date)
        {
            return _coverageProductCache.ObtenirPourPlateformeEtTypeValidesSelonDate(plateforme, typeProduit, date);
        }

        public IEnumerable<CoverageProduct> ObtenirProduitsPourPlateformeTous(string plateforme)
        {
            return _coverageProductCache.ObtenirPourPlateformeTous(plateforme);
        }

        public IEnumerable<CoverageProduct> ObtenirProduitsPourPlateformeValidesSelonDate(string plateforme, DateTime date)
        {
            return _coverageProductCache.ObtenirPourPlateformeValidesSelonDate(plateforme, date);
        }

        public PolicyProductType ObtenirFamilleTous(CoverageProductCode productCode)
        {
            // Uses the same "most recent" rule as ObtirProduitPlusRecent, so the family comes from
            // the newest product with this code.
            var produit = ObtenirProduitPlusRecent(productCode);
            if (produit == null)
            {
                throw new KeyNotFoundException($"CoverageProductCode = {productCode}");
            }

            // A tc of "3" yields (PolicyProductType)3. The cast does not check the value, so an
            // integer with no matching enum member still comes back as is. An empty, missing or
            // non-numeric tc falls through to the exception below.
            if (int.TryParse(produit.OLifEExtension.IPAFamilleProduit.PolicyProductTypeCode.Attributes.tc, out int result))
            {
                return (PolicyProductType)result;
            }

            throw new KeyNotFoundException($"OLifEExtension.IPAFamilleProduit.PolicyProductTypeCode.TC absent pour CoverageProductCode = {productCode}");
        }

        public PolicyProductType ObtenirFamilleSelonShortname(string shortname)
        {
            // The shortname lookup applies no date rule and no ranking, so the family comes from
            // the first product in cache order whose plan list matches.
            var produit = ObtenirProduitPourShortName(shortname);
            if (produit == null)
            {
                throw new KeyNotFoundException($"Shortname = {shortname}");
            }

            if (int.TryParse(produit.OLifEExtension.IPAFamilleProduit.PolicyProductTypeCode.Attributes.tc, out int result))
            {
                return (PolicyProductType)result;
            }

            throw new KeyNotFoundException($"OLifEExtension.IPAFamilleProduit.PolicyProductTypeCode.TC absent pour le Shortname = {shortname}");
        }

        public PolicyProductType ObtenirFamilleValidesSelonDate(CoverageProductCode productCode, DateTime date)
        {
            // Only products the cache treats as valid on the date are considered, so a code known
            // only on other dates throws here even though ObtenirFamilleTous would find it.
            var produit = ObtenirProduitDisponibleSelonDate(productCode, date);
            if (produit == null)
            {
                throw new KeyNotFoundException($"CoverageProductCode = {productCode} Date = {date}");
            }

            if (int.TryParse(produit.OLifEExtension.IPAFamilleProduit.PolicyProductTypeCode.Attributes.tc, out int result))
            {
                return (PolicyProductType)result;
            }

            throw new KeyNotFoundException($"OLifEExtension.IPAFamilleProduit.PolicyProductTypeCode.TC absent pour CoverageProductCode = {productCode}  Date = {date}");
        }
    }
}
