/*
 * Builds yearly owner waiver cost-of-insurance rate arrays for one segment and writes them into
 * PremiumsDataCollection. It reads the segment's gender, tobacco basis, issue age and short name
 * from SegmentsDataCollection under keys suffixed with SegmentGUID, and asks the segment rules for
 * the COI type. Depending on that type it looks up one or two flat rates from the rate cache for
 * the illustration effective date. A loop then spreads those rates over the illustration years,
 * subject to age cutoffs, and returns the same collection it was given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_WLIllustrationCalcOWBCOIRate
    {
        //members
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();   //# interface mapped in CalculationMapping.csv #//

        //member functions
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string SegmentGUID, Dictionary<string, object> PremiumsDataCollection, List<string> SegmentRolesGUIDArray, DateTime? IllustrationEffectiveDate, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> SegmentsDataCollection)
        {
            double Zero = 0;
            int Eighteen = 18;
            int TwentyFive = 25;
            int Sixty = 60;
            int Seventy = 70;
            // The DI lookups use this fixed tobacco code instead of the segment's own tobacco
            // basis.
            string DITobaccoStat = "02";
            string OWBTypeDI = "01";
            string OWBTypeD = "02";
            string OWBTypeDAndDI = "03";
            // Sets the length of all three output arrays and the number of loop passes.
            int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            string GenderKey = "EffGender_" + SegmentGUID;
            string Gender = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, GenderKey));
            string TobaccoKey = "EffTobaccoPremiumBasis_" + SegmentGUID;
            string TobaccoStat = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, TobaccoKey));
            string IssueAgeKey = "EffIssueAge_" + SegmentGUID;
            int IssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, IssueAgeKey));
            string SegmentShortNameKey = "SegmentShortName_" + SegmentGUID;
            string SegmentShortName = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentShortNameKey));
            // The rule lookups are keyed by the segment short name, and only COITypeFromMap is
            // read from the result.
            Dictionary<string,object> lookups = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);
            string RateDescription = String.Empty;
            string COIType = Convert.ToString(AsHelper.ItemAtIndex(lookups, "COITypeFromMap"));
            // Only the first base age is used; it feeds the under-18 eligibility test in the loop.
            List<int?> BaseAgeArray = (List<int?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseAgeArrayKey");
            int BaseAge = AsHelper.ToInt(AsHelper.ItemAtIndex((IList)BaseAgeArray, 0));
            // Both rates start at zero, so a COI type matching none of the three codes leaves
            // every array entry at zero.
            double OWBLifeRate = Zero;
            double OWBDILifeRate = Zero;
            RateDescription = "SLF_SSPPL_OWB";
            // Type "01" fetches only the DI rate, using the fixed DI tobacco code and waiver type
            // "01".
            if ( (COIType == OWBTypeDI) )
            {
                // Needs a non-null IllustrationEffectiveDate, because .Value throws
                // InvalidOperationException when it has no value; the same date is passed as both
                // request dates.
                using ( RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescription, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value) )
                {
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", DITobaccoStat);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", OWBTypeDI);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAge);
                    OWBDILifeRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
                }
            }
            // Type "02" fetches only the life rate, using the segment's tobacco basis and waiver
            // type "02".
            if ( (COIType == OWBTypeD) )
            {
                using ( RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescription, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value) )
                {
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", TobaccoStat);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", OWBTypeD);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAge);
                    OWBLifeRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
                }
            }
            // Type "03" makes two lookups: the DI rate exactly as for type "01", then a life rate
            // whose waiver type is "03" rather than "02".
            if ( (COIType == OWBTypeDAndDI) )
            {
                using ( RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescription, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value) )
                {
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", DITobaccoStat);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", OWBTypeDI);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAge);
                    OWBDILifeRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
                }
                using ( RateRequest rateRequest2 = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescription, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value) )
                {
                    rateRequest2.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
                    rateRequest2.RateCriteria.SetCriteriaFromMapping("Tobacco", TobaccoStat);
                    rateRequest2.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", OWBTypeDAndDI);
                    rateRequest2.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAge);
                    OWBLifeRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest2);
                }
            }
            // Each array is presized and filled with zeros, so years that fail the age tests below
            // keep a zero entry instead of a gap.
            List<Nullable<double>> OWB_D_COIRateArray = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrate));
            OWB_D_COIRateArray.AddRange(Enumerable.Repeat((new double?(0)), AsHelper.ToInt(YearsToIllustrate)));
            List<Nullable<double>> OWB_DI_COIRateArray = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrate));
            OWB_DI_COIRateArray.AddRange(Enumerable.Repeat((new double?(0)), AsHelper.ToInt(YearsToIllustrate)));
            List<Nullable<double>> OWBCOIRateArray = new List<Nullable<double>>(AsHelper.ToInt(YearsToIllustrate));
            OWBCOIRateArray.AddRange(Enumerable.Repeat((new double?(0)), AsHelper.ToInt(YearsToIllustrate)));
            int LifeCounter = 0;
            while ( (LifeCounter < YearsToIllustrate) )
            {
                int AttainedAge = (BaseAge + LifeCounter);
                int AttainedIssueAge = (IssueAge + LifeCounter);

                double OWBCOIRate = Zero;
                // A year qualifies if the base age is at least 18, or, for a younger base age,
                // while the attained age is under 25. For example, with BaseAge 10, year 14 gives
                // attained age 24 and is included, but year 15 gives 25 and stays zero.
                if ( ((BaseAge >= Eighteen) || (AttainedAge < TwentyFive)) )
                {
                    // The life part runs while issue age plus years elapsed is under 70, and the
                    // DI part while it is under 60. For example, with IssueAge 55, the life rate
                    // applies in years 0 to 14 and the DI rate in years 0 to 4.
                    if ( (AttainedIssueAge < Seventy) )
                    {
                        OWBCOIRate = (OWBCOIRate + OWBLifeRate);
                        OWB_D_COIRateArray[LifeCounter] = (new double?(OWBLifeRate));
                    }
                    if ( (AttainedIssueAge < Sixty) )
                    {
                        OWBCOIRate = (OWBCOIRate + OWBDILifeRate);
                        OWB_DI_COIRateArray[LifeCounter] = (new double?(OWBDILifeRate));
                    }
                }
                // Each year's total is the sum of whichever parts applied; it is zero when neither
                // did.
                OWBCOIRateArray[LifeCounter] = (new double?(OWBCOIRate));
                LifeCounter++;
            }
            // The three arrays are stored in the same collection that is returned, under fixed
            // keys.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "OWB_D_COIRateArrayKey", OWB_D_COIRateArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "OWB_DI_COIRateArrayKey", OWB_DI_COIRateArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "OWBCOIRateArrayKey", OWBCOIRateArray);
            return PremiumsDataCollection;
        }
    }
}
