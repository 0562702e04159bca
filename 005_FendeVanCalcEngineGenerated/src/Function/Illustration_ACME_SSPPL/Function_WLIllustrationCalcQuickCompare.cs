/*
 * Computes quick-compare annual and monthly premium arrays for up to four alternative plan slots
 * and stores them in the premiums dictionary that the caller passes in. Execute first sums the
 * rider premium arrays already in that dictionary into one yearly rider total. For each named slot
 * it then prices the base segment through the band, segment-rule, COI-trigger, rating-factor and
 * COI-rate functions, and adds an ROPD rate from the rate cache. TDB, OWB and ROPD premiums are
 * then layered on a scale built from the running total. The dictionary is both the only source of
 * the base-life, rider and rate inputs and the place where the QC1 to QC4 results are written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    /// <summary>
    /// Holds no state of its own apart from the shared helper below, so each call depends only on
    /// its arguments and the dictionary it is given.
    /// </summary>
    public static class Function_WLIllustrationCalcQuickCompare
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the type is first used, then shared by every
        /// call. Every conversion, dictionary read, resize, rounding and truncation in Execute goes
        /// through this one instance.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Reads its inputs from PremiumsDataCollection, updates that same dictionary and returns
        /// it. Only the SELDEVEX_SSPPL product fills comparison slots. For any other product short
        /// name, only JointRatingPercentKey is written back.
        /// </summary>
        public static Dictionary<string, object> Execute(
            IllustrationContext illusCtx,
            string PolicyGUID,
            DateTime? IllustrationEffectiveDate,
            Dictionary<string, object> PremiumsDataCollection)
        {
            // Local Variable Declarations 

            Int32 cintONE;
            Double cdecZERO;
            Int32 cintZERO;
            String cstrNA;
            Double cdecXIVPercent;
            String cstrProductCode;
            String cstrPLANCODEWL;
            String cstrBackupShortName;
            String cstrSSPPLPLANCODE;
            // Number of quick-compare slots to process. It is 4 for SELDEVEX_SSPPL and stays 0
            // otherwise, including the explicit SELDEVEX_PAR case, and 0 skips both slot passes
            // below.
            Int32 cint_SspplIndex = 0;
            Double cdecJntRatingPercent;
            Int32 cintROPDTrigger;
            Int32 cintLoopIdx;
            Int32 cint_YearIndex;
            Int32 cintLoopToIdx;
            // Short name of the slot being processed. The output blocks at the end of each slot
            // test it again, so it must keep the value read at the top of that slot's iteration.
            String cstrSegmentCode = string.Empty;
            object cSegment;
            String cstrProductCodeCL;
            Double cdecSegmentAmountCL;
            // Band, COI type, issue age, tobacco and gender are declared outside the loops. They
            // are set by a product 04 segment and later read by the product 71 branch, and they
            // keep their values across segments and slots. Until a product 04 segment has been
            // seen in this call they hold these empty or zero starting values.
            String cstrClassCodeCL = string.Empty;
            Dictionary<string, object> cdictSegmentsRules;
            String cstrSegmentCOITypeCL = string.Empty;
            Int32 cintSegmentCOIDurationCL;
            String cstrSegmentLivesTypeCL;
            Int32 cintBaseLivesEffectiveIssueAgeCL = 0;
            Double cdecBasePermFlatExtraCL;
            String cstrBaseTobaccoClassCL = string.Empty;
            String cstrBaseGenderCL = string.Empty;
            Double cdecPolicyFeeCL;
            String cstrBaseLivesTypeCL;
            String cstrROPDRateTable;
            Int32 cintROPDIssueAge;
            // Kept across segments and slots. It is overwritten only by a rate lookup for a
            // product 71 segment.
            Double cdecROPDRate = 0;
            List<string> clstQuickCompareShortNameArray;
            List<Double?> clstPrimaryTotalTermPremiumArray;
            List<Double?> clstPrimaryAdditionalTotalTermPremiumArray;
            List<Double?> clstSecondaryTotalTermPremiumArray;
            List<Double?> clstSecondaryAdditionalTotalTermPremiumArray;
            List<Double?> clstPrimaryTotalADBPremiumArray;
            List<Double?> clstSecondaryTotalADBPremiumArray;
            List<Double?> clstPrimaryTotalCTBPremiumArray;
            List<Double?> clstSecondaryTotalCTBPremiumArray;
            List<Double?> clstTotalGIBPremiumArray;
            List<Double?> clstTotalBVPBPremiumArray;
            // These totals start as empty lists because Resize takes them by ref and sets their
            // length before each fill loop writes into them by index.
            List<Double?> clstTotalCTBPremiumArray = new List<Double?>();
            List<Double?> clstTotalADBPremiumArray = new List<Double?>();
            List<Double?> clstTotalTermPremiumArray = new List<Double?>();
            List<Double?> clstTotalPremiumArray = new List<Double?>();
            List<Int32?> clstSegmentIssueAgeCLArray;
            List<Double?> clstSegmentExtraMortCharge;
            List<Double?> clstSegmentExtraPremium;
            List<Double?> clstSegmentCOIRateArray;
            // These per-segment working arrays live for the whole call. Each matching segment
            // resizes and overwrites them. A slot whose policy has no product 04 segment therefore
            // works with whatever an earlier slot left in them, or with empty lists on the first
            // slot.
            List<Double?> clstSegmentPolicyFeeCL = new List<Double?>();
            List<Double?> clstSegmentCOIChargeCL = new List<Double?>();
            List<Double?> clstSegmentExtraMortRateCL = new List<Double?>();
            List<Double?> clstSegmentExtraMortChargeCL = new List<Double?>();
            List<Double?> clstSegmentPermFlatExtraChargeCL = new List<Double?>();
            List<Double?> clstSegmentTempFlatExtraChargeCL = new List<Double?>();
            List<Double?> clstSegmentCoveragePremiumCL = new List<Double?>();
            List<Double?> clstSegmentPremiumCL = new List<Double?>();
            List<Double?> clstROPDPremiumArray = new List<Double?>();
            List<Double?> clstPrimaryTDBCOIRateArray;
            List<Double?> clstSecondaryTDBCOIRateArray;
            List<Double?> clstOWBCOIRateArray;
            // The premium scale is rebuilt three times per slot, each time with one more rider
            // layer included.
            List<Double?> clstPremiumScaleArray = new List<Double?>();
            List<Double?> clstPrimaryTDBPremiumArray = new List<Double?>();
            List<Double?> clstSecondaryTDBPremiumArray = new List<Double?>();
            List<Double?> clstTDBPremiumArray = new List<Double?>();
            List<Double?> clstOWBPremiumArray = new List<Double?>();
            List<Double?> clstROPDTotalPremiumArray = new List<Double?>();
            List<Double?> clstRiderPremiumArray = new List<Double?>();
            List<Double?> clstQCAnnualPremiumArray = new List<Double?>();
            List<Double?> clstQCMonthlyPremiumArray = new List<Double?>();
            List<Double?> clstQC_AnnualTotalPremiumArray;
            List<Double?> clstQC_MonthlyTotalPremiumArray;
            List<Double?> clstQC2_AnnualTotalPremiumArray;
            List<Double?> clstQC2_MonthlyTotalPremiumArray;
            List<Double?> clstQC3_AnnualTotalPremiumArray;
            List<Double?> clstQC3_MonthlyTotalPremiumArray;
            List<Double?> clstQC4_AnnualTotalPremiumArray;
            List<Double?> clstQC4_MonthlyTotalPremiumArray;

            // Local Variable Initializations 
            cintONE = 1;
            cdecZERO = 0;
            cintZERO = 0;
            cstrNA = "NA";
            // Monthly premium factor: each monthly figure is the annual figure times 0.09. For
            // example, an annual premium of 1000.00 gives a monthly premium of 90.00.
            cdecXIVPercent = 0.09;
            // Segments with this product code are priced as the base coverage of each slot.
            cstrProductCode = "04";
            // Segments with this product code add an ROPD rate to the slot instead of a coverage
            // premium.
            cstrPLANCODEWL = "71";
            // Slots holding this short name are skipped in the same way as slots holding NA: they
            // are not priced and get zero-filled output arrays.
            cstrBackupShortName = "ANCHOR";

            // The policy's product short name decides how many slots are processed. Both tests
            // below use C# string equality, which is exact and case-sensitive.
            cstrSSPPLPLANCODE = Convert.ToString((object)NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
            if (cstrSSPPLPLANCODE == "SELDEVEX_SSPPL")
            {
                cint_SspplIndex = 4;
            }
            if (cstrSSPPLPLANCODE == "SELDEVEX_PAR")
            {
                cint_SspplIndex = 0;
            }

            // Read here and written back at the end without any change in value, whatever the
            // product.
            cdecJntRatingPercent = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey"));
            // A value of exactly 1 makes the first pass below blank out the two base lifepay and
            // limited-pay slot names.
            cintROPDTrigger = AsHelper.ToInt((object)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPDTriggerKey"));

            // Hard cast: a stored value that is not a List<string> throws InvalidCastException
            // here.
            clstQuickCompareShortNameArray = (List<string>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "QuickCompareShortNameArrayKey");
            if (cint_SspplIndex > cintZERO)
            {
                // The first pass only rewrites names. With the trigger set, the two base slot
                // names become NA, so the pricing pass treats those slots like empty ones.
                // Assigning by index requires the list to hold at least four entries, because the
                // List<T> indexer throws ArgumentOutOfRangeException at or beyond Count.
                for (cintLoopIdx = 0; cintLoopIdx < cint_SspplIndex; cintLoopIdx++)
                {
                    cstrSegmentCode = Convert.ToString((object)AsHelper.ItemAtIndex((IList)clstQuickCompareShortNameArray, cintLoopIdx));
                    if (cintROPDTrigger == cintONE && (cstrSegmentCode == "SELDEVEX_SSPPL_BASE_LIFEPAY" || cstrSegmentCode == "SELDEVEX_SSPPL_BASE_LIMPAY10"))
                    {
                        cstrSegmentCode = cstrNA;
                    }
                    clstQuickCompareShortNameArray[cintLoopIdx] = cstrSegmentCode;
                }
            }

            if (cint_SspplIndex > cintZERO)
            {
                // YearsToIllustrate sets the length of every zero-filled array created below. This
                // includes the ROPD accumulator and the QC outputs of slots that are not priced.
                cintLoopToIdx = AsHelper.ToInt((object)AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
                // Each rider array is read with a hard cast to List<double?>. A stored value of
                // any other type throws InvalidCastException.
                clstPrimaryTotalTermPremiumArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey");
                clstPrimaryAdditionalTotalTermPremiumArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey");
                clstSecondaryTotalTermPremiumArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey");
                clstSecondaryAdditionalTotalTermPremiumArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey");
                clstPrimaryTotalADBPremiumArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey");
                clstSecondaryTotalADBPremiumArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey");
                clstPrimaryTotalCTBPremiumArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey");
                clstSecondaryTotalCTBPremiumArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey");
                clstTotalGIBPremiumArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalGIBPremiumArrayKey");
                clstTotalBVPBPremiumArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBVPBPremiumArrayKey");

                // Each sum below sizes its target with GetMinLength over its inputs and then
                // indexes every input up to that size. A null element makes .Value throw
                // InvalidOperationException. Example for CTB: primary [10, 12] and secondary [5,
                // 5] give [15, 17].
                AsHelper.Resize<Double?>(ref clstTotalCTBPremiumArray, AsHelper.GetMinLength(new IList[] { clstPrimaryTotalCTBPremiumArray, clstSecondaryTotalCTBPremiumArray }));
                for (cint_YearIndex = 0; cint_YearIndex < clstTotalCTBPremiumArray.Count; cint_YearIndex++)
                {
                    clstTotalCTBPremiumArray[cint_YearIndex] = clstPrimaryTotalCTBPremiumArray[cint_YearIndex].Value + clstSecondaryTotalCTBPremiumArray[cint_YearIndex].Value;
                }
                AsHelper.Resize<Double?>(ref clstTotalADBPremiumArray, AsHelper.GetMinLength(new IList[] { clstPrimaryTotalADBPremiumArray, clstSecondaryTotalADBPremiumArray }));
                for (cint_YearIndex = 0; cint_YearIndex < clstTotalADBPremiumArray.Count; cint_YearIndex++)
                {
                    clstTotalADBPremiumArray[cint_YearIndex] = clstPrimaryTotalADBPremiumArray[cint_YearIndex].Value + clstSecondaryTotalADBPremiumArray[cint_YearIndex].Value;
                }
                // Term total per year combines primary and secondary, base and additional term:
                // four arrays in all.
                AsHelper.Resize<Double?>(ref clstTotalTermPremiumArray, AsHelper.GetMinLength(new IList[] { clstPrimaryTotalTermPremiumArray, clstPrimaryAdditionalTotalTermPremiumArray, clstSecondaryTotalTermPremiumArray, clstSecondaryAdditionalTotalTermPremiumArray }));
                for (cint_YearIndex = 0; cint_YearIndex < clstTotalTermPremiumArray.Count; cint_YearIndex++)
                {
                    clstTotalTermPremiumArray[cint_YearIndex] = clstPrimaryTotalTermPremiumArray[cint_YearIndex].Value + clstPrimaryAdditionalTotalTermPremiumArray[cint_YearIndex].Value + clstSecondaryTotalTermPremiumArray[cint_YearIndex].Value + clstSecondaryAdditionalTotalTermPremiumArray[cint_YearIndex].Value;
                }
                // Grand rider total per year across GIB, BVPB, CTB, ADB and term, for example 1 +
                // 2 + 15 + 20 + 300 = 338. It is computed once per call and reused by every slot
                // below.
                AsHelper.Resize<Double?>(ref clstTotalPremiumArray, AsHelper.GetMinLength(new IList[] { clstTotalGIBPremiumArray, clstTotalBVPBPremiumArray, clstTotalCTBPremiumArray, clstTotalADBPremiumArray, clstTotalTermPremiumArray }));
                for (cint_YearIndex = 0; cint_YearIndex < clstTotalPremiumArray.Count; cint_YearIndex++)
                {
                    clstTotalPremiumArray[cint_YearIndex] = clstTotalGIBPremiumArray[cint_YearIndex].Value + clstTotalBVPBPremiumArray[cint_YearIndex].Value + clstTotalCTBPremiumArray[cint_YearIndex].Value + clstTotalADBPremiumArray[cint_YearIndex].Value + clstTotalTermPremiumArray[cint_YearIndex].Value;
                }

                // The short-name list is read again under the same key before pricing. Slots are
                // then tested against NA and ANCHOR.
                clstQuickCompareShortNameArray = (List<string>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "QuickCompareShortNameArrayKey");
                // The second pass prices the slots. Loop indexes 0 to 3 map to the output keys QC1
                // to QC4.
                for (cintLoopIdx = 0; cintLoopIdx < cint_SspplIndex; cintLoopIdx++)
                {
                    cstrSegmentCode = Convert.ToString((object)AsHelper.ItemAtIndex((IList)clstQuickCompareShortNameArray, cintLoopIdx));
                    // Only named slots are priced. ANCHOR and NA slots go straight to their output
                    // block, which then stores zero-filled arrays.
                    if (cstrSegmentCode != cstrBackupShortName && cstrSegmentCode != cstrNA)
                    {
                        // Reset to zeros for each priced slot. Every product 71 segment then adds
                        // its ROPD rate into it.
                        clstROPDPremiumArray = new List<Double?>(cintLoopToIdx);
                        clstROPDPremiumArray.AddRange(Enumerable.Repeat<Double?>(0d, cintLoopToIdx));
                        // Segment order matters: the product 71 branch uses values left by the
                        // most recent product 04 segment visited before it.
                        foreach (var SegmentsDcl in illusCtx.Policy.Segments)
                        {
                            cSegment = SegmentsDcl;
                            cstrProductCodeCL = Convert.ToString((object)AsHelper.GetProperty(cSegment, "ProductCode"));
                            // Product 04 segment: each match overwrites the working arrays rather
                            // than adding to them. With several such segments, the last one in
                            // Segments order sets the slot's base premium.
                            if (cstrProductCodeCL == cstrProductCode)
                            {
                                cdecSegmentAmountCL = AsHelper.ToDouble((object)AsHelper.GetProperty(cSegment, "SegmentAmount"));
                                // The band depends on the segment amount. It feeds both the COI
                                // rate lookup and the later ROPD lookup.
                                cstrClassCodeCL = Function_WLIllustrationGetBand.Execute(illusCtx, cstrProductCodeCL, cdecSegmentAmountCL);
                                // The rules are fetched by the slot's short name, not by the
                                // segment. The same base segment is therefore priced under each
                                // slot's own rules, which is what makes the four slots differ.
                                cdictSegmentsRules = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, cstrSegmentCode);
                                cstrSegmentCOITypeCL = Convert.ToString((object)AsHelper.ItemAtIndex(cdictSegmentsRules, "COITypeFromMap"));
                                cintSegmentCOIDurationCL = AsHelper.ToInt((object)AsHelper.ItemAtIndex(cdictSegmentsRules, "COIDurationFromMap"));
                                // Zero-filled to the illustrated years, then filled by
                                // Function_WLIllustrationGetCOITriggerArray from the COI duration.
                                // Every charge below is multiplied by this array year by year, so
                                // an entry of 0 removes that year's charge.
                                clstSegmentIssueAgeCLArray = new List<Int32?>(cintLoopToIdx);
                                clstSegmentIssueAgeCLArray.AddRange(Enumerable.Repeat<Int32?>(0, cintLoopToIdx));
                                Function_WLIllustrationGetCOITriggerArray.Execute(illusCtx, cintLoopToIdx, cintSegmentCOIDurationCL, ref clstSegmentIssueAgeCLArray);
                                cstrSegmentLivesTypeCL = Convert.ToString((object)AsHelper.GetProperty(cSegment, "LivesType"));
                                // The issue age comes from the base-life key, not from the
                                // segment. It is also kept for the ROPD lookup in the product 71
                                // branch.
                                cintBaseLivesEffectiveIssueAgeCL = AsHelper.ToInt((object)AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
                                clstSegmentExtraMortCharge = new List<Double?>();
                                // Starts empty and is filled by ref with the per-year rating
                                // values used in the extra mortality rate below.
                                Function_WLIllustrationCalcRatingFactorQC.Execute(illusCtx, IllustrationEffectiveDate, cdictSegmentsRules, PremiumsDataCollection, ref clstSegmentExtraMortCharge);
                                // The temporary flat extra premium array is multiplied by the
                                // trigger array year by year, after it is resized with
                                // GetMinLength to the shorter of the two.
                                clstSegmentExtraPremium = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "EffTempFlatExtraPremiumArrayKey");
                                AsHelper.Resize<Double?>(ref clstSegmentExtraPremium, AsHelper.GetMinLength(new IList[] { clstSegmentExtraPremium, clstSegmentIssueAgeCLArray }));
                                for (cint_YearIndex = 0; cint_YearIndex < clstSegmentExtraPremium.Count; cint_YearIndex++)
                                {
                                    clstSegmentExtraPremium[cint_YearIndex] = clstSegmentExtraPremium[cint_YearIndex].Value * clstSegmentIssueAgeCLArray[cint_YearIndex].Value;
                                }
                                // The permanent flat extra, tobacco and gender values also come
                                // from base-life keys, not from the segment.
                                cdecBasePermFlatExtraCL = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffPermFlatExtraAmtKey"));
                                cstrBaseTobaccoClassCL = Convert.ToString((object)AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey"));
                                cstrBaseGenderCL = Convert.ToString((object)AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey"));
                                // Zero-filled to the illustrated years, then filled by ref with
                                // per-thousand COI rates. The lookup uses issue age, gender,
                                // tobacco, band, lives type, the slot's short name and its rules.
                                clstSegmentCOIRateArray = new List<Double?>(cintLoopToIdx);
                                clstSegmentCOIRateArray.AddRange(Enumerable.Repeat<Double?>(cdecZERO, cintLoopToIdx));
                                Function_WLIllustrationCalcBaseCOIRateArrayQC.Execute(
                                    illusCtx,
                                    cintLoopToIdx,
                                    cintBaseLivesEffectiveIssueAgeCL,
                                    IllustrationEffectiveDate,
                                    cstrBaseGenderCL,
                                    cstrBaseTobaccoClassCL,
                                    cstrClassCodeCL,
                                    cstrSegmentLivesTypeCL,
                                    cstrSegmentCode,
                                    cdictSegmentsRules,
                                    ref clstSegmentCOIRateArray);
                                // The flat policy fee is applied in each year where the trigger
                                // array is non-zero, scaled by that entry.
                                cdecPolicyFeeCL = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(PremiumsDataCollection, "PolicyFeeKey"));
                                AsHelper.Resize<Double?>(ref clstSegmentPolicyFeeCL, AsHelper.GetMinLength(new IList[] { clstSegmentIssueAgeCLArray }));
                                for (cint_YearIndex = 0; cint_YearIndex < clstSegmentPolicyFeeCL.Count; cint_YearIndex++)
                                {
                                    clstSegmentPolicyFeeCL[cint_YearIndex] = cdecPolicyFeeCL * clstSegmentIssueAgeCLArray[cint_YearIndex].Value;
                                }
                                // COI rates are per thousand of segment amount. For example,
                                // amount 250000, rate 1.2 and multiplier 1 give 250000 × 1.2 × 1 ×
                                // 0.001 = 300.00 after rounding to 2 places.
                                AsHelper.Resize<Double?>(ref clstSegmentCOIChargeCL, AsHelper.GetMinLength(new IList[] { clstSegmentCOIRateArray, clstSegmentIssueAgeCLArray }));
                                for (cint_YearIndex = 0; cint_YearIndex < clstSegmentCOIChargeCL.Count; cint_YearIndex++)
                                {
                                    clstSegmentCOIChargeCL[cint_YearIndex] = AsHelper.Round(cdecSegmentAmountCL * clstSegmentCOIRateArray[cint_YearIndex].Value * clstSegmentIssueAgeCLArray[cint_YearIndex].Value * 0.001, 2);
                                }
                                // Extra mortality rate is the rating value times the COI rate
                                // times the multiplier. It is rounded to 2 places as a rate before
                                // use, for example 0.5 × 1.2 × 1 = 0.60.
                                AsHelper.Resize<Double?>(ref clstSegmentExtraMortRateCL, AsHelper.GetMinLength(new IList[] { clstSegmentExtraMortCharge, clstSegmentCOIRateArray, clstSegmentIssueAgeCLArray }));
                                for (cint_YearIndex = 0; cint_YearIndex < clstSegmentExtraMortRateCL.Count; cint_YearIndex++)
                                {
                                    clstSegmentExtraMortRateCL[cint_YearIndex] = AsHelper.Round(clstSegmentExtraMortCharge[cint_YearIndex].Value * clstSegmentCOIRateArray[cint_YearIndex].Value * clstSegmentIssueAgeCLArray[cint_YearIndex].Value, 2);
                                }
                                // The charge is per thousand of amount and uses the rounded rate
                                // above, for example 250000 × 0.60 × 1 × 0.001 = 150.00. The
                                // multiplier enters here as well as in the rate step.
                                AsHelper.Resize<Double?>(ref clstSegmentExtraMortChargeCL, AsHelper.GetMinLength(new IList[] { clstSegmentExtraMortRateCL, clstSegmentIssueAgeCLArray }));
                                for (cint_YearIndex = 0; cint_YearIndex < clstSegmentExtraMortChargeCL.Count; cint_YearIndex++)
                                {
                                    clstSegmentExtraMortChargeCL[cint_YearIndex] = AsHelper.Round(cdecSegmentAmountCL * clstSegmentExtraMortRateCL[cint_YearIndex].Value * clstSegmentIssueAgeCLArray[cint_YearIndex].Value * 0.001, 2);
                                }
                                // The permanent flat extra is also per thousand, for example
                                // 250000 × 2.5 × 1 × 0.001 = 625.00.
                                AsHelper.Resize<Double?>(ref clstSegmentPermFlatExtraChargeCL, AsHelper.GetMinLength(new IList[] { clstSegmentIssueAgeCLArray }));
                                for (cint_YearIndex = 0; cint_YearIndex < clstSegmentPermFlatExtraChargeCL.Count; cint_YearIndex++)
                                {
                                    clstSegmentPermFlatExtraChargeCL[cint_YearIndex] = AsHelper.Round(cdecSegmentAmountCL * cdecBasePermFlatExtraCL * clstSegmentIssueAgeCLArray[cint_YearIndex].Value * 0.001, 2);
                                }
                                // The temporary flat extra is already a premium amount, already
                                // multiplied by the trigger array, so it is only rounded here.
                                AsHelper.Resize<Double?>(ref clstSegmentTempFlatExtraChargeCL, AsHelper.GetMinLength(new IList[] { clstSegmentExtraPremium }));
                                for (cint_YearIndex = 0; cint_YearIndex < clstSegmentTempFlatExtraChargeCL.Count; cint_YearIndex++)
                                {
                                    clstSegmentTempFlatExtraChargeCL[cint_YearIndex] = AsHelper.Round(clstSegmentExtraPremium[cint_YearIndex].Value, 2);
                                }
                                // Coverage premium is the sum of the four charges, for example 300
                                // + 150 + 625 + 0 = 1075.00.
                                AsHelper.Resize<Double?>(ref clstSegmentCoveragePremiumCL, AsHelper.GetMinLength(new IList[] { clstSegmentCOIChargeCL, clstSegmentExtraMortChargeCL, clstSegmentPermFlatExtraChargeCL, clstSegmentTempFlatExtraChargeCL }));
                                for (cint_YearIndex = 0; cint_YearIndex < clstSegmentCoveragePremiumCL.Count; cint_YearIndex++)
                                {
                                    clstSegmentCoveragePremiumCL[cint_YearIndex] = clstSegmentCOIChargeCL[cint_YearIndex].Value + clstSegmentExtraMortChargeCL[cint_YearIndex].Value + clstSegmentPermFlatExtraChargeCL[cint_YearIndex].Value + clstSegmentTempFlatExtraChargeCL[cint_YearIndex].Value;
                                }
                                // Adding the policy fee gives the slot's base premium, for example
                                // 1075 + 60 = 1135. Every later scale and the annual total use
                                // this figure.
                                AsHelper.Resize<Double?>(ref clstSegmentPremiumCL, AsHelper.GetMinLength(new IList[] { clstSegmentCoveragePremiumCL, clstSegmentPolicyFeeCL }));
                                for (cint_YearIndex = 0; cint_YearIndex < clstSegmentPremiumCL.Count; cint_YearIndex++)
                                {
                                    clstSegmentPremiumCL[cint_YearIndex] = clstSegmentCoveragePremiumCL[cint_YearIndex].Value + clstSegmentPolicyFeeCL[cint_YearIndex].Value;
                                }
                            }
                            // Product 71 segment: the ROPD rate is looked up with the band, COI
                            // type, gender, tobacco and issue age left by the most recent product
                            // 04 segment. If no such segment came earlier, the lookup uses values
                            // from an earlier slot or the starting values.
                            if (cstrProductCodeCL == cstrPLANCODEWL)
                            {
                                cstrBaseLivesTypeCL = Convert.ToString((object)AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
                                cstrROPDRateTable = "SELDEVEX_SSPPL_ROPD";
                                cintROPDIssueAge = cintBaseLivesEffectiveIssueAgeCL;
                                // IllustrationEffectiveDate.Value throws InvalidOperationException
                                // when the date is null, and the same date is passed as both dates
                                // of the request. The using block disposes the request once the
                                // rate is read.
                                using (RateRequest cRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(cstrROPDRateTable, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                                {
                                    cRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", cstrBaseGenderCL);
                                    cRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", cstrBaseTobaccoClassCL);
                                    cRateRequest.RateCriteria.SetCriteriaFromMapping("Band", cstrClassCodeCL);
                                    cRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", cstrSegmentCOITypeCL);
                                    cRateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", cstrBaseLivesTypeCL);
                                    cRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", cintROPDIssueAge);
                                    cdecROPDRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(cRateRequest);
                                }
                                // The same rate is added to every year. Each product 71 segment
                                // stacks its rate on top of earlier ones, so two segments with
                                // rate 3.5 give 7.0 in each year.
                                AsHelper.Resize<Double?>(ref clstROPDPremiumArray, AsHelper.GetMinLength(new IList[] { clstROPDPremiumArray }));
                                for (cint_YearIndex = 0; cint_YearIndex < clstROPDPremiumArray.Count; cint_YearIndex++)
                                {
                                    clstROPDPremiumArray[cint_YearIndex] = clstROPDPremiumArray[cint_YearIndex].Value + cdecROPDRate;
                                }
                            }
                        }
                        // TDB, OWB and ROPD premiums follow. Each is priced on a per-hundred scale
                        // of the base premium plus the riders priced before it, so reordering
                        // these steps changes the results.
                        clstPrimaryTDBCOIRateArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTDBCOIRateArrayKey");
                        clstSecondaryTDBCOIRateArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTDBCOIRateArrayKey");
                        // First scale, from the base premium plus the rider total only, for
                        // example (1135 + 338) × 0.01 = 14.73.
                        AsHelper.Resize<Double?>(ref clstPremiumScaleArray, AsHelper.GetMinLength(new IList[] { clstSegmentPremiumCL, clstTotalPremiumArray }));
                        for (cint_YearIndex = 0; cint_YearIndex < clstPremiumScaleArray.Count; cint_YearIndex++)
                        {
                            clstPremiumScaleArray[cint_YearIndex] = (clstSegmentPremiumCL[cint_YearIndex].Value + clstTotalPremiumArray[cint_YearIndex].Value) * 0.01;
                        }
                        // TruncateNumber is applied with 3 places before any rate uses the scale,
                        // and the same is done to each later scale.
                        AsHelper.Resize<Double?>(ref clstPremiumScaleArray, AsHelper.GetMinLength(new IList[] { clstPremiumScaleArray }));
                        for (cint_YearIndex = 0; cint_YearIndex < clstPremiumScaleArray.Count; cint_YearIndex++)
                        {
                            clstPremiumScaleArray[cint_YearIndex] = AsHelper.TruncateNumber(clstPremiumScaleArray[cint_YearIndex].Value, 3);
                        }
                        // Rider premium is the rate times the scale, rounded to 2 places. For
                        // example, rate 2.0 × 14.73 = 29.46, computed separately for primary and
                        // secondary lives.
                        AsHelper.Resize<Double?>(ref clstPrimaryTDBPremiumArray, AsHelper.GetMinLength(new IList[] { clstPrimaryTDBCOIRateArray, clstPremiumScaleArray }));
                        for (cint_YearIndex = 0; cint_YearIndex < clstPrimaryTDBPremiumArray.Count; cint_YearIndex++)
                        {
                            clstPrimaryTDBPremiumArray[cint_YearIndex] = AsHelper.Round(clstPrimaryTDBCOIRateArray[cint_YearIndex].Value * clstPremiumScaleArray[cint_YearIndex].Value, 2);
                        }
                        AsHelper.Resize<Double?>(ref clstSecondaryTDBPremiumArray, AsHelper.GetMinLength(new IList[] { clstSecondaryTDBCOIRateArray, clstPremiumScaleArray }));
                        for (cint_YearIndex = 0; cint_YearIndex < clstSecondaryTDBPremiumArray.Count; cint_YearIndex++)
                        {
                            clstSecondaryTDBPremiumArray[cint_YearIndex] = AsHelper.Round(clstSecondaryTDBCOIRateArray[cint_YearIndex].Value * clstPremiumScaleArray[cint_YearIndex].Value, 2);
                        }
                        // The OWB rates are read here but are used only after the scale has been
                        // rebuilt to include TDB.
                        clstOWBCOIRateArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "OWBCOIRateArrayKey");
                        AsHelper.Resize<Double?>(ref clstTDBPremiumArray, AsHelper.GetMinLength(new IList[] { clstPrimaryTDBPremiumArray, clstSecondaryTDBPremiumArray }));
                        for (cint_YearIndex = 0; cint_YearIndex < clstTDBPremiumArray.Count; cint_YearIndex++)
                        {
                            clstTDBPremiumArray[cint_YearIndex] = clstPrimaryTDBPremiumArray[cint_YearIndex].Value + clstSecondaryTDBPremiumArray[cint_YearIndex].Value;
                        }
                        // Second scale, now including the combined TDB premium, for example (1135
                        // + 338 + 29.46) × 0.01 = 15.0246 before truncation.
                        AsHelper.Resize<Double?>(ref clstPremiumScaleArray, AsHelper.GetMinLength(new IList[] { clstSegmentPremiumCL, clstTotalPremiumArray, clstTDBPremiumArray }));
                        for (cint_YearIndex = 0; cint_YearIndex < clstPremiumScaleArray.Count; cint_YearIndex++)
                        {
                            clstPremiumScaleArray[cint_YearIndex] = (clstSegmentPremiumCL[cint_YearIndex].Value + clstTotalPremiumArray[cint_YearIndex].Value + clstTDBPremiumArray[cint_YearIndex].Value) * 0.01;
                        }
                        AsHelper.Resize<Double?>(ref clstPremiumScaleArray, AsHelper.GetMinLength(new IList[] { clstPremiumScaleArray }));
                        for (cint_YearIndex = 0; cint_YearIndex < clstPremiumScaleArray.Count; cint_YearIndex++)
                        {
                            clstPremiumScaleArray[cint_YearIndex] = AsHelper.TruncateNumber(clstPremiumScaleArray[cint_YearIndex].Value, 3);
                        }
                        // The OWB premium uses the second scale, so it is charged on the base, the
                        // rider total and TDB.
                        AsHelper.Resize<Double?>(ref clstOWBPremiumArray, AsHelper.GetMinLength(new IList[] { clstOWBCOIRateArray, clstPremiumScaleArray }));
                        for (cint_YearIndex = 0; cint_YearIndex < clstOWBPremiumArray.Count; cint_YearIndex++)
                        {
                            clstOWBPremiumArray[cint_YearIndex] = AsHelper.Round(clstOWBCOIRateArray[cint_YearIndex].Value * clstPremiumScaleArray[cint_YearIndex].Value, 2);
                        }
                        // Third scale, adding OWB. It prices only the ROPD premium.
                        AsHelper.Resize<Double?>(ref clstPremiumScaleArray, AsHelper.GetMinLength(new IList[] { clstSegmentPremiumCL, clstTotalPremiumArray, clstTDBPremiumArray, clstOWBPremiumArray }));
                        for (cint_YearIndex = 0; cint_YearIndex < clstPremiumScaleArray.Count; cint_YearIndex++)
                        {
                            clstPremiumScaleArray[cint_YearIndex] = (clstSegmentPremiumCL[cint_YearIndex].Value + clstTotalPremiumArray[cint_YearIndex].Value + clstTDBPremiumArray[cint_YearIndex].Value + clstOWBPremiumArray[cint_YearIndex].Value) * 0.01;
                        }
                        AsHelper.Resize<Double?>(ref clstPremiumScaleArray, AsHelper.GetMinLength(new IList[] { clstPremiumScaleArray }));
                        for (cint_YearIndex = 0; cint_YearIndex < clstPremiumScaleArray.Count; cint_YearIndex++)
                        {
                            clstPremiumScaleArray[cint_YearIndex] = AsHelper.TruncateNumber(clstPremiumScaleArray[cint_YearIndex].Value, 3);
                        }
                        // Summed ROPD rate times the third scale, rounded to 2 places. It stays 0
                        // when the policy has no product 71 segment.
                        AsHelper.Resize<Double?>(ref clstROPDTotalPremiumArray, AsHelper.GetMinLength(new IList[] { clstROPDPremiumArray, clstPremiumScaleArray }));
                        for (cint_YearIndex = 0; cint_YearIndex < clstROPDTotalPremiumArray.Count; cint_YearIndex++)
                        {
                            clstROPDTotalPremiumArray[cint_YearIndex] = AsHelper.Round(clstROPDPremiumArray[cint_YearIndex].Value * clstPremiumScaleArray[cint_YearIndex].Value, 2);
                        }
                        // The rider premium leaves out the slot's base premium. That premium is
                        // added back in the annual total below.
                        AsHelper.Resize<Double?>(ref clstRiderPremiumArray, AsHelper.GetMinLength(new IList[] { clstTotalPremiumArray, clstTDBPremiumArray, clstOWBPremiumArray, clstROPDTotalPremiumArray }));
                        for (cint_YearIndex = 0; cint_YearIndex < clstRiderPremiumArray.Count; cint_YearIndex++)
                        {
                            clstRiderPremiumArray[cint_YearIndex] = clstTotalPremiumArray[cint_YearIndex].Value + clstTDBPremiumArray[cint_YearIndex].Value + clstOWBPremiumArray[cint_YearIndex].Value + clstROPDTotalPremiumArray[cint_YearIndex].Value;
                        }
                        // Annual quick-compare premium is riders plus base, for example 338 +
                        // 29.46 + 30.10 + 0 + 1135 = 1532.56.
                        AsHelper.Resize<Double?>(ref clstQCAnnualPremiumArray, AsHelper.GetMinLength(new IList[] { clstRiderPremiumArray, clstSegmentPremiumCL }));
                        for (cint_YearIndex = 0; cint_YearIndex < clstQCAnnualPremiumArray.Count; cint_YearIndex++)
                        {
                            clstQCAnnualPremiumArray[cint_YearIndex] = clstRiderPremiumArray[cint_YearIndex].Value + clstSegmentPremiumCL[cint_YearIndex].Value;
                        }
                        // Monthly is the annual figure times 0.09, rounded to 2 places. For
                        // example, 1532.56 × 0.09 = 137.9304, which gives 137.93.
                        AsHelper.Resize<Double?>(ref clstQCMonthlyPremiumArray, AsHelper.GetMinLength(new IList[] { clstQCAnnualPremiumArray }));
                        for (cint_YearIndex = 0; cint_YearIndex < clstQCMonthlyPremiumArray.Count; cint_YearIndex++)
                        {
                            clstQCMonthlyPremiumArray[cint_YearIndex] = AsHelper.Round(clstQCAnnualPremiumArray[cint_YearIndex].Value * cdecXIVPercent, 2);
                        }
                    }

                    // Output for slot 0. Fresh zero-filled arrays are built and replaced with the
                    // rounded annual and monthly arrays only when the slot was priced, so each
                    // processed slot always writes both keys.
                    if (cintLoopIdx == 0)
                    {
                        clstQC_AnnualTotalPremiumArray = new List<Double?>(cintLoopToIdx);
                        clstQC_AnnualTotalPremiumArray.AddRange(Enumerable.Repeat<Double?>(0d, cintLoopToIdx));
                        clstQC_MonthlyTotalPremiumArray = new List<Double?>(cintLoopToIdx);
                        clstQC_MonthlyTotalPremiumArray.AddRange(Enumerable.Repeat<Double?>(0d, cintLoopToIdx));
                        if (cstrSegmentCode != cstrBackupShortName && cstrSegmentCode != cstrNA)
                        {
                            AsHelper.Resize<Double?>(ref clstQC_AnnualTotalPremiumArray, AsHelper.GetMinLength(new IList[] { clstQCAnnualPremiumArray }));
                            for (cint_YearIndex = 0; cint_YearIndex < clstQC_AnnualTotalPremiumArray.Count; cint_YearIndex++)
                            {
                                clstQC_AnnualTotalPremiumArray[cint_YearIndex] = AsHelper.Round(clstQCAnnualPremiumArray[cint_YearIndex].Value, 2);
                            }
                            AsHelper.Resize<Double?>(ref clstQC_MonthlyTotalPremiumArray, AsHelper.GetMinLength(new IList[] { clstQCMonthlyPremiumArray }));
                            for (cint_YearIndex = 0; cint_YearIndex < clstQC_MonthlyTotalPremiumArray.Count; cint_YearIndex++)
                            {
                                clstQC_MonthlyTotalPremiumArray[cint_YearIndex] = AsHelper.Round(clstQCMonthlyPremiumArray[cint_YearIndex].Value, 2);
                            }
                        }
                        // Loop index 0 is stored under the QC1 keys; the numbering of the output
                        // keys starts at 1.
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "QC1_AnnualTotalPremiumArrayKey", (object)clstQC_AnnualTotalPremiumArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "QC1_MonthlyTotalPremiumArrayKey", (object)clstQC_MonthlyTotalPremiumArray);
                    }

                    // Same as slot 0, for loop index 1, writing the QC2 keys.
                    if (cintLoopIdx == 1)
                    {
                        clstQC2_AnnualTotalPremiumArray = new List<Double?>(cintLoopToIdx);
                        clstQC2_AnnualTotalPremiumArray.AddRange(Enumerable.Repeat<Double?>(0d, cintLoopToIdx));
                        clstQC2_MonthlyTotalPremiumArray = new List<Double?>(cintLoopToIdx);
                        clstQC2_MonthlyTotalPremiumArray.AddRange(Enumerable.Repeat<Double?>(0d, cintLoopToIdx));
                        if (cstrSegmentCode != cstrBackupShortName && cstrSegmentCode != cstrNA)
                        {
                            AsHelper.Resize<Double?>(ref clstQC2_AnnualTotalPremiumArray, AsHelper.GetMinLength(new IList[] { clstQCAnnualPremiumArray }));
                            for (cint_YearIndex = 0; cint_YearIndex < clstQC2_AnnualTotalPremiumArray.Count; cint_YearIndex++)
                            {
                                clstQC2_AnnualTotalPremiumArray[cint_YearIndex] = AsHelper.Round(clstQCAnnualPremiumArray[cint_YearIndex].Value, 2);
                            }
                            AsHelper.Resize<Double?>(ref clstQC2_MonthlyTotalPremiumArray, AsHelper.GetMinLength(new IList[] { clstQCMonthlyPremiumArray }));
                            for (cint_YearIndex = 0; cint_YearIndex < clstQC2_MonthlyTotalPremiumArray.Count; cint_YearIndex++)
                            {
                                clstQC2_MonthlyTotalPremiumArray[cint_YearIndex] = AsHelper.Round(clstQCMonthlyPremiumArray[cint_YearIndex].Value, 2);
                            }
                        }
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "QC2_AnnualTotalPremiumArrayKey", (object)clstQC2_AnnualTotalPremiumArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "QC2_MonthlyTotalPremiumArrayKey", (object)clstQC2_MonthlyTotalPremiumArray);
                    }

                    // Same as slot 0, for loop index 2, writing the QC3 keys.
                    if (cintLoopIdx == 2)
                    {
                        clstQC3_AnnualTotalPremiumArray = new List<Double?>(cintLoopToIdx);
                        clstQC3_AnnualTotalPremiumArray.AddRange(Enumerable.Repeat<Double?>(0d, cintLoopToIdx));
                        clstQC3_MonthlyTotalPremiumArray = new List<Double?>(cintLoopToIdx);
                        clstQC3_MonthlyTotalPremiumArray.AddRange(Enumerable.Repeat<Double?>(0d, cintLoopToIdx));
                        if (cstrSegmentCode != cstrBackupShortName && cstrSegmentCode != cstrNA)
                        {
                            AsHelper.Resize<Double?>(ref clstQC3_AnnualTotalPremiumArray, AsHelper.GetMinLength(new IList[] { clstQCAnnualPremiumArray }));
                            for (cint_YearIndex = 0; cint_YearIndex < clstQC3_AnnualTotalPremiumArray.Count; cint_YearIndex++)
                            {
                                clstQC3_AnnualTotalPremiumArray[cint_YearIndex] = AsHelper.Round(clstQCAnnualPremiumArray[cint_YearIndex].Value, 2);
                            }
                            AsHelper.Resize<Double?>(ref clstQC3_MonthlyTotalPremiumArray, AsHelper.GetMinLength(new IList[] { clstQCMonthlyPremiumArray }));
                            for (cint_YearIndex = 0; cint_YearIndex < clstQC3_MonthlyTotalPremiumArray.Count; cint_YearIndex++)
                            {
                                clstQC3_MonthlyTotalPremiumArray[cint_YearIndex] = AsHelper.Round(clstQCMonthlyPremiumArray[cint_YearIndex].Value, 2);
                            }
                        }
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "QC3_AnnualTotalPremiumArrayKey", (object)clstQC3_AnnualTotalPremiumArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "QC3_MonthlyTotalPremiumArrayKey", (object)clstQC3_MonthlyTotalPremiumArray);
                    }

                    // Same as slot 0, for loop index 3, writing the QC4 keys.
                    if (cintLoopIdx == 3)
                    {
                        clstQC4_AnnualTotalPremiumArray = new List<Double?>(cintLoopToIdx);
                        clstQC4_AnnualTotalPremiumArray.AddRange(Enumerable.Repeat<Double?>(0d, cintLoopToIdx));
                        clstQC4_MonthlyTotalPremiumArray = new List<Double?>(cintLoopToIdx);
                        clstQC4_MonthlyTotalPremiumArray.AddRange(Enumerable.Repeat<Double?>(0d, cintLoopToIdx));
                        if (cstrSegmentCode != cstrBackupShortName && cstrSegmentCode != cstrNA)
                        {
                            AsHelper.Resize<Double?>(ref clstQC4_AnnualTotalPremiumArray, AsHelper.GetMinLength(new IList[] { clstQCAnnualPremiumArray }));
                            for (cint_YearIndex = 0; cint_YearIndex < clstQC4_AnnualTotalPremiumArray.Count; cint_YearIndex++)
                            {
                                clstQC4_AnnualTotalPremiumArray[cint_YearIndex] = AsHelper.Round(clstQCAnnualPremiumArray[cint_YearIndex].Value, 2);
                            }
                            AsHelper.Resize<Double?>(ref clstQC4_MonthlyTotalPremiumArray, AsHelper.GetMinLength(new IList[] { clstQCMonthlyPremiumArray }));
                            for (cint_YearIndex = 0; cint_YearIndex < clstQC4_MonthlyTotalPremiumArray.Count; cint_YearIndex++)
                            {
                                clstQC4_MonthlyTotalPremiumArray[cint_YearIndex] = AsHelper.Round(clstQCMonthlyPremiumArray[cint_YearIndex].Value, 2);
                            }
                        }
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "QC4_AnnualTotalPremiumArrayKey", (object)clstQC4_AnnualTotalPremiumArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "QC4_MonthlyTotalPremiumArrayKey", (object)clstQC4_MonthlyTotalPremiumArray);
                    }
                }
            }
            // Runs for every product. The value read at the start goes back as a boxed double, and
            // the same dictionary instance that was passed in is returned.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "JointRatingPercentKey", (object)cdecJntRatingPercent);
            return PremiumsDataCollection;
        }
    }
}
