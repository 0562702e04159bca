/*
 * Splits the building of an illustration request XDocument into Fill methods, one for each part
 * such as policy, product, parties, agent, relations, holding, coverages, cov options and rates,
 * fed from Portfolio, Policy, PolicyProduct and Agent models. Most of them receive the issue date
 * and AgeCalculationMethod as arguments. Every Fill method returns void and receives the XDocument
 * or XElement it works on. IRequest, declared alongside, is a separate async entry point that
 * returns an XDocument from a BuildRequestInformation.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using FendeVan.Core.Engines.Illustration.Requests.IllustrationTransactions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Illustration.Requests
{
    /// <summary>
    /// Because this interface inherits IIllustrationTransactionRequest, any implementer must also
    /// provide the two FillIllustrationTransactions methods.
    /// </summary>
    public interface IBaseRequest : IIllustrationTransactionRequest
    {
        void FillTxLifeRequest(XDocument request, Portfolio portfolioEntity, Policy policyEntity);
        void FillIllustrationRequest(XDocument request, Policy policyEntity, DateTime policyIssueDate, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod);
        void FillPolicy(XDocument request, Portfolio portfolioEntity, Policy policyEntity, DateTime policyIssueDate, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod);
        void FillPolicyProduct(XDocument request, PolicyProduct policyProduct);
        void FillParties(XDocument request, Policy policyEntity, AgeCalculationMethod ageCalculationMethod);
        void FillAgentInfo(XDocument request, Agent agentEntity);
        /// <summary>
        /// Synchronous int counterpart of ITxLifeCoverageHelper.GetCoverageDuration, which takes
        /// the same three parameters but returns Task&lt;int&gt;.
        /// </summary>
        int GetCoverageDuration(Coverage coverageEntity, PolicyProduct policyProduct, AgeCalculationMethod ageCalculationMethod);
        DateTime GetTermDateForCoverage(Coverage coverageEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod);
        /// <summary>
        /// These four signatures match IAgeFromInsuredHelper member for member, so an
        /// implementation can forward to it without converting any arguments.
        /// </summary>
        int RetrieveIssueAgeFromInsured(Insured insuredEntity, AgeCalculationMethod ageCalculationMethod);
        int RetrieveIssueAgeFromInsureds(IEnumerable<InsuredCoverage> insuredCoverages, AgeCalculationMethod ageCalculationMethod);
        int RetrieveMinIssueAgeFromInsureds(IEnumerable<InsuredCoverage> insuredCoverages, AgeCalculationMethod ageCalculationMethod);
        int RetrieveIssueAgeFromInsuredsForIllustration(List<Coverage> coverages, AgeCalculationMethod ageCalculationMethod);
        void FillRelations(XDocument request, Policy policyEntity);
        void FillCoverages(XDocument request, Policy policyEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod);
        /// <summary>
        /// Works on a single coverage XElement, unlike FillCoverages, which takes the whole
        /// document.
        /// </summary>
        void FillCoverage(XElement coverageElement, Coverage coverageEntity, CoverageProduct coverageProduct, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod);
        void FillLifeParticipants(XElement coverageElement, Coverage coverageEntity, AgeCalculationMethod ageCalculationMethod);
        void FillDefaultRequestBasis(XDocument request);
        void FillHolding(XDocument request, Policy policyEntity);
        void FillCovOptions(XDocument request, Policy policyEntity, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod);
        void FillTermDateForCovOption(XElement coverageElement, Coverage coverageEntity, CovOptionProduct covOptionProduct, PolicyProduct policyProduct, DateTime policyIssueDate, AgeCalculationMethod ageCalculationMethod, string paramName);
        /// <summary>
        /// scenarioNumber is optional and defaults to 1; rate is typed with the full name
        /// FendeVan.Core.Models.Rate.
        /// </summary>
        void FillRate(DateTime policyIssueDate, DateTime policyMaturityDate, int policyIssueAge, FendeVan.Core.Models.Rate rate, string scenarioGuid, XElement illustrationRequestElement, int scenarioNumber = 1);
    }

    public interface IRequest
    {
        System.Threading.Tasks.Task<XDocument> BuildRequestAsync(Common.BuildRequestInformation buildRequestInformation);
    }
}
