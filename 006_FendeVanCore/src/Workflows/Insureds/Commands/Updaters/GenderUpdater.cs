/*
 * Sets the insured participant's gender from a command value, mapping the accepted spellings to a
 * one-letter code. It then flags the policy's calculation results as stale unless
 * SetCalcResultAreUpToDate is turned off. No adjustment rules are run, and the information object
 * is returned unchanged.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Insureds.Commands.Updaters
{
    [Bind("Gender")]
    public class GenderUpdater : IInsuredFieldUpdater
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        protected bool SetCalcResultAreUpToDate;

        public GenderUpdater(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;

            SetCalcResultAreUpToDate = true;
        }

        public virtual async Task<InsuredUpdaterInformation> Update(UpdateInsuredCommand command, Insured insuredToUpdate,
            IFendeVanDbContext dbContext,
            InsuredUpdaterInformation insuredUpdaterInformation)
        {
            // GetValue throws before anything is assigned, so an unrecognised value leaves both
            // the gender and the policy flag untouched.
            insuredToUpdate.Participant.Gender = GetValue(command.FieldValue);

            if (SetCalcResultAreUpToDate)
            {
                insuredToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(insuredToUpdate.Policy, false, dbContext);
            }

            return insuredUpdaterInformation;
        }



        /// <summary>
        /// Case is ignored, so "MALE" and "male" both give "M" and "1" gives "F". Surrounding
        /// spaces are not trimmed, so " Male" throws, and a null value throws from the Equals call.
        /// </summary>
        private string GetValue(string fieldValue)
        {
            if (fieldValue.Equals("Male", StringComparison.InvariantCultureIgnoreCase) ||
                fieldValue.Equals("0", StringComparison.InvariantCultureIgnoreCase))
            {
                return "M";
            }
            if (fieldValue.Equals("Female", StringComparison.InvariantCultureIgnoreCase) ||
                fieldValue.Equals("1", StringComparison.InvariantCultureIgnoreCase))
            {
                return "F";
            }
            throw new Exception("Unable to parse Gender value.");
        }


        /// <summary>
        /// Resolves the helper from the kernel on each call and returns the policy it hands back.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
