/*
 * Asks the local-mode controller for the family name of one protection on each of two platforms.
 * Each answer is compared with the resource label keyed by platform and family, read in French.
 */
using System.Globalization;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Core.Engines.Synchronization.Requests;
using FendeVan.Clients.Quanedor.Core.Engines.Synchronization.Response;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.Controllers;
using FendeVan.Clients.Quanedor.Web.Properties;
using Ninject;
using Xunit;

namespace Web.Tests
{
    public class LocalTests
    {
        /// <summary>
        /// The local mode's product family (LocalController.ObtenirNomFamilleProduit, which the
        /// desktop's synchronisation asks): the name of the family of a platform's protection, from
        /// its product file.
        /// </summary>
        [Fact]
        public void Local_mode_names_the_family_of_a_protection_of_each_platform()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;
            // With the UI culture set to French, the controller and the expected ResourceManager
            // lookup both read the fr-CA label.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-CA");
            var controleur = NinjectWebCommon.GetKernel().Get<LocalController>();

            // Each tuple holds the platform, the protection's product code and the family part of
            // the expected label's key.
            foreach (var (plateforme, produit, famille) in new[] { ("1037400002", "1037421110", 2), ("1037400004", "1037443010", 1037443000) })
            {
                var reponse = (ObtenirNomFamilleProduitResponse)((JsonResult)controleur.ObtenirNomFamilleProduit(new ObtenirNomFamilleProduitRequest { Plateforme = plateforme, ProductCode = produit })).Data;

                // A label missing on both sides would be null on both and pass the next assert, so
                // the answer is first required to be non-empty.
                Assert.False(string.IsNullOrEmpty(reponse.NomFamille));
                // The key is built as "famille.", then the platform, then the family, then
                // ".rech".
                Assert.Equal(Labels.ResourceManager.GetString($"famille.{plateforme}.{famille}.rech"), reponse.NomFamille);
            }
        }
    }
}
