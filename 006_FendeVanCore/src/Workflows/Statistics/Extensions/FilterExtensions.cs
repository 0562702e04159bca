/*
 * Provides composable query filters for product, date range and role on coverage, insured and
 * usage-metric queries used by statistics. Each method only adds Where clauses to the IQueryable,
 * so the filtering runs with the rest of the query when it is enumerated. Coverage and insured
 * rows are filtered through their policy and its portfolio, while usage metrics are filtered on
 * their own columns. A null argument disables the product and date filters. The role filter is
 * disabled by "HO" for coverages and insureds but by null for usage metrics.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models;
using System;
using System.Linq;

namespace FendeVan.Core.Workflows.Statistics.Extensions
{
    public static class FilterExtensions
    {
        /// <summary>
        /// A null productCode keeps every coverage; otherwise the policy's product code must match
        /// exactly.
        /// </summary>
        public static IQueryable<Coverage> FilterOutByProduct(this IQueryable<Coverage> coverages, string productCode)
        {
            return coverages.Where(c => productCode == null || c.Policy.PolicyProductCode == productCode);
        }

        /// <summary>
        /// Both bounds are inclusive and checked against the portfolio's ModifiedDate; a null bound
        /// leaves that side open.
        /// </summary>
        public static IQueryable<Coverage> FilterOutByDate(this IQueryable<Coverage> coverages, DateTime? fromDate, DateTime? toDate)
        {
            return coverages
                .Where(c => fromDate == null || c.Policy.Portfolio.ModifiedDate >= fromDate)
                .Where(c => toDate == null || c.Policy.Portfolio.ModifiedDate <= toDate);
        }

        /// <summary>
        /// With "HO" every row passes; any other value keeps rows whose portfolio agent has at
        /// least one role with exactly that name.
        /// </summary>
        public static IQueryable<Coverage> FilterOutByRole(this IQueryable<Coverage> coverages, string role)
        {
            return coverages.Where(c => role == "HO" || c.Policy.Portfolio.Agent.AgentRoles.Any(r => r.Role.Name == role));
        }

        public static IQueryable<Insured> FilterOutByProduct(this IQueryable<Insured> insureds, string productCode)
        {
            return insureds.Where(c => productCode == null || c.Policy.PolicyProductCode == productCode);
        }

        public static IQueryable<Insured> FilterOutByDate(this IQueryable<Insured> insureds, DateTime? fromDate, DateTime? toDate)
        {
            return insureds
                .Where(c => fromDate == null || c.Policy.Portfolio.ModifiedDate >= fromDate)
                .Where(c => toDate == null || c.Policy.Portfolio.ModifiedDate <= toDate);
        }

        public static IQueryable<Insured> FilterOutByRole(this IQueryable<Insured> insureds, string role)
        {
            return insureds.Where(c => role == "HO" || c.Policy.Portfolio.Agent.AgentRoles.Any(r => r.Role.Name == role));
        }

        /// <summary>
        /// Usage metrics carry their own ProductCode, so no navigation through a policy is needed.
        /// </summary>
        public static IQueryable<UsageMetric> FilterOutByProduct(this IQueryable<UsageMetric> metrics, string productCode)
        {
            return metrics.Where(c => productCode == null || c.ProductCode == productCode);
        }

        /// <summary>
        /// Filters on the metric's own Date, inclusive at both ends.
        /// </summary>
        public static IQueryable<UsageMetric> FilterOutByDate(this IQueryable<UsageMetric> metrics, DateTime? fromDate, DateTime? toDate)
        {
            return metrics
                .Where(c => fromDate == null || c.Date >= fromDate)
                .Where(c => toDate == null || c.Date <= toDate);
        }

        /// <summary>
        /// Unlike the other role filters, null disables this one, and the match is a substring test
        /// on AgentRole, so "HO" is filtered like any other value.
        /// </summary>
        public static IQueryable<UsageMetric> FilterOutByRole(this IQueryable<UsageMetric> metrics, string role)
        {
            return metrics.Where(r => role == null || r.AgentRole.Contains(role));
        }
    }
}
