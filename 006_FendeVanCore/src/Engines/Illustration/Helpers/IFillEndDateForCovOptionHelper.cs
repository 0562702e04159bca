/*
 * Declares one void operation on an XElement that uses a Coverage, its product code, an optional
 * maturity age (null allowed), the policy issue date, an age calculation method and a parameter
 * name.
 */
using System;
using System.Xml.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Constants;
using CoverageProductCode = FendeVan.Core.Models.Constants.CoverageProductCode;

namespace FendeVan.Core.Engines.Illustration.Helpers
{
    public interface IFillEndDateForCovOptionHelper
    {
        void FillEndDateForCovOption(XElement element, Coverage coverageEntity, CoverageProductCode coverageProductCode, int? maturityAge, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod, string paramName);
    }
}
