/*
 * Contract of shared helpers for building important-events XML. It adds an event to a parent
 * element, with the year as an int or a string. It offers range checks on coverage duration and
 * insured age, two maturity-age lookups for a coverage, and fillers for coverage and
 * optional-benefit expiry events.
 */
using System.Xml.Linq;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Reports.XmlGenerators.ImportantEvents.Helpers
{
    public interface IImportantEventsHelper : IScopedDependency
    {
        /// <summary>
        /// insuredId is nullable and defaults to null, so an event may be added without an insured.
        /// </summary>
        void AddImportantEvent(XElement importantEventsElement, string typeName, int year, int? insuredId = null);

        void AddImportantEvent(XElement importantEventsElement, string typeName, string years, int? insuredId = null);
        /// <summary>
        /// Takes min and max as plain ints; the bounds come from the caller.
        /// </summary>
        bool EarlyExpiryIsBetween(int coverageDuration, int min, int max);
        bool InsuredAgeIsBetween(int insuredAge, int minAge, int maxAge);
        int GetMaturityAgeForTermBenefit(Policy policy, Coverage coverage);
        int GetMaturityAge(Policy policy, Coverage coverage);

        /// <summary>
        /// withInsured defaults to true for coverage expiry events.
        /// </summary>
        void FillCoverageExpiry(Policy policy, XElement importantEventsElement, string shortNameSuffix, string nodeName,
            bool withInsured = true);

        /// <summary>
        /// The caller supplies the coverage product code and its expiry age.
        /// </summary>
        void FillOptionalBenefitExpiry(Policy policy, XElement importantEventsElement,
            CoverageProductCode coverageProductCode, string nodeName, int expiryAge, bool withInsured = true);

        void FillImportantEvent(Policy policy, XElement importantEventsElement, string importantEvent);
    }
}
