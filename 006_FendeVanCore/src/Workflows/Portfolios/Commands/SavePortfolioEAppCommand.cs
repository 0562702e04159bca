/*
 * Copies a portfolio and its e-applications from the Common schema to the Snapshot schema.
 * PortfolioId takes precedence over EAppId: the portfolio is copied, then each of its link rows,
 * then each linked e-app. With only an EAppId, the portfolio comes from the first link row for
 * that e-app, and the portfolio, the e-app and its link rows are copied. With neither id set,
 * nothing happens. Portfolios go through the portfolio persistence service, links through the
 * PortfolioEApp entity persistence, and e-apps through SaveEAppCommand sent via the mediator.
 */
using ShortBus;
using FendeVan.Shared.EApp.Commands.SaveEApp;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Engines.Persistence.Factory;
using FendeVan.Core.Engines.Persistence.Requests;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using EntityFramework.Extensions;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Shared.Infrastructure;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class SavePortfolioEAppCommand : IAsyncRequest<SavePortfolioEAppCommandResponse>
    {
        public int? EAppId { get; set; }
        
        public int? PortfolioId { get; set; }
    }

    public class SavePortfolioEAppCommandResponse
    {
    }

    [Bind]
    public class SavePortfolioEAppCommandHandler : IAsyncRequestHandler<SavePortfolioEAppCommand, SavePortfolioEAppCommandResponse>
    {
        private readonly IMediator mediator;
        private readonly IPortfolioHelper _portfolioHelper;
        private readonly IPortfolioPersistence _portfolioPersistence;

        private readonly IPersistenceFactory _persistenceFactory;

        public SavePortfolioEAppCommandHandler(IMediator mediator, IPortfolioHelper portfolioHelper,
            IPortfolioPersistence portfolioPersistence, IPersistenceFactory persistenceFactory)
        {
            this.mediator = mediator;
            _portfolioHelper = portfolioHelper;
            _portfolioPersistence = portfolioPersistence;
            _persistenceFactory = persistenceFactory;
        }

        public async Task<SavePortfolioEAppCommandResponse> HandleAsync(SavePortfolioEAppCommand command)
        {
            if (command.PortfolioId.HasValue)
                return await PersistPortfolioEAppWithPortfolio(command.PortfolioId.Value);
            else if (command.EAppId.HasValue)
                return await PersistPortfolioEAppWithEApp(command.EAppId.Value);

            return new SavePortfolioEAppCommandResponse();
        }

        private async Task<SavePortfolioEAppCommandResponse> PersistPortfolioEAppWithEApp(int eAppId)
        {
            var sourceDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(SchemaName.Common);
            // AsNoTracking leaves these rows detached from the Common context, so clearing their
            // PolicyId later is not tracked as a change there.
            var commonPortfolioEApps = await sourceDbContext.PortfolioEApps
                   .AsNoTracking()
                   .Where(x => x.EAppId == eAppId).ToListAsync();

            // First throws when the e-app has no link rows, so the e-app must already be linked to
            // a portfolio.
            var portfolioId = commonPortfolioEApps.First().PortfolioId;

            // Copy order on this path is portfolio, e-app, then links. The portfolio path copies
            // links before e-apps.
            await PersistPorfolio(portfolioId);

            await PersistEApp(eAppId);

            //Make sure they belongs to the first policy of an application
            foreach (var commonPortfolioEApp in commonPortfolioEApps)
            {
                await PersistPortfolioEApp(commonPortfolioEApp);
            }

            return new SavePortfolioEAppCommandResponse();
        }

        private async Task<SavePortfolioEAppCommandResponse> PersistPortfolioEAppWithPortfolio(int portfolioId)
        {
            var sourceDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(SchemaName.Common);
            var commonPortfolioEApps = await sourceDbContext.PortfolioEApps
                   .AsNoTracking()
                   .Where(x => x.PortfolioId == portfolioId).ToListAsync();

            await PersistPorfolio(portfolioId);

            //Make sure they belongs to the first policy of an application
            foreach (var commonPortfolioEApp in commonPortfolioEApps)
            {
                await PersistPortfolioEApp(commonPortfolioEApp);
            }

            var distinctEApps = commonPortfolioEApps.Distinct();
            // Each link's e-app is copied by its EAppId after all the link rows have been copied.
            foreach (var distinctEApp in distinctEApps)
            {
                await PersistEApp(distinctEApp.EAppId);
            }

            return new SavePortfolioEAppCommandResponse();
        }

        private async Task PersistPorfolio(int portfolioId)
        {
            // The result is discarded. The portfolio is copied from Common to Snapshot with an
            // empty CaseName and ForceSameCaseName set, and IsSyncCase false.
            _ = await _portfolioPersistence.PersistPortfolio(new PersistPortfolioRequest()
            {
                PortfolioId = portfolioId,
                CaseName = string.Empty,
                ForceSameCaseName = true,
                SourceSchema = SchemaName.Common,
                DestinationSchema = SchemaName.Snapshot,
                IsSyncCase = false
            });
        }

        /// <summary>
        /// Copies one link row into Snapshot with its policy cleared. Then, if the portfolio has a
        /// policy in Common, that policy id is written to every link row of the portfolio in both
        /// schemas. If the portfolio has no policy, FirstOrDefaultAsync yields 0 and the links stay
        /// without a policy.
        /// </summary>
        private async Task PersistPortfolioEApp(PortfolioEApp commonPortfolioEApp)
        {
            //Copy portfolioEApp
            var snapshotDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(SchemaName.Snapshot);
            var commonDbContext = _portfolioHelper.GetFendeVanPortfolioDbContext(SchemaName.Common);
            var repository = _persistenceFactory.TryGetEntityPersistence<PortfolioEApp>();

            //There can only be 1 policyId on EAppId + PortfolioId
            var policyId = await commonDbContext.Policies.Where(x => x.PortfolioId == commonPortfolioEApp.PortfolioId)
                .Select(x => x.PolicyId).FirstOrDefaultAsync();

            // Both the id and the navigation are cleared so the copy does not carry the Common
            // policy. The id is restored afterwards by the bulk updates.
            commonPortfolioEApp.PolicyId = null;
            commonPortfolioEApp.Policy = null;
            await repository.CopyEntity(snapshotDbContext, SchemaName.Snapshot, commonPortfolioEApp);

            //Save policy id
            if (policyId != 0)
            {
                // UpdateAsync runs a set-based update in the database on all link rows of the
                // portfolio, not just this one, so it repeats for each row in the caller's loop.
                await commonDbContext.PortfolioEApps.Where(x => x.PortfolioId == commonPortfolioEApp.PortfolioId)
                    .UpdateAsync(x => new PortfolioEApp() { PolicyId = policyId });

                await snapshotDbContext.PortfolioEApps.Where(x => x.PortfolioId == commonPortfolioEApp.PortfolioId)
                    .UpdateAsync(x => new PortfolioEApp() { PolicyId = policyId });
            }
        }

        /// <summary>
        /// Sends SaveEAppCommand from Common to Snapshot with OpeningCase false. The result is not
        /// inspected.
        /// </summary>
        private async Task PersistEApp(int eAppId)
        {
            //Copy Eapp
            var saveEAppCommand = new SaveEAppCommand()
            {
                EAppId = eAppId,
                OpeningCase = false,
                SourceSchema = EAppSchemaName.Common,
                DestinationSchema = EAppSchemaName.Snapshot
            };
            await mediator.RequestAsync(saveEAppCommand);
        }
    }
}
