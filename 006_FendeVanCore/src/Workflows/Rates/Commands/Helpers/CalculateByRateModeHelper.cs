/*
 * Converts a rate's range between policy-year bounds and insured-age bounds by shifting them by
 * the policy's effective issue age. The range is chosen by the rate's own InterestRateMode. The
 * rate is edited in place and the same instance is returned.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    [Bind]
    public class CalculateByRateModeHelper: ICalculateByRateModeHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public CalculateByRateModeHelper(IFendeVanKernel fendeVanKernel)
        {
            this._fendeVanKernel = fendeVanKernel;
        }

        public Rate CalculateByRateMode(Rate rate, Policy policy)
        {
            // The issue age is the offset between the two scales and is computed before the mode
            // is checked.
            var age = this._fendeVanKernel.TryGet<IInsuredAgeHelper>().GetEffectiveIssueAge(policy);
            
            // With no mode set, the rate comes back unchanged.
            if (rate.InterestRateMode != null)
            {
                switch (rate.InterestRateMode)
                {
                    case InterestRateMode.Age:
                        // Year bounds become ages: issue age 40 with years 1–10 gives ages 41–50,
                        // and the year fields are then cleared.
                        rate.FromAge = rate.FromYear + age;
                        rate.ToAge = rate.ToYear + age;
                        rate.FromYear = null;
                        rate.ToYear = null;
                        break;
                    case InterestRateMode.Year:
                        var fromYear = rate.FromAge - age;
                        // Ages become years; a start age at or below the issue age is clamped to
                        // year 1, e.g. age 40 at issue age 40 gives 1.
                        rate.FromYear = fromYear > 1 ? fromYear : 1;
                        rate.ToYear = rate.ToAge - age;
                        rate.FromAge = null;
                        rate.ToAge = null;
                        break;
                }
            }

            
            return rate;
        }
    }
}
