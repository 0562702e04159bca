/*
 * Holds two query projections that turn insured rows, or insured-to-coverage link rows, into
 * InsuredFilterObject with policy, insured, rating and role data. Both build the same shape, so
 * callers get matching objects whichever table they start from. The second projection reaches
 * every value through the link's Insured navigation. Because each method only calls Select on an
 * IQueryable, the projection becomes part of the SQL and runs when the caller materializes the
 * query.
 */
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.V2.PolicyProducts.Models;
using FendeVan.Core.Workflows.V2.Policies.Common;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Repositories.Insureds.Extensions
{
    public static class InsuredsRepositoryExtensions
    {
        /// <summary>
        /// Constraining the generic parameter to Insured lets a query typed as Insured, or as a
        /// type derived from it, use the projection directly.
        /// </summary>
        public static IQueryable<InsuredFilterObject> SelectInsuredFilterObjectFromInsuredEntity<T>(this IQueryable<T> insuredEntitiesQuery)
            where T : Insured
        {
            // Policy fields come through the Policy navigation, and age, birth date and gender
            // come through Participant, so the generated SQL joins those tables.
            // InsuredRoleCodeTypes is loaded as a nested list for each insured.
            return insuredEntitiesQuery.Select(x => new InsuredFilterObject
            {
                InsuredId = x.InsuredId,
                PolicyInformation = new PolicyInformation
                {
                    PolicyId = x.PolicyId,
                    PolicyProductCode = x.Policy.PolicyProductCode,
                    PolicyProductGroupCode = x.Policy.PolicyProductGroupCode,
                    IssueStateCode = x.Policy.IssueStateCode,
                    EffectiveDate = x.Policy.EffectiveDate,
                },
                InsuredInformation = new InsuredInformation
                {
                    Age = x.Participant.Age,
                    DateOfBirth = x.Participant.DateOfBirth,
                    HasDateOfBirth = x.Participant.HasDateOfBirth,
                    Gender = x.Participant.Gender,
                    TobaccoUse = x.TobaccoUse,
                    UwClass = x.UwClass
                },
                ClientRatingInformation = new ClientRatingInformation
                {
                    PermTableRating = x.PermTableRating
                },
                InsuredRoleCodeTypes = x.InsuredRoleCodeTypes.ToList()
            });
        }

        public static IQueryable<InsuredFilterObject> SelectInsuredFilterObjectFromInsuredCoverageEntity<T>(this IQueryable<T> insuredCoverageEntitiesQuery)
            where T : InsuredCoverage
        {
            // Mirrors the insured projection field for field. When adding a field to one
            // projection, add it to the other too, or lookups by coverage and by insured will
            // return differently filled objects.
            return insuredCoverageEntitiesQuery.Select(x => new InsuredFilterObject
            {
                InsuredId = x.InsuredId,
                PolicyInformation = new PolicyInformation
                {
                    PolicyId = x.Insured.PolicyId,
                    PolicyProductCode = x.Insured.Policy.PolicyProductCode,
                    PolicyProductGroupCode = x.Insured.Policy.PolicyProductGroupCode,
                    IssueStateCode = x.Insured.Policy.IssueStateCode,
                    EffectiveDate = x.Insured.Policy.EffectiveDate
                },
                InsuredInformation = new InsuredInformation
                {
                    Age = x.Insured.Participant.Age,
                    DateOfBirth = x.Insured.Participant.DateOfBirth,
                    HasDateOfBirth = x.Insured.Participant.HasDateOfBirth,
                    Gender = x.Insured.Participant.Gender,
                    TobaccoUse = x.Insured.TobaccoUse,
                    UwClass = x.Insured.UwClass
                },
                ClientRatingInformation = new ClientRatingInformation
                {
                    PermTableRating = x.Insured.PermTableRating
                },
                InsuredRoleCodeTypes = x.Insured.InsuredRoleCodeTypes.ToList()
            });
        }
    }
}
