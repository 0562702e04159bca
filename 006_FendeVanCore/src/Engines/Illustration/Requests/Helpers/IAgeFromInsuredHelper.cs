/*
 * Four ways to get an int issue age, each under a given AgeCalculationMethod: from one Insured,
 * from a sequence of InsuredCoverage, as the minimum over such a sequence, or from a List of
 * Coverage.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Engines.Illustration.Requests.Helpers
{
    public interface IAgeFromInsuredHelper
    {
        int RetrieveIssueAgeFromInsured(Insured insuredEntity, AgeCalculationMethod ageCalculationMethod);
        int RetrieveIssueAgeFromInsureds(IEnumerable<InsuredCoverage> insuredCoverages, AgeCalculationMethod ageCalculationMethod);
        int RetrieveMinIssueAgeFromInsureds(IEnumerable<InsuredCoverage> insuredCoverages, AgeCalculationMethod ageCalculationMethod);
        int RetrieveIssueAgeFromInsuredsForIllustration(List<Coverage> coverages, AgeCalculationMethod ageCalculationMethod);
    }
}
