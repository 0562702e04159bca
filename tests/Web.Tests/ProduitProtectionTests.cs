/*
 * Checks that ProduitProtection.ObtenirProduitPlusRecent returns the most recent version of a
 * coverage code. The stub cache answers every query with one fixed list, so any platform, type or
 * date filtering seen in the result comes from ProduitProtection itself. The test covers a latest
 * version whose sale has not ended yet and one whose expiration is left at DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using VALVIVIO.IPA.Service.Produit.BusinessComponent;
using VALVIVIO.IPA.Service.Produit.Interface.Helpers;
using Xunit;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // the cache's family type

namespace Web.Tests
{
    /// <summary>
    /// 044's product lookup for a special quote: the latest version of a coverage, whatever its
    /// sale window.
    /// </summary>
    public class ProduitProtectionTests
    {
        /// <summary>
        /// Stub whose lookups all ignore their arguments and return Tous, which the test fills
        /// before handing the stub to ProduitProtection.
        /// </summary>
        private class Cache : ICoverageProductCache
        {
            public IEnumerable<CoverageProduct> Tous { get; set; }
            public IEnumerable<CoverageProduct> ObtenirPourPlateformeEtTypeTous(string codePlateforme, PolicyProductType typeProduit) => Tous;
            public IEnumerable<CoverageProduct> ObtenirPourPlateformeTous(string codePlateforme) => Tous;
            public IEnumerable<CoverageProduct> ObtenirPourPlateformeValidesSelonDate(string codePlateforme, DateTime date) => Tous;
            public IEnumerable<CoverageProduct> ObtenirPourPlateformeEtTypeValidesSelonDate(string codePlateforme, PolicyProductType typeProduit, DateTime date) => Tous;
            public IEnumerable<CoverageProduct> ValidesSelonDate(DateTime date) => Tous;
        }

        [Fact]
        public void Special_quote_takes_the_latest_version_whether_its_sale_ends_later_or_never()
        {
            // Code 1 has two versions: this one ended in 2014, and the next one starts in 2015 and
            // stays on sale until a year from today, so the later one is the expected answer.
            var finie = new CoverageProduct { ProductCode = (CoverageProductCode)1, SaleEffectiveDate = new DateTime(2010, 1, 1), SaleExpirationDate = new DateTime(2014, 12, 31) };
            var finPrevue = new CoverageProduct { ProductCode = (CoverageProductCode)1, SaleEffectiveDate = new DateTime(2015, 1, 1), SaleExpirationDate = DateTime.Today.AddYears(1) };
            // Code 2 has a single version whose expiration is DateTime.MinValue, the value the
            // test name treats as a sale that never ends.
            var sansFin = new CoverageProduct { ProductCode = (CoverageProductCode)2, SaleEffectiveDate = new DateTime(2015, 1, 1), SaleExpirationDate = DateTime.MinValue };
            var produits = new ProduitProtection(new Cache { Tous = new[] { finie, finPrevue, sansFin } });

            // Assert.Same checks reference identity, so the exact instance from Tous must come
            // back, not an equal copy.
            Assert.Same(finPrevue, produits.ObtenirProduitPlusRecent((CoverageProductCode)1));
            Assert.Same(sansFin, produits.ObtenirProduitPlusRecent((CoverageProductCode)2));
        }
    }
}
