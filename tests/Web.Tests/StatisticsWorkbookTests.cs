using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Models.DatabaseContexts;
using Ninject;
using OfficeOpenXml;
using Xunit;
using IStatistiques = FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface.IStatistiques;

namespace Web.Tests
{
    public class StatisticsWorkbookTests
    {
        static readonly DateTime Creation = new DateTime(2001, 3, 15, 10, 0, 0);

        static ExcelPackage Produire(IStatistiques statistiques, DateTime debut, DateTime fin)
        {
            var reponse = statistiques.Produire(new ProduireStatistiquesRequete
            {
                DateDebut = debut,
                DateFin = fin,
                // Not the coverages sheet: its row limit is a setting, which a test that made a request
                // before leaves unread (Mono then reads the web's configuration).
                OngletsAProduire = ProduireStatistiquesRequete.Onglets.Sommaire | ProduireStatistiquesRequete.Onglets.Agents
            });
            Assert.True(reponse.EstSucces);
            return new ExcelPackage(new MemoryStream(reponse.Donnees));
        }

        /// <summary>
        /// The statistics workbook (the actuary's StatistiquesController): the site's kernel builds it
        /// from the statistics queries run on the database. The summary counts the saved illustrations
        /// of two representatives per platform and network; a period with nothing in it gives the
        /// agents sheet no row.
        /// </summary>
        [Fact]
        public void Kernel_produces_the_statistics_workbook_with_the_saved_illustrations_per_platform_and_network()
        {
            SiteCatalog.Make();
            HttpContext.Current = null;
            var (culture, cultureUI) = (Thread.CurrentThread.CurrentCulture, Thread.CurrentThread.CurrentUICulture);
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-CA");
            try
            {
                var kernel = NinjectWebCommon.GetKernel();
                var context = (FendeVanDbContext)kernel.Get<ICommonDbContext>();

                // Test data: networks 1 to 8 (the summary's columns) with their French names, then
                // representative A of network 1 with two saved illustrations, B of network 2 with one.
                for (int reseau = 1; reseau <= 8; reseau++)
                {
                    context.Database.ExecuteSqlCommand("IF NOT EXISTS (SELECT 1 FROM [dbo].[IEBT1006_Reseau] WHERE [IdReseau] = @p0) INSERT INTO [dbo].[IEBT1006_Reseau] ([CodeReseau]) VALUES (@p0)", reseau);
                    context.Database.ExecuteSqlCommand("IF NOT EXISTS (SELECT 1 FROM [dbo].[IEBT1007_ReseauNom] WHERE [IdReseau] = @p0 AND [CodeLangue] = @p1) INSERT INTO [dbo].[IEBT1007_ReseauNom] ([CodeLangue], [Nom], [IdReseau]) VALUES (@p1, @p2, @p0)", reseau, "fr", "Réseau " + reseau);
                }
                int id = 0;
                foreach (var (code, reseau, illustrations) in new[] { ("A", 1, 2), ("B", 2, 1) })
                {
                    context.Database.ExecuteSqlCommand("INSERT INTO [dbo].[tblAgent] ([Code], [FirstName], [LastName], [IsGuest], [CreatedDate], [ModifiedDate], [IdReseau], [Discriminator]) VALUES (@p0, @p0, @p0, @p1, @p2, @p2, @p3, @p4)", code, false, Creation, reseau, "IPAAgentEx");
                    context.Database.ExecuteSqlCommand("INSERT INTO [dbo].[tblBusinessCard] ([AgentId], [FirstName], [LastName], [DefaultCard], [Discriminator]) SELECT [AgentId], @p0, @p0, @p1, @p2 FROM [dbo].[tblAgent] WHERE [Code] = @p0", code, true, "IPABusinessCardEx");
                    for (int i = 0; i < illustrations; i++)
                    {
                        id++;
                        context.Database.ExecuteSqlCommand("INSERT INTO [Snapshot].[tblPortfolio] ([PortfolioId], [AgentId], [Status], [CreatedDate], [ModifiedDate], [StatutIllustration], [Discriminator]) SELECT @p0, [AgentId], @p1, @p2, @p2, @p1, @p3 FROM [dbo].[tblAgent] WHERE [Code] = @p4", id, 0, Creation, "IPAPortfolioEx", code);
                        context.Database.ExecuteSqlCommand("INSERT INTO [Snapshot].[tblPolicy] ([PolicyId], [PortfolioId], [PolicyProductCode], [PolicyProductType], [PolicyProductGroupCode], [CalcResultsAreUpToDate], [IsPremiumDiscountApproved], [QuickCompareEnabled], [OverridePolicyFee], [PolicyFeeAmount], [AllowBackdating], [InsuredsCounter], [CreatedDate], [ModifiedDate], [EstCotationSpeciale], [Discriminator], [IdReferenceAppariement]) VALUES (@p0, @p0, @p1, @p2, @p2, @p3, @p3, @p3, @p3, @p2, @p3, @p2, @p4, @p4, @p3, @p5, NULL)", id, "1037400001", 0, false, Creation, "IPAPolicyEx");
                    }
                }

                var statistiques = kernel.Get<IStatistiques>();
                using (var classeur = Produire(statistiques, new DateTime(2001, 3, 1), new DateTime(2001, 3, 31, 23, 59, 59)))
                {
                    var sommaire = classeur.Workbook.Worksheets[Labels.statistiques_rapport_excel_1];
                    var titre = string.Format(Labels.statistiques_illustrations_sauvegardees_plateforme, "1037400001");
                    int rangee = Enumerable.Range(1, sommaire.Dimension.End.Row).Single(r => titre.Equals(sommaire.Cells[r, 1].Value));
                    // Networks 1 and 2 are the first two columns after the titles.
                    Assert.Equal(new[] { 2, 1 }, new[] { sommaire.Cells[rangee, 2].Value, sommaire.Cells[rangee, 3].Value }.Select(Convert.ToInt32));
                }
                using (var classeur = Produire(statistiques, new DateTime(2001, 4, 1), new DateTime(2001, 4, 30, 23, 59, 59)))
                {
                    // The dates and the column titles only.
                    Assert.Equal(2, classeur.Workbook.Worksheets[Labels.statistiques_rapport_excel_3].Dimension.End.Row);
                }
            }
            finally
            {
                (Thread.CurrentThread.CurrentCulture, Thread.CurrentThread.CurrentUICulture) = (culture, cultureUI);
            }
        }
    }
}
