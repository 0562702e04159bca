/*
 * Resolves four site controllers from the site's kernel. It checks the popups that two of them
 * return and that the test page forces the date and then removes it.
 */
using System;
using System.Web;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.Controllers;
using FendeVan.Clients.Quanedor.Web.Models;
using Ninject;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The illustration, report, result and test pages, each built by the site's kernel.
    /// </summary>
    public class IllustrationControllersTests
    {
        /// <summary>
        /// Each call prepares the catalog, clears the current request and asks the kernel, so every
        /// controller is built with the site's bindings outside a request.
        /// </summary>
        private static T Build<T>()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;
            return NinjectWebCommon.GetKernel().Get<T>();
        }

        [Fact]
        public void Illustration_close_without_saving_shows_its_popup_for_the_policy()
        {
            // The policy id passed in is expected back in the popup's view model: 42 in, 42 out.
            var result = Assert.IsType<PartialViewResult>(Build<IllustrationController>().AfficherFermerSansSauvegarder(42));

            Assert.Equal("_fermerSansSauvegarderPartial", result.ViewName);
            Assert.Equal(42, Assert.IsType<FermerSansSauvegarderViewModel>(result.Model).PolicyId);
        }

        [Fact]
        public void Resultat_export_options_show_their_popup()
        {
            // Result blocks until the task finishes, so the test stays synchronous.
            var result = Build<ResultatController>().AfficherOptionsExportExcel().Result;

            Assert.Equal("_optionsExportExcelPartial", Assert.IsType<PartialViewResult>(result).ViewName);
        }

        [Fact]
        public void Rapport_controller_is_built()
        {
            // Only checks that the kernel can satisfy every dependency of this controller.
            Assert.NotNull(Build<RapportController>());
        }

        [Fact]
        public void Test_page_forces_the_date_then_removes_it()
        {
            var controller = Build<TestController>();

            // Forcing the date redirects to the root. From then on DateTimeIPA.Today returns the
            // forced day, and this static state is seen by every other caller.
            Assert.Equal("/", Assert.IsType<RedirectResult>(controller.EffectuerChangementDate(new DateTime(2020, 1, 15))).Url);
            Assert.Equal(new DateTime(2020, 1, 15), DateTimeIPA.Today);
            // Removing the forced date brings DateTimeIPA.Today back to the system date.
            controller.EnleverDateForcee();
            Assert.Equal(DateTime.Today, DateTimeIPA.Today);
        }
    }
}
