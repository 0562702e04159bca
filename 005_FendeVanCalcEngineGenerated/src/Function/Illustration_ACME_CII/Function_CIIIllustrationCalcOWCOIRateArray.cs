/*
 * Builds a per-year owner waiver COI rate array for an illustration and stores its two component
 * arrays in the premiums collection. It reads the years to illustrate and the effective date from
 * the illustration input, and the trigger arrays and segment attributes from the segments
 * collection. Rate mapping values come from Function_CIIIllustrationGetSegmentsRules. Depending on
 * the owner waiver type it looks up one or two flat rates from the rate cache, spreads them over
 * the policy years within age limits, masks each by a product of trigger arrays, and sums the two
 * into the ref output. The string return value is fixed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    /// <summary>
    /// Holds no state of its own apart from the shared helper below; all inputs and outputs pass
    /// through the parameters of Execute.
    /// </summary>
    public static class Function_CIIIllustrationCalcOWCOIRateArray
    {
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first initialised, and shared
        /// by every call; every dictionary read, resize and collection write in Execute goes
        /// through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>  
        /// The function will be used to calculate OWB COI Rate Array  
        ///   
        /// TS4.1 Start     
        /// </summary>  
        /// <returns>ax</returns> 
        public static string Execute(
            IllustrationContext illusCtx,
            Dictionary<string, object> IllustrationInputDataCollection,
            Dictionary<string, object> SegmentsDataCollection,
            Dictionary<string, object> RolesDataCollection,
            Dictionary<string, object> PremiumsDataCollection,
            ref List<Double?> OWBCOIRateArray
        )
        {

            // Slots for the constant table assigned below; each is set once and not reassigned
            // afterwards.
            double ai; int aj; double ak; double al; int am; int an; double ao; string ap; string aq;
            bool ar; bool @as; string at; string au; int av; int aw; string ax; double ay; int az;

            string ba; string bb; string bc; string bd; string be; string bf; string bg; string bh;
            string bi; string bj; string bk; string bl; string bm; int bn; int bo; int bp; int bq;
            int br; int bs; int bt; int bu; int bv; int bw; double bx; double by; string bz; string ca;
            string cb; string cc; string cd; string ce; string cf; string cg; string ch; string ci;
            string cj; string ck; string cl; string cm; string cn; string co; string cp; string cq;
            string cr; string cs; string ct; string cu; string cv; string cw; string cx; string cy;
            double cz; double da; double db; double dc; double dd; double de; double df; double dg;
            int dh; int di; string dj; string dk; string dl; string dm; string dn; string @do;
            double dp; double dq;

            ax = "NA"; // TS4.1
            /* Constants */
            ai = Convert.ToDouble(999999999999);
            aj = Convert.ToInt32(1);
            ak = Convert.ToDouble(1);
            al = Convert.ToDouble(0);
            am = Convert.ToInt32(0);
            an = Convert.ToInt32(-1);
            ao = Convert.ToDouble(-1);
            ap = Convert.ToString("CHECKED");
            aq = Convert.ToString("UNCHECKED");
            ar = Convert.ToBoolean(true);
            @as = Convert.ToBoolean(false);
            at = Convert.ToString("01");
            au = Convert.ToString("00");
            av = Convert.ToInt32(1);
            aw = Convert.ToInt32(0);
            ay = Convert.ToDouble(3.141592);
            az = Convert.ToInt32(2);
            ba = Convert.ToString("01");
            bb = Convert.ToString("03");
            bc = Convert.ToString("01");
            bd = Convert.ToString("12");
            be = Convert.ToString("99");
            bf = Convert.ToString("01");
            bg = Convert.ToString("02");
            bh = Convert.ToString("03");
            bi = Convert.ToString("01");
            bj = Convert.ToString("03");
            bk = Convert.ToString("02");
            bl = Convert.ToString("04");
            bm = Convert.ToString("00");
            bn = Convert.ToInt32(100);
            bo = Convert.ToInt32(65);
            bp = Convert.ToInt32(60);
            bq = Convert.ToInt32(60);
            br = Convert.ToInt32(70);
            bs = Convert.ToInt32(70);
            bt = Convert.ToInt32(25);
            bu = Convert.ToInt32(17);
            bv = Convert.ToInt32(18);
            bw = Convert.ToInt32(16);
            bx = Convert.ToDouble(0.09);
            by = Convert.ToDouble(12);
            bz = Convert.ToString("37");
            ca = Convert.ToString("01");
            cb = Convert.ToString("35");
            cc = Convert.ToString("20");
            cd = Convert.ToString("07");
            ce = Convert.ToString("00");
            cf = Convert.ToString("01");
            cg = Convert.ToString("02");
            ch = Convert.ToString("00");
            ci = Convert.ToString("01");
            cj = Convert.ToString("02");
            ck = Convert.ToString("01");
            cl = Convert.ToString("02");
            cm = Convert.ToString("03");
            cn = Convert.ToString("04");
            co = Convert.ToString("04");
            cp = Convert.ToString("76");
            cq = Convert.ToString("77");
            cr = Convert.ToString("71");
            cs = Convert.ToString("69");
            ct = Convert.ToString("72");
            cu = Convert.ToString("01");
            cv = Convert.ToString("02");
            cw = Convert.ToString("03");
            cx = Convert.ToString("01");
            cy = Convert.ToString("02");
            cz = Convert.ToDouble(50000);
            da = Convert.ToDouble(50000);
            db = Convert.ToDouble(50000);
            dc = Convert.ToDouble(100000);
            dd = Convert.ToDouble(250000);
            de = Convert.ToDouble(500000);
            df = Convert.ToDouble(50000);
            dg = Convert.ToDouble(100000);
            dh = Convert.ToInt32(6);
            di = Convert.ToInt32(4);
            dj = Convert.ToString("SLF_CII_T10_LIFEPAY");
            dk = Convert.ToString("SLF_CII_T75_LIFEPAY");
            dl = Convert.ToString("SLF_CII_T100_LIFEPAY");
            dm = Convert.ToString("SLF_CII_T75_LIMPAY15");
            dn = Convert.ToString("SLF_CII_T100_LIMPAY10");
            @do = Convert.ToString("SLF_CII_T100_LIMPAY15");
            dp = Convert.ToDouble(-3);
            dq = Convert.ToDouble(-2);


            /* Global Variables */
            int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
            // Nullable; it is cast to DateTime only inside the rate lookups, so a missing date
            // throws InvalidOperationException there, and only when the owner waiver type matches
            // cu, cv or cw.
            DateTime? IllustrationPolicyEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
            // The zero-filled list is replaced on the next line by the list stored in the segments
            // collection; the cast throws if that entry holds another type, and a null entry stays
            // null.
            List<Int32?> BaseCOITriggerArray = new List<int?>(Convert.ToInt32(YearsToIllustrate)); BaseCOITriggerArray.AddRange(Enumerable.Repeat((Int32?)0, Convert.ToInt32(YearsToIllustrate))); // AX.2.2 Start      
            BaseCOITriggerArray = (List<Int32?>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseCOITriggerArrayKey");
            List<Int32?> OWB_D_COITriggerArray = new List<int?>(Convert.ToInt32(YearsToIllustrate)); OWB_D_COITriggerArray.AddRange(Enumerable.Repeat((Int32?)0, Convert.ToInt32(YearsToIllustrate)));
            OWB_D_COITriggerArray = (List<Int32?>)AsHelper.ItemAtIndex(SegmentsDataCollection, "OWB_D_COITriggerArrayKey");
            List<Int32?> OWB_DI_COITriggerArray = new List<int?>(Convert.ToInt32(YearsToIllustrate)); OWB_DI_COITriggerArray.AddRange(Enumerable.Repeat((Int32?)0, Convert.ToInt32(YearsToIllustrate)));
            OWB_DI_COITriggerArray = (List<Int32?>)AsHelper.ItemAtIndex(SegmentsDataCollection, "OWB_DI_COITriggerArrayKey");
            List<Int32?> OWB_D_COI_Multiplyer_IND_RateArray = new List<Int32?>();
            // Element-wise product of the D trigger and base trigger arrays, over the count
            // AsHelper.GetMinLength gives; lifted int multiplication makes a year null if either
            // input is null. For example triggers 1 and 1 give 1, while a 0 in either gives 0.
            AsHelper.Resize(ref OWB_D_COI_Multiplyer_IND_RateArray, AsHelper.GetMinLength(OWB_D_COITriggerArray, BaseCOITriggerArray));
            for (int OWB_D_COI_Multiplyer_IND_RateArrayCount = 0; OWB_D_COI_Multiplyer_IND_RateArrayCount < OWB_D_COI_Multiplyer_IND_RateArray.Count; OWB_D_COI_Multiplyer_IND_RateArrayCount++)
            {
                OWB_D_COI_Multiplyer_IND_RateArray[OWB_D_COI_Multiplyer_IND_RateArrayCount] = ((Int32?)OWB_D_COITriggerArray[OWB_D_COI_Multiplyer_IND_RateArrayCount] * (Int32?)BaseCOITriggerArray[OWB_D_COI_Multiplyer_IND_RateArrayCount]);
            }
            // TS25 Start
            List<Int32?> OWB_DI_COI_Multiplyer_IND_RateArray = new List<Int32?>();
            // Same product for the DI trigger array; it later masks the second rate component, as
            // the D product masks the first.
            AsHelper.Resize(ref OWB_DI_COI_Multiplyer_IND_RateArray, AsHelper.GetMinLength(OWB_DI_COITriggerArray, BaseCOITriggerArray));
            for (int OWB_DI_COI_Multiplyer_IND_RateArrayCount = 0; OWB_DI_COI_Multiplyer_IND_RateArrayCount < OWB_DI_COI_Multiplyer_IND_RateArray.Count; OWB_DI_COI_Multiplyer_IND_RateArrayCount++)
            {
                OWB_DI_COI_Multiplyer_IND_RateArray[OWB_DI_COI_Multiplyer_IND_RateArrayCount] = ((Int32?)OWB_DI_COITriggerArray[OWB_DI_COI_Multiplyer_IND_RateArrayCount] * (Int32?)BaseCOITriggerArray[OWB_DI_COI_Multiplyer_IND_RateArrayCount]);
            }
            // TS25 End
            /* Global Variables */

            /* Local Variables */
            String BaseSegmentShortName;
            Dictionary<string, object> SegmentsRulesOutput;
            String SelectRateFromMap;
            String BaseTypeFromMap;
            String COITypeFromMap;
            int BaseSegmentEffIssueAge;
            String OWBSegmentEffGender;
            String OWBSegmentEffTobaccoPremiumBasis;
            int OWBSegmentEffIssueAge;
            String OwnerWaiverType;
            String OWBRateDescription;
            double OWBCompCOIRate_1;
            double OWBCompCOIRate_2;
            int PolicyYear;
            int EffIssueAge;
            int WaiverIssue;
            List<Double?> COIRate_CV_1_OWB_IND_RateArray;
            List<Double?> COIRate_CV_2_OWB_ADB_RateArray;
            /* Local Variables */

            BaseSegmentShortName = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentShortNameKey"));
            // Segment rules for the base segment supply the RateType, BaseType and COIType
            // criteria used by every rate lookup below.
            SegmentsRulesOutput = Function_CIIIllustrationGetSegmentsRules.Execute(illusCtx, BaseSegmentShortName);
            SelectRateFromMap = Convert.ToString(AsHelper.ItemAtIndex(SegmentsRulesOutput, "SelectRateFromMap"));
            BaseTypeFromMap = Convert.ToString(AsHelper.ItemAtIndex(SegmentsRulesOutput, "BaseTypeFromMap"));
            COITypeFromMap = Convert.ToString(AsHelper.ItemAtIndex(SegmentsRulesOutput, "COITypeFromMap"));
            // Base issue age drives the first age test in the year loop; the OWB issue age,
            // gender, tobacco basis and rate description feed the rate lookups and the waiver age
            // limits.
            BaseSegmentEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffIssueAgeKey"));
            OWBSegmentEffGender = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "OWBSegmentEffGenderKey"));
            OWBSegmentEffTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "OWBSegmentEffTobaccoPremiumBasisKey"));
            OWBSegmentEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "OWBSegmentEffIssueAgeKey"));
            OwnerWaiverType = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "OwnerWaiverTypeKey"));
            OWBRateDescription = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "OWBRateDescriptionKey"));
            // Both components start at al (0); if OwnerWaiverType matches none of cu, cv or cw, no
            // lookup runs and every output year is 0.
            OWBCompCOIRate_1 = al;
            OWBCompCOIRate_2 = al;
            // For the cu type only the second component is looked up, with the tobacco criterion
            // set to cj instead of the segment's tobacco basis; the first component stays 0.
            if (OwnerWaiverType == cu) // AG.1 Start
            {
                // The request uses the policy effective date as both dates and is disposed when
                // the using block ends, after GetRate has read it.
                using (RateRequest rateReq = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(OWBRateDescription, (DateTime)IllustrationPolicyEffectiveDate, (DateTime)IllustrationPolicyEffectiveDate))
                {
                    rateReq.RateCriteria.SetCriteriaFromMapping("Gender", OWBSegmentEffGender);
                    rateReq.RateCriteria.SetCriteriaFromMapping("Tobacco", cj);
                    rateReq.RateCriteria.SetCriteriaFromMapping("BaseType", BaseTypeFromMap);
                    rateReq.RateCriteria.SetCriteriaFromMapping("COIType", COITypeFromMap);
                    rateReq.RateCriteria.SetCriteriaFromMapping("RateType", SelectRateFromMap);
                    rateReq.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", cu);
                    rateReq.RateCriteria.SetCriteriaFromMapping("IssueAge", OWBSegmentEffIssueAge);
                    OWBCompCOIRate_2 = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateReq);
                }
            }
            // For the cv type only the first component is looked up, with the segment's own
            // tobacco basis and waiver type cv; the second stays 0.
            if (OwnerWaiverType == cv) // AG.1 Start
            {
                using (RateRequest rateReq = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(OWBRateDescription, (DateTime)IllustrationPolicyEffectiveDate, (DateTime)IllustrationPolicyEffectiveDate))
                {
                    rateReq.RateCriteria.SetCriteriaFromMapping("Gender", OWBSegmentEffGender);
                    rateReq.RateCriteria.SetCriteriaFromMapping("Tobacco", OWBSegmentEffTobaccoPremiumBasis);
                    rateReq.RateCriteria.SetCriteriaFromMapping("BaseType", BaseTypeFromMap);
                    rateReq.RateCriteria.SetCriteriaFromMapping("COIType", COITypeFromMap);
                    rateReq.RateCriteria.SetCriteriaFromMapping("RateType", SelectRateFromMap);
                    rateReq.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", cv);
                    rateReq.RateCriteria.SetCriteriaFromMapping("IssueAge", OWBSegmentEffIssueAge);
                    OWBCompCOIRate_1 = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateReq);
                }
            }
            // The cw type fetches both components: the second with the same criteria as the cu
            // branch, including waiver type cu and tobacco cj, and the first with the segment's
            // tobacco basis and waiver type cw.
            if (OwnerWaiverType == cw) // AG.1 Start
            {
                using (RateRequest rateReq = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(OWBRateDescription, (DateTime)IllustrationPolicyEffectiveDate, (DateTime)IllustrationPolicyEffectiveDate))
                {
                    rateReq.RateCriteria.SetCriteriaFromMapping("Gender", OWBSegmentEffGender);
                    rateReq.RateCriteria.SetCriteriaFromMapping("Tobacco", cj);
                    rateReq.RateCriteria.SetCriteriaFromMapping("BaseType", BaseTypeFromMap);
                    rateReq.RateCriteria.SetCriteriaFromMapping("COIType", COITypeFromMap);
                    rateReq.RateCriteria.SetCriteriaFromMapping("RateType", SelectRateFromMap);
                    rateReq.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", cu);
                    rateReq.RateCriteria.SetCriteriaFromMapping("IssueAge", OWBSegmentEffIssueAge);
                    OWBCompCOIRate_2 = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateReq);
                }
                using (RateRequest rateReq = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(OWBRateDescription, (DateTime)IllustrationPolicyEffectiveDate, (DateTime)IllustrationPolicyEffectiveDate))
                {
                    rateReq.RateCriteria.SetCriteriaFromMapping("Gender", OWBSegmentEffGender);
                    rateReq.RateCriteria.SetCriteriaFromMapping("Tobacco", OWBSegmentEffTobaccoPremiumBasis);
                    rateReq.RateCriteria.SetCriteriaFromMapping("BaseType", BaseTypeFromMap);
                    rateReq.RateCriteria.SetCriteriaFromMapping("COIType", COITypeFromMap);
                    rateReq.RateCriteria.SetCriteriaFromMapping("RateType", SelectRateFromMap);
                    rateReq.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", cw);
                    rateReq.RateCriteria.SetCriteriaFromMapping("IssueAge", OWBSegmentEffIssueAge);
                    OWBCompCOIRate_1 = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateReq);
                }
            }
            // Component arrays and the output are zero-filled to YearsToIllustrate entries so the
            // loop can assign by index; years failing the age tests keep 0. Assigning
            // OWBCOIRateArray gives the caller a new list in place of the one passed in.
            COIRate_CV_1_OWB_IND_RateArray = new List<Double?>(Convert.ToInt32(YearsToIllustrate)); COIRate_CV_1_OWB_IND_RateArray.AddRange(Enumerable.Repeat((Double?)0, Convert.ToInt32(YearsToIllustrate))); // AG.1 Start
            COIRate_CV_2_OWB_ADB_RateArray = new List<Double?>(Convert.ToInt32(YearsToIllustrate)); COIRate_CV_2_OWB_ADB_RateArray.AddRange(Enumerable.Repeat((Double?)0, Convert.ToInt32(YearsToIllustrate)));
            OWBCOIRateArray = new List<Double?>(Convert.ToInt32(YearsToIllustrate)); OWBCOIRateArray.AddRange(Enumerable.Repeat((Double?)0, Convert.ToInt32(YearsToIllustrate)));
            // PolicyYear counts from 0, so year 0 uses the issue ages themselves.
            for (PolicyYear = 0; PolicyYear < YearsToIllustrate; PolicyYear++)
            {
                // Attained ages: the base insured's for the first test and the waiver insured's
                // for the component limits.
                EffIssueAge = ((Int32)PolicyYear + BaseSegmentEffIssueAge);
                WaiverIssue = ((Int32)PolicyYear + OWBSegmentEffIssueAge);
                // Rates apply when the base issue age is at least bv (18) or the attained base age
                // is still below bt (25). Example: base issue age 10 passes through policy year 14
                // (age 24) and fails from year 15 (age 25); base issue age 30 passes in every
                // year.
                if (((Int32)BaseSegmentEffIssueAge >= (Int32)bv || (Int32)EffIssueAge < (Int32)bt))
                {
                    // First component stops once the waiver attained age reaches br (70). Example:
                    // OWB issue age 45 gets it in years 0 through 24.
                    if ((Int32)WaiverIssue < (Int32)br)
                    {
                        COIRate_CV_1_OWB_IND_RateArray[Convert.ToInt32(PolicyYear)] = OWBCompCOIRate_1;
                    }
                    // Second component uses the lower limit bq (60), so with OWB issue age 45 it
                    // ends after year 14 while the first continues to year 24.
                    if ((Int32)WaiverIssue < (Int32)bq)
                    {
                        COIRate_CV_2_OWB_ADB_RateArray[Convert.ToInt32(PolicyYear)] = OWBCompCOIRate_2;
                    }
                }
            }
            // Masks the first component by the D product, over the count AsHelper.GetMinLength
            // gives for the two lists; a multiplier of 0 zeroes that year and a null makes it
            // null.
            AsHelper.Resize(ref COIRate_CV_1_OWB_IND_RateArray, AsHelper.GetMinLength(COIRate_CV_1_OWB_IND_RateArray, OWB_D_COI_Multiplyer_IND_RateArray));
            for (int COIRate_CV_1_OWB_IND_RateArrayCount = 0; COIRate_CV_1_OWB_IND_RateArrayCount < COIRate_CV_1_OWB_IND_RateArray.Count; COIRate_CV_1_OWB_IND_RateArrayCount++)
            {
                COIRate_CV_1_OWB_IND_RateArray[COIRate_CV_1_OWB_IND_RateArrayCount] = ((Double?)COIRate_CV_1_OWB_IND_RateArray[COIRate_CV_1_OWB_IND_RateArrayCount] * (Int32?)OWB_D_COI_Multiplyer_IND_RateArray[COIRate_CV_1_OWB_IND_RateArrayCount]);
            }
            // TS25 Start
            AsHelper.Resize(ref COIRate_CV_2_OWB_ADB_RateArray, AsHelper.GetMinLength(COIRate_CV_2_OWB_ADB_RateArray, OWB_DI_COI_Multiplyer_IND_RateArray));
            // Second component is masked the same way by the DI product.
            for (int COIRate_CV_2_OWB_ADB_RateArrayCount = 0; COIRate_CV_2_OWB_ADB_RateArrayCount < COIRate_CV_2_OWB_ADB_RateArray.Count; COIRate_CV_2_OWB_ADB_RateArrayCount++)
            {
                COIRate_CV_2_OWB_ADB_RateArray[COIRate_CV_2_OWB_ADB_RateArrayCount] = ((Double?)COIRate_CV_2_OWB_ADB_RateArray[COIRate_CV_2_OWB_ADB_RateArrayCount] * (Int32?)OWB_DI_COI_Multiplyer_IND_RateArray[COIRate_CV_2_OWB_ADB_RateArrayCount]);
            }
            // TS25 End
            AsHelper.Resize(ref OWBCOIRateArray, AsHelper.GetMinLength(COIRate_CV_1_OWB_IND_RateArray, COIRate_CV_2_OWB_ADB_RateArray));
            // Each output year is the sum of both masked components, over the count
            // AsHelper.GetMinLength gives; a null in either gives null. Example: 0.4 and 0.1 give
            // 0.5.
            for (int OWBCOIRateArrayCount = 0; OWBCOIRateArrayCount < OWBCOIRateArray.Count; OWBCOIRateArrayCount++)
            {
                OWBCOIRateArray[OWBCOIRateArrayCount] = ((Double?)COIRate_CV_1_OWB_IND_RateArray[OWBCOIRateArrayCount] + (Double?)COIRate_CV_2_OWB_ADB_RateArray[OWBCOIRateArrayCount]);
            }

            // Masked components are stored under their own keys, so callers can read each
            // alongside the total in OWBCOIRateArray.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "OWB_D_COIRateArrayKey", COIRate_CV_1_OWB_IND_RateArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "OWB_DI_COIRateArrayKey", COIRate_CV_2_OWB_ADB_RateArray);
            
            // ax still holds "NA" here; the results are the ref list and the two collection
            // entries.
            return ax; // TS4.1
        }
    }
}
