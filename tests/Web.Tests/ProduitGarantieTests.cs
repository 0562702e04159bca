/*
 * Tests the lookup of the riders offered to one product family. A hand-built cache maps each
 * family to a product from Produit, and each product has one coverage with one rider of the code
 * given. The business ProduitGarantie reads that cache and the service ProduitGarantie wraps it,
 * with null as its second argument. The test asks for the Vie family with the final flag true and
 * expects only that family's rider back.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Produit.Interface.Helpers;
using Xunit;
using CovOptionProduct = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CovOptionProduct;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // the cache's family type

namespace Web.Tests
{
    /// <summary>
    /// 044's lookup of the riders offered to a product family of a platform.
    /// </summary>
    public class ProduitGarantieTests
    {
        /// <summary>
        /// One platform with one product per family, each with its own riders.
        /// </summary>
        private class Cache : IPolicyProductCache
        {
            public Dictionary<PolicyProductType, PolicyProduct> Familles { get; set; }
            public IPAPolicyProductConfiguration ObtenirConfigPourPlateforme(string codePlateforme) => null;
            public IEnumerable<PolicyProduct> ObtenirPourPlateforme(string codePlateforme) => Familles.Values;
            /// <summary>
            /// Indexing the dictionary throws KeyNotFoundException for a family that was never
            /// added.
            /// </summary>
            public PolicyProduct ObtenirPourPlateformeEtType(string codePlateforme, PolicyProductType typeProduit) => Familles[typeProduit];
            public IEnumerable<string> ObtenirCodesPlateforme() => new[] { "1037400001" };
            /// <summary>
            /// Each family code is the enum's integer value as text.
            /// </summary>
            public IEnumerable<string> ObtenirFamillesDeLaPlateforme(string codePlateforme) => Familles.Keys.Select(f => ((int)f).ToString());
        }

        private static PolicyProduct Produit(int codeGarantie)
        {
            var comp = new IPAGarantieComp();
            // The rider's extension carries a protection level tagged with the CovOption coverage
            // type, as its integer in text.
            comp.IPANiveauProtection.Attributes.tc = ((int)CoverageType.CovOption).ToString();
            // An ExpandoObject gives OLifEExtension a dynamic property named IPAGarantieComp.
            dynamic extension = new ExpandoObject();
            extension.IPAGarantieComp = comp;
            var protection = new CoverageProduct();
            // The int is cast straight to CoverageProductCode, so codes 1 and 2 need no named enum
            // member.
            protection.CovOptionProductList.Add(new CovOptionProduct { ProductCode = (CoverageProductCode)codeGarantie, OLifEExtension = extension });
            var produit = new PolicyProduct();
            produit.LifeProduct.CoverageProductList.Add(protection);
            return produit;
        }

        /// <summary>
        /// A special quote takes the latest riders whatever the date, still of the family asked.
        /// </summary>
        [Fact]
        public void Special_quote_offers_the_riders_of_the_requested_family_only()
        {
            // The two families carry riders 1 and 2. A result that mixes families would show code
            // 1 or more than one item.
            var cache = new Cache { Familles = new Dictionary<PolicyProductType, PolicyProduct> { [PolicyProductType.Temporaire] = Produit(1), [PolicyProductType.Vie] = Produit(2) } };
            var service = new VALVIVIO.IPA.Service.Produit.Service.ProduitGarantie(new VALVIVIO.IPA.Service.Produit.BusinessComponent.ProduitGarantie(cache), null);

            var garanties = service.ObtenirGarantiesOffertesPourFamille("1037400001", PolicyProductType.Vie, true).Donnees;

            // Assert.Single fails on zero riders or on more than one.
            Assert.Equal((CoverageProductCode)2, Assert.Single(garanties).ProductCode);
        }
    }
}
