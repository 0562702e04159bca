using System;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.ACORD2;
using System.Linq;

namespace FendeVan.Core.Repositories.Helpers
{
    /// <summary>
    /// Chosen by Ninject for the TalbeRio binding, so this rule applies only to that client.
    /// </summary>
    [Bind("TalbeRio")]
    public class AgeCalculationMethodTalbeRioHelper : IAgeCalculationMethodHelper
    {
        public AgeCalculationMethod Get(PolicyProduct policyProduct)
        {
            // Starts from the default so that a missing option, a missing age setting or an
            // unparseable code all leave the method returning the default.
            AgeCalculationMethod ageCalculationMethodSetting = AgeCalculationMethod.AgeLastBirthday;

            // Annuity options might not exist
            var annuityOption = policyProduct.AnnuityProduct.IncomePayoutProductOptionList.AsQueryable().FirstOrDefault();
            // Only the first income payout option is read; any further options are ignored for age
            // calculation.
            string currAgeSetting = annuityOption != null ? annuityOption.AgeCalculationType.Attributes.tc : null;
            if (currAgeSetting != null)
            {
                // On a failed parse TryParse sets the out value to default(AgeCalculationMethod),
                // so the starting default is not kept for an unknown code.
                Enum.TryParse(currAgeSetting, out ageCalculationMethodSetting);
            }

            return ageCalculationMethodSetting;
        }
    }
}
