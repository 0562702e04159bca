/*
 * Narrows a list of underwriting class products to those that fit one insured. It filters first by
 * issue age, then by permanent table rating, gender and tobacco use, and by underwriting class
 * when one is given. The age helper is resolved from the kernel by product group and product code.
 * Each step's timing is written to the debug log. Filter returns an empty list as soon as a step
 * leaves nothing, and IsApplicable reuses Filter to report whether any product survives.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.Insureds.Helpers.Information;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Common;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Tools.Interfaces;
using log4net;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Filters
{
    [Bind("Insured")]
    public class InsuredFilter : IUnderwritingClassProductFilter<UnderwritingClassProductInsuredRequest>
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IDateTool _dateTool;

        public InsuredFilter(IFendeVanKernel fendeVanKernel,
            IDateTool dateTool)
        {
            _fendeVanKernel = fendeVanKernel;
            _dateTool = dateTool;
        }

        /// <summary>
        /// An empty product list counts as applicable. Otherwise the answer is true only if the
        /// full filter chain keeps at least one product, so this costs as much as a call to Filter.
        /// </summary>
        public bool IsApplicable(IList<UnderwritingClassProduct> underwritingClassProducts, UnderwritingClassProductInsuredRequest request)
        {
            if (!underwritingClassProducts.Any())
            {
                return true;
            }

            var filteredUnderwritingClassProducts = Filter(underwritingClassProducts, request);
            return filteredUnderwritingClassProducts.Any();
        }

        public IList<UnderwritingClassProduct> Filter(IList<UnderwritingClassProduct> underwritingClassProducts, UnderwritingClassProductInsuredRequest request)
        {
            if (!underwritingClassProducts.Any())
            {
                // Empty input is returned as the same list instance, not a copy.
                return underwritingClassProducts;
            }

            var stopwatch = new System.Diagnostics.Stopwatch();

            stopwatch.Start();

            // Over an in-memory list, AsQueryable composes the filters lazily. Each later Any()
            // check and the final ToList() evaluate every filter applied up to that point.
            var queriableUnderwritingClassProduct = underwritingClassProducts.AsQueryable();

            var policyProductCode = request.PolicyInformation.PolicyProductCode;
            var policyProductGroupCode = request.PolicyInformation.PolicyProductGroupCode;
            // The helper is picked by product group, cast to int, and product code, so age rules
            // can differ by product. PolicyInformation must be non-null for this and for the rest
            // of the method.
            var insuredAgeHelper = _fendeVanKernel.Get<IInsuredAgeHelper>((int)policyProductGroupCode, policyProductCode);

            stopwatch.Stop();
            _log.DebugFormat("Get IInsuredAgeHelper - {0} ticks - {1} ms", stopwatch.ElapsedTicks, stopwatch.ElapsedMilliseconds);

            int age;

            // JointAge takes the issue age already tied to the policy, found by policy id, and
            // ignores the insured's own age fields.
            if (request.IssueAgeType == IssueAgeType.JointAge)
            {
                stopwatch.Restart();
                age = insuredAgeHelper.GetEffectiveIssueAge(request.PolicyInformation.PolicyId);
                stopwatch.Stop();
                _log.DebugFormat("Get GetEffectiveIssueAge (JointAge) - {0} ticks - {1} ms", stopwatch.ElapsedTicks, stopwatch.ElapsedMilliseconds);
            }
            else
            {
                stopwatch.Restart();
                // The retained age is derived from the insured's stated age or date of birth, the
                // policy effective date and the policy's age calculation method.
                age = insuredAgeHelper.GetRetainedAge(new InsuredRetainedAgeInformation
                {
                    AgeCalculationMethod = request.PolicyInformation.AgeCalculationMethod,
                    Age = request.InsuredInformation.Age,
                    HasDateOfBirth = request.InsuredInformation.HasDateOfBirth,
                    DateOfBirth = request.InsuredInformation.DateOfBirth,
                    EffectiveDate = request.PolicyInformation.EffectiveDate
                });
                stopwatch.Stop();
                _log.DebugFormat("Get GetRetainedAge - {0} ticks - {1} ms", stopwatch.ElapsedTicks, stopwatch.ElapsedMilliseconds);
            }

            stopwatch.Restart();
            // Age is filtered first, and the list is checked for emptiness before the other
            // criteria run.
            queriableUnderwritingClassProduct = queriableUnderwritingClassProduct.FilterByAge(age);
            stopwatch.Stop();
            _log.DebugFormat("FilterByAge - {0} ticks - {1} ms", stopwatch.ElapsedTicks, stopwatch.ElapsedMilliseconds);

            if (!queriableUnderwritingClassProduct.Any())
            {
                // A fresh empty list is returned, and the remaining filters are skipped.
                return new List<UnderwritingClassProduct>();
            }

            stopwatch.Restart();
            // ClientRatingInformation may be null, in which case a null rating is passed, and
            // FilterByPermTableRating decides how that is treated.
            queriableUnderwritingClassProduct = queriableUnderwritingClassProduct.FilterByPermTableRating(request.ClientRatingInformation?.PermTableRating);
            _log.DebugFormat("FilterByPermTableRating - {0} ticks - {1} ms", stopwatch.ElapsedTicks, stopwatch.ElapsedMilliseconds);
            if (!queriableUnderwritingClassProduct.Any())
            {
                return new List<UnderwritingClassProduct>();
            }

            stopwatch.Restart();
            // Unlike rating information, InsuredInformation is dereferenced directly here and must
            // be non-null.
            queriableUnderwritingClassProduct = queriableUnderwritingClassProduct.FilterByGender(request.InsuredInformation.Gender);
            _log.DebugFormat("FilterByGender - {0} ticks - {1} ms", stopwatch.ElapsedTicks, stopwatch.ElapsedMilliseconds);
            if (!queriableUnderwritingClassProduct.Any())
            {
                return new List<UnderwritingClassProduct>();
            }

            stopwatch.Restart();
            queriableUnderwritingClassProduct = queriableUnderwritingClassProduct.FilterByTobaccoPremiumBasis(request.InsuredInformation.TobaccoUse);
            _log.DebugFormat("FilterByTobaccoPremiumBasis - {0} ticks - {1} ms", stopwatch.ElapsedTicks, stopwatch.ElapsedMilliseconds);
            if (!queriableUnderwritingClassProduct.Any())
            {
                return new List<UnderwritingClassProduct>();
            }

            // Underwriting class is the only optional criterion. Without a value, products of
            // every class that passed the earlier steps are returned.
            if (request.InsuredInformation.UwClass.HasValue)
            {
                stopwatch.Restart();
                queriableUnderwritingClassProduct =
                    queriableUnderwritingClassProduct.FilterByUnderwritingClass(request.InsuredInformation.UwClass.Value);
                _log.DebugFormat("FilterByUnderwritingClass - {0} ticks - {1} ms", stopwatch.ElapsedTicks, stopwatch.ElapsedMilliseconds);
            }

            // Materializes the composed query into a new list.
            return queriableUnderwritingClassProduct.ToList();
        }

        /// <summary>
        /// A single static logger for the class, named after its declaring type, InsuredFilter.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
