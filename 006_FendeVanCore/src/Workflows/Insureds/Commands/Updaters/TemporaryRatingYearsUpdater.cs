/*
 * Handles the "TemporaryRatingYears" field of an insured update command. It copies the command's
 * value, converted by IUpdaterValueHelper.GetInt, into the insured's TempFlatExtraDuration and
 * adds the "Insured_TemporaryRatingDuration" notification rule. When SetCalcResultAreUpToDate is
 * true, which the constructor sets, it then marks the policy's calculation results as out of date.
 * Update is virtual, and the flag is protected so subclasses can change it.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers;

namespace FendeVan.Core.Workflows.Insureds.Commands.Updaters
{
    [Bind("TemporaryRatingYears")]
    public class TemporaryRatingYearsUpdater : IInsuredFieldUpdater
    {
        private readonly IUpdaterValueHelper _updaterValueHelper;
        private readonly IFendeVanKernel _fendeVanKernel;
        /// <summary>
        /// Protected and set in the constructor. When it is false, Update leaves the policy's
        /// calculation state alone.
        /// </summary>
        protected bool SetCalcResultAreUpToDate;
        public TemporaryRatingYearsUpdater(IUpdaterValueHelper updaterValueHelper, IFendeVanKernel fendeVanKernel)
        {
            _updaterValueHelper = updaterValueHelper;
            _fendeVanKernel = fendeVanKernel;
            SetCalcResultAreUpToDate = true;
        }

        public virtual async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, Insured insuredToUpdate, IFendeVanDbContext dbContext, InsuredUpdaterInformation insuredUpdaterInformation)
        {
            // The rule is added before the value is converted, so it is already in the set if
            // GetInt throws.
            insuredUpdaterInformation.NotificationRuleSet.Add("Insured_TemporaryRatingDuration");
            insuredToUpdate.TempFlatExtraDuration = _updaterValueHelper.GetInt(command.FieldValue);

            if (SetCalcResultAreUpToDate)
            {
                // The helper's return value replaces insuredToUpdate.Policy, so the insured holds
                // whatever policy instance the helper hands back.
                insuredToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(insuredToUpdate.Policy, false,
                    dbContext);
            }

            return insuredUpdaterInformation;
        }

        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            // The helper is resolved from the kernel on each call, not through the constructor.
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
