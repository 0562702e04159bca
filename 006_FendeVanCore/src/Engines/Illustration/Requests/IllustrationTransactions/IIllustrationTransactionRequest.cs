/*
 * Two void methods fill illustration transactions into a request XDocument, one from coverage data
 * and one from policy data; both take the same policy, product, issue date and
 * AgeCalculationMethod.
 */
using System;
using System.Xml.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Illustration.Requests.IllustrationTransactions
{
    public interface IIllustrationTransactionRequest
    {
        void FillIllustrationTransactionsFromCoverage(XDocument request, Policy policyEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod);
        void FillIllustrationTransactionsFromPolicy(XDocument request, Policy policyEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod);
    }
}
