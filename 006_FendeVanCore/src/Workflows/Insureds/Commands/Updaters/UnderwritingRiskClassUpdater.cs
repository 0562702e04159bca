/*
 * Handles the "UnderwritingRiskClass" field of an insured update command. It extracts an
 * underwriting class product from the command's string value, parses it into UnderwritingClassType
 * and stores it as the insured's UwClass. It then marks the policy's calculation results as out of
 * date when SetCalcResultAreUpToDate is true, which the constructor sets. A null field value
 * returns at once, with no change and no stale flag.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Insureds.Commands.Updaters
{
    [Bind("UnderwritingRiskClass")]
    public class UnderwritingRiskClassUpdater : IInsuredFieldUpdater
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        protected bool SetCalcResultAreUpToDate;
        public UnderwritingRiskClassUpdater(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
            SetCalcResultAreUpToDate = true;
        }

        public async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, Insured insuredToUpdate, IFendeVanDbContext dbContext, InsuredUpdaterInformation insuredUpdaterInformation)
        {
            string updaterValueHelperValue = command.FieldValue;
            if (updaterValueHelperValue == null)
            {
                // A null value leaves UwClass as it was and skips marking the policy stale, unlike
                // a value the extractor cannot read.
                return insuredUpdaterInformation;
            }

            // When the extractor returns null, UwClass is left unchanged but the policy is still
            // marked out of date below.
            var underwritingClassProductId = updaterValueHelperValue.ExtractUnderwritingClassProductFromIdentifier();

            if (underwritingClassProductId != null)
            {
                // Enum.Parse accepts either a member name or a numeric string. Text that matches
                // neither throws ArgumentException, while a number with no defined member still
                // parses.
                insuredToUpdate.UwClass = (UnderwritingClassType?)Enum.Parse(typeof (UnderwritingClassType),
                    underwritingClassProductId.ToString());
            }

            if (SetCalcResultAreUpToDate)
            {
                // The helper's returned policy replaces the insured's Policy reference, as in the
                // other insured field updaters.
                insuredToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(insuredToUpdate.Policy, false,
                    dbContext);
            }

            return insuredUpdaterInformation;
        }

        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
