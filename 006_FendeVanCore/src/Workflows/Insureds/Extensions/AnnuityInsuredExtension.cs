using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Insureds.Extensions
{
    public static class AnnuityInsuredExtension
    {
        /// <summary>
        /// Method to evaluate is the actual insured is the reference annuitant of its annuity
        /// </summary>
        /// <param name="insuredEntity"></param>
        /// <returns></returns>
        public static bool IsReferenceAnnuitant(this Insured insuredEntity)
        {
            return IsReferenceAnnuitant(insuredEntity, AgeCalculationMethod.AgeLastBirthday);
        }

        /// <summary>
        /// Method to evaluate is the actual insured is the reference annuitant of its annuity
        /// </summary>
        /// <param name="insuredEntity"></param>
        /// <param name="ageCalculationMethod"></param>
        /// <returns></returns>
        public static bool IsReferenceAnnuitant(this Insured insuredEntity, AgeCalculationMethod ageCalculationMethod)
        {
            if (!insuredEntity.InsuredAnnuities.Any())
            {
                return false;
            }

            // Only the first linked annuity is used; an insured on several annuities is judged
            // against that one alone.
            var annuityEntity = insuredEntity.InsuredAnnuities.First().Annuity;

            // A lone annuitant is always the reference, whatever its type or age.
            if (annuityEntity.InsuredAnnuities.Count == 1)
            {
                return true;
            }

            // On a single-life annuity with several insureds, only the primary insured is the
            // reference.
            if (annuityEntity.AnnuityLivesType == AnnuityLivesType.Single)
            {
                return insuredEntity.InsuredType == InsuredType.Primary;
            }

            if (annuityEntity.AnnuityLivesType == AnnuityLivesType.Joint)
            {
                // Joint lives pick the youngest: stated age when there is no birth date, otherwise
                // the retained age at the policy effective date. Ties go to the primary insured.
                var referenceAnnuitant = annuityEntity.InsuredAnnuities
                    .Select(ia => ia.Insured)
                    .OrderBy(i => !i.Participant.HasDateOfBirth ? i.Participant.Age : i.RetainedAge(ageCalculationMethod))
                    .ThenBy(i => i.InsuredType == InsuredType.Primary ? 1 : 2)
                    .First();

                // Equals compares against the entity chosen above, so only one insured of the
                // annuity returns true.
                return insuredEntity.Equals(referenceAnnuitant);
            }

            // Any other lives type treats every insured as the reference.
            return true;
        }
    }
}
