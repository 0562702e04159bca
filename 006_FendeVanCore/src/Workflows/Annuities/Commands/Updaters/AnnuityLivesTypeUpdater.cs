/*
 * Handles edits to AnnuityLivesType. It copies the new lives type from the annuity information
 * onto the entity. When the type becomes Joint and the annuity has no joint annuitant, it creates
 * an insured by copy and asks the caller to reload the annuity. In every case it marks the
 * policy's calculation results as out of date, using the caller's context so the save picks this
 * up.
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
using System.Reflection;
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
using FendeVan.Core.Workflows.Insureds.Commands.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;

namespace FendeVan.Core.Workflows.Annuities.Commands.Updaters
{
    [Bind(name: "AnnuityLivesType")]
    public class AnnuityLivesTypeUpdater : IAnnuityFieldUpdater
    {
        private readonly IAnnuityInsuredHelper _annuityInsuredHelper;
        private readonly IFendeVanKernel _fendeVanKernel;
        public AnnuityLivesTypeUpdater(IAnnuityInsuredHelper annuityInsuredHelper, IFendeVanKernel fendeVanKernel)
        {
            _annuityInsuredHelper = annuityInsuredHelper;
            _fendeVanKernel = fendeVanKernel;
        }

		public async Task<BaseUpdaterInformation> Update(UpdateAnnuityCommand command, Annuity annuityToUpdate, IFendeVanDbContext dbContext)
		{
			// The joint annuitant is looked up before the change, so null means the annuity
			// currently has no second life.
			var jointAnnuitant = _annuityInsuredHelper.GetJointAnnuitant(annuityToUpdate);
			var updaterInformation = new AnnuityUpdaterInformation();

			var value = command.AnnuityInformation.GetType().GetProperty(command.FieldName).GetValue(command.AnnuityInformation, null);
			// The property must hold an AnnuityLivesType value, or the cast throws.
			annuityToUpdate.AnnuityLivesType = (AnnuityLivesType)value;


			// A case with only one life (Single) was loaded and the user changed the annuity lives type to Joint
			if (command.FieldValue.Equals("Joint", System.StringComparison.InvariantCultureIgnoreCase) && jointAnnuitant == null)
			{
				// If no ICreateInsuredCommandHelper is bound, no insured is created, but the
				// reload flag is still set below.
				var createInsuredCommandHelper = _fendeVanKernel.TryGet<ICreateInsuredCommandHelper>();

				if (createInsuredCommandHelper != null)
				{
					// The Copy action with only policy and connection ids leaves the
					// create-insured helper to decide the new insured's details.
					var info = new CreateInsuredInformation
					{
						ActionType = CommandActionType.Copy,
						PolicyId = command.PolicyId,
						ConnectionId = command.ConnectionId
					};

					await createInsuredCommandHelper.CreateInsured(info);
				}

				// Forces UpdateAnnuity to query the annuity again so its InsuredAnnuities include
				// the newly created insured.
				updaterInformation.MustReloadAnnuity = true;
			}

			// The helper returns the policy, which is assigned back so the entity keeps the
			// returned instance.
			annuityToUpdate.Policy = await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(annuityToUpdate.Policy, false, dbContext);

			return updaterInformation;
		}
    }
}
