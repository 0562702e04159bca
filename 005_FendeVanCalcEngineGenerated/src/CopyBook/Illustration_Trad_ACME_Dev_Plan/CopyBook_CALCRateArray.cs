/*
 * Fills RateArray for one segment from the rate cache, choosing the kind of lookup by the
 * IntegerCriteria column of the segment's rate group. It first copies the segment's issue age,
 * attained age, duration and issue date into working fields and their text forms, because the rate
 * requests below read them. For IssueAge a single rate is fetched and repeated over
 * SegmentTotalDuration slots of a preset list of 85 zeros. For AttainedAge and Duration the cache
 * returns a whole array over an age or duration range, which replaces the preset list.
 * CALCRetrieveRateArray runs this once per rate period after setting the segment ages and
 * durations.
 */
using System.Collections.Generic;
using System.Linq;
using Ninject;
using Ninject.Parameters;
using FendeVan.CalcEngine.Generated.Util;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Rate;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_CALCRateArray : FendeVan.Engine.Library.Interface.ICopybook
    {
        public void Process(FendeVan.Engine.Library.IllustrationContext illusCtx, FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext genCtx)
        {
            IAsHelper helper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();

            genCtx.IssueAge = genCtx.SegmentIssueAge;
            // IssueAge was just copied from SegmentIssueAge, so this text holds the same value as
            // SegmentIssueAgeString; the Duration branch sends this one as its IssueAge criterion.
            genCtx.SegmentIssueAgeTxt = helper.ToText(genCtx.IssueAge);
            genCtx.AttainedAge = genCtx.SegmentAttainedAge;
            genCtx.MaximumAvailableIssueAge = helper.ToInt(0);
            genCtx.Duration = genCtx.SegmentDuration;
            // The policy dates are read by field name through the policy tool and converted to
            // DateTime.
            genCtx.PolicyCreationDate = helper.ConvertToDateTime(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "CreationDate"));
            genCtx.PolicyIssueDate = helper.ConvertToDateTime(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "IssueDate"));
            // This date is both the start and the end date of every rate request below. A null
            // SegmentIssueDate makes each .Value call there throw InvalidOperationException.
            genCtx.RatesEffectiveDate = genCtx.SegmentIssueDate;
            genCtx.SegmentIssueAgeString = helper.ToText(genCtx.SegmentIssueAge);
            genCtx.SegmentAttainedAgeString = helper.ToText(genCtx.SegmentAttainedAge);
            genCtx.SegmentDurationString = helper.ToText(genCtx.SegmentDuration);
            // The list starts as 85 zeros. Only the IssueAge branch writes into it; the other two
            // branches replace it outright, and an IntegerCriteria that matches none of the three
            // tests leaves the 85 zeros as the result.
            genCtx.RateArray = new List<double?>(helper.ToInt(85));
            genCtx.RateArray.AddRange(Enumerable.Repeat(0.00.ToDouble(), helper.ToInt(85)));
            // The rate group's IntegerCriteria picks the branch. The three tests below are
            // separate ifs on exact strings, so at most one of them can match.
            genCtx.IntegerCriteria = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectString(@"SELECT TOP 1 IntegerCriteria FROM AsRateGroup WHERE RateDescription = '[SegmentRateDescription]'", genCtx);
            // This branch passes the ages and duration as their text forms, while the AttainedAge
            // and Duration branches pass the numbers themselves.
            if (genCtx.IntegerCriteria == "IssueAge")
            {
                // The request is disposed when the using block ends, once the rate has been read.
                using (RateRequest rateRequest = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(genCtx.SegmentRateDescription, genCtx.RatesEffectiveDate.Value, genCtx.RatesEffectiveDate.Value))
                {
                    rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", genCtx.SegmentIssueAgeString);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("AttainedAge", genCtx.SegmentAttainedAgeString);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", genCtx.Smoke);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Risk", genCtx.Risk);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", genCtx.Gender);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Duration", genCtx.SegmentDurationString);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Band", genCtx.Band);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("MortalityAssumption", genCtx.MortalityAssumption);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("TermPeriod", genCtx.TermPeriod);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("GuaranteePeriod", genCtx.GuaranteePeriod);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("WaiverIndicator", genCtx.WaiverIndicator);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("ROPIndicator", genCtx.ROPIndicator);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("BenefitPeriod", genCtx.SegmentBenefitPeriod);
                    // GetRate returns one rate here, unlike the GetRateArray calls in the other
                    // branches.
                    genCtx.Rate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
                }
                // The loop counter lives on genCtx, so it keeps its final value after the loop.
                genCtx.AddIssueAgeRates_Indexer = 0;
                // Copies that one rate into the first SegmentTotalDuration slots. A total duration
                // above 85 extends the preset list with the same rate.
                for (; genCtx.AddIssueAgeRates_Indexer < genCtx.SegmentTotalDuration; genCtx.AddIssueAgeRates_Indexer++)
                {
                    genCtx.AddIssueAgeRatesLoopIndex = genCtx.AddIssueAgeRates_Indexer;
                    // With SegmentTotalDuration 20, slots 0 to 19 receive the rate and slots 20 to
                    // 84 stay zero. A zero or negative total duration skips the loop and leaves
                    // all zeros.
                    if (genCtx.AddIssueAgeRatesLoopIndex < genCtx.RateArray.Count)
                        genCtx.RateArray[genCtx.AddIssueAgeRatesLoopIndex] = genCtx.Rate;
                    else
                        genCtx.RateArray.Add(genCtx.Rate);
                }
            }
            // The attained-age lookup adds an InitialRenewal criterion that the other requests do
            // not send.
            if (genCtx.IntegerCriteria == "AttainedAge")
            {
                using (RateRequest rateRequest = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(genCtx.SegmentRateDescription, genCtx.RatesEffectiveDate.Value, genCtx.RatesEffectiveDate.Value))
                {
                    rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", genCtx.SegmentIssueAge);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("AttainedAge", genCtx.SegmentAttainedAge);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", genCtx.Smoke);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Risk", genCtx.Risk);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", genCtx.Gender);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Duration", genCtx.SegmentDuration);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Band", genCtx.Band);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("MortalityAssumption", genCtx.MortalityAssumption);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("TermPeriod", genCtx.TermPeriod);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("GuaranteePeriod", genCtx.GuaranteePeriod);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("WaiverIndicator", genCtx.WaiverIndicator);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("ROPIndicator", genCtx.ROPIndicator);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("BenefitPeriod", genCtx.SegmentBenefitPeriod);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("InitialRenewal", genCtx.InitialRenewal);
                    // The returned array covers attained age up to maturity age.
                    // CALCRetrieveRateArray sets maturity to attained age plus the final rate
                    // year, so attained age 45 with a final rate year of 20 asks for ages 45 to
                    // 65.
                    genCtx.RateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, genCtx.SegmentAttainedAge, genCtx.SegmentMaturityAge);
                }
            }
            // Duration-based groups read a second column, Criteria4, to choose between two request
            // shapes.
            if (genCtx.IntegerCriteria == "Duration")
            {
                genCtx.Criteria4 = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectString(@"SELECT TOP 1 Criteria4 FROM AsRateGroup WHERE RateDescription = '[SegmentRateDescription]'", genCtx);
                // This test and the one on Criteria4 != "IssueAge" below are exact opposites, so
                // exactly one of the two requests runs, including when Criteria4 is null.
                if (genCtx.Criteria4 == "IssueAge")
                {
                    // The end duration is one past the total; a total of 30 asks for durations up
                    // to 31.
                    genCtx.AdjustedSegmentTotalDuration = genCtx.SegmentTotalDuration + 1;
                    using (RateRequest rateRequest = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(genCtx.SegmentRateDescription, genCtx.RatesEffectiveDate.Value, genCtx.RatesEffectiveDate.Value))
                    {
                        // Issue age goes in as text here, while AttainedAge and Duration are
                        // passed as numbers.
                        rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", genCtx.SegmentIssueAgeTxt);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("AttainedAge", genCtx.SegmentAttainedAge);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", genCtx.Smoke);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Risk", genCtx.Risk);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", genCtx.Gender);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Duration", genCtx.SegmentDuration);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Band", genCtx.Band);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("MortalityAssumption", genCtx.MortalityAssumption);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("TermPeriod", genCtx.TermPeriod);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("GuaranteePeriod", genCtx.GuaranteePeriod);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("WaiverIndicator", genCtx.WaiverIndicator);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("ROPIndicator", genCtx.ROPIndicator);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("BenefitPeriod", genCtx.SegmentBenefitPeriod);
                        // The range runs from the segment's current duration to the adjusted end.
                        genCtx.RateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, genCtx.SegmentDuration, genCtx.AdjustedSegmentTotalDuration);
                    }
                }
                if (genCtx.Criteria4 != "IssueAge")
                {
                    using (RateRequest rateRequest = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(genCtx.SegmentRateDescription, genCtx.RatesEffectiveDate.Value, genCtx.RatesEffectiveDate.Value))
                    {
                        rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", genCtx.SegmentIssueAge);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("AttainedAge", genCtx.SegmentAttainedAge);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", genCtx.Smoke);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Risk", genCtx.Risk);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", genCtx.Gender);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Duration", genCtx.SegmentDuration);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Band", genCtx.Band);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("MortalityAssumption", genCtx.MortalityAssumption);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("TermPeriod", genCtx.TermPeriod);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("GuaranteePeriod", genCtx.GuaranteePeriod);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("WaiverIndicator", genCtx.WaiverIndicator);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("ROPIndicator", genCtx.ROPIndicator);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("BenefitPeriod", genCtx.SegmentBenefitPeriod);
                        // Only this request adds the coverage short code and extra type as
                        // criteria, and its range ends at SegmentTotalDuration without the +1.
                        rateRequest.RateCriteria.SetCriteriaFromMapping("CovType", genCtx.SegmentShortCode);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("ExtraType", genCtx.ExtraType);
                        genCtx.RateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, genCtx.SegmentDuration, genCtx.SegmentTotalDuration);
                    }
                }
            }
        }
    }
}
