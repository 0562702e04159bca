/*
 * Default creation helper for an insured. It rejects a missing policy, builds the insured from
 * configured defaults when no values are given or from the supplied values otherwise, and adds it
 * to the caller's context. It then marks the policy's calculation results as out of date and saves
 * once.
 */
using System;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    [Bind]
    public class CreateInsuredHelper : ICreateInsuredHelper
    {
        private readonly ICreateInsuredCommandHandlerHelper _createInsuredCommandHandlerHelper;
        private readonly IFendeVanKernel _fendeVanKernel;

        public CreateInsuredHelper(ICreateInsuredCommandHandlerHelper createInsuredCommandHandlerHelper, IFendeVanKernel fendeVanKernel)
        {
            _createInsuredCommandHandlerHelper = createInsuredCommandHandlerHelper;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<Insured> Create(Policy policy, IFendeVanDbContext dbContext, InsuredInformation insuredInformation)
        {
            if (policy == null)
            {
                // This exception type is caught by CreateInsuredCommandHelper and reported as a
                // response message.
                throw new HelperException(new Message("ErrorSavingInsuredEntity", MessageSeverity.Error, "NullPolicyProduct"));
            }

            Insured insuredEntity;
            if (insuredInformation == null)
            {
                insuredEntity = await _createInsuredCommandHandlerHelper.CreateInsuredWithDefaultValues(policy, true);
            }
            else
            {
                insuredEntity = _createInsuredCommandHandlerHelper.CreateInsuredWithValues(insuredInformation, policy);
            }
            // Only tracked here; it is persisted by the single SaveChangesAsync below.
            dbContext.Insureds.Add(insuredEntity);

            await SetCalcResultsAreUpToDateAsync(policy, false, dbContext);
            // Saving after the flag helper runs lets one save cover the new insured and any change
            // the helper made through the same context.
            await dbContext.SaveChangesAsync();

            return insuredEntity;
        }

        /// <summary>
        /// Resolves the flag helper from the kernel on each call and passes the caller's context
        /// through.
        /// </summary>
        private async Task SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate,
                 dbContext);
        }
    }
}
