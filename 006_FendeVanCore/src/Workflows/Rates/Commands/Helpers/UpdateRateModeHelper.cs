/*
 * Sets the interest rate mode on every rate of one type on a policy and recalculates each rate for
 * its new mode. The mode string is parsed into InterestRateMode, and the rates come from the
 * policy's loaded Rates collection; nothing is saved here.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Rates.Commands.Helpers
{
    [Bind]
    public class UpdateRateModeHelper : IUpdateRateModeHelper
    {
        private readonly ICalculateByRateModeHelper _calculateByRateModeHelper;
        
        public UpdateRateModeHelper(ICalculateByRateModeHelper calculateByRateModeHelper)
        {
            _calculateByRateModeHelper = calculateByRateModeHelper;
        }

        public async Task UpdateRateMode(Policy policy, InterestRateType interestRateType, string interestRateMode)
        {
            var rates = policy.Rates.Where(ir => ir.InterestRateType == interestRateType).ToList();
            
            var mode = GetValue(interestRateMode);
            
            foreach (var rate in rates)
            {
                rate.InterestRateMode = mode;
                _calculateByRateModeHelper.CalculateByRateMode(rate, policy);
            }
        }

        private InterestRateMode GetValue(string fieldValue)
        {
            if (Enum.TryParse(fieldValue, out InterestRateMode value))
            {
                return value;
            }

            // Any string that fails to parse, including null or empty, falls back to Year.
            // Enum.TryParse is case-sensitive here and also accepts numeric strings.
            return InterestRateMode.Year;
        }
    }
}
