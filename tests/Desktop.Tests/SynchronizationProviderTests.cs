using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Desktop.CoreNew.Providers.Application;
using FendeVan.Desktop.CoreNew.Providers.Databases;
using FendeVan.Desktop.CoreNew.Providers.Synchronization;
using Ninject;
using Xunit;

namespace Desktop.Tests
{
    public class SynchronizationProviderTests
    {
        /// <summary>
        /// The synchronisation window's list of the desktop's own cases (061's provider, from the
        /// desktop's kernel) names the product of each case, one case per platform, from the
        /// desktop's resources (ProductCode_&lt;platform&gt;), with the names of the site's product files.
        /// The cases hold no protection, whose family name the list asks the local site for.
        /// </summary>
        [Fact]
        public async Task Local_case_list_names_the_product_of_each_case()
        {
            var kernel = DesktopKernelTests.DesktopKernel();
            // The desktop's catalog, as its start makes it.
            kernel.Get<IDatabaseProvider>().RunMigrations();
            // The token as the site's ClaimsDesktop hands it to the desktop, which stores it.
            var limite = DateTime.UtcNow.Date.AddDays(10);
            await kernel.Get<IApplicationProvider>().SetDesktopTokenAsync(new DesktopToken { AgentCode = "Guest", Hash = "jeton", ExpirationDateHardLimit = limite, ExpirationDateSoftLimit = limite, ExpirationDateHash = kernel.Get<IHasherTool>().Hash($"Guest{limite.Ticks}") });
            var agentId = (await kernel.Get<IApplicationProvider>().GetAgentAsync("Guest")).AgentId;
            var noms = new[] { "Plateforme traditionnelle", "Plateforme vie universelle", "Plateforme vie participante", "Plateforme invalidité", "Plateforme soins de santé" };
            var context = kernel.Get<IFendeVanDbContextFactory>().Get<ISnapshotDbContext>();
            var tag = Guid.NewGuid().ToString("N");
            // The saved copies keep the ids of the working copy's rows.
            var id = Math.Max(context.Portfolios.Max(p => (int?)p.PortfolioId) ?? 0, context.Policies.Max(p => (int?)p.PolicyId) ?? 0);
            for (var i = 1; i <= 5; i++)
            {
                var dossier = new IPAPortfolioEx { PortfolioId = id + i, AgentId = agentId, Name = tag + i };
                dossier.Policies.Add(new IPAPolicyEx { PolicyId = id + i, PolicyProductCode = "103740000" + i, PolicyProductGroupCode = PolicyProductGroupCode.IPA });
                context.Portfolios.Add(dossier);
            }
            context.SaveChanges();

            var cas = await kernel.Get<ISynchronizationProvider>().GetAllLocalCases();

            Assert.Equal(noms, Enumerable.Range(1, 5).Select(i => cas.Single(c => c.Description == tag + i).ProductCode));
        }
    }
}
