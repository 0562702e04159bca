/*
 * Checks that a portfolio copied into the Local schema with no business card of its own is saved
 * with the card its agent has marked as default. The test builds the desktop kernel, migrates the
 * database and registers the AutoMapper maps. It then saves an agent with a default card, copies a
 * portfolio for that agent through the portfolio entity persistence, and reads the saved row back
 * by its name.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Infrastructure.AutoMapper;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Engines.Persistence.Factory;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Desktop.CoreNew.Providers.Databases;
using Ninject;
using Xunit;

namespace Desktop.Tests
{
    public class PortfolioPersistenceTests
    {
        /// <summary>
        /// The desktop's portfolio copy (PortfolioEntity) into the Local schema: a portfolio without
        /// a business card is saved with its agent's default card.
        /// </summary>
        [Fact]
        public async Task Portfolio_copied_to_the_local_schema_is_saved_with_the_agent_default_card()
        {
            var kernel = DesktopKernelTests.DesktopKernel();
            kernel.Get<IDatabaseProvider>().RunMigrations();
            // The maps as AppHelper.InitApp registers them.
            FendeVan.Core.Infrastructure.AutoMapper.AutoMapperConfiguration.Configure();
            IPAModelsMapper.Configure();
            var factory = kernel.Get<IFendeVanDbContextFactory>();
            // A new hex GUID tags the agent code, the card's last name and the portfolio name, so
            // the final Single finds only this run's row even when earlier runs left rows in the
            // same database.
            var tag = Guid.NewGuid().ToString("N");
            var card = new IPABusinessCardEx { Agent = new IPAAgentEx { IPA_ReseauId = 1, Code = tag, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now }, FirstName = "Marie", LastName = tag, DefaultCard = true };
            using (var context = factory.Get(SchemaName.Local))
            {
                context.BusinessCards.Add(card);
                // Saving the graph gives the card its AgentId and BusinessCardId, which the copy
                // and the final assertion then read.
                context.SaveChanges();
            }

            await kernel.Get<IPersistenceFactory>().GetInstance<IEntityPersistence<Portfolio>>()
                .CopyEntity(factory.Get(SchemaName.Local), SchemaName.Local, new IPAPortfolioEx { AgentId = card.AgentId, Name = tag });

            using (var context = factory.Get(SchemaName.Local))
            {
                // The portfolio is passed with only AgentId and Name, so a matching BusinessCardId
                // can only come from the agent's default card.
                Assert.Equal(card.BusinessCardId, context.Portfolios.AsNoTracking().Single(p => p.Name == tag).BusinessCardId);
            }
        }
    }
}
