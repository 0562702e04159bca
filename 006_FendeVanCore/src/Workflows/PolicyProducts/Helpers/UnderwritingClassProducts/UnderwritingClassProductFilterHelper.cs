/*
 * Narrows lists of underwriting class products to those that fit one insured.
 * FilterByApplicableUnderwritingClasses either rebuilds the list from the classes the insured
 * qualifies for or, when there are none, keeps only entries whose identifier prefix matches the
 * insured's tobacco use. The three FilterByInsuredInformation variants share one pipeline: get the
 * insured's facts, work out a retained age, then chain age, table rating, gender, tobacco,
 * optional underwriting class and amount filters before materialising the list. They differ only
 * in where the insured comes from: an async database projection by id, a blocking one, or an
 * entity the caller already holds.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.UnderwritingClassProducts
{
    [Bind]
    public class UnderwritingClassProductFilterHelper : IUnderwritingClassProductFilterHelper
    {
        /// <summary>
        /// Used as a locator, so the age and underwriting class helpers are resolved at each call
        /// rather than injected here.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public UnderwritingClassProductFilterHelper(IFendeVanKernel fendeVanKernel, ICurrentInformationService currentInformationService, IFendeVanDbContextFactory dbContextFactory)
        {
            _fendeVanKernel = fendeVanKernel;
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
        }

        public async Task<List<UnderwritingClassProductInfo>> FilterByApplicableUnderwritingClasses(List<UnderwritingClassProductInfo> list, int insuredId, PolicyProduct innerPolicyProduct = null)
        {
            // A product passed in by the caller wins over the current one; its product code is
            // stamped on every entry rebuilt below.
            var policyProduct = innerPolicyProduct ?? _currentInformationService.GetPolicyProduct();
            var applicableUnderwritingClassesForInsured = await _fendeVanKernel.Get<IUnderwritingClassProductHelper>()
                .RetrieveApplicableUnderwritingClassesAsync(insuredId, CoverageType.Coverage, policyProduct);

            // When the insured has applicable classes, the caller's list is ignored entirely and
            // the result is built only from those classes.
            if (applicableUnderwritingClassesForInsured.Any())
            {
                var uwClasses = new List<UnderwritingClassProductInfo>();

                foreach (var applicableUnderwritingClass in applicableUnderwritingClassesForInsured)
                {
                    // Keeps the first occurrence of each identifier, so applicable classes
                    // yielding A, B, A give two entries, A then B; the empty list passes the first
                    // check.
                    if (uwClasses.All(underwritingClassProductInfo => underwritingClassProductInfo.UnderwritingClassProductIdentifier != applicableUnderwritingClass.UnderwritingClassProductIdentifier()))
                        uwClasses.Add(new UnderwritingClassProductInfo
                        {
                            PolicyProductCode = policyProduct.ProductCode,
                            UnderwritingClassProductIdentifier = applicableUnderwritingClass.UnderwritingClassProductIdentifier()
                        });
                }

                return uwClasses;
            }

            // If no insured row matches, FirstOrDefaultAsync returns false for the boolean column,
            // so the non-tobacco prefix is used.
            var tobaccoUse = await _dbContextFactory.Get().Insureds.Where(x => x.InsuredId == insuredId).Select(x => x.TobaccoUse).FirstOrDefaultAsync();
            // Example: a tobacco user keeps "S_PREF" and drops "NS_PREF"; identifiers with neither
            // prefix are always dropped.
            return list.Where(uwcpi => uwcpi.UnderwritingClassProductIdentifier.StartsWith(tobaccoUse ? "S_" : "NS_")).ToList();
        }

        public async Task<List<UnderwritingClassProduct>> FilterByInsuredInformationAsync(List<UnderwritingClassProduct> list, int insuredId, AgeCalculationMethod ageCalculationMethod, IssueAgeType issueAgeType = IssueAgeType.InsuredAge, decimal? amount = null, PolicyProduct innerPolicyProduct = null)
        {
            // The projection is dereferenced below without a null check, so insuredId must match
            // an existing insured.
            var insuredEntity = await _dbContextFactory.Get().Insureds
                .Where(x => x.InsuredId == insuredId).Select(x => new
                {
                    x.Participant.HasDateOfBirth,
                    x.Participant.DateOfBirth,
                    x.Participant.Age,
                    x.PermTableRating,
                    x.Participant.Gender,
                    x.TobaccoUse,
                    x.UwClass,
                    x.PolicyId,
                    PolicyEffectiveDate = x.Policy.EffectiveDate
                }).FirstOrDefaultAsync();

            // Wrapping the list as a queryable lets the filter extensions be chained; the chain is
            // only enumerated at ToList.
            var underwritingClasses = list.AsQueryable();

            // Joint age comes from the policy as a whole; otherwise the date of birth is used only
            // when flagged as present, with the stored age and policy effective date supplying the
            // rest.
            var retainedAge = issueAgeType == IssueAgeType.JointAge
                ? _fendeVanKernel.Get<IInsuredAgeHelper>().GetEffectiveIssueAge(insuredEntity.PolicyId)
                : InsuredExtension.RetainedAge(insuredEntity.HasDateOfBirth ? insuredEntity.DateOfBirth : null, insuredEntity.Age, insuredEntity.PolicyEffectiveDate, ageCalculationMethod);

            underwritingClasses = underwritingClasses.FilterByAge(retainedAge);
            underwritingClasses = underwritingClasses.FilterByPermTableRating(insuredEntity.PermTableRating);
            underwritingClasses = underwritingClasses.FilterByGender(insuredEntity.Gender);
            underwritingClasses = underwritingClasses.FilterByTobaccoPremiumBasis(insuredEntity.TobaccoUse);

            // Without an assigned underwriting class on the insured, this step is skipped and
            // classes are not narrowed by it.
            if (insuredEntity.UwClass.HasValue) underwritingClasses = underwritingClasses.FilterByUnderwritingClass(insuredEntity.UwClass.Value);

            // The amount is forwarded as given, including null.
            underwritingClasses = underwritingClasses.FilterByAmount(amount);

            return underwritingClasses.ToList();
        }

        public List<UnderwritingClassProduct> FilterByInsuredInformation(List<UnderwritingClassProduct> list, int insuredId, AgeCalculationMethod ageCalculationMethod, IssueAgeType issueAgeType = IssueAgeType.InsuredAge, decimal? amount = null, PolicyProduct innerPolicyProduct = null)
        {
            // Blocking twin of FilterByInsuredInformationAsync with the same projection, the same
            // existing-insured precondition and the same filter order.
            var insuredEntity = _dbContextFactory.Get().Insureds
                .Where(x => x.InsuredId == insuredId).Select(x => new
                {
                    x.Participant.HasDateOfBirth,
                    x.Participant.DateOfBirth,
                    x.Participant.Age,
                    x.PermTableRating,
                    x.Participant.Gender,
                    x.TobaccoUse,
                    x.UwClass,
                    x.PolicyId,
                    PolicyEffectiveDate = x.Policy.EffectiveDate
                }).FirstOrDefault();

            var underwritingClasses = list.AsQueryable();

            var retainedAge = issueAgeType == IssueAgeType.JointAge
                ? _fendeVanKernel.Get<IInsuredAgeHelper>().GetEffectiveIssueAge(insuredEntity.PolicyId)
                : InsuredExtension.RetainedAge(insuredEntity.HasDateOfBirth ? insuredEntity.DateOfBirth : null, insuredEntity.Age, insuredEntity.PolicyEffectiveDate, ageCalculationMethod);

            underwritingClasses = underwritingClasses.FilterByAge(retainedAge);
            underwritingClasses = underwritingClasses.FilterByPermTableRating(insuredEntity.PermTableRating);
            underwritingClasses = underwritingClasses.FilterByGender(insuredEntity.Gender);
            underwritingClasses = underwritingClasses.FilterByTobaccoPremiumBasis(insuredEntity.TobaccoUse);

            if (insuredEntity.UwClass.HasValue) underwritingClasses = underwritingClasses.FilterByUnderwritingClass(insuredEntity.UwClass.Value);

            underwritingClasses = underwritingClasses.FilterByAmount(amount);

            return underwritingClasses.ToList();
        }

        /// <summary>
        /// Skips the database query and reads from the given entity, so Policy and Participant must
        /// be reachable on it.
        /// </summary>
        public List<UnderwritingClassProduct> FilterByInsuredInformation(List<UnderwritingClassProduct> list, Models.Insured insuredEntity, AgeCalculationMethod ageCalculationMethod, IssueAgeType issueAgeType = IssueAgeType.InsuredAge, decimal? amount = null, PolicyProduct innerPolicyProduct = null)
        {
            var underwritingClasses = list.AsQueryable();
            // The joint-age helper receives the Policy object here instead of a policy id, and the
            // non-joint age comes from the entity's own RetainedAge extension.
            var retainedAge = issueAgeType == IssueAgeType.JointAge
                ? _fendeVanKernel.Get<IInsuredAgeHelper>().GetEffectiveIssueAge(insuredEntity.Policy)
                : insuredEntity.RetainedAge(ageCalculationMethod);

            underwritingClasses = underwritingClasses.FilterByAge(retainedAge);
            underwritingClasses = underwritingClasses.FilterByPermTableRating(insuredEntity.PermTableRating);
            // Gender is read through Participant, which has to be loaded or loadable on the passed
            // entity.
            underwritingClasses = underwritingClasses.FilterByGender(insuredEntity.Participant.Gender);
            underwritingClasses = underwritingClasses.FilterByTobaccoPremiumBasis(insuredEntity.TobaccoUse);

            if (insuredEntity.UwClass.HasValue) underwritingClasses = underwritingClasses.FilterByUnderwritingClass(insuredEntity.UwClass.Value);

            underwritingClasses = underwritingClasses.FilterByAmount(amount);

            return underwritingClasses.ToList();
        }
    }
}
