/*
 * Runs post-calculation validation of a stored policy. A calc failure or a missing policy ends it
 * early with one error Message. Otherwise the validate-and-notify helper fills the shared
 * information object, a death benefit adjustment notification may be published, and the policy is
 * read again for its CalcResultsAreUpToDate flag. Validity is derived last from the validation
 * messages gathered by then.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Validation.Helpers.Information;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using ShortBus;

namespace FendeVan.Core.Workflows.Validation.Helpers
{
    [Bind]
    public class ValidatePolicyFromCalcHelper : IValidatePolicyFromCalcHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IValidateAndNotifyPolicyFromCalcHelper _validateAndNotifyPolicyFromCalcHelper;
        private readonly IMediator _mediator;

        public ValidatePolicyFromCalcHelper(IFendeVanDbContextFactory dbContextFactory,
            IValidateAndNotifyPolicyFromCalcHelper validateAndNotifyPolicyFromCalcHelper, IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _validateAndNotifyPolicyFromCalcHelper = validateAndNotifyPolicyFromCalcHelper;
            _mediator = mediator;
        }

        public async Task<ValidatePolicyFromCalcInformation> ValidatePolicy(int policyId, bool calcFailed,
            string connectionId = null)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Central);
            var validatePolicyInformation = new ValidatePolicyFromCalcInformation();
            // Early return: IsValid stays false and ValidationMessages stays empty.
            if (calcFailed)
            {
                validatePolicyInformation.Messages.Add(new Message("ValidateCaseFromCalc", MessageSeverity.Error,
                    "Calculation Engine failed when trying to validate case"));

                return validatePolicyInformation;
            }

            // Portfolio is loaded eagerly along with the policy.
            var policyEntity =
                await dbContext.Policies.Where(p => p.PolicyId == policyId).Include(p => p.Portfolio)
                    .FirstOrDefaultAsync();
            if (policyEntity == null)
            {
                validatePolicyInformation.Messages.Add(new Message("ValidateCaseFromCalc", MessageSeverity.Error,
                    "No policy found with current case"));
                return validatePolicyInformation;
            }

            // CalcFailed still holds its default false here, so ValidateAndNotify runs for every
            // policy that was found.
            if (!validatePolicyInformation.CalcFailed)
            {
                await _validateAndNotifyPolicyFromCalcHelper.ValidateAndNotify(policyEntity,
                    validatePolicyInformation);
            }

            // Only single-coverage policies with a non-blank connection id trigger the
            // notification; two coverages or a null connectionId skip it.
            if (policyEntity.Coverages.Count == 1 && !string.IsNullOrWhiteSpace(connectionId))
            {
                await _mediator.NotifyAsync(new CalcAdjustmentNotification
                {
                    PolicyId = policyEntity.PolicyId,
                    ConnectionId = connectionId,
                    CalcVariable = "TotalPolicyDeathBenefitArray",
                    SkipValidation = true
                });
            }
            // Reads the flag after validation and notification have run; FirstAsync throws if no
            // policy matches.
            var policy = await dbContext.Policies.FirstAsync(p => p.PolicyId == policyId);
            validatePolicyInformation.CalcResultsAreUpToDate = policy.CalcResultsAreUpToDate;
            // Only Error-type messages count, so warnings alone leave IsValid true.
            validatePolicyInformation.IsValid =
                !validatePolicyInformation.ValidationMessages.Any(
                    x => x.Type == Infrastructure.Types.Enums.ValidationMessageType.Error);
            return validatePolicyInformation;
        }
    }
}
