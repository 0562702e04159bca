/*
 * Groups coverage products by product grouping and works out which coverage lives types each
 * grouping supports. GenererListeRegroupementCodeProtectionTypeProtection flattens products into
 * grouping, protection and lives type entries. ObtenirListeRegroupementTypeProduit takes that list
 * and the platform's configured limits and builds per-grouping lives type info with insured-count
 * bounds. ObtenirProduitsRegroupementProduits separately filters cached products for a platform
 * and date by grouping and lives type, and hands the matches to the assembler.
 */
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions;
using VALVIVIO.IPA.Service.Produit.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Produit.Interface.Assembleur;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Produit.Interface.Helpers;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Produit.BusinessComponent
{
    public class RegroupementProduit : IRegroupementProduit
    {
        private readonly IConfigurationProduit _bcConfigurationProduit;
        private readonly IRegroupement _regroupementAssembleur;
        private readonly IInternalCoverageProductCache _coverageProductCache;

        public RegroupementProduit(IConfigurationProduit bcConfigurationProduit, IRegroupement regroupementAssembleur, IInternalCoverageProductCache coverageProductCache)
        {
            _bcConfigurationProduit = bcConfigurationProduit;
            _regroupementAssembleur = regroupementAssembleur;
            _coverageProductCache = coverageProductCache;
        }

        public IEnumerable<RegroupementInfo> GenererListeRegroupementCodeProtectionTypeProtection(IEnumerable<Core.Models.Models.ACORD2.CoverageProduct> CoverageProductList)
        {
            ICollection<RegroupementInfo> listeResultat = new List<RegroupementInfo>();

            foreach (var item in CoverageProductList)
            {
                // Each product's OLifEExtension is cast to IPACoverageProductOLifEExtension, and
                // the tc codes must parse as integers, or the call throws.
                foreach (var regroupements in ((IPACoverageProductOLifEExtension)item.OLifEExtension).IPARegroupementsProduits)
                {
                    // One entry is added for each grouping the product belongs to, so a product in
                    // two groupings gives two entries and a product in none gives none.
                    listeResultat.Add(new RegroupementInfo
                    {
                        CodeRegroupement = int.Parse(regroupements.Attributes.tc),
                        CodeProtection = ((IPACoverageProductOLifEExtension)item.OLifEExtension).IPACodeProtection,
                        CodeTypeProtection = int.Parse(item.LivesType.Attributes.tc)
                    });
                }
            }

            return listeResultat;
        }

        public IEnumerable<IRegroupementProduitsTypeProtection> ObtenirListeRegroupementTypeProduit(string codePlateforme, IEnumerable<RegroupementInfo> listeResultat)
        {
            var listeReponse = new List<IRegroupementProduitsTypeProtection>();
            // Limits are read once per call and reused for every grouping and lives type below.
            var limitesProduits = _bcConfigurationProduit.ObtenirLimites(codePlateforme);

            foreach (var codeRegroupement in listeResultat.Select(x => x.CodeRegroupement).Distinct())
            {
                var regroupementProduitsTypeProtection = new RegroupementProduitsTypeProtection
                {
                    CodePlateforme = codePlateforme,
                    CodeRegroupement = codeRegroupement
                };

                var listeResultatsRegroupement = listeResultat.Where(x => x.CodeRegroupement == codeRegroupement).ToList();

                // The number of distinct protections in this grouping is the target count a lives
                // type must reach to qualify.
                var nbreProtectionsRegroupement = listeResultatsRegroupement.Select(x => x.CodeProtection).Distinct().Count();

                // Lives types come from the whole input list, not just this grouping, so every
                // grouping is tested against every lives type seen.
                foreach (var covLivesType in listeResultat.Select(x => x.CodeTypeProtection).Distinct())
                {
                    var nbreAssuresTypeProtectionRegroupements = listeResultatsRegroupement.Count(x => x.CodeTypeProtection == covLivesType);

                    // Example: a grouping has protections A and B, so the target is 2. If both
                    // have lives type 1, the count is 2 and type 1 is kept. If only A has type 2,
                    // the count is 1 and type 2 is skipped.
                    if (nbreAssuresTypeProtectionRegroupements == nbreProtectionsRegroupement)
                    {
                        regroupementProduitsTypeProtection.ListeInfoTypeProtection.Add(new TypeProtectionInfo
                        {
                            TypeProtection = (CoverageLivesType)covLivesType,
                            NbreMaximumAssur = int.Parse(
                                limitesProduits.IPAMaxAssuresTypeProtectionList
                                .First(x => x.LivesType.Attributes.tc == covLivesType.ToString()).LivesType.Value),
                            NbreMinimumAssur = covLivesType == 1 ? 1 : 2
                        });
                    }
                }

                // The grouping is added even when no lives type qualified, leaving its type list
                // empty.
                listeReponse.Add(regroupementProduitsTypeProtection);
            }

            return listeReponse;
        }

        public ObtenirProduitsRegroupementProduitsReponse ObtenirProduitsRegroupementProduits(string codePlateforme, DateTime date, int regroupementId, CoverageLivesType typeProtection)
        {
            // Converted once because tc attributes are compared as strings.
            var strRegroupementId = regroupementId.ToString();

            // Flattens the cache groups into pairs of group key and product so the key reaches the
            // assembler, keeping products whose lives type and grouping list match the request.
            var entries = _coverageProductCache.ObtenirParType(codePlateforme, date)
                .SelectMany(x => x, (group, elem) => Tuple.Create(group.Key, elem))
                .Where(x => x.Item2.LivesType.Attributes.tc == ((int)typeProtection).ToString() &&
                            ((IPACoverageProductOLifEExtension)x.Item2.OLifEExtension).IPARegroupementsProduits.Any(y => y.Attributes.tc == strRegroupementId))
                .Select(x =>
                    _regroupementAssembleur.AssemblerProduitRegroupementProduits(x.Item2.ProductCode, x.Item1))
                .ToArray();

            // If no product matches, the assembler receives an empty array.
            return _regroupementAssembleur.AssemblerObtenirProduitsRegroupementProduitsReponse(entries);
        }
    }
}
