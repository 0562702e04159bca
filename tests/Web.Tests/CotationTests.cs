using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Requete;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Models;
using Ninject;
using Xunit;

namespace Web.Tests
{
    public class CotationTests
    {
        /// <summary>
        /// The special pricing tab, as the site's workflow runs it in a request of the policy (the
        /// page's field names): the policy made a special quotation, its protection's premium
        /// adjustment and its duration are kept and shown again.
        /// </summary>
        [Fact]
        public async Task Special_quotation_of_the_policy_and_of_its_protection_is_kept()
        {
            var policy = ProductFileTests.NouvellePolice(out _, out var protection);
            var cotation = NinjectWebCommon.GetKernel().Get<ICotation>();
            using (ProductFileTests.Requete(policy))
            {
                await cotation.MettreAJourCotationSpecialePolice(new FieldChangeInputModel { PolicyId = policy.PolicyId, EntityId = policy.PolicyId, FieldName = "EstCotationSpeciale", FieldValue = "true" });
                foreach (var champ in new[] { new[] { "EstCotationSpeciale", "true" }, new[] { "PourcentageAjustementPrime", "10" }, new[] { "DureeAjustementPrime", "5" } })
                {
                    await cotation.MettreAJourCotation(new FieldChangeInputModel { PolicyId = policy.PolicyId, ProtectionId = protection.CoverageId, FieldName = champ[0], FieldValue = champ[1] });
                }
                var vue = await cotation.ObtenirViewModel();

                Assert.True(vue.EstCotationSpecialePolice);
                var protectionCotee = Assert.Single(vue.ProtectionsCotation);
                Assert.Equal(10m, protectionCotee.PourcentageAjustementPrime);
                Assert.Equal(5, protectionCotee.DureeAjustementPrime);
            }
        }

        /// <summary>
        /// A premium adjustment typed with a decimal comma on the English page is read as a
        /// decimal (1,5 is 1.5 %), not with the comma as a thousands separator (15 %).
        /// </summary>
        [Fact]
        public void Premium_adjustment_typed_with_a_decimal_comma_in_english_is_read_as_a_decimal()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-CA");
            try
            {
                var requete = new AssembleurCotationRequete().AssemblerModifierCotationRequete(new FieldChangeInputModel { PolicyId = 1, ProtectionId = 1, FieldName = "PourcentageAjustementPrime", FieldValue = "1,5" });

                Assert.Equal(1.5m, requete.CotationSpeciale.PourcentageAjustementPrime);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
