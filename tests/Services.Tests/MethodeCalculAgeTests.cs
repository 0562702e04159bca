using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;
using Moq;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Protection.BusinessComponent;
using Xunit;
using CoverageProduct = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CoverageProduct;

namespace Services.Tests
{
    /// <summary>
    /// 049's age calculation method of a main protection, read from its product family.
    /// </summary>
    public class MethodeCalculAgeTests
    {
        private static AgeCalculationMethod MethodePour(string tc)
        {
            var famille = new AttributeValueItem();
            famille.Attributes.tc = tc;
            var extension = new IPACoverageProductOLifEExtension();
            extension.IPAFamilleProduit.AgeCalculationType = famille;
            var produits = new Mock<IProduitProtection>();
            produits.Setup(p => p.ObtenirProduit((CoverageProductCode)1037411110, false))
                .Returns(new ReponseService<CoverageProduct> { EstSucces = true, Donnees = new CoverageProduct { OLifEExtension = extension } });

            var protection = new IPACoverageEx { ProductCode = (CoverageProductCode)1037411110 };
            return new MethodeCalculAge(produits.Object, null).ObtenirPourProtectionPrincipale(protection);
        }

        [Fact]
        public void ProductFamilyCode_GivesTheMethod()
        {
            Assert.Equal(AgeCalculationMethod.AgeNearestInDays, MethodePour("3"));
        }

        [Fact]
        public void FamilyWithoutCode_GivesUnknown()
        {
            // Unknown is the value for a method the product data leaves empty.
            Assert.Equal(AgeCalculationMethod.Unknown, MethodePour(null));
        }
    }
}
