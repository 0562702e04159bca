/*
 * Looks up coverage options for the individual life product and other product families held in an
 * injected policy product cache, by platform code. Each lookup takes the cached products, flattens
 * their coverage products into `CovOptionProduct` items, and filters them by product code, short
 * name, validity date or protection level. Validity windows are inclusive at both ends, and
 * `DateTime.MinValue` means the window is open on that side. The "most recent" lookups keep one
 * option per product code, chosen by the latest expiry date. Filtering is deferred, so the filters
 * run only when the caller enumerates the returned sequences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.Helpers;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Produit.BusinessComponent
{
    public class ProduitGarantie : IProduitGarantie
    {
        private readonly IPolicyProductCache _policyProductCache;

        public ProduitGarantie(IPolicyProductCache policyProductCache)
        {
            _policyProductCache = policyProductCache;
        }

        /// <summary>
        /// Looks only at the first coverage product of the individual life product. Options that
        /// never expire win: among them, the one with the latest EffDate is returned. For example,
        /// if two options never expire and a third has a set expiry, the open option with the later
        /// start is picked. With no open option, the latest ExpDate wins. First throws if no option
        /// has the product code.
        /// </summary>
        public CovOptionProduct ObtenirGarantiePlusRecente(string codePlateforme, CoverageProductCode productCode)
        {
            var coverageList = _policyProductCache.ObtenirPourPlateformeEtType(codePlateforme, PolicyProductType.VieIndividuelle).LifeProduct
               .CoverageProductList.First().CovOptionProductList.OfType<CovOptionProduct>();

            var candidateWithExpDate = coverageList
                .Where(x => x.ProductCode == productCode);

            if (candidateWithExpDate.Any(a => a.ExpDate == DateTime.MinValue))
            {
                return candidateWithExpDate.OrderByDescending(x => x.EffDate).First(f => f.ExpDate == DateTime.MinValue);
            }

            return candidateWithExpDate.OrderByDescending(x => x.ExpDate).First();
        }

        /// <summary>
        /// Returns null when the short name has no underscore or no option matches. For example,
        /// "ABC_01" matches an option whose plan list has IPACodePlan "ABC" and IPABareme "01".
        /// Segments after the second underscore are ignored. The cast requires the plan list to be
        /// an actual List&lt;IPACodePlanDef&gt;.
        /// </summary>
        public CovOptionProduct ObtenirGarantiePourShortName(string codePlateforme, string shortName)
        {
            //Confirmer que le bareme est présent
            if (!shortName.Contains("_"))
            {
                return null;
            }

            //Couper le shortname et valider s'il contient le bareme
            var splitShortName = shortName.Split('_');

            var result = _policyProductCache.ObtenirPourPlateformeEtType(codePlateforme, PolicyProductType.VieIndividuelle).LifeProduct
                .CoverageProductList.First().CovOptionProductList.OfType<CovOptionProduct>()
                   .FirstOrDefault(w => ((List<IPACodePlanDef>)w.OLifEExtension.IPAGarantieComp.IPAGestionCodePlan.IPAListeCodePlan)
                       .Any(f => f.IPACodePlan == splitShortName[0] && f.IPABareme == splitShortName[1]));
                                     
            return result;
        }

        public IPAGarantieComp ObtenirGarantieCompPourShortName(string codePlateforme,
            string shortName)
        {
            // Both of the inner lookup's null cases (no underscore, no match) come back here as
            // null through the null-conditional access.
            var garantie = ObtenirGarantiePourShortName(codePlateforme, shortName);

            return garantie?.OLifEExtension.IPAGarantieComp;
        }

        /// <summary>
        /// Searches only the first coverage product of the individual life product. When several
        /// options of the code cover the date, the first in list order is returned, not the most
        /// recent. Returns null when none covers it.
        /// </summary>
        public CovOptionProduct ObtenirGarantieValidePourDate(string codePlateforme, CoverageProductCode productCode,
            DateTime date)
        {
            var coverageList = _policyProductCache.ObtenirPourPlateformeEtType(codePlateforme, PolicyProductType.VieIndividuelle).LifeProduct
            .CoverageProductList.First().CovOptionProductList.OfType<CovOptionProduct>();

            var candidateWithExpDate = coverageList
                .Where(x => x.ProductCode == productCode);

            return candidateWithExpDate.FirstOrDefault(x => (x.EffDate <= date || x.EffDate == DateTime.MinValue)
                && (date <= x.ExpDate || x.ExpDate == DateTime.MinValue));
        }

        public IEnumerable<CovOptionProduct> ObtenirGarantiesValidesPourDate(string codePlateforme, DateTime date)
        {
            // The cache is read at call time, but the date filter runs only when the result is
            // enumerated. Options of every product code are kept.
            var coverageList = _policyProductCache
                .ObtenirPourPlateformeEtType(codePlateforme, PolicyProductType.VieIndividuelle).LifeProduct
                .CoverageProductList.First().CovOptionProductList.OfType<CovOptionProduct>();

            // Options of the first individual life coverage valid on the date, with the same
            // inclusive, MinValue-open window as the other date lookups.
            return coverageList.Where(x => (x.EffDate <= date || x.EffDate == DateTime.MinValue)
                && (date <= x.ExpDate || x.ExpDate == DateTime.MinValue));
        }

        /// <summary>
        /// Retourne une liste de garanties auquel une mSGARANP ou une protection est attachable à la date passée en paramètre.
        /// </summary>
        public IEnumerable<CovOptionProduct> ObtenirGarantiesOffertesPourProtectionEtDate(string codePlateforme,
            CoverageProductCode productCodeProtection, DateTime date)
        {
            // Unlike the lookups above, this one covers every cached product type of the platform
            // and every coverage product whose code equals the protection code, not just the first
            // one.
            var coverageList = _policyProductCache.ObtenirPourPlateforme(codePlateforme)
                .SelectMany(x => x.LifeProduct.CoverageProductList)
                .Where(x => x.ProductCode == productCodeProtection)
                .SelectMany(x => x.CovOptionProductList)
                .OfType<CovOptionProduct>();

            // Distinct drops an option that is reached through more than one product, using the
            // option type's equality.
            var resultat = coverageList
                .Where(x => (x.EffDate <= date || x.EffDate == DateTime.MinValue)
                            && (date <= x.ExpDate || x.ExpDate == DateTime.MinValue)).Distinct();

            return resultat;
        }

        /// <summary>
        /// Retourne la garantie(OFF mSGARANP (ou autre défini par protectionCode)) la plus récente peut importe l'état et 
        /// la date de validité, pour chaque famille(nombre de garanties mSGARANP retournée = nbr familles).
        /// </summary>
        public IEnumerable<CovOptionProduct> ObtenirGarantiesOffertesPourProtectionPlusRecente(string codePlateforme,
            CoverageProductCode productCodeProtection)
        {
            // Gathers options from every product type of the platform, as in the date-based lookup
            // above, but ignores validity dates.
            var coverageList = _policyProductCache.ObtenirPourPlateforme(codePlateforme)
                .SelectMany(x => x.LifeProduct.CoverageProductList)
                .Where(x => x.ProductCode == productCodeProtection)
                .SelectMany(x => x.CovOptionProductList)
                .OfType<CovOptionProduct>();

            // Keeps one option per product code, the one with the latest ExpDate. An option with
            // ExpDate MinValue sorts last, so it is chosen only when its group has no dated
            // option. Among equal ExpDates, the sort is stable and the earliest in list order
            // wins.
            var resultat = coverageList.GroupBy(x => x.ProductCode).Select(x =>
                x.OrderByDescending(y => y.ExpDate).First()).Distinct();

            return resultat;
        }

        public IPAGarantieComp ObtenirIPAGarantieCompPlusRecente(string codePlateforme, CoverageProductCode productCode)
        {
            // The result is not null-checked: when no option has the code,
            // ObtenirGarantiePlusRecente throws from First rather than returning null.
            var garantieComp = ObtenirGarantiePlusRecente(codePlateforme, productCode).OLifEExtension.IPAGarantieComp;

            return garantieComp;
        }

        public IPAGarantieComp ObtenirIPAGarantieCompValidePourDate(string codePlateforme, CoverageProductCode productCode,
            DateTime date)
        {
            // ObtenirGarantieValidePourDate returns null when nothing is valid on the date, so
            // null is returned in that case.
            return ObtenirGarantieValidePourDate(codePlateforme, productCode, date)?.OLifEExtension.IPAGarantieComp;
        }


        public IEnumerable<CovOptionProduct> ObtenirGarantiesOffertesPourDateEtFamille(string codePlateforme,
            PolicyProductType famille, DateTime date)
        {
            // Unlike the individual life lookups, this one takes all coverage products of the
            // given family. An option is kept when it covers the date and its protection level
            // code, parsed as an integer, is CovOption or ChildCovOption. Int32.Parse throws on a
            // non-numeric code, which stops enumeration of the whole result.
            var resultat = _policyProductCache
                .ObtenirPourPlateformeEtType(codePlateforme, famille)
                .LifeProduct.CoverageProductList
                .SelectMany(x => x.CovOptionProductList)
                .OfType<CovOptionProduct>()
                .Where(x => (x.EffDate <= date || x.EffDate == DateTime.MinValue)
                            && (date <= x.ExpDate || x.ExpDate == DateTime.MinValue)
                            && ((CoverageType)Int32.Parse(
                                    ((IPAGarantieComp)x.OLifEExtension.IPAGarantieComp)
                                        .IPANiveauProtection
                                        .Attributes.tc) == CoverageType.CovOption
                                || (CoverageType)Int32.Parse(
                                    ((IPAGarantieComp)x.OLifEExtension.IPAGarantieComp)
                                        .IPANiveauProtection
                                        .Attributes.tc) == CoverageType.ChildCovOption))
                .Distinct();

            return resultat;
        }

        public IEnumerable<CovOptionProduct> ObtenirGarantiesOffertesPlusRecentePourFamille(string codePlateforme,
            PolicyProductType famille)
        {
            // Applies the same protection level filter as the date-based family lookup, without
            // any date test.
            var resultat = _policyProductCache
                .ObtenirPourPlateformeEtType(codePlateforme, famille)
                .LifeProduct.CoverageProductList
                .SelectMany(x => x.CovOptionProductList)
                .OfType<CovOptionProduct>()
                .Where(x => (CoverageType)Int32.Parse(
                                ((IPAGarantieComp)x.OLifEExtension.IPAGarantieComp)
                                    .IPANiveauProtection
                                    .Attributes.tc) == CoverageType.CovOption ||
                            (CoverageType)Int32.Parse(
                                ((IPAGarantieComp)x.OLifEExtension.IPAGarantieComp)
                                    .IPANiveauProtection
                                    .Attributes.tc) == CoverageType.ChildCovOption);


            // Keeps the option with the latest ExpDate per product code, with the same ordering
            // rules as the protection lookup: an open expiry sorts last.
            var garantieLaPlusRecenteParGroupeDeProduit = resultat.GroupBy(x => x.ProductCode).Select(x =>
                x.OrderByDescending(y => y.ExpDate).First()).Distinct();

            return garantieLaPlusRecenteParGroupeDeProduit;
        }

        public IEnumerable<CovOptionProduct> ObtenirGarantiesToutes()
        {
            // Reads every platform through the internal cache dictionary, so the injected cache
            // must also implement IInternalPolicyProductCache or the cast throws. Besides
            // CovOption and ChildCovOption, this lookup also accepts Option.
            var resultat = ((IInternalPolicyProductCache)_policyProductCache).DictPlateforme.Values
                .SelectMany(x => x)
                .SelectMany(x => x.LifeProduct.CoverageProductList)
                .SelectMany(x => x.CovOptionProductList)
                .OfType<CovOptionProduct>()
                .Where(x => (CoverageType)Int32.Parse(
                                ((IPAGarantieComp)x.OLifEExtension.IPAGarantieComp)
                                    .IPANiveauProtection
                                    .Attributes.tc) == CoverageType.CovOption ||
                            (CoverageType)Int32.Parse(
                                ((IPAGarantieComp)x.OLifEExtension.IPAGarantieComp)
                                    .IPANiveauProtection
                                    .Attributes.tc) == CoverageType.ChildCovOption ||
                            (CoverageType)Int32.Parse(
                                ((IPAGarantieComp)x.OLifEExtension.IPAGarantieComp)
                                    .IPANiveauProtection
                                    .Attributes.tc) == CoverageType.Option);

            // Grouping spans all platforms, so a product code offered on several platforms yields
            // only the option with the latest ExpDate among them.
            var garantieLaPlusRecenteParGroupeDeProduit = resultat.GroupBy(x => x.ProductCode).Select(x =>
                x.OrderByDescending(y => y.ExpDate).First()).Distinct();

            return garantieLaPlusRecenteParGroupeDeProduit;
        }
    }
}
