/*
 * Product-specific variant of insured creation. It follows the default helper: reject a null
 * policy, build the insured from defaults or supplied values, add it to the context, clear the
 * calculation-results flag, and save once. In addition, it links the new insured to the policy's
 * annuity through an InsuredAnnuity row. When the policy already has insureds, it sets the
 * insured's type from the annuity plan type.
 */
using System.Linq;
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

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers.TalbeRio
{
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
                // Same HelperException as the default helper, so the command helper reports it as
                // a message.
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
            dbContext.Insureds.Add(insuredEntity);

            // First throws InvalidOperationException if no annuity matches the policy id. That
            // exception is not a HelperException, so the command helper does not catch it, and the
            // insured already added to the context stays unsaved.
            var annuity = policy.Annuities.First(c => c.PolicyId == policy.PolicyId);
            // The link uses the Insured navigation rather than an id, because the new insured has
            // no InsuredId until the save below.
            var insuredAnnuity = new InsuredAnnuity
            {
                AnnuityId = annuity.AnnuityId,
                Insured = insuredEntity
            };
            dbContext.InsuredAnnuities.Add(insuredAnnuity);

            // With a non-empty Insureds collection, RRSPToRRIF and RRIF plans make the new insured
            // a Spouse and any other plan type makes it Joint. An empty collection keeps the type
            // set when the insured was built.
            if (policy.Insureds.Any())
            {
                if (annuity.PlanType == AnnuityPlanType.RRSPToRRIF || annuity.PlanType == AnnuityPlanType.RRIF)
                {
                    insuredEntity.InsuredType = Models.Constants.InsuredType.Spouse;
                }
                else
                {
                    insuredEntity.InsuredType = Models.Constants.InsuredType.Joint;
                }
            }
            policy = await SetCalcResultsAreUpToDateAsync(policy, false, dbContext);
            // One save commits the insured, the annuity link and any flag change made through the
            // same context.
            await dbContext.SaveChangesAsync();

            return insuredEntity;
        }

        /// <summary>
        /// Unlike the default helper, this wrapper returns the policy that the flag helper returns.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate,
                 dbContext);
        }
    }
}
