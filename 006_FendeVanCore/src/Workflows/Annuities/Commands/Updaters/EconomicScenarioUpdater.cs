/*
 * Handles edits to EconomicScenarioType. It copies both the scenario type and the fixed rate from
 * the annuity information onto the entity, then marks the policy's calculation results as out of
 * date within the caller's context. It never requests a reload and returns default updater
 * information.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Infrastructure.Types.Enums;
using Newtonsoft.Json;
using ShortBus;
using FendeVan.Core.Workflows.Agents.Queries;
using log4net;
using System.Web;
using System.Web.Security;
using System;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Agents.Commands.Helpers;
using FendeVan.Core.Workflows.Agents.Commands;
using FendeVan.Core.Workflows.Annuities.Commands.Updaters;
using FendeVan.Core.Workflows.Annuities.Commands.Information;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Shared.Workflows.Common.Information;
using AutoMapper;
using FendeVan.Core.Workflows.Annuities.Helpers;
using System.Data.Entity;
using FendeVan.Core.Workflows.Withdrawals.Queries;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Annuities.Commands.Updaters
{
    [Bind(name: "EconomicScenarioType")]
    public class EconomicScenarioUpdater : IAnnuityFieldUpdater
    {
        private readonly IFendeVanKernel _fendeVanKernel;
    public EconomicScenarioUpdater(IFendeVanKernel fendeVanKernel)
        {
			_fendeVanKernel = fendeVanKernel;
        }

		public async Task<BaseUpdaterInformation> Update(UpdateAnnuityCommand command, Annuity annuityToUpdate, IFendeVanDbContext dbContext)
		{
			// FixedRate is copied on every scenario change even if the client did not alter it, so
			// the two always reflect the same submitted information.
			annuityToUpdate.EconomicScenarioType = command.AnnuityInformation.EconomicScenarioType;
            annuityToUpdate.FixedRate = command.AnnuityInformation.FixedRate;
			// Calculation results become stale because the scenario feeds the calculation. The
			// save happens later in UpdateAnnuity.
			annuityToUpdate.Policy = await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(annuityToUpdate.Policy, false, dbContext);
			return new AnnuityUpdaterInformation();
		}
    }
}
