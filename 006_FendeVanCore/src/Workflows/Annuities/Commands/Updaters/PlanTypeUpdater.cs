/*
 * Handles edits to PlanType. It adjusts the joint annuitant's insured type to suit the new plan
 * and removes a RRIF-map recurring withdrawal for non-registered and TFSA plans. It then writes
 * the plan type through the EF change tracker and marks the policy's calculation results as stale.
 * Insured and transaction changes go through separate mediator commands, each awaited in turn
 * before the plan type itself is set.
 */
using System.Collections.Generic;
using System.Linq;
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
using FendeVan.Core.Workflows.Transactions.Commands;
using FendeVan.Core.Workflows.Insureds.Commands;

namespace FendeVan.Core.Workflows.Annuities.Commands.Updaters
{
    [Bind(name: "PlanType")]
    public class PlanTypeUpdater : IAnnuityFieldUpdater
    {
        private readonly IAnnuityInsuredHelper _annuityInsuredHelper;
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;
        public PlanTypeUpdater(IAnnuityInsuredHelper annuityInsuredHelper, IMediator mediator, IFendeVanKernel fendeVanKernel)
        {
            _annuityInsuredHelper = annuityInsuredHelper;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
        }

		public async Task<BaseUpdaterInformation> Update(UpdateAnnuityCommand command, Annuity annuityToUpdate, IFendeVanDbContext dbContext)
		{
            // FieldValue is parsed as an enum name or numeric string, for example "TFSA" becomes
            // AnnuityPlanType.TFSA. An unknown value throws before anything is changed.
            var currentPlanType = (AnnuityPlanType) Enum.Parse(typeof(AnnuityPlanType), command.FieldValue);
            var jointAnnuitant = _annuityInsuredHelper.GetJointAnnuitant(annuityToUpdate);

            if (jointAnnuitant != null)
            {
                // For non-registered and TFSA plans, the second life is a Joint insured that is
                // not based on spouse age. Every other plan type makes it a Spouse.
                if (currentPlanType == AnnuityPlanType.NonRegistered || currentPlanType == AnnuityPlanType.TFSA)
                {
                    jointAnnuitant.InsuredType = InsuredType.Joint;
                    jointAnnuitant.BasedOnSpouseAge = false;

                    // bool.ToString sends "False" as the field value for BasedOnSpouseAge.
                    await _mediator.RequestAsync(new UpdateInsuredCommand
                            { ConnectionId = command.ConnectionId, InsuredId = jointAnnuitant.InsuredId, PolicyId = command.PolicyId, FieldName = "BasedOnSpouseAge", FieldValue = jointAnnuitant.BasedOnSpouseAge.ToString() });

                }
                else
                {
                    jointAnnuitant.InsuredType = InsuredType.Spouse;
                }
                // The insured type is sent as its numeric value in "D" format, so the insured
                // update receives a digit string rather than the enum name.
                await _mediator.RequestAsync(new UpdateInsuredCommand
                    { ConnectionId = command.ConnectionId, InsuredId = jointAnnuitant.InsuredId, PolicyId = command.PolicyId, FieldName = "InsuredType", FieldValue = ((int)jointAnnuitant.InsuredType).ToString("D") });

            }


            if (currentPlanType == AnnuityPlanType.NonRegistered || currentPlanType == AnnuityPlanType.TFSA)
            {
                // Only the first recurring withdrawal with the RRIFMap subtype is found and
                // deleted. If there is none, nothing happens.
                var transaction =
                    annuityToUpdate.Transactions.FirstOrDefault(
                        c => c.TransactionType == TransactionType.RecurringWithdrawal
                             && c.SubType == TransactionSubType.RRIFMap);

                if (transaction != null)
                {
                    await _mediator.RequestAsync(new DeleteTransactionsCommand
                        {
                            TransactionIdList = new List<int> {transaction.CaseTransactionId}
                        });
                }
            }

            var value = command.AnnuityInformation.GetType().GetProperty(command.FieldName).GetValue(command.AnnuityInformation, null);

			// Setting CurrentValue through the entry marks the property as modified in the
			// tracker. FieldName must therefore name a mapped Annuity property.
			dbContext.Entry(annuityToUpdate).Property(command.FieldName).CurrentValue = value;
			// The plan type change invalidates calculations, so CalcResultsAreUpToDate is set to
			// false before the caller saves.
			annuityToUpdate.Policy = await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(annuityToUpdate.Policy, false, dbContext);

			return new AnnuityUpdaterInformation();
		}
    }
}
