using System.Linq;
using System.Web;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Web.App_Start;
using Ninject;
using Xunit;

namespace Web.Tests
{
    public class ControllersKernelTests
    {
        /// <summary>
        /// Each screen can be built: the site's kernel builds every controller of the web assembly,
        /// as MVC asks it when a page is requested.
        /// </summary>
        [Fact]
        public void Kernel_builds_every_controller()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();
            var controllers = typeof(NinjectWebCommon).Assembly.GetTypes().Where(t => typeof(Controller).IsAssignableFrom(t) && !t.IsAbstract).ToList();

            Assert.Equal(25, controllers.Count);
            var failures = controllers.Select(t => { try { kernel.Get(t); return null; } catch (System.Exception e) { return t.Name + ": " + e.GetBaseException().Message; } }).Where(m => m != null).ToList();
            Assert.True(failures.Count == 0, string.Join("\n\n", failures));
        }
    }
}
