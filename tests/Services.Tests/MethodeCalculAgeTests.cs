/*
 * Tests how the age calculation method of a coverage is found. MethodePour builds a product family
 * whose age-calculation attribute carries a given tc code, puts it in a product extension, and
 * mocks the product service so that one product code returns that product; the business
 * component's ObtenirPourProtectionPrincipale then reads the method from it. The second test
 * replaces the component with a mock and checks that the workflow's ObtenirMethode picks a
 * component method by coverage type.
 */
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
        /// <summary>
        /// The protection's ProductCode and the false flag must match the mock's setup exactly; any
        /// other call gets the loose mock's default answer instead of this product.
        /// </summary>
        private static AgeCalculationMethod MethodePour(string tc)
        {
            var famille = new AttributeValueItem();
            // The tc code is the only input that varies between tests; null gives a family with no
            // code.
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
            // The family code "3" is expected to give AgeNearestInDays.
            Assert.Equal(AgeCalculationMethod.AgeNearestInDays, MethodePour("3"));
        }

        /// <summary>
        /// Each coverage level reaches its own method: a protection its family's, an option its
        /// protection's, a guarantee (its line on a child, and a sub-option) the policy's first
        /// protection's; a coverage without a level has none.
        /// </summary>
        [Fact]
        public void EachCoverageLevel_ReachesItsMethod()
        {
            // Each mocked method returns a different method, so each assertion shows which
            // component method the workflow called.
            var composant = new Mock<VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IMethodeCalculAge>();
            composant.Setup(m => m.ObtenirPourProtectionPrincipale(It.IsAny<IPACoverageEx>())).Returns(AgeCalculationMethod.AgeLastBirthday);
            composant.Setup(m => m.ObtenirPourOption(It.IsAny<IPACoverageEx>())).Returns(AgeCalculationMethod.AgeNextBirthday);
            composant.Setup(m => m.ObtenirPourGarantie(It.IsAny<IPACoverageEx>())).Returns(AgeCalculationMethod.AgeNearestInDays);
            var methode = new VALVIVIO.IPA.Service.Protection.BusinessWorkflow.MethodeCalculAge(composant.Object);
            // Only the coverage type is set, so the type alone decides the result.
            AgeCalculationMethod Pour(CoverageType niveau) => methode.ObtenirMethode(new IPACoverageEx { CoverageType = niveau });

            Assert.Equal(AgeCalculationMethod.AgeLastBirthday, Pour(CoverageType.Coverage));
            Assert.Equal(AgeCalculationMethod.AgeNextBirthday, Pour(CoverageType.Option));
            // The three guarantee levels all expect the ObtenirPourGarantie value.
            Assert.Equal(AgeCalculationMethod.AgeNearestInDays, Pour(CoverageType.CovOption));
            Assert.Equal(AgeCalculationMethod.AgeNearestInDays, Pour(CoverageType.ChildCovOption));
            Assert.Equal(AgeCalculationMethod.AgeNearestInDays, Pour(CoverageType.SousOption));
            // A coverage without a level is expected to throw NotSupportedException rather than
            // return a method.
            Assert.Throws<System.NotSupportedException>(() => Pour(CoverageType.NonApplicable));
        }

        [Fact]
        public void FamilyWithoutCode_GivesUnknown()
        {
            // Unknown is the value for a method the product data leaves empty.
            Assert.Equal(AgeCalculationMethod.Unknown, MethodePour(null));
        }
    }
}
