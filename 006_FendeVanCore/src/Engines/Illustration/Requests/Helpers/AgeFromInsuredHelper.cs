/*
 * Works out issue ages for the insureds on a policy. The single-insured method ages the
 * participant's date of birth against the current time through the date tool and the date-time
 * helper, and falls back to the stored age when there is no date of birth. The list methods run it
 * once per insured coverage to take a maximum or a minimum. The illustration method combines a
 * minimum over single-life coverages with a maximum over the rest. Zero doubles as the result when
 * there are no insureds.
 */
namespace FendeVan.Core.Engines.Illustration.Requests.Helpers
{
    using System.Collections.Generic;
    using System.Linq;

    using FendeVan.Core.Models;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Infrastructure.Helpers;
    using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Tools.Interfaces;

    /// <summary>
    /// Illustration age from insured helper
    /// </summary>
    [BindAttribute]
    public class AgeFromInsuredHelper : IAgeFromInsuredHelper
    {
        /// <summary>
        /// Both dependencies are used only in RetrieveIssueAgeFromInsured, to compute an age from a
        /// date of birth.
        /// </summary>
        private readonly IDateTool _dateTool;
        private readonly IDateTimeHelper _dateTimeHelper;

        public AgeFromInsuredHelper(IDateTool dateTool, IDateTimeHelper dateTimeHelper)
        {
            this._dateTool = dateTool;
            this._dateTimeHelper = dateTimeHelper;
        }

        /// <summary>
        /// Retrive issueAge from single insured.
        /// </summary>
        /// <param name="insuredEntity">The Insured entity</param>
        /// <param name="ageCalculationMethod">The age calculation method</param>
        /// <returns>issueAge</returns>
        public int RetrieveIssueAgeFromInsured(Insured insuredEntity, AgeCalculationMethod ageCalculationMethod)
        {
            var issueAge = 0;
            if (insuredEntity.Participant.HasDateOfBirth)
            {
                // The age runs from the date of birth to the value returned by GetNow(false),
                // using the given calculation method.
                issueAge = _dateTool.GetAge(ageCalculationMethod, insuredEntity.Participant.DateOfBirth.Value, this._dateTimeHelper.GetNow(false));
            }
            else
            {
                issueAge = insuredEntity.Participant.Age.Value;
            }
            return issueAge;
        }

        /// <summary>
        /// Retrive maximum issueAge from Insureds.
        /// </summary>
        /// <param name="insuredCoverages">The Insured Coverage entity</param>
        /// <param name="ageCalculationMethod">The age calculation method</param>
        /// <returns>issueAge</returns>
        public int RetrieveIssueAgeFromInsureds(IEnumerable<InsuredCoverage> insuredCoverages, AgeCalculationMethod ageCalculationMethod)
        {
            // Because the maximum starts at 0, an empty sequence returns 0, and only ages above 0
            // can replace it.
            int maximumIssueAge = 0;
            foreach (var item in insuredCoverages)
            {
                var issueAge = this.RetrieveIssueAgeFromInsured(item.Insured, ageCalculationMethod);
                if (maximumIssueAge < issueAge)
                {
                    maximumIssueAge = issueAge;
                }
            }

            return maximumIssueAge;
        }

        /// <summary>
        /// Retrive minimum issueAge from Insureds.
        /// </summary>
        /// <param name="insuredCoverages">The Insured Coverage entity</param>
        /// <param name="ageCalculationMethod">The age calculation method</param>
        /// <returns>issueAge</returns>
        public int RetrieveMinIssueAgeFromInsureds(IEnumerable<InsuredCoverage> insuredCoverages, AgeCalculationMethod ageCalculationMethod)
        {
            // Null marks that no insured has been seen yet, so the first age seeds the minimum; an
            // empty sequence falls through to 0 at the end.
            int? minimumIssueAge = null;
            foreach (var item in insuredCoverages)
            {
                var issueAge = this.RetrieveIssueAgeFromInsured(item.Insured, ageCalculationMethod);

                if (minimumIssueAge == null || minimumIssueAge > issueAge)
                {
                    minimumIssueAge = issueAge;
                }
            }

            return minimumIssueAge ?? 0;
        }

        /// <summary>
        /// Retrieve age from Insured for illustration policy
        /// </summary>
        /// <param name="coverages">The coverages of the policy</param>
        /// <param name="ageCalculationMethod">The age calculation method</param>
        /// <returns>The issue age</returns>
        public int RetrieveIssueAgeFromInsuredsForIllustration(List<Coverage> coverages, AgeCalculationMethod ageCalculationMethod)
        {
            // Example: single-life insureds aged 40 and 35 give 35 here, and other coverages with
            // insureds aged 50 and 60 give 60 below, so the final branch returns 35, the lower of
            // the two.
            var issueAgeForSingle = RetrieveMinIssueAgeFromInsureds(coverages.Where(ic => ic.CoverageLivesType == CoverageLivesType.Single).SelectMany(c => c.InsuredCoverages), ageCalculationMethod);

            var issueAgeForOther = RetrieveIssueAgeFromInsureds(coverages.Where(ic => ic.CoverageLivesType != CoverageLivesType.Single).SelectMany(c => c.InsuredCoverages), ageCalculationMethod);

            // Zero is read as no insureds in that group, so a group that yields 0 is ignored and
            // the other group's age is returned alone.
            if (issueAgeForSingle == 0 && issueAgeForOther == 0)
            {
                return 0;
            }
            else if (issueAgeForSingle == 0)
            {
                return issueAgeForOther;
            }
            else if (issueAgeForOther == 0)
            {
                return issueAgeForSingle;
            }
            else
            {
                // When both groups have an age the smaller one wins; on a tie both values are the
                // same.
                if (issueAgeForSingle >= issueAgeForOther)
                {
                    return issueAgeForOther;
                }
                else
                {
                    return issueAgeForSingle;
                }
            }
        }
    }
}
