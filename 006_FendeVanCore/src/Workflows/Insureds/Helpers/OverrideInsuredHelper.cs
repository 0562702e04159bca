/*
 * Overwrites an insured's participant details with client-supplied values and fills gaps from the
 * product's insured configuration. A birth date is taken directly or assembled from year, month
 * and day parts. With a birth date, the age is computed from it using the product's age
 * calculation type; without one, the client age or the configured age is used.
 */
using System;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Workflows.Portfolios.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Tools.Interfaces;

namespace FendeVan.Core.Workflows.Insureds.Helpers
{
    [Bind]
    public class OverrideInsuredHelper : IOverrideInsuredHelper
    {
        private readonly IDateTool _dateTool;

        public OverrideInsuredHelper(IDateTool dateTool)
        {
            _dateTool = dateTool;
        }

        public void Override(Insured insuredEntity, ClientInformation clientInformation, PolicyProduct policyProduct,
            PolicyProductConfiguration policyProductConfiguration)
        {
            // Any gender other than exactly "M" or "F", including null or lowercase values, is
            // replaced by the configured gender, and this also changes the client object itself.
            if (clientInformation.Gender != "M" && clientInformation.Gender != "F")
                clientInformation.Gender = policyProductConfiguration.InsuredConfiguration.Gender;

            var birthDate = default(DateTime?);

            // A full BirthDate takes precedence over the separate parts, which are used only if
            // they form a real calendar date.
            if (clientInformation.BirthDate.HasValue)
                birthDate = clientInformation.BirthDate;
            else if (IsValidDateComponents(clientInformation.YearOfBirth, clientInformation.MonthOfBirth,
                clientInformation.DayOfBirth))
                birthDate = new DateTime(clientInformation.YearOfBirth, clientInformation.MonthOfBirth,
                    clientInformation.DayOfBirth);

            // Age is set here only when there is no birth date; otherwise it is recomputed at the
            // end of the method.
            if (!birthDate.HasValue)
                insuredEntity.Participant.Age = clientInformation.Age ?? policyProductConfiguration.InsuredConfiguration.Age;

            insuredEntity.Participant.FirstName = clientInformation.FirstName;
            insuredEntity.Participant.LastName = clientInformation.LastName;
            insuredEntity.Participant.Gender = clientInformation.Gender;
            insuredEntity.Participant.DateOfBirth = birthDate;
            insuredEntity.Participant.HasDateOfBirth = birthDate != null;

            // A null Smoker leaves TobaccoUse unchanged.
            if (clientInformation.Smoker != null)
                insuredEntity.TobaccoUse = (bool) clientInformation.Smoker;

            if (!birthDate.HasValue) return;

            var ageCalculationMethod = AgeCalculationMethod.AgeOnPolicyInceptionDate;

            // If the type code fails to parse, TryParse sets ageCalculationMethod to
            // default(AgeCalculationMethod), not to the value assigned above.
            if (policyProduct.AgeCalculationType.Attributes.tc != null)
                Enum.TryParse(policyProduct.AgeCalculationType.Attributes.tc, out ageCalculationMethod);

            insuredEntity.Participant.Age =
                _dateTool.GetAge(ageCalculationMethod, birthDate.Value);
        }

        private bool IsValidDateComponents(int year, int month, int day)
        {
            // Ranges are checked before DaysInMonth, which throws for an out-of-range year or
            // month. For example, 2023-02-29 fails because February 2023 has 28 days.
            if (year < DateTime.MinValue.Year || year > DateTime.MaxValue.Year) return false;
            if (month < 1 || month > 12) return false;
            if (day < 1 || day > DateTime.DaysInMonth(year, month)) return false;
            return true;
        }
    }
}
