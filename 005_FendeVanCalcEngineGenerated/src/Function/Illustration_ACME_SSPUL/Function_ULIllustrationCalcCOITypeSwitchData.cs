/*
 * For each base segment whose input names a COI type switch, rebuilds the segment's rate data as
 * if the segment were reissued at the switch year, then writes the results back into the segments
 * collection under GUID-suffixed keys. The pre-switch rules map is saved, a replacement rules map
 * is fetched by a short name built from the switch value, and the segment issue age is moved
 * forward by the switch year minus one. When the new map's COI calculation type equals vSWPC,
 * primary, secondary and juvenile COI rates are looked up from the rate cache and laid out per
 * policy year, with renewal, paid-up and override rules applied. Every switched segment then gets
 * an NPR rate array from Function_ULIllustrationGetNPRRateArray, and, when the new map asks for it
 * and the base lives type is not vCategory4, its guaranteed CSV rates are replaced from the switch
 * year onward. The caller's dictionary is updated in place and also returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Illustration-ACME-SSPUL - Function_ULIllustrationCalcCOITypeSwitchData
    /// </summary>
    public static class Function_ULIllustrationCalcCOITypeSwitchData
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        #region Public Methods
        /// <summary>
        /// Execute Function_ULIllustrationCalcCOITypeSwitchData
        /// </summary>
        /// <param name="illusCtx">Illustration context</param>
        /// <returns>Dictionary</returns>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection)
        {
            var vPolicyGuid = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
            // Code constants; the ones the logic below compares against are vNA (no switch or no
            // override), vSWPC (selects the rate-lookup branch), vInitRow and vRenewalRow (the
            // Init_Renew criterion), vAutomaticRenewalYes and vAutomaticRenewalNo, vMale and
            // vFemale (used here as tobacco criterion values) and vCategory4 (a lives type
            // excluded from the GCSV step).
            var vPositiveInfinity = AsHelper.ToDouble(999999999999L);
            var vCurrentMonth = AsHelper.ToInt(1);
            var vOne = AsHelper.ToDouble(1);
            var vZero = AsHelper.ToDouble(0);
            var vZeroInt = AsHelper.ToInt(0);
            var vMinusOne = AsHelper.ToInt(-1);
            var vMinusOneDouble = AsHelper.ToDouble(-1);
            var vChecked = Convert.ToString("CHECKED");
            var vUnchecked = Convert.ToString("UNCHECKED");
            var vYes = AsHelper.ToBool(true);
            var vNo = AsHelper.ToBool(false);
            var vAutomaticRenewalYes = Convert.ToString("01");
            var vAutomaticRenewalNo = Convert.ToString("00");
            var vOneInt = AsHelper.ToInt(1);
            var vZeroInteger = AsHelper.ToInt(0);
            var vNA = Convert.ToString("NA");
            var vIssueAgeModifier = AsHelper.ToDouble(3.141592);
            var vTwoInt = AsHelper.ToInt(2);
            var vHazardMorbidityCOITypeInitialRow = Convert.ToString("01");
            var vHazardMorbidityCOITypeRenewalRow = Convert.ToString("02");
            var vInitRow = Convert.ToString("01");
            var vRenewalRow = Convert.ToString("02");
            var vMonthlyRow = Convert.ToString("01");
            var vDailyRow = Convert.ToString("03");
            var vSPWCIndexation = Convert.ToString("01");
            var vSPWCWithRateUpAndCWADeductedInLOB = Convert.ToString("12");
            var vT10 = Convert.ToString("T10");
            var vT10RPB = Convert.ToString("T10RPB");
            var vT15 = Convert.ToString("T15");
            var vT20 = Convert.ToString("T20");
            var vT30 = Convert.ToString("T30");
            var vRegular = Convert.ToString("01");
            var vJuvenilePlus = Convert.ToString("02");
            var vRated = Convert.ToString("03");
            var vLevel = Convert.ToString("01");
            var vScaty = Convert.ToString("03");
            var vCategory2 = Convert.ToString("02");
            var vCategory4 = Convert.ToString("04");
            var vDM_POLLICENCE = Convert.ToString("37");
            var vCOLLEGE = Convert.ToString("01");
            var vPPD_AddedConsideration_Home = Convert.ToString("35");
            var vPPD_AddedConsideration_Office = Convert.ToString("20");
            var vTaxAndFlatExtra_ExtraPremiumAmount06 = Convert.ToString("07");
            var vTaxAndFlatExtra_ExtraPremiumAmount07Places2 = Convert.ToString("00");
            var vSmoker = Convert.ToString("01");
            var vNonsmoker = Convert.ToString("02");
            var vMale = Convert.ToString("01");
            var vFemale = Convert.ToString("02");
            var vPPD_SocialSecurityNumber_APlusSSN = Convert.ToString("00");
            var vPPD_SocialSecurityNumber_ASSN = Convert.ToString("11");
            var vRider = Convert.ToString("10");
            var vWR_AIO_ALL_CwA_AO = Convert.ToString("79");
            var vWRDIR20 = Convert.ToString("01");
            var vW3DIRS = Convert.ToString("04");
            var vEVOLVE = Convert.ToString("71");
            var vPremiumTax_PremiumTaxBasis34 = Convert.ToString("34");
            var vINC = Convert.ToString("01");
            var vEXE = Convert.ToString("02");
            var vISP = Convert.ToString("03");
            var vAGY = Convert.ToString("04");
            var vSWPC = Convert.ToString("01");
            var vCWPC = Convert.ToString("02");
            var vRounding09MediumAmountNumber34 = Convert.ToString("34");
            var vSUL_BASE_COIRateAdj = Convert.ToString("300");
            var vJUL_BASE_COIRateAdj = Convert.ToString("341");
            var vSUL_COIRateAdj = Convert.ToString("301");
            var vJUL_COIRateAdj = Convert.ToString("340");
            var vSULD_COIRateAdjustment = Convert.ToString("701");
            var vSULD_JULD_COIRateAdjustment = Convert.ToString("700");
            var vSUL_IMEEBonusRate = Convert.ToString("3401");
            var vSUL_DeathBenefitNOPRate = Convert.ToString("3402");
            var vSUL_PremiumsPaidNOPRate = Convert.ToString("3403");
            var vAccidentalDeath_SPWC_RateAdj = Convert.ToString("131");
            var vP4525RainingRefund_SPWC = Convert.ToString("137");
            var vSUL_BASE_ManualUnderwriting_SPWCLevel = Convert.ToString("520");
            var vULSPWC_ManualUnderwriting_SPWCLevel_Band3456 = Convert.ToString("530");
            var vSUL_BASE_ManualUnderwriting_ADBCLevel = Convert.ToString("700");
            var vSULD_JULD_ManualUnderwriting_ADBCLevel = Convert.ToString("701");
            var vSculpted = Convert.ToString("01");
            var vFlat = Convert.ToString("02");
            var vAttainedAge = Convert.ToString("01");
            var vUnappliedNoLapse = Convert.ToString("02");
            var vNoLapseOption3 = Convert.ToString("03");
            var vOptionA = Convert.ToString("01");
            var vOptionB = Convert.ToString("02");
            var vOneYear = Convert.ToString("01");
            var vShortTerm = Convert.ToString("02");
            var vLifetime = Convert.ToString("03");
            var vDurationType04 = Convert.ToString("04");
            var vDurationType05 = Convert.ToString("05");
            var vUL = Convert.ToString("01");
            var vLongTermCare = Convert.ToString("02");
            var vProductType03 = Convert.ToString("03");
            var vProductType04 = Convert.ToString("04");
            var vW_R_UL_21_WOP_0306_PayeeEndorsement_01 = Convert.ToString("22");
            var vPremiumTax_PremiumTaxBasis34_2 = Convert.ToString("34");
            var vPPD_CovPayMode_CHECKING = Convert.ToString("75");
            var vPPD_CovPayMode_SAVINGS = Convert.ToString("76");
            var vPPD_CovPayMode_BROKERAGE = Convert.ToString("77");
            var vPPD_CovPayMode_OTHER = Convert.ToString("78");
            var vSolvency08SmallAmountNumber34 = Convert.ToString("08");
            var vCorrectionsMedicalExamResult_MET = Convert.ToString("80");
            var vOutOfState = Convert.ToString("01");
            var vInState = Convert.ToString("02");
            var vThree = AsHelper.ToInt(3);
            var vOne2 = AsHelper.ToInt(1);
            var vTwo = AsHelper.ToInt(2);
            var vStandard = Convert.ToString("01");
            var vLite = Convert.ToString("02");
            vSWPC = Convert.ToString("01");
            vCWPC = Convert.ToString("02");
            var vScalingRules41StandardInitial = Convert.ToString("01");
            var vScalingRules41StandardRenewal = Convert.ToString("02");

            // Number of illustrated policy years; it sizes the COI arrays and bounds the GCSV
            // clearing loop.
            var lEffectiveYears = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));

            // The effective date is a nullable DateTime; every rate request below reads .Value,
            // which throws if it is null.
            var lEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));

            // Policy-level issue age, as opposed to the per-segment EffIssueAge_ values; the
            // difference between the two, after the switch shift, is the number of leading zero
            // entries the COI and GCSV arrays receive.
            var lEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "EffIssueAgeKey"));

            // Segment data is read from and written to this dictionary; its reference is stored
            // back under the same key at the end.
            var lSegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey");

            var lInputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "InputArraysCollectionKey");

            // The empty list is replaced by the stored segment list on the next lines, so the loop
            // count comes from the stored list; if the stored value is not a List<string>, the
            // cast throws.
            var lBaseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
            lBaseSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(0)));
            lBaseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(lSegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
            var lSegmentCount = lBaseSegmentsGUIDArray.Count;
            // Each segment is handled on its own; results for one segment never feed into another.
            for (var lLoopCounter = 0; lLoopCounter < lSegmentCount; lLoopCounter++)
            {
                var lSegmentIndex = lLoopCounter;
                var lSegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(lBaseSegmentsGUIDArray, lSegmentIndex));
                var lCOITypeSwitch = "COITypeSwitch_" + lSegmentGUID;
                // The input arrays collection holds per-segment keys such as COITypeSwitch_,
                // COITypeSwitchYear_, COIOverrideType_ and COIOverrideRate_, each suffixed with
                // the segment GUID.
                var lCOITypeSwitchValue = Convert.ToString(AsHelper.ItemAtIndex(lInputArraysCollection, lCOITypeSwitch));
                // A value of vNA means the segment has no COI type switch, so nothing under its
                // GUID is written or changed.
                if (lCOITypeSwitchValue != vNA)
                {
                    var lSegmentCalculationRulesMap = "ULSegmentCalculationRulesMap_" + lSegmentGUID;
                    var lULSegmentCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(lSegmentsDataCollection, lSegmentCalculationRulesMap);
                    var lOriginalSegmentCalculationRulesMap = "OriginalULSegmentCalculationRulesMap_" + lSegmentGUID;
                    // The current rules map is saved under the Original key before the variable is
                    // reassigned from the switch short name, so this step must stay ahead of that
                    // reassignment; the prefix read next also comes from the pre-switch map.
                    AsHelper.CollectionSetValue(lSegmentsDataCollection, lOriginalSegmentCalculationRulesMap, lULSegmentCalculationRulesMap);
                    var lRateDescriptionPrefixFromMap = Convert.ToString(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "RateDescriptionPrefixFromMap"));
                    var lShortName = string.Empty;
                    // The two conditions are exact complements, so exactly one short name is
                    // built; for switch value V, a prefix of SLF_SULP_BASE or SLF_SULP_BASE_YRT
                    // gives SLF_SULP_BASE_V and any other prefix gives SLF_SUL_BASE_V.
                    if (lRateDescriptionPrefixFromMap == "SLF_SULP_BASE_YRT" || 
                        lRateDescriptionPrefixFromMap == "SLF_SULP_BASE")
                    {
                        lShortName = "SLF_SULP_BASE_" + lCOITypeSwitchValue;
                        var lShortNameValue = "COITypeSwitchSegmentShortName_" + lSegmentGUID;
                        AsHelper.CollectionSetValue(lSegmentsDataCollection, lShortNameValue, lShortName);
                    }
                    if (lRateDescriptionPrefixFromMap != "SLF_SULP_BASE_YRT" &&
                        lRateDescriptionPrefixFromMap != "SLF_SULP_BASE")
                    {
                        lShortName = "SLF_SUL_BASE_" + lCOITypeSwitchValue;
                        var lShortNameValue = "COITypeSwitchSegmentShortName_" + lSegmentGUID;
                        AsHelper.CollectionSetValue(lSegmentsDataCollection, lShortNameValue, lShortName);
                    }
                    var lCOITypeSwitchYear = "COITypeSwitchYear_" + lSegmentGUID;
                    // The switch year is a 1-based policy year; year 1 means the switch applies
                    // from the start and shifts nothing.
                    var lCOITypeSwitchYearValue = AsHelper.ToInt(AsHelper.ItemAtIndex(lInputArraysCollection, lCOITypeSwitchYear));
                    // From here on every FromMap value is read from the replacement rules map, not
                    // from the segment's original map.
                    lULSegmentCalculationRulesMap = Function_ULIllustrationGetSegmentCalculationRules.Execute(illusCtx, lShortName);
                    var lCOITypeSwitchULSegmentCalculationRulesMap = "COITypeSwitchULSegmentCalculationRulesMap_" + lSegmentGUID;
                    AsHelper.CollectionSetValue(lSegmentsDataCollection, lCOITypeSwitchULSegmentCalculationRulesMap, lULSegmentCalculationRulesMap);
                    var lEffectiveSegmentIssueAgeKey = "EffIssueAge_" + lSegmentGUID;
                    var lEffectiveSegmentIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(lSegmentsDataCollection, lEffectiveSegmentIssueAgeKey));
                    // Moves the segment's issue age to the age at the switch year; for example,
                    // EffIssueAge_ 35 with switch year 6 becomes 35 + 6 - 1 = 40, and rate lookups
                    // below treat the segment as issued at 40.
                    lEffectiveSegmentIssueAge += lCOITypeSwitchYearValue - 1;
                    // The text form of the shifted age is used only as the IssueAge criterion of
                    // the GCSV rate request.
                    var lEffSegmentIssueAgeAsString = AsHelper.ToText(lEffectiveSegmentIssueAge);
                    var lEffectiveSegmentGenderKey = "EffGender_" + lSegmentGUID;
                    var lEffectiveSegmentGender = Convert.ToString(AsHelper.ItemAtIndex(lSegmentsDataCollection, lEffectiveSegmentGenderKey));
                    var lEffectiveSegmentTobaccoPremiumBasisKey = "EffTobaccoPremiumBasis_" + lSegmentGUID;
                    var lEffectiveSegmentTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(lSegmentsDataCollection, lEffectiveSegmentTobaccoPremiumBasisKey));
                    var lEffectiveSegmentBandCodeKey = "SegmentBandCode_" + lSegmentGUID;
                    var lEffectiveSegmentBandCode = Convert.ToString(AsHelper.ItemAtIndex(lSegmentsDataCollection, lEffectiveSegmentBandCodeKey));
                    var lEffectiveSegmentLivesTypeKey = "SegmentLivesType_" + lSegmentGUID;
                    var lEffectiveSegmentLivesType = Convert.ToString(AsHelper.ItemAtIndex(lSegmentsDataCollection, lEffectiveSegmentLivesTypeKey));
                    var lCOIStructureFromMap = Convert.ToString(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "COIStructureFromMap"));
                    var lCOICalculationTypeFromMap = Convert.ToString(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "COICalculationTypeFromMap"));
                    // These start empty and stay empty unless the SWPC branch runs; the empty
                    // lists still reach the NPR step below through their clones.
                    var lCOIRateArray = new List<double?>();
                    var lJuvenileCOIRateArray = new List<double?>();
                    // Only segments whose new rules map gives the vSWPC calculation type get COI
                    // rate arrays; other switched segments go straight to the NPR and GCSV steps.
                    if (lCOICalculationTypeFromMap == vSWPC)
                    {
                        var lSegmentSubTypeFromMap = Convert.ToString(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "SegmentSubTypeFromMap"));
                        lCOIStructureFromMap = Convert.ToString(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "COIStructureFromMap"));
                        var pRateDescriptionPrefix = Convert.ToString(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "RateDescriptionPrefixFromMap"));
                        double pRate;
                        // Both date arguments are the illustration effective date; criteria
                        // include the shifted issue age, the new COI structure, the initial row
                        // and the primary owner-waiver subtype.
                        using (var pRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(pRateDescriptionPrefix, lEffectiveDate.Value, lEffectiveDate.Value))
                        {
                            pRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", lEffectiveSegmentGender);
                            pRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", lEffectiveSegmentTobaccoPremiumBasis);
                            pRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", lEffectiveSegmentIssueAge);
                            pRateRequest.RateCriteria.SetCriteriaFromMapping("Band", lEffectiveSegmentBandCode);
                            pRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", lCOIStructureFromMap);
                            pRateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", vInitRow);
                            pRateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", lSegmentSubTypeFromMap);
                            pRateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", lEffectiveSegmentLivesType);
                            pRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(pRateRequest);
                        }
                        // Stays zero unless the new map names a secondary subtype; when it does,
                        // the same lookup is repeated with that subtype as OwnerWaiverType.
                        var pSecondarySegmentRate = vZero;
                        var lSecondarySegmentSubTypeFromMap = Convert.ToString(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "SecondarySegmentSubTypeFromMap"));
                        if (lSecondarySegmentSubTypeFromMap != vNA)
                        {
                            using (var pRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(pRateDescriptionPrefix, lEffectiveDate.Value, lEffectiveDate.Value))
                            {
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", lEffectiveSegmentGender);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", lEffectiveSegmentTobaccoPremiumBasis);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", lEffectiveSegmentIssueAge);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("Band", lEffectiveSegmentBandCode);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", lCOIStructureFromMap);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", vInitRow);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", lSecondarySegmentSubTypeFromMap);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", lEffectiveSegmentLivesType);
                                pSecondarySegmentRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(pRateRequest);
                            }
                        }
                        // The juvenile rate defaults to the primary rate and is looked up
                        // separately only for a shifted issue age under 18 whose tobacco basis
                        // differs from vMale.
                        var pJuvenileRate = pRate;
                        if (lEffectiveSegmentIssueAge < 18 && lEffectiveSegmentTobaccoPremiumBasis != vMale)
                        {
                            var pFalseValue = vMale;
                            // For COI structures LP10, LP15 and LP20 the juvenile lookup uses
                            // vFemale as the tobacco criterion; for every other structure it uses
                            // vMale.
                            if (lCOIStructureFromMap == "LP10" || lCOIStructureFromMap == "LP15" || lCOIStructureFromMap == "LP20")
                            {
                                pFalseValue = vFemale;
                            }
                            using (var pRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(pRateDescriptionPrefix, lEffectiveDate.Value, lEffectiveDate.Value))
                            {
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", lEffectiveSegmentGender);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", pFalseValue);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", lEffectiveSegmentIssueAge);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("Band", lEffectiveSegmentBandCode);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", lCOIStructureFromMap);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", vInitRow);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", lSegmentSubTypeFromMap);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", lEffectiveSegmentLivesType);
                                pJuvenileRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(pRateRequest);
                            }
                        }
                        // AutomaticRenewalFromMap decides whether a COI term renews from the
                        // renewal rate table or simply ends; COIDurationDesignFromMap is the term
                        // length in policy years.
                        var lAutomaticRenewal = Convert.ToString(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "AutomaticRenewalFromMap"));
                        var lCOIDurationDesignFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "COIDurationDesignFromMap"));
                        var lRenewalCOIRateArray = new List<double?>();
                        var lRenewalJuvenileCOIRateArray = new List<double?>();
                        if (lAutomaticRenewal == vAutomaticRenewalYes)
                        {
                            // Renewal rates are requested for positions 0 through lMaxAge and
                            // later read by attained age, so the request carries no IssueAge
                            // criterion; the preallocated zero list is replaced by the rate cache
                            // result.
                            var lMaxAge = AsHelper.ToInt(99);
                            lRenewalCOIRateArray = new List<double?>(AsHelper.ToInt(lMaxAge));
                            lRenewalCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(vZero), AsHelper.ToInt(lMaxAge)));
                            using (var pRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(pRateDescriptionPrefix, lEffectiveDate.Value, lEffectiveDate.Value))
                            {
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", lEffectiveSegmentGender);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", lEffectiveSegmentTobaccoPremiumBasis);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("Band", lEffectiveSegmentBandCode);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", lCOIStructureFromMap);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", vRenewalRow);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", lSegmentSubTypeFromMap);
                                pRateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", lEffectiveSegmentLivesType);
                                lRenewalCOIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(pRateRequest, vZeroInteger, lMaxAge);
                            }
                            var lRenewalCOIRateArrayKey = "RenewalCOIRateArray_" + lSegmentGUID;
                            // The renewal array is stored before any juvenile variant is built, so
                            // the stored entry always holds the lookup made with the segment's own
                            // tobacco basis.
                            AsHelper.CollectionSetValue(lSegmentsDataCollection, lRenewalCOIRateArrayKey, lRenewalCOIRateArray);
                            // The juvenile renewal array starts as a DeepClone of the adult one
                            // and is replaced only for the juvenile case, where the tobacco
                            // criterion is vMale.
                            lRenewalJuvenileCOIRateArray = AsHelper.DeepClone(lRenewalCOIRateArray);
                            if (lEffectiveSegmentIssueAge < 18 && lEffectiveSegmentTobaccoPremiumBasis != vMale)
                            {
                                using (var pRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(pRateDescriptionPrefix, lEffectiveDate.Value, lEffectiveDate.Value))
                                {
                                    pRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", lEffectiveSegmentGender);
                                    pRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", vMale);
                                    pRateRequest.RateCriteria.SetCriteriaFromMapping("Band", lEffectiveSegmentBandCode);
                                    pRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", lCOIStructureFromMap);
                                    pRateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", vRenewalRow);
                                    pRateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", lSegmentSubTypeFromMap);
                                    pRateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", lEffectiveSegmentLivesType);
                                    lRenewalJuvenileCOIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(pRateRequest, vZeroInteger, lMaxAge);
                                }
                            }
                            var lRenewalJuvenileCOIRateArrayKey = "RenewalJuvenileCOIRateArray_" + lSegmentGUID;
                            AsHelper.CollectionSetValue(lSegmentsDataCollection, lRenewalJuvenileCOIRateArrayKey, lRenewalJuvenileCOIRateArray);
                        }
                        // These running rates stay zero until the first year whose attained age
                        // reaches PayableFromAgeFromMap, so earlier years get zero entries.
                        var lCOIRate = vZero;
                        var lSecondarySegmentRate = vZero;
                        var lJuvenileCOIRate = vZero;
                        var lPayableFromAgeFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "PayableFromAgeFromMap"));
                        var lCOIRenewalLimitAgeFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "COIRenewalLimitAgeFromMap"));
                        var lMaximumPaidUpAgeFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "MaximumPaidUpAgeFromMap"));
                        var lSecondaryMaximumPaidUpAgeFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "SecondaryMaximumPaidUpAgeFromMap"));
                        // Re-reads the same policy-level issue age as at the top of the method;
                        // the juvenile paid-up check below relies on it.
                        lEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "EffIssueAgeKey"));
                        var lJuvenileMaximumPaidUpAge = AsHelper.ToInt(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "JuvenileMaximumPaidUpAgeFromMap"));
                        var lRenewalCount = vZeroInt;
                        // Despite its name, this counts policy years within the current COI term:
                        // it is 1 at the first year and is reset to 1 each time a term renews.
                        var lOneMonth = vZeroInt;
                        var lFirstModeOfCOICharge = vYes;
                        // The arrays cover only the years from the switch onward; for example, 30
                        // illustrated years with switch year 6 gives 30 - 5 = 25 entries.
                        var lNumberOfPolicyYears = lEffectiveYears - (lCOITypeSwitchYearValue - 1);
                        lCOIRateArray = new List<double?>(AsHelper.ToInt(lNumberOfPolicyYears));
                        lCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(vZero), AsHelper.ToInt(lNumberOfPolicyYears)));
                        lJuvenileCOIRateArray = new List<double?>(AsHelper.ToInt(lNumberOfPolicyYears));
                        lJuvenileCOIRateArray.AddRange(Enumerable.Repeat<double?>(new double?(vZero), AsHelper.ToInt(lNumberOfPolicyYears)));
                        for (var lIndex = 0; lIndex < lNumberOfPolicyYears; lIndex++)
                        {
                            var lYearLoopCounter = lIndex;
                            lOneMonth += 1;
                            var lAttainedAge = lEffectiveSegmentIssueAge + lYearLoopCounter;
                            // The flag makes this fire once, in the first year at or past the
                            // payable age, loading the initial primary, secondary and juvenile
                            // rates found above.
                            if (lAttainedAge >= lPayableFromAgeFromMap & lFirstModeOfCOICharge)
                            {
                                lFirstModeOfCOICharge = vNo;
                                lCOIRate = pRate;
                                lSecondarySegmentRate = pSecondarySegmentRate;
                                lJuvenileCOIRate = pJuvenileRate;
                            }
                            // With a 10-year term, indexes 0 to 9 run lOneMonth 1 to 10; at index
                            // 10 it reaches 11, is reset to 1 and the rate is taken from the
                            // renewal array at the attained age, and the same happens again at
                            // index 20.
                            if (lAutomaticRenewal == vAutomaticRenewalYes && lOneMonth > lCOIDurationDesignFromMap)
                            {
                                lOneMonth = vOneInt;
                                // Renewal replaces only the primary and juvenile rates; the
                                // secondary rate carries on unchanged until its own paid-up age.
                                if (lAttainedAge <= lCOIRenewalLimitAgeFromMap && lRenewalCount == vZeroInt)
                                {
                                    lCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(lRenewalCOIRateArray, lAttainedAge));
                                    lJuvenileCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(lRenewalJuvenileCOIRateArray, lAttainedAge));
                                }
                                // Once a renewal falls past COIRenewalLimitAgeFromMap, the primary
                                // and juvenile rates become zero and stay zero, because later
                                // renewals past the limit set zero again.
                                if (lAttainedAge > lCOIRenewalLimitAgeFromMap)
                                {
                                    lCOIRate = vZero;
                                    lJuvenileCOIRate = vZero;
                                }
                            }
                            // Without automatic renewal, lOneMonth keeps growing after the term
                            // ends, so every year after the first term gets zero primary and
                            // juvenile rates.
                            if (lAutomaticRenewal == vAutomaticRenewalNo && lOneMonth > lCOIDurationDesignFromMap)
                            {
                                lCOIRate = vZero;
                                lJuvenileCOIRate = vZero;
                            }
                            // The paid-up checks come after the renewal logic so they override any
                            // rate it set; the secondary rate has its own paid-up age.
                            if (lAttainedAge >= lMaximumPaidUpAgeFromMap)
                            {
                                lCOIRate = vZero;
                                lJuvenileCOIRate = vZero;
                            }
                            if (lAttainedAge >= lSecondaryMaximumPaidUpAgeFromMap)
                            {
                                lSecondarySegmentRate = vZero;
                            }
                            // This check uses the policy-level issue age (lEffIssueAge) plus the
                            // years before the switch and the year index, not the shifted segment
                            // age, so it compares the policy's attained age with the juvenile
                            // paid-up limit.
                            if (lEffIssueAge < 18 && lEffIssueAge + lCOITypeSwitchYearValue - 1 + lYearLoopCounter >= lJuvenileMaximumPaidUpAge)
                            {
                                lCOIRate = vZero;
                                lSecondarySegmentRate = vZero;
                                lJuvenileCOIRate = vZero;
                            }
                            // The stored COI rate is the sum of primary and secondary rates; the
                            // juvenile array holds only the juvenile rate.
                            lCOIRateArray[lIndex] = new double?(lCOIRate + lSecondarySegmentRate);
                            lJuvenileCOIRateArray[lIndex] = new double?(lJuvenileCOIRate);
                        }
                        // Leading zero count that lines the arrays up with policy-year indexes;
                        // for example, policy issue age 35 and shifted segment age 40 give 5
                        // zeros, so the 25 entries grow to 30 and index 5 is the switch year.
                        var lCountOfPolicyMonthsFromAgeFirstPolicyMonth = lEffectiveSegmentIssueAge - lEffIssueAge;
                        // Each pass inserts a zero at index 0 of a DeepClone of the current list.
                        for (var lIndex = 0; lIndex < lCountOfPolicyMonthsFromAgeFirstPolicyMonth; lIndex++)
                        {
                            lCOIRateArray = AsHelper.DeepClone(lCOIRateArray);
                            AsHelper.InsertItemAt(lCOIRateArray, vZeroInteger, vZero);
                            lJuvenileCOIRateArray = AsHelper.DeepClone(lJuvenileCOIRateArray);
                            AsHelper.InsertItemAt(lJuvenileCOIRateArray, vZeroInteger, vZero);
                        }
                        // Overrides are read per segment from the input arrays; vNA means no
                        // override, and other type values besides the two handled below leave the
                        // arrays as they are.
                        var lCOIOverrideType = "COIOverrideType_" + lSegmentGUID;
                        var lCOIOverrideTypeValue = Convert.ToString(AsHelper.ItemAtIndex(lInputArraysCollection, lCOIOverrideType));
                        if (lCOIOverrideTypeValue != vNA)
                        {
                            var lCOIOverrideRate = "COIOverrideRate_" + lSegmentGUID;
                            var lCOIOverrideRateValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(lInputArraysCollection, lCOIOverrideRate));
                            if (lCOIOverrideTypeValue == "COIRateOverride")
                            {
                                var lCountOfCOIRateArrayElements = lCOIRateArray.Count;
                                var lCountOfJuvenileCOIRateArrayElements = lJuvenileCOIRateArray.Count;
                                // A flat override replaces the leading padding plus one COI term.
                                // Entries past the end of an array are skipped.
                                for (var lCOIRate1 = 0; lCOIRate1 < Math.Min(lCountOfPolicyMonthsFromAgeFirstPolicyMonth + lCOIDurationDesignFromMap, lCountOfCOIRateArrayElements); lCOIRate1++)
                                {
                                    var lCOIRateIndex = lCOIRate1;
                                    lCOIRateArray[lCOIRateIndex] = new double?(lCOIOverrideRateValue);
                                }
                                for (var lJuvenileCOIRateArray1 = 0; lJuvenileCOIRateArray1 < Math.Min(lCountOfPolicyMonthsFromAgeFirstPolicyMonth + lCOIDurationDesignFromMap, lCountOfJuvenileCOIRateArrayElements); lJuvenileCOIRateArray1++)
                                {
                                    var lJuvenileCOIRateIndex = lJuvenileCOIRateArray1;
                                    lJuvenileCOIRateArray[lJuvenileCOIRateIndex] = new double?(lCOIOverrideRateValue);
                                }
                            }
                            // The override value acts as a multiplier on every entry, padding
                            // included; for example, 1.2 applied to a rate of 0.5 gives 0.6, and
                            // zero entries stay zero.
                            if (lCOIOverrideTypeValue == "COIPercentageOverride")
                            {
                                AsHelper.Resize(ref lCOIRateArray, AsHelper.GetMinLength(lCOIRateArray));
                                for (var lCOIRateArray1 = 0; lCOIRateArray1 < lCOIRateArray.Count; lCOIRateArray1++)
                                {
                                    lCOIRateArray[lCOIRateArray1] = new double?(lCOIOverrideRateValue * (double)lCOIRateArray[lCOIRateArray1].Value);
                                }
                                AsHelper.Resize(ref lJuvenileCOIRateArray, AsHelper.GetMinLength(lJuvenileCOIRateArray));
                                for (var lJuvenileCOIRateArray1 = 0; lJuvenileCOIRateArray1 < lJuvenileCOIRateArray.Count; lJuvenileCOIRateArray1++)
                                {
                                    lJuvenileCOIRateArray[lJuvenileCOIRateArray1] = new double?(lCOIOverrideRateValue * (double)lJuvenileCOIRateArray[lJuvenileCOIRateArray1].Value);
                                }
                            }
                        }
                        // Stored under new keys, so the segment's existing COI arrays are left as
                        // they were; the NPR step below works from clones of these lists.
                        var lCOITypeSwitchCOIRateArray = "COITypeSwitchCOIRateArray_" + lSegmentGUID;
                        AsHelper.CollectionSetValue(lSegmentsDataCollection, lCOITypeSwitchCOIRateArray, lCOIRateArray);
                        var lCOITypeSwitchJuvenileCOIRateArray = "COITypeSwitchJuvenileCOIRateArray_" + lSegmentGUID;
                        AsHelper.CollectionSetValue(lSegmentsDataCollection, lCOITypeSwitchJuvenileCOIRateArray, lJuvenileCOIRateArray);
                    }
                    // The NPR section runs for every switched segment, whether or not the SWPC
                    // branch built COI arrays.
                    var lULProductCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey");
                    var lMortalityDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MortalityDataCollectionKey");
                    var lNPRCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(lMortalityDataCollection, "NPRCalculationRulesMapKey");
                    var lEffectivePermTableRatingKey = "EffPermTableRating_" + lSegmentGUID;
                    var lEffectivePermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(lSegmentsDataCollection, lEffectivePermTableRatingKey));
                    // The mortality table is chosen by segment gender and tobacco basis; for
                    // example, gender 01 with tobacco 02 reads MortalityTableCollection_01_02.
                    var lMortalityTableCollection = "MortalityTableCollection_" + lEffectiveSegmentGender + "_" + lEffectiveSegmentTobaccoPremiumBasis;
                    var lMortalityTableApplicableForSegment = (Dictionary<string, object>)AsHelper.ItemAtIndex(lMortalityDataCollection, lMortalityTableCollection);
                    var lYearDurationYearlyArray = new List<int?>(AsHelper.ToInt(0));
                    lYearDurationYearlyArray.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
                    // The policy-level year-duration array from the input; only a DeepClone of it
                    // is trimmed and shifted below.
                    lYearDurationYearlyArray = (List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearDurationYearlyArrayKey");
                    var lYearDurationYearlyArrayClone = AsHelper.DeepClone(lYearDurationYearlyArray);
                    var lSegmentActiveTriggerArrayKey = "SegmentActiveTriggerArray_" + lSegmentGUID;
                    var lSegmentActiveTriggerArray = new List<int?>(AsHelper.ToInt(0));
                    lSegmentActiveTriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
                    lSegmentActiveTriggerArray = (List<int?>)AsHelper.ItemAtIndex(lSegmentsDataCollection, lSegmentActiveTriggerArrayKey);
                    var lSegmentActiveTiggerArrayClone = AsHelper.DeepClone(lSegmentActiveTriggerArray);
                    // The NPR function receives clones, so trimming them does not touch the lists
                    // just stored under the COITypeSwitch keys.
                    var lCOITypeSwitchCOIRateArray1 = AsHelper.DeepClone(lCOIRateArray);
                    var lCOITypeSwitchJuvenileCOIRateArray1 = AsHelper.DeepClone(lJuvenileCOIRateArray);
                    var lCOITypeSwitchMinus1 = lCOITypeSwitchYearValue - 1;
                    // Runs switch year minus one times; each pass calls RemoveItems with the
                    // single index 0 on fresh DeepClone copies, so the four arrays start at the
                    // switch year.
                    for (var lIndex = 0; lIndex < lCOITypeSwitchMinus1; lIndex++)
                    {
                        lYearDurationYearlyArrayClone = AsHelper.DeepClone(lYearDurationYearlyArrayClone);
                        AsHelper.RemoveItems(lYearDurationYearlyArrayClone, new List<int>(new int[] { vZeroInteger }));
                        lSegmentActiveTiggerArrayClone = AsHelper.DeepClone(lSegmentActiveTiggerArrayClone);
                        AsHelper.RemoveItems(lSegmentActiveTiggerArrayClone, new List<int>(new int[] { vZeroInteger }));
                        lCOITypeSwitchCOIRateArray1 = AsHelper.DeepClone(lCOITypeSwitchCOIRateArray1);
                        AsHelper.RemoveItems(lCOITypeSwitchCOIRateArray1, new List<int>(new int[] { vZeroInteger }));
                        lCOITypeSwitchJuvenileCOIRateArray1 = AsHelper.DeepClone(lCOITypeSwitchJuvenileCOIRateArray1);
                        AsHelper.RemoveItems(lCOITypeSwitchJuvenileCOIRateArray1, new List<int>(new int[] { vZeroInteger }));
                    }
                    // After trimming, each remaining year duration is lowered by the switch year
                    // minus one, so with switch year 6 a duration of 6 becomes 1 and counts from
                    // the switch.
                    AsHelper.Resize(ref lYearDurationYearlyArrayClone, AsHelper.GetMinLength(lYearDurationYearlyArrayClone));
                    for (var lYearDurationYearlyArrayClone1 = 0; lYearDurationYearlyArrayClone1 < lYearDurationYearlyArrayClone.Count; lYearDurationYearlyArrayClone1++)
                    {
                        lYearDurationYearlyArrayClone[lYearDurationYearlyArrayClone1] = new int?(lYearDurationYearlyArrayClone[lYearDurationYearlyArrayClone1].Value - lCOITypeSwitchMinus1);
                    }
                    var lMaxAge1 = AsHelper.ToInt(999);
                    // With a shifted segment age of 40, the NPR array gets 116 - 40 = 76 zero
                    // entries and the function is passed 100 - 40 = 60.
                    var lMaximumAttainedAgeDesign116 = 116 - lEffectiveSegmentIssueAge;
                    var lMaximumAttainedAgeDesign100 = 100 - lEffectiveSegmentIssueAge;
                    var lNPRRateArray = new List<double?>(AsHelper.ToInt(lMaximumAttainedAgeDesign116));
                    lNPRRateArray.AddRange(Enumerable.Repeat<double?>(new double?(vZero), AsHelper.ToInt(lMaximumAttainedAgeDesign116)));
                    // Function_ULIllustrationGetNPRRateArray fills lNPRRateArray through its ref
                    // parameter; the array it receives is what this step reads.
                    var lReturnValue = Function_ULIllustrationGetNPRRateArray.Execute(illusCtx, vZeroInteger, lMaximumAttainedAgeDesign100, lEffectiveSegmentIssueAge, lMaxAge1, lEffectivePermTableRating, lNPRCalculationRulesMap, lULProductCalculationRulesMap, lMortalityTableApplicableForSegment, lYearDurationYearlyArrayClone, lSegmentActiveTiggerArrayClone, lCOITypeSwitchCOIRateArray1, ref lNPRRateArray);
                    // Works on a clone so the juvenile overwrite and the front padding below leave
                    // the base NPR result as it is.
                    var lNPRRateArray1 = AsHelper.DeepClone(lNPRRateArray);
                    var lJuvenileIssueAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(lULProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));
                    // The juvenile limit comes from the product rules map and is compared with the
                    // shifted segment age, not the policy issue age.
                    if (lEffectiveSegmentIssueAge < lJuvenileIssueAgeLimit)
                    {
                        // The juvenile mortality table key uses vMale in the tobacco position in
                        // place of the segment's tobacco basis.
                        var lMortalityTableCollection1Juvenile = "MortalityTableCollection_" + lEffectiveSegmentGender + "_" + vMale;
                        var lJuvenileMortalityTable = (Dictionary<string, object>)AsHelper.ItemAtIndex(lMortalityDataCollection, lMortalityTableCollection1Juvenile);
                        var lJuvenileNPRRateArray = new List<double?>(AsHelper.ToInt(lMaximumAttainedAgeDesign116));
                        lJuvenileNPRRateArray.AddRange(Enumerable.Repeat<double?>(new double?(vZero), AsHelper.ToInt(lMaximumAttainedAgeDesign116)));
                        lReturnValue = Function_ULIllustrationGetNPRRateArray.Execute(illusCtx, vZeroInteger, lMaximumAttainedAgeDesign100, lEffectiveSegmentIssueAge, lMaxAge1, lEffectivePermTableRating, lNPRCalculationRulesMap, lULProductCalculationRulesMap, lJuvenileMortalityTable, lYearDurationYearlyArrayClone, lSegmentActiveTiggerArrayClone, lCOITypeSwitchJuvenileCOIRateArray1, ref lJuvenileNPRRateArray);
                        var lJuvenileAttainedAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(lULProductCalculationRulesMap, "JuvenileAttainedAgeLimitFromMap"));
                        // Number of leading years that take juvenile NPR values; for example, an
                        // attained-age limit of 18 and a segment age of 10 give 7 entries (indexes
                        // 0 to 6), and a limit at or below the segment age plus one gives none.
                        var lLimiter = lJuvenileAttainedAgeLimit - lEffectiveSegmentIssueAge - 1;
                        for (var lIndex = 0; lIndex < lLimiter; lIndex++)
                        {
                            var lLoopCounter1 = lIndex;
                            var lJuvenileNPRValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(lJuvenileNPRRateArray, lLoopCounter1));
                            lNPRRateArray1[lLoopCounter1] = new double?(lJuvenileNPRValue);
                        }
                    }
                    // Pads with switch year minus one zeros so index 0 lines up with policy year
                    // 1; this pad uses the switch year, not the age difference used for the COI
                    // arrays.
                    for (var lIndex = 0; lIndex < lCOITypeSwitchMinus1; lIndex++)
                    {
                        lNPRRateArray1 = AsHelper.DeepClone(lNPRRateArray1);
                        AsHelper.InsertItemAt(lNPRRateArray1, vZeroInteger, vZero);
                    }
                    var lCOITypeSwitchNPRRateArray = "COITypeSwitchNPRRateArray_" + lSegmentGUID;
                    AsHelper.CollectionSetValue(lSegmentsDataCollection, lCOITypeSwitchNPRRateArray, lNPRRateArray1);
                    // CalculateGCSVFromMap is read from the replacement rules map; a value equal
                    // to vAutomaticRenewalYes turns the GCSV rebuild on.
                    var lCalculateGCSVFromMap = Convert.ToString(AsHelper.ItemAtIndex(lULSegmentCalculationRulesMap, "CalculateGCSVFromMap"));
                    var lBaseLivesType = Convert.ToString(AsHelper.ItemAtIndex(lSegmentsDataCollection, "BaseLivesTypeKey"));
                    if (lCalculateGCSVFromMap == vAutomaticRenewalYes && lBaseLivesType != vCategory4)
                    {
                        var lGuaranteedCSVRateArray = new List<double?>(AsHelper.ToInt(0));
                        lGuaranteedCSVRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0D), AsHelper.ToInt(0)));
                        var lGuaranteedCSVRateArrayKey = "GuaranteedCSVRateArray_" + lSegmentGUID;
                        lGuaranteedCSVRateArray = (List<double?>)AsHelper.ItemAtIndex(lSegmentsDataCollection, lGuaranteedCSVRateArrayKey);
                        // Start index for clearing, equal to the COI padding count; for example,
                        // 40 - 35 = 5 clears from index 5.
                        var lStartUp = lEffectiveSegmentIssueAge - lEffIssueAge;
                        // Clears the existing GCSV entries starting at the policy-year index of the
                        // switch. The loop runs through index lEffectiveYears - 1. The list must
                        // reach index lEffectiveYears - 1, or the assignment throws.
                        for (var lIndex = 0; lIndex < lEffectiveYears - (lEffectiveSegmentIssueAge - lEffIssueAge); lIndex++)
                        {
                            lGuaranteedCSVRateArray[lStartUp] = new double?(vZero);
                            lStartUp++;
                        }
                        var pRateDescriptionPrefix1 = "SLF_SUL_GCSV";
                        // Number of GCSV rates to request from the rate cache starting at 1; for
                        // example, 30 illustrated years with switch year 6 asks for 30 - 6 + 1 =
                        // 25.
                        var lGuaranteedCSVRateArrayCount = lEffectiveYears - lCOITypeSwitchYearValue + 1;
                        List<double?> lGuaranteedCSVRates;
                        using (var pRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(pRateDescriptionPrefix1, lEffectiveDate.Value, lEffectiveDate.Value))
                        {
                            pRateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", lCOIStructureFromMap);
                            pRateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", lBaseLivesType);
                            pRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", lEffectiveSegmentGender);
                            // The GCSV table is keyed by COI structure, base lives type, gender
                            // and the shifted issue age as text.
                            pRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", lEffSegmentIssueAgeAsString);
                            lGuaranteedCSVRates = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(pRateRequest, vOneInt, lGuaranteedCSVRateArrayCount);
                        }
                        // Pads the new rates with the same leading zero count used for clearing,
                        // so they start at the switch year index.
                        var lCountOfPolicyMonthsFromAgeFirstPolicyMonth1 = lEffectiveSegmentIssueAge - lEffIssueAge;
                        for (var lIndex = 0; lIndex < lCountOfPolicyMonthsFromAgeFirstPolicyMonth1; lIndex++)
                        {
                            lGuaranteedCSVRates = AsHelper.DeepClone(lGuaranteedCSVRates);
                            AsHelper.InsertItemAt(lGuaranteedCSVRates, vZeroInteger, vZero);
                        }
                        // The existing array is resized to the length GetMinLength gives for the
                        // two lists before the element-wise sum.
                        AsHelper.Resize(ref lGuaranteedCSVRateArray, AsHelper.GetMinLength(lGuaranteedCSVRateArray, lGuaranteedCSVRates));
                        for (var lIndex = 0; lIndex < lGuaranteedCSVRateArray.Count; lIndex++)
                        {
                            // Because the existing entries from the switch index onward were
                            // cleared to zero, the sum keeps the old GCSV rates before the switch
                            // and takes the new rates from the switch onward.
                            lGuaranteedCSVRateArray[lIndex] = new double?(lGuaranteedCSVRateArray[lIndex].Value + lGuaranteedCSVRates[lIndex].Value);
                        }
                        // Unlike the COI and NPR results, the GCSV result overwrites the segment's
                        // existing GuaranteedCSVRateArray_ entry rather than adding a new key.
                        AsHelper.CollectionSetValue(lSegmentsDataCollection, lGuaranteedCSVRateArrayKey, lGuaranteedCSVRateArray);
                    }
                }
            }
            // Puts the segments collection back under its key; the caller's dictionary is changed
            // in place and the same instance is returned.
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SegmentsDataCollectionKey", lSegmentsDataCollection);
            return IllustrationInputDataCollection;
        }
        #endregion Public Methods
    }
}
