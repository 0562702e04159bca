/*
 * Builds the per-year base premium schedule for one policy segment and publishes it, together with
 * rating, net-amount-at-risk and death-benefit arrays, into the shared premiums dictionary.
 * Segment attributes are looked up by keys suffixed with the segment GUID, and then a chain of
 * helper functions supplies the band, segment rules, a per-year trigger array, temporary flat
 * extras, rating factors, COI, NPR, NAAR and NCPI rates. The trigger array is the spine of the
 * calculation: nearly every yearly amount is multiplied by its entry, so a zero entry zeroes that
 * year. Results are combined element-wise, rounded to two decimals, scaled to monthly figures with
 * a fixed 0.09 multiplier, and written back under fixed string keys. The order of calls matters
 * because later helpers and reads depend on keys that earlier steps put into the premiums
 * dictionary.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR {
    #region Dependencies
    using System;
    using System.Linq;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using Ninject;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using FendeVan.Engine.Library.Helpers.Interface;
    #endregion

    #region  BaseClass
    /// <summary>
    /// Stateless apart from the shared helper instance below, so the calculation can be called once
    /// per segment with only its arguments and dictionaries carrying data between calls.
    /// </summary>
    public static class Function_WLIllustrationCalcBasePremium {
        #region QuoteScoreBackgroundProcess
        #region CalcEngineBody
        /// <summary>
        /// Computes base premiums for the segment named by SegmentGUID and returns the premiums
        /// dictionary it wrote into; the segment dictionary must hold the GUID-suffixed keys read
        /// below and the premiums dictionary must already hold the years to illustrate, policy fee,
        /// specified COI rate and total death benefit entries.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string SegmentGUID, List<string> SegmentRolesGUIDArray, DateTime? IllustrationEffectiveDate, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> PremiumsDataCollection, Dictionary<string, object> SegmentsDataCollection) {
            #region LocalVariables
            double INFDCONST = AsHelper.ToDouble(999999999999);
            int IONECONST = AsHelper.ToInt(1);
            double FONECONST = AsHelper.ToDouble(1);
            double FZEROCONST = AsHelper.ToDouble(0);
            int IZEROCONST = AsHelper.ToInt(0);
            int INEGONECONST = AsHelper.ToInt(-1);
            double FNEGONECONST = AsHelper.ToDouble(-1);
            string SCHECKEDCONST = Convert.ToString("CHECKED");
            string SUNCHECKEDCONST = Convert.ToString("UNCHECKED");
            bool BTRUECONST = AsHelper.ToBool(true);
            bool BFALSECONST = AsHelper.ToBool(false);
            string SOXCONST = Convert.ToString("01");
            string SXXCONST = Convert.ToString("00");
            int ITRUECONST = AsHelper.ToInt(1);
            int IFALSECONST = AsHelper.ToInt(0);
            string SNACONST = Convert.ToString("NA");
            double FPICONST = AsHelper.ToDouble(3.141592);
            int ITWOCONST = AsHelper.ToInt(2);
            string SMALECONST = Convert.ToString("01");
            string SFEMALECONST = Convert.ToString("02");
            string SISSUEAGEKEYCONST = Convert.ToString("01");
            string SCOVERAGEAMOUNTKEYCONST = Convert.ToString("03");
            string SALCOVTBLID = Convert.ToString("01");
            string SNCPIIDCONST = Convert.ToString("12");
            string SFLATEXTRAID = Convert.ToString("99");
            string TenPay_PayDuration = Convert.ToString("T10");
            string TenPayRPBMinusOne_PayDuration = Convert.ToString("T10RPB");
            string TwentyPay_PayDuration = Convert.ToString("T15");
            string LifetimePay_PayDuration = Convert.ToString("T20");
            string TerminatedAge90_PayDuration = Convert.ToString("T30");
            string SPARCONST = Convert.ToString("01");
            string SNONPARCONST = Convert.ToString("02");
            string SWITHPOLICYLOANCONST = Convert.ToString("03");
            string SGENDERNEUTRALID = Convert.ToString("01");
            string SPAR3CONST = Convert.ToString("03");
            string SNONPAR2CONST = Convert.ToString("02");
            string SNONPAR4CONST = Convert.ToString("04");
            string SZEROCONST = Convert.ToString("00");
            int I100CONST = AsHelper.ToInt(100);
            int I85CONST = AsHelper.ToInt(85);
            int I70CONST = AsHelper.ToInt(70);
            int I70CONST2 = AsHelper.ToInt(70);
            int I20CONST = AsHelper.ToInt(20);
            int I55CONST = AsHelper.ToInt(55);
            int I10CONST = AsHelper.ToInt(10);
            int I60CONST = AsHelper.ToInt(60);
            int I60CONST2 = AsHelper.ToInt(60);
            int I70CONST3 = AsHelper.ToInt(70);
            int I70CONST4 = AsHelper.ToInt(70);
            int I25CONST = AsHelper.ToInt(25);
            int I17CONST = AsHelper.ToInt(17);
            int I18CONST = AsHelper.ToInt(18);
            int I16CONST = AsHelper.ToInt(16);
            int I0CONST = AsHelper.ToInt(0);
            double DVANUITYDCONST = AsHelper.ToDouble(1.035);
            int I8CONST = AsHelper.ToInt(8);
            // Monthly factor used by the monthly fee and monthly premium arrays below: each
            // monthly value is the yearly value times 0.09, for example 1,100.00 a year gives
            // 99.00 a month.
            double cePolicyLoanInterestRatePctConst = AsHelper.ToDouble(0.09);
            string sDPPNRCOVTBL = Convert.ToString("37");
            string sDPPRCOVTBL = Convert.ToString("01");
            string sDPPNPCOVTBL = Convert.ToString("35");
            string DP_MONTHLYFEECATEGORYCONST = Convert.ToString("20");
            string UNIVERSALTOPUPCATEGORYCONST = Convert.ToString("07");
            string NORMALPRODUCT = Convert.ToString("00");
            string COIMINIMUMNA = Convert.ToString("01");
            string COIMINIMUMBASED = Convert.ToString("02");
            string EXPENSETYPEZERO = Convert.ToString("00");
            string EXPENSETYPEPREMIUM = Convert.ToString("01");
            string EXPENSETYPEAMOUNT = Convert.ToString("02");
            string NETPREMIUMTYPEZERO = Convert.ToString("00");
            string NETPREMIUMTYPEMINIMUM = Convert.ToString("04");
            string PRODUCTSETUPID = Convert.ToString("71");
            string LOANINTERESTID = Convert.ToString("34");
            string TEACHTIAACREF = Convert.ToString("01");
            string MERCERACREF = Convert.ToString("02");
            string CALPERSACREF = Convert.ToString("03");
            string SLACREF = Convert.ToString("04");
            string WLUWISCRF = Convert.ToString("04");
            string WLUWMANUALMINRF = Convert.ToString("22");
            string WLUWFINANCERF = Convert.ToString("34");
            string WLUWMVRREF = Convert.ToString("75");
            string WLUWINPREF = Convert.ToString("76");
            string WLUWHABREF = Convert.ToString("77");
            string WLUWHAB12REF = Convert.ToString("78");
            string WLUWFINANCELOANREF = Convert.ToString("08");
            string WLUWPRIORNCOI24MONTHSREF = Convert.ToString("80");
            string WLUWNCPIREF = Convert.ToString("71");
            double CONST100NUM = AsHelper.ToDouble(100);
            string SBASEUNRATEDREF = Convert.ToString("01");
            string SBASERATEDREF = Convert.ToString("02");
            string SBASETEMPFLATREF = Convert.ToString("03");
            string SBASEPERMFLATREF = Convert.ToString("01");
            string SBASEROPREF = Convert.ToString("02");
            string SBITTEMPFLATREF = Convert.ToString("03");
            string SBITPERMFLATREF = Convert.ToString("04");
            string STOTALBITREF = Convert.ToString("05");
            string SBASESPECAMT1REF = Convert.ToString("52");
            string SBASESPECAMT2REF = Convert.ToString("53");
            string SBASESPECAMT3REF = Convert.ToString("520");
            string SBASESPECAMT4REF = Convert.ToString("530");
            string SBASESPECAMT5REF = Convert.ToString("161");
            string SBASESPECAMT6REF = Convert.ToString("162");
            string SBASESPECAMT7REF = Convert.ToString("163");
            string SBASESPECAMT8REF = Convert.ToString("164");
            string SBASESPECAMT9REF = Convert.ToString("1618");
            string SMONBASEUNRATEDREF = Convert.ToString("06");
            string SMONBASERATEDREF = Convert.ToString("07");
            string SMONBASETEMPFLATREF = Convert.ToString("08");
            string SMONBASEPERMFLATREF = Convert.ToString("09");
            // Number of years to illustrate; it sets the length of the COI rate array and the base
            // death benefit array, and is passed to the trigger and temporary flat extra helpers.
            int iEffectiveDurationToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            // Every segment attribute lives in the segment dictionary under a fixed prefix plus
            // the segment GUID, so several segments can share one dictionary without clashing.
            String sEffIssueAgeCollectionKey = "EffIssueAge_" + SegmentGUID;
            int iEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, sEffIssueAgeCollectionKey));
            String cLivesTypeCollectionKey = "SegmentLivesType_" + SegmentGUID;
            String sEffLivesType = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, cLivesTypeCollectionKey));
            String cProductCodeCollectionKey = "SegmentProductCode_" + SegmentGUID;
            String sProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, cProductCodeCollectionKey));
            String cAmountKey = "SegmentAmount_" + SegmentGUID;
            double dEffAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, cAmountKey));
            String cShortNameCollectionKey = "SegmentShortName_" + SegmentGUID;
            String sEffShortName = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, cShortNameCollectionKey));
            String cTobaccoPremiumBasisKey = "EffTobaccoPremiumBasis_" + SegmentGUID;
            String sEffTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, cTobaccoPremiumBasisKey));
            String cEffGenderKey = "EffGender_" + SegmentGUID;
            String sEffGender = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, cEffGenderKey));
            // The band depends on product code and face amount and later selects COI rates in the
            // base COI rate call.
            String sEffBand = Function_WLIllustrationGetBand.Execute(illusCtx, sProductCode, dEffAmount);
            Dictionary<string, object> GetSegmentsRulesCollection;
            // Segment rules are looked up by short name; the COI type and COI duration read from
            // them drive the trigger array, the NCPI rates and the NPR rates.
            GetSegmentsRulesCollection = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, sEffShortName);
            String sCOITypeFromMap = Convert.ToString(AsHelper.ItemAtIndex(GetSegmentsRulesCollection, "COITypeFromMap"));
            int iCOIDurationFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(GetSegmentsRulesCollection, "COIDurationFromMap"));
            // The premiums dictionary is replaced by the one this call returns, so every later
            // read and write, and the return value, use that returned instance.
            PremiumsDataCollection = Function_WLIllustrationGetQuickCompareArray.Execute(illusCtx, sEffLivesType, sEffShortName, PremiumsDataCollection);
            // Starts empty and is filled through the ref argument of the trigger helper; its
            // entries act as per-year multipliers for everything that follows.
            List<int?> iaCOITriggerArray = new List<int?>(AsHelper.ToInt(0));
            iaCOITriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
            int EffectivePremiumTriggerArrayLength = Function_WLIllustrationGetCOITriggerArray.Execute(illusCtx, iEffectiveDurationToIllustrate, iCOIDurationFromMap, ref iaCOITriggerArray);
            List<double?> EffTempFlatExtraArray = new List<double?>(AsHelper.ToInt(0));
            EffTempFlatExtraArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // Fills the temporary flat extra amounts per year through the ref argument; the
            // returned status string is overwritten by later calls and never checked.
            String sFunctionResult = Function_WLIllustrationCalcEffTempFlatExtraAmt.Execute(illusCtx, SegmentRolesGUIDArray, RolesDataCollection, PremiumsDataCollection, iEffectiveDurationToIllustrate, IllustrationEffectiveDate, dEffAmount, ref EffTempFlatExtraArray);
            // Publishes the temporary flat extra list under its key at this point, ahead of the
            // trigger masking and the SkipDP branch below.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "EffTempFlatExtraPremiumArrayKey", EffTempFlatExtraArray);
            // Trims the flat extra list to the shorter of itself and the trigger array so both can
            // be indexed together, then multiplies each year by its trigger, zeroing years whose
            // trigger is 0.
            AsHelper.Resize(ref EffTempFlatExtraArray, AsHelper.GetMinLength(EffTempFlatExtraArray, iaCOITriggerArray));
            for (int iLoopVariable = 0; iLoopVariable < EffTempFlatExtraArray.Count; iLoopVariable++) {
                EffTempFlatExtraArray[iLoopVariable] = EffTempFlatExtraArray[iLoopVariable].Value * iaCOITriggerArray[iLoopVariable].Value;
            }
            // ContainsKey is checked first so segments whose rules have no SkipDP entry skip this
            // branch without a missing-key lookup; only the exact string "Y" triggers it.
            if (((GetSegmentsRulesCollection.ContainsKey(Convert.ToString("SkipDP"))) && ((Convert.ToString(GetSegmentsRulesCollection["SkipDP"])) == ("Y")))) {
                // When SkipDP is set, the masked flat extra amounts are discarded and each year
                // takes the trigger value itself, so later extra-premium arrays carry the trigger
                // entries instead of flat extra amounts.
                EffTempFlatExtraArray = new List<double?>(iaCOITriggerArray.Count);
                AsHelper.Resize(ref EffTempFlatExtraArray, AsHelper.GetMinLength(iaCOITriggerArray));
                for (int iLoopVariable = 0; iLoopVariable < EffTempFlatExtraArray.Count; iLoopVariable++) {
                    EffTempFlatExtraArray[iLoopVariable] = iaCOITriggerArray[iLoopVariable].Value;
                }
            }
            // The permanent flat extra is a single rate per thousand of face amount, applied to
            // every triggered year further down.
            String cEffPermFlatExtraAmtKey = "EffPermFlatExtraAmt_" + SegmentGUID;
            double dEffPermFlatExtraAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, cEffPermFlatExtraAmtKey));
            // These base values are written before the rating factor call, which receives the
            // premiums dictionary and may read them.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseEffPermFlatExtraAmtKey", dEffPermFlatExtraAmt);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BandKey", sEffBand);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseAmountKey", dEffAmount);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseCOITypeKey", sCOITypeFromMap);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseGenderKey", sEffGender);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseLivesTypeKey", sEffLivesType);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseTobaccoKey", sEffTobaccoPremiumBasis);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseShortNameKey", sEffShortName);
            // Used as an output channel: the rating factor helper fills it through ref, the rating
            // factor array and the flag are read out, and it is then replaced with a fresh
            // dictionary.
            Dictionary<string, object> cDictionaryValues = new Dictionary<string, object>();
            bool FlagC118 = BFALSECONST;
            List<double?> dBaseRatingFactorArray = new List<double?>(AsHelper.ToInt(0));
            dBaseRatingFactorArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            double dEffRatingFactor = Function_WLIllustrationCalcRatingFactor.Execute(illusCtx, IllustrationEffectiveDate, GetSegmentsRulesCollection, PremiumsDataCollection, SegmentRolesGUIDArray, RolesDataCollection, ref cDictionaryValues);
            // The cast expects a List<double?> under this key; a non-null value of another type
            // throws here.
            dBaseRatingFactorArray = (List<double?>)AsHelper.ItemAtIndex(cDictionaryValues, "RatingFactorArrayKey");
            FlagC118 = AsHelper.ToBool(AsHelper.ItemAtIndex(cDictionaryValues, "FlagC118Key"));
            cDictionaryValues = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(PremiumsDataCollection, "FlagC118Key", FlagC118);
            // The scalar rating factor returned by the helper is stored separately from the
            // per-year rating factor array, which is what the rated premium uses.
            double dBaseRatingFactor = dEffRatingFactor;
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseRatingFactorKey", dBaseRatingFactor);
            // Pre-sized to the years to illustrate with zeros, then filled by the COI rate helper
            // through ref.
            List<double?> dBaseCOIRateArray = new List<double?>(AsHelper.ToInt(iEffectiveDurationToIllustrate));
            dBaseCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(FZEROCONST), AsHelper.ToInt(iEffectiveDurationToIllustrate)));
            sFunctionResult = Function_WLIllustrationCalcBaseCOIRateArray.Execute(illusCtx, iEffectiveDurationToIllustrate, iEffIssueAge, IllustrationEffectiveDate, sEffGender, sEffTobaccoPremiumBasis, sEffBand, sEffLivesType, GetSegmentsRulesCollection, ref dBaseCOIRateArray);
            // Taken before the override below, so the default keeps the year-one rate from the
            // rate helper even when a specified rate replaces the whole array.
            double dDefaultBaseCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(dBaseCOIRateArray, 0));
            double dSpecifiedBaseCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "SpecifiedBaseCOIRateKey"));
            // Only a strictly positive specified rate overrides; zero or negative keeps the
            // looked-up rates. The override is one flat rate repeated for every illustrated year,
            // for example 1.5 for 20 years gives twenty entries of 1.5.
            if ((dSpecifiedBaseCOIRate) > (FZEROCONST)) {
                dBaseCOIRateArray = new List<double?>(AsHelper.ToInt(iEffectiveDurationToIllustrate));
                dBaseCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(dSpecifiedBaseCOIRate), AsHelper.ToInt(iEffectiveDurationToIllustrate)));
            }
            // Copies the trigger array into a double list; the same list is passed for three
            // separate parameters of the NPR rate helper.
            List<double?> dDBO3PremFrequecy = new List<double?>(iaCOITriggerArray.Count);
            AsHelper.Resize(ref dDBO3PremFrequecy, AsHelper.GetMinLength(iaCOITriggerArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (dDBO3PremFrequecy.Count)); iLoopVariable++) {
                dDBO3PremFrequecy[iLoopVariable] = AsHelper.ToDecimal(iaCOITriggerArray[iLoopVariable].Value);
            }
            List<double?> dBaseNPRRateArray = new List<double?>(AsHelper.ToInt(0));
            dBaseNPRRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            sFunctionResult = Function_WLIllustrationCalcNPRRateArray.Execute(illusCtx, IllustrationEffectiveDate, SegmentRolesGUIDArray, sProductCode, sEffLivesType, iEffIssueAge, iCOIDurationFromMap, sEffGender, sEffTobaccoPremiumBasis, PremiumsDataCollection, RolesDataCollection, dDBO3PremFrequecy, dDBO3PremFrequecy, dDBO3PremFrequecy, ref dBaseNPRRateArray);
            List<int?> dBaseNPRRateTriggerArray = new List<int?>(AsHelper.ToInt(0));
            dBaseNPRRateTriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
            // Read from the premiums dictionary after the NPR rate call rather than set in this
            // method, so the key has to be present by this point; a non-null value of another type
            // makes the cast throw.
            dBaseNPRRateTriggerArray = (List<int?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "NPRRateTriggerArrayKey");
            List<double?> dBaseNAARArray = new List<double?>(AsHelper.ToInt(0));
            dBaseNAARArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // The net amount at risk per year is derived from the face amount and the NPR rates
            // gated by the NPR trigger array just read.
            sFunctionResult = Function_WLIllustrationCalcNAAR.Execute(illusCtx, dEffAmount, iEffectiveDurationToIllustrate, sProductCode, dBaseNPRRateArray, dBaseNPRRateTriggerArray, ref dBaseNAARArray);
            List<double?> dBaseNCPIRateArray = new List<double?>(AsHelper.ToInt(0));
            dBaseNCPIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            sFunctionResult = Function_WLIllustrationCalcNCPIRateArray.Execute(illusCtx, SegmentRolesGUIDArray, sProductCode, sEffLivesType, sCOITypeFromMap, RolesDataCollection, PremiumsDataCollection, ref dBaseNCPIRateArray);
            // A single yearly policy fee; the loop below spreads it over the triggered years, so
            // years with trigger 0 carry no fee.
            double dPolicyFee = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "PolicyFeeKey"));
            List<double?> dPolicyFeeArray = new List<double?>(iaCOITriggerArray.Count);
            AsHelper.Resize(ref dPolicyFeeArray, AsHelper.GetMinLength(iaCOITriggerArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (dPolicyFeeArray.Count)); iLoopVariable++) {
                dPolicyFeeArray[iLoopVariable] = (dPolicyFee) * (iaCOITriggerArray[iLoopVariable].Value);
            }
            // Monthly fee is yearly fee times trigger times 0.09 and, unlike the monthly premium
            // arrays further down, is not rounded.
            List<double?> dMonthlyPolicyFeeArray = new List<double?>(iaCOITriggerArray.Count);
            AsHelper.Resize(ref dMonthlyPolicyFeeArray, AsHelper.GetMinLength(iaCOITriggerArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (dMonthlyPolicyFeeArray.Count)); iLoopVariable++) {
                dMonthlyPolicyFeeArray[iLoopVariable] = (((dPolicyFee) * (iaCOITriggerArray[iLoopVariable].Value))) * (cePolicyLoanInterestRatePctConst);
            }
            // Unrated premium is face amount times COI rate per thousand times trigger, rounded to
            // cents; for example 250,000 at rate 1.234 with trigger 1 gives 308.50, and with
            // trigger 0 gives 0.
            List<double?> dBaseUnratedPremiumArray = new List<double?>(AsHelper.ToInt(dBaseCOIRateArray.Count));
            dBaseUnratedPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(AsHelper.ToDouble(0)), AsHelper.ToInt(dBaseCOIRateArray.Count)));
            // Length is cut to the shorter of the COI and trigger arrays, so a specified-rate
            // override longer than the trigger array is trimmed here.
            AsHelper.Resize(ref dBaseUnratedPremiumArray, AsHelper.GetMinLength(dBaseCOIRateArray, iaCOITriggerArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (dBaseUnratedPremiumArray.Count)); iLoopVariable++) {
                dBaseUnratedPremiumArray[iLoopVariable] = AsHelper.Round(((((dEffAmount) * (dBaseCOIRateArray[iLoopVariable].Value)) * (iaCOITriggerArray[iLoopVariable].Value)) * (0.001)), 2);
            }
            // Holds the per-year rated COI rate, meaning rating factor times COI rate times
            // trigger, rounded to two decimals but not yet scaled by face amount.
            List<double?> dBaseRatedPremiumArray = new List<double?>(dBaseRatingFactorArray.Count);
            AsHelper.Resize(ref dBaseRatedPremiumArray, AsHelper.GetMinLength(dBaseRatingFactorArray, dBaseCOIRateArray, iaCOITriggerArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (dBaseRatedPremiumArray.Count)); iLoopVariable++) {
                dBaseRatedPremiumArray[iLoopVariable] = AsHelper.Round((((dBaseRatingFactorArray[iLoopVariable].Value) * (dBaseCOIRateArray[iLoopVariable].Value)) * (iaCOITriggerArray[iLoopVariable].Value)), 2);
            }
            // Scales the rounded rated rate by face amount per thousand. Rounding happens twice:
            // factor 0.5 and rate 1.234 give 0.617, rounded to 0.62, and 250,000 at 0.62 gives
            // 155.00.
            List<double?> dOneYearTRateBaseUnratedPremiumArray = new List<double?>(dBaseRatedPremiumArray.Count);
            AsHelper.Resize(ref dOneYearTRateBaseUnratedPremiumArray, AsHelper.GetMinLength(dBaseRatedPremiumArray, iaCOITriggerArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (dOneYearTRateBaseUnratedPremiumArray.Count)); iLoopVariable++) {
                dOneYearTRateBaseUnratedPremiumArray[iLoopVariable] = AsHelper.Round(((((dEffAmount) * (dBaseRatedPremiumArray[iLoopVariable].Value)) * (iaCOITriggerArray[iLoopVariable].Value)) * (0.001)), 2);
            }
            // Permanent flat extra premium is face amount times the flat extra rate per thousand
            // times trigger; for example 250,000 at 2.5 gives 625.00 in each triggered year.
            List<double?> InYearTRateBaseUnratedPremiumArray = new List<double?>(iaCOITriggerArray.Count);
            AsHelper.Resize(ref InYearTRateBaseUnratedPremiumArray, AsHelper.GetMinLength(iaCOITriggerArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (InYearTRateBaseUnratedPremiumArray.Count)); iLoopVariable++) {
                InYearTRateBaseUnratedPremiumArray[iLoopVariable] = AsHelper.Round((((dEffAmount) * (dEffPermFlatExtraAmt)) * (iaCOITriggerArray[iLoopVariable].Value)) * (0.001), 2);
            }
            // Rounds the temporary flat extra amounts, or the trigger values when SkipDP is set,
            // to cents; they are already masked by the trigger, so no trigger factor is applied
            // here.
            List<double?> dBasePermTempExtraPremiumArray = new List<double?>(EffTempFlatExtraArray.Count);
            AsHelper.Resize(ref dBasePermTempExtraPremiumArray, AsHelper.GetMinLength(EffTempFlatExtraArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (dBasePermTempExtraPremiumArray.Count)); iLoopVariable++) {
                dBasePermTempExtraPremiumArray[iLoopVariable] = AsHelper.Round(EffTempFlatExtraArray[iLoopVariable].Value, 2);
            }
            // Capacity is taken from the NPR array, but the resize uses the shortest of the four
            // arrays read in the loop, so indexing stays within each of them.
            List<double?> dNCPIAmountArray = new List<double?>(dBaseNPRRateArray.Count);
            AsHelper.Resize(ref dNCPIAmountArray, AsHelper.GetMinLength(dBaseNCPIRateArray, dBaseNAARArray, InYearTRateBaseUnratedPremiumArray, dBasePermTempExtraPremiumArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (dNCPIAmountArray.Count)); iLoopVariable++) {
                // The NCPI rate is capped at 1 before it multiplies the net amount at risk, then
                // both extra premiums are added; a rate of 1.2 on NAAR 100,000 counts as 100,000,
                // plus the extras.
                dNCPIAmountArray[iLoopVariable] = (((AsHelper.MinOf(IONECONST, dBaseNCPIRateArray[iLoopVariable].Value)) * (dBaseNAARArray[iLoopVariable].Value)) + (InYearTRateBaseUnratedPremiumArray[iLoopVariable].Value)) + (dBasePermTempExtraPremiumArray[iLoopVariable].Value);
            }
            // Starts as zeros for each illustrated year and adds the face amount to each, so every
            // year of the base death benefit equals the segment amount, with no trigger gating.
            List<double?> dDeathBenefitArray = new List<double?>(AsHelper.ToInt(iEffectiveDurationToIllustrate));
            dDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(new double?(FZEROCONST), AsHelper.ToInt(iEffectiveDurationToIllustrate)));
            AsHelper.Resize(ref dDeathBenefitArray, AsHelper.GetMinLength(dDeathBenefitArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (dDeathBenefitArray.Count)); iLoopVariable++) {
                dDeathBenefitArray[iLoopVariable] = ((dDeathBenefitArray[iLoopVariable].Value) + (dEffAmount));
            }
            // Total base premium per year adds the unrated premium, the amount-scaled rated
            // premium, and both flat extras; with the sample figures above, 308.50 + 155.00 +
            // 625.00 + 0 gives 1,088.50.
            List<double?> dTotalBasePremiumArray = new List<double?>(dBaseUnratedPremiumArray.Count);
            AsHelper.Resize(ref dTotalBasePremiumArray, AsHelper.GetMinLength(dBaseUnratedPremiumArray, dOneYearTRateBaseUnratedPremiumArray, InYearTRateBaseUnratedPremiumArray, dBasePermTempExtraPremiumArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (dTotalBasePremiumArray.Count)); iLoopVariable++) {
                dTotalBasePremiumArray[iLoopVariable] = (((dBaseUnratedPremiumArray[iLoopVariable].Value) + (dOneYearTRateBaseUnratedPremiumArray[iLoopVariable].Value)) + (InYearTRateBaseUnratedPremiumArray[iLoopVariable].Value)) + (dBasePermTempExtraPremiumArray[iLoopVariable].Value);
            }
            // Adds the trigger-gated policy fee to the total; with a fee of 60 the sample year
            // becomes 1,148.50.
            List<double?> dTotalBasePremiumWithPolFeeArray = new List<double?>(dTotalBasePremiumArray.Count);
            AsHelper.Resize(ref dTotalBasePremiumWithPolFeeArray, AsHelper.GetMinLength(dTotalBasePremiumArray, dPolicyFeeArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (dTotalBasePremiumWithPolFeeArray.Count)); iLoopVariable++) {
                dTotalBasePremiumWithPolFeeArray[iLoopVariable] = (dTotalBasePremiumArray[iLoopVariable].Value) + (dPolicyFeeArray[iLoopVariable].Value);
            }
            // Monthly totals are the yearly totals times 0.09, rounded to cents after the
            // multiplication.
            List<double?> dMonthlyTotalBasePremiumArray = new List<double?>(dTotalBasePremiumArray.Count);
            AsHelper.Resize(ref dMonthlyTotalBasePremiumArray, AsHelper.GetMinLength(dTotalBasePremiumArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (dMonthlyTotalBasePremiumArray.Count)); iLoopVariable++) {
                dMonthlyTotalBasePremiumArray[iLoopVariable] = AsHelper.Round(((dTotalBasePremiumArray[iLoopVariable].Value) * (cePolicyLoanInterestRatePctConst)), 2);
            }
            List<double?> dMonthlyTotalBasePremiumWithPolFeeArray = new List<double?>(dTotalBasePremiumWithPolFeeArray.Count);
            AsHelper.Resize(ref dMonthlyTotalBasePremiumWithPolFeeArray, AsHelper.GetMinLength(dTotalBasePremiumWithPolFeeArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (dMonthlyTotalBasePremiumWithPolFeeArray.Count)); iLoopVariable++) {
                dMonthlyTotalBasePremiumWithPolFeeArray[iLoopVariable] = AsHelper.Round(((dTotalBasePremiumWithPolFeeArray[iLoopVariable].Value) * (cePolicyLoanInterestRatePctConst)), 2);
            }
            List<double?> TotalDeathBenefitArray = new List<double?>(AsHelper.ToInt(0));
            TotalDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // Reads the running totals already stored in the premiums dictionary and adds this
            // segment's face amount to each year, so each call raises the stored totals by one
            // more segment amount.
            TotalDeathBenefitArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalDeathBenefitArrayKey");
            AsHelper.Resize(ref TotalDeathBenefitArray, AsHelper.GetMinLength(TotalDeathBenefitArray));
            for (int iLoopVariable = 0; ((iLoopVariable) < (TotalDeathBenefitArray.Count)); iLoopVariable++) {
                TotalDeathBenefitArray[iLoopVariable] = ((TotalDeathBenefitArray[iLoopVariable].Value) + (dEffAmount));
            }
            // Publishes every result under its key, including the running death benefit totals
            // that replace the ones read above.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseDeathBenefitArrayKey", dDeathBenefitArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalDeathBenefitArrayKey", TotalDeathBenefitArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "DefaultBaseCOIKey", dDefaultBaseCOI);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseUnratedPremiumArrayKey", dBaseUnratedPremiumArray);
            // The rated premium key receives the face-amount-scaled array, not the per-thousand
            // rated rate array built earlier.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseRatedPremiumArrayKey", dOneYearTRateBaseUnratedPremiumArray);
            // The permanent flat extra premium key receives the array built from the permanent
            // flat extra rate.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BasePermFlatExtraPremiumArrayKey", InYearTRateBaseUnratedPremiumArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BasePermTempExtraPremiumArrayKey", dBasePermTempExtraPremiumArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBasePremiumArrayKey", dTotalBasePremiumArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBasePremiumWithPolFeeArrayKey", dTotalBasePremiumWithPolFeeArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseNPRRateArrayKey", dBaseNPRRateArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseNAARArrayKey", dBaseNAARArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseNCPIRateArrayKey", dBaseNCPIRateArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseNCPIAmountArrayKey", dNCPIAmountArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "PolicyFeeArrayKey", dPolicyFeeArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPolicyFeeArrayKey", dMonthlyPolicyFeeArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBasePremiumArrayKey", dMonthlyTotalBasePremiumArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBasePremiumWithPolFeeArrayKey", dMonthlyTotalBasePremiumWithPolFeeArray);
            #endregion

            // Returns the same dictionary that was filled above, so callers read every published
            // array from it.
            return PremiumsDataCollection;
        }
        #endregion
        #endregion
        #region System
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used and shared by all
        /// calls; if resolution throws, the type fails to initialize and no call can run.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        #endregion
    }
    #endregion
}
