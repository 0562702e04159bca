/*
 * Maps a segment short name to a fixed set of rate and term settings and returns them in a new
 * dictionary. Each setting starts from a default and is then overridden by the block whose literal
 * equals the name exactly. An unknown name keeps every default. The term-plan names set COI
 * duration, renewal, base and COI types and the base maturity age. The ROPC names set a duration,
 * the OWB names set an owner waiver type, and the LTCCO name sets a maturity age and a capped
 * amount. The returned dictionary always has the same fourteen keys.
 */
using System;
using FendeVan.Engine.Library;
using System.Collections.Generic;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Parameters;
using Ninject.Syntax;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    /// <summary>
    /// Each call builds a fresh dictionary, so callers may change the result without affecting
    /// later calls.
    /// </summary>
    public static class Function_CIIIllustrationGetSegmentsRules
    {
        /// <summary>
        /// SegmentShortName is compared with == against string literals, so matching is ordinal and
        /// case-sensitive. Null or any name not listed matches no block and yields the defaults.
        /// </summary>
        public static Dictionary<string, Object> Execute(IllustrationContext illusCtx, string SegmentShortName)
        {
             
            // i_declare variables
            string lv_usageTypeLife;
            // Locals that act as named constants, assigned in the initialization block that
            // follows.
            string lv_usageTypeSettlementLife;
            string lv_attributeTypeHomeCountryCode;
            string lv_countryCodeUS;
            string lv_transactionModeCheck;
            string lv_transactionModeWire;
            string lv_usaCountryCode;
            string lv_transactionModeSalaryDeduction;
            string lv_transactionModePremiumList;
            string lv_transactionModeCreditCard;
            string lv_transactionModeDirectBilled;
            string lv_stateInd;
            string lv_stateNone;
            int lv_duration100;
            int lv_duration65;
            int lv_duration60;
            int lv_age60;
            int lv_age70;
            int lv_duration70;
            int lv_age25;
            int lv_duration17;
            int lv_duration18;
            int lv_duration16;
            double lv_minInterestRate;
            double lv_defaultCIFactorForOutOfRangeAge;
            string lv_attributeTypeLifeSpecifiedAmountRiderROPC;
            string lv_attributeTypeRiderInd;
            string lv_attributeTypeWaiveRiderIndROPC;
            string lv_attributeTypePremiumWaiverRiderType;
            string lv_attributeTypeResidenceStateCode;
            string lv_attributeTypePaymentMode;
            string lv_valCIIWaiverInd;
            string lv_valCIIWaiverType;
            string lv_valRiderAttributeRopcDurationSegment;
            string lv_valRiderAttributeRopcDuration15;
            string lv_valRiderAttributeRopcDuration35;
            string lv_valOwnerWaiverTypeDI;
            string lv_valOwnerWaiverTypeD;
            string lv_valRiderAttributeRopcDuration40;
            string lv_valRiderAttributeRopcDuration65;
            string lv_valRiderAttributeRopcDuration75;
            string lv_valRiderAttributeRopcDurationMonthly300;
            string lv_valRiderAttributeRopcDurationMonthly400;
            string lv_valRiderAttributeRopcDurationMonthly50;
            string lv_valRiderAttributeRopcDurationMonthly60;
            string lv_valRiderAttributeRopcDurationMonthly70;
            string lv_valRiderAttributeRopcDurationMonthly90;
            string lv_valModeCode02;
            string lv_valModeCode03;
            string lv_valSolveTypeSpecifiedPremium;
            string lv_valSolveTypeDefault;
            double lv_valDefaultSpecifiedAmount;
            double lv_valMinFaceAmount;
            double lv_valMinRiderAmount;
            double lv_valFaceAmountBand1;
            double lv_valFaceAmountBand2;
            double lv_valFaceAmountBand3;
            double lv_valMinRopcAmount;
            double lv_valMaxRopcAmount;
            int lv_valIntSix;
            int lv_valIntFour;
            string lv_valSegmentT10LifePay;
            string lv_valSegmentT75LifePay;
            string lv_valSegmentT100LifePay;
            string lv_valSegmentT75LimPay15;
            string lv_valSegmentT100LimPay10;
            string lv_valSegmentT100LimPay15;
            double lv_valIntMinusThree;
            double lv_valIntMinusTwo;
            // declare all CacheVariable
            // declare all KnownValue
            // declare all input
            // declare all output
            // declare all temp
            double lv_maximumCoiCutoffAge;
            int lv_valSigning;
            double lv_valOne;
            double lv_valZero;
            int lv_valTwelve;
            int lv_valEleven;
            double lv_valNegativeOne;
            string lv_valChecked;
            string lv_valUnchecked;
            bool lv_valTrue;
            bool lv_valFalse;
            string lv_valStateAK;
            string lv_valPremiaState;
            int lv_valInt;
            int lv_valIntZero;
            string lv_valNotApplicable;
            double lv_valDoubleUsedRepeatedly;
            int lv_valTwo;
            // Each local ending in From backs one key of the returned dictionary. Its default is
            // set in the temp block and may be replaced by the matching segment block.
            int lv_coiRenewalFrom;
            int lv_coiDurationFrom;
            string lv_baseTypeFrom;
            string lv_coiTypeFrom;
            string lv_rateDescriptionFrom;
            string lv_selectRateFrom;
            string lv_ultimateRateFrom;
            int lv_adultSwitchToUltimateYearFrom;
            int lv_maturityAgeFrom;
            int lv_baseCIMaturityAgeFrom;
            string lv_ownerWaiverTypeFrom;
            int lv_ropcDurationFrom;
            double lv_ltcco_CappedAmountFrom;
            int lv_ltcco_MaturityAgeFrom;
            Dictionary<string, Object> returnCollectionFrom;
             
            // i_initialize variables
            lv_usageTypeLife = Convert.ToString("01");
            lv_usageTypeSettlementLife = Convert.ToString("03");
            lv_attributeTypeHomeCountryCode = Convert.ToString("01");
            lv_countryCodeUS = Convert.ToString("12");
            lv_transactionModeCheck = Convert.ToString("99");
            lv_transactionModeWire = Convert.ToString("01");
            lv_usaCountryCode = Convert.ToString("02");
            lv_transactionModeSalaryDeduction = Convert.ToString("03");
            lv_transactionModePremiumList = Convert.ToString("01");
            lv_transactionModeCreditCard = Convert.ToString("03");
            lv_transactionModeDirectBilled = Convert.ToString("02");
            lv_stateInd = Convert.ToString("04");
            lv_stateNone = Convert.ToString("00");
            lv_duration100 = AsHelper.ToInt(100);
            lv_duration65 = AsHelper.ToInt(65);
            lv_duration60 = AsHelper.ToInt(60);
            lv_age60 = AsHelper.ToInt(60);
            lv_age70 = AsHelper.ToInt(70);
            lv_duration70 = AsHelper.ToInt(70);
            lv_age25 = AsHelper.ToInt(25);
            lv_duration17 = AsHelper.ToInt(17);
            lv_duration18 = AsHelper.ToInt(18);
            lv_duration16 = AsHelper.ToInt(16);
            lv_minInterestRate = AsHelper.ToDouble(0.09);
            lv_defaultCIFactorForOutOfRangeAge = AsHelper.ToDouble(12);
            lv_attributeTypeLifeSpecifiedAmountRiderROPC = Convert.ToString("37");
            lv_attributeTypeRiderInd = Convert.ToString("01");
            lv_attributeTypeWaiveRiderIndROPC = Convert.ToString("35");
            lv_attributeTypePremiumWaiverRiderType = Convert.ToString("20");
            lv_attributeTypeResidenceStateCode = Convert.ToString("07");
            lv_attributeTypePaymentMode = Convert.ToString("00");
            lv_valCIIWaiverInd = Convert.ToString("01");
            lv_valCIIWaiverType = Convert.ToString("02");
            lv_valRiderAttributeRopcDurationSegment = Convert.ToString("00");
            lv_valRiderAttributeRopcDuration15 = Convert.ToString("01");
            lv_valRiderAttributeRopcDuration35 = Convert.ToString("02");
            lv_valOwnerWaiverTypeDI = Convert.ToString("01");
            lv_valOwnerWaiverTypeD = Convert.ToString("02");
            lv_valRiderAttributeRopcDuration40 = Convert.ToString("03");
            lv_valRiderAttributeRopcDuration65 = Convert.ToString("04");
            lv_valRiderAttributeRopcDuration75 = Convert.ToString("04");
            lv_valRiderAttributeRopcDurationMonthly300 = Convert.ToString("76");
            lv_valRiderAttributeRopcDurationMonthly400 = Convert.ToString("77");
            lv_valRiderAttributeRopcDurationMonthly50 = Convert.ToString("71");
            lv_valRiderAttributeRopcDurationMonthly60 = Convert.ToString("69");
            lv_valRiderAttributeRopcDurationMonthly70 = Convert.ToString("72");
            lv_valRiderAttributeRopcDurationMonthly90 = Convert.ToString("01");
            lv_valModeCode02 = Convert.ToString("02");
            lv_valModeCode03 = Convert.ToString("03");
            lv_valSolveTypeSpecifiedPremium = Convert.ToString("01");
            lv_valSolveTypeDefault = Convert.ToString("02");
            lv_valDefaultSpecifiedAmount = AsHelper.ToDouble(50000);
            lv_valMinFaceAmount = AsHelper.ToDouble(50000);
            lv_valMinRiderAmount = AsHelper.ToDouble(50000);
            lv_valFaceAmountBand1 = AsHelper.ToDouble(100000);
            lv_valFaceAmountBand2 = AsHelper.ToDouble(250000);
            lv_valFaceAmountBand3 = AsHelper.ToDouble(500000);
            lv_valMinRopcAmount = AsHelper.ToDouble(50000);
            lv_valMaxRopcAmount = AsHelper.ToDouble(100000);
            lv_valIntSix = AsHelper.ToInt(6);
            lv_valIntFour = AsHelper.ToInt(4);
            lv_valSegmentT10LifePay = Convert.ToString("SELDEVEX_CII_T10_LIFEPAY");
            lv_valSegmentT75LifePay = Convert.ToString("SELDEVEX_CII_T75_LIFEPAY");
            lv_valSegmentT100LifePay = Convert.ToString("SELDEVEX_CII_T100_LIFEPAY");
            lv_valSegmentT75LimPay15 = Convert.ToString("SELDEVEX_CII_T75_LIMPAY15");
            lv_valSegmentT100LimPay10 = Convert.ToString("SELDEVEX_CII_T100_LIMPAY10");
            lv_valSegmentT100LimPay15 = Convert.ToString("SELDEVEX_CII_T100_LIMPAY15");
            lv_valIntMinusThree = AsHelper.ToDouble((-3));
            lv_valIntMinusTwo = AsHelper.ToDouble((-2));
             
            // i_initialize cachevariable
            // i_initialize KnownValue
            // i_initialize input
             
            // i_initialize output
             
            // i_initialize temp
            lv_maximumCoiCutoffAge = AsHelper.ToDouble(999999999999L);
            lv_valSigning = AsHelper.ToInt(1);
            lv_valOne = AsHelper.ToDouble(1);
            lv_valZero = AsHelper.ToDouble(0);
            lv_valTwelve = AsHelper.ToInt(0);
            lv_valEleven = AsHelper.ToInt((-1));
            lv_valNegativeOne = AsHelper.ToDouble(-1);
            lv_valChecked = Convert.ToString("CHECKED");
            lv_valUnchecked = Convert.ToString("UNCHECKED");
            lv_valTrue = AsHelper.ToBool(true);
            lv_valFalse = AsHelper.ToBool(false);
            lv_valStateAK = Convert.ToString("01");
            lv_valPremiaState = Convert.ToString("00");
            lv_valInt = AsHelper.ToInt(1);
            lv_valIntZero = AsHelper.ToInt(0);
            lv_valNotApplicable = Convert.ToString("NA");
            lv_valDoubleUsedRepeatedly = AsHelper.ToDouble(3.141592);
            lv_valTwo = AsHelper.ToInt(2);
            // These defaults hold for any name no block matches. Renewal, duration, ROPC duration
            // and LTCCO maturity age are 0, and the capped amount is 0.0. Base type, COI type,
            // rate description and owner waiver type are "NA". The switch year is 10, and both
            // maturity ages are 100.
            lv_coiRenewalFrom = lv_valIntZero;
            lv_coiDurationFrom = lv_valIntZero;
            lv_baseTypeFrom = lv_valNotApplicable ;
            lv_coiTypeFrom = lv_valNotApplicable ;
            lv_rateDescriptionFrom = lv_valNotApplicable ;
            // No segment block changes the select label, the ultimate label, the switch year of 10
            // or the maturity age of 100, so every name returns the same values for these four
            // keys.
            lv_selectRateFrom = Convert.ToString("SELECT");
            lv_ultimateRateFrom = Convert.ToString("ULTIMATE");
            lv_adultSwitchToUltimateYearFrom = AsHelper.ToInt(10);
            lv_maturityAgeFrom = AsHelper.ToInt(100);
            lv_baseCIMaturityAgeFrom = AsHelper.ToInt(100);
            lv_ownerWaiverTypeFrom = lv_valNotApplicable ;
            lv_ropcDurationFrom = lv_valIntZero;
            lv_ltcco_CappedAmountFrom = AsHelper.ToDouble(0);
            lv_ltcco_MaturityAgeFrom = lv_valIntZero;
            // Each term-plan block sets COI duration, renewal, base type, COI type, the base rate
            // description and the base maturity age. The ifs are separate rather than else-if, but
            // each tests a different literal, so at most one fires. For this name the result has
            // duration 100, renewal 10, base type "T10", COI type "LIFE", base maturity 75 and
            // maturity 100 from the default.
            if (SegmentShortName == "SELDEVEX_CII_T10_LIFEPAY")
            {
                lv_coiDurationFrom = AsHelper.ToInt(100);
                lv_coiRenewalFrom = AsHelper.ToInt(10);
                lv_baseTypeFrom = Convert.ToString("T10");
                lv_coiTypeFrom = Convert.ToString("LIFE");
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_BASE");
                lv_baseCIMaturityAgeFrom = AsHelper.ToInt(75);
            }
            // Differs from the T10_LIFEPAY block only in renewal 75 and base type "T75".
            if (SegmentShortName == "SELDEVEX_CII_T75_LIFEPAY")
            {
                lv_coiDurationFrom = AsHelper.ToInt(100);
                lv_coiRenewalFrom = AsHelper.ToInt(75);
                lv_baseTypeFrom = Convert.ToString("T75");
                lv_coiTypeFrom = Convert.ToString("LIFE");
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_BASE");
                lv_baseCIMaturityAgeFrom = AsHelper.ToInt(75);
            }
            // Same as the T75_LIFEPAY block except COI duration 15 and COI type "LP15". The base
            // maturity age stays at 75.
            if (SegmentShortName == "SELDEVEX_CII_T75_LIMPAY15")
            {
                lv_coiDurationFrom = AsHelper.ToInt(15);
                lv_coiRenewalFrom = AsHelper.ToInt(75);
                lv_baseTypeFrom = Convert.ToString("T75");
                lv_coiTypeFrom = Convert.ToString("LP15");
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_BASE");
                lv_baseCIMaturityAgeFrom = AsHelper.ToInt(75);
            }
            // The T100 blocks set the base maturity age to 100, which equals its default. The
            // LIFEPAY, LIMPAY15 and LIMPAY10 variants differ only in COI duration (100, 15 and 10)
            // and COI type.
            if (SegmentShortName == "SELDEVEX_CII_T100_LIFEPAY")
            {
                lv_coiDurationFrom = AsHelper.ToInt(100);
                lv_coiRenewalFrom = AsHelper.ToInt(100);
                lv_baseTypeFrom = Convert.ToString("T100");
                lv_coiTypeFrom = Convert.ToString("LIFE");
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_BASE");
                lv_baseCIMaturityAgeFrom = AsHelper.ToInt(100);
            }
            if (SegmentShortName == "SELDEVEX_CII_T100_LIMPAY15")
            {
                lv_coiDurationFrom = AsHelper.ToInt(15);
                lv_coiRenewalFrom = AsHelper.ToInt(100);
                lv_baseTypeFrom = Convert.ToString("T100");
                lv_coiTypeFrom = Convert.ToString("LP15");
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_BASE");
                lv_baseCIMaturityAgeFrom = AsHelper.ToInt(100);
            }
            // Gives duration 10 and COI type "LP10". Every other field matches the T100_LIMPAY15
            // block.
            if (SegmentShortName == "SELDEVEX_CII_T100_LIMPAY10")
            {
                lv_coiDurationFrom = AsHelper.ToInt(10);
                lv_coiRenewalFrom = AsHelper.ToInt(100);
                lv_baseTypeFrom = Convert.ToString("T100");
                lv_coiTypeFrom = Convert.ToString("LP10");
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_BASE");
                lv_baseCIMaturityAgeFrom = AsHelper.ToInt(100);
            }
            // The rider segments from here on change the rate description and at most two
            // rider-specific fields. COI duration and renewal stay 0, base and COI types stay
            // "NA", and the base maturity age stays 100.
            if (SegmentShortName == "SELDEVEX_CII_ROPD")
            {
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_ROPD");
            }
            if (SegmentShortName == "SELDEVEX_CII_ROPC15")
            {
                // The ROPC duration is the number in the segment name: 15, 35, 40, 65 or 75. All
                // of these share the single rate description "SELDEVEX_CII_ROPC".
                lv_ropcDurationFrom = AsHelper.ToInt(15);
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_ROPC");
            }
            if (SegmentShortName == "SELDEVEX_CII_ROPC35")
            {
                lv_ropcDurationFrom = AsHelper.ToInt(35);
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_ROPC");
            }
            if (SegmentShortName == "SELDEVEX_CII_ROPC40")
            {
                lv_ropcDurationFrom = AsHelper.ToInt(40);
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_ROPC");
            }
            if (SegmentShortName == "SELDEVEX_CII_ROPC65")
            {
                lv_ropcDurationFrom = AsHelper.ToInt(65);
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_ROPC");
            }
            // For example, "SELDEVEX_CII_ROPC75" returns ROPCDurationFromMap 75. Every other field
            // keeps its default apart from the shared ROPC rate description.
            if (SegmentShortName == "SELDEVEX_CII_ROPC75")
            {
                lv_ropcDurationFrom = AsHelper.ToInt(75);
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_ROPC");
            }
            // Only this segment sets LTCCO_MATURITY_AGEFromMap (65) and LTCCO_CAPPED_AMOUNTFromMap
            // (250000 as a double). Every other name returns 0 for both.
            if (SegmentShortName == "SELDEVEX_CII_LTCCO")
            {
                lv_ltcco_MaturityAgeFrom = AsHelper.ToInt(65);
                lv_ltcco_CappedAmountFrom = AsHelper.ToDouble(250000);
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_LTCCO");
            }
            // Rate lookups receive the string "SELDEVEX_CII_TDWB" returned here, not the short
            // name "SELDEVEX_CII_TDB".
            if (SegmentShortName == "SELDEVEX_CII_TDB")
            {
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_TDWB");
            }
            // The three OWB segments share the rate description "SELDEVEX_CII_OWB" and differ only
            // in the owner waiver type: "02" for _D, "01" for _DI and "03" for _DD.
            if (SegmentShortName == "SELDEVEX_CII_OWB_D")
            {
                lv_ownerWaiverTypeFrom = Convert.ToString("02");
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_OWB");
            }
            if (SegmentShortName == "SELDEVEX_CII_OWB_DI")
            {
                lv_ownerWaiverTypeFrom = Convert.ToString("01");
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_OWB");
            }
            if (SegmentShortName == "SELDEVEX_CII_OWB_DD")
            {
                lv_ownerWaiverTypeFrom = Convert.ToString("03");
                lv_rateDescriptionFrom = Convert.ToString("SELDEVEX_CII_OWB");
            }
            // All fourteen keys are written whichever block matched, so callers can read any key
            // without checking that it exists.
            returnCollectionFrom = new Dictionary<string, Object>();
            AsHelper.CollectionSetValue(returnCollectionFrom, "COIRenewalFromMap", lv_coiRenewalFrom);
            AsHelper.CollectionSetValue(returnCollectionFrom, "COIDurationFromMap", lv_coiDurationFrom);
            AsHelper.CollectionSetValue(returnCollectionFrom, "BaseTypeFromMap", lv_baseTypeFrom);
            AsHelper.CollectionSetValue(returnCollectionFrom, "COITypeFromMap", lv_coiTypeFrom);
            AsHelper.CollectionSetValue(returnCollectionFrom, "RateDescriptionFromMap", lv_rateDescriptionFrom);
            AsHelper.CollectionSetValue(returnCollectionFrom, "SelectRateFromMap", lv_selectRateFrom);
            AsHelper.CollectionSetValue(returnCollectionFrom, "UltimateRateFromMap", lv_ultimateRateFrom);
            AsHelper.CollectionSetValue(returnCollectionFrom, "AdultSwitchToUltimateYearFromMap", lv_adultSwitchToUltimateYearFrom);
            // MATURITY_AGEFromMap is 100 for every segment. BASE_CII_MATURITY_AGEFromMap is 75 for
            // the T10 and T75 segments and 100 for all other names.
            AsHelper.CollectionSetValue(returnCollectionFrom, "MATURITY_AGEFromMap", lv_maturityAgeFrom);
            AsHelper.CollectionSetValue(returnCollectionFrom, "BASE_CII_MATURITY_AGEFromMap", lv_baseCIMaturityAgeFrom);
            AsHelper.CollectionSetValue(returnCollectionFrom, "OwnerWaiverTypeFromMap", lv_ownerWaiverTypeFrom);
            // The values passed are ints, except the capped amount, which is a double, and the
            // text values, which are strings.
            AsHelper.CollectionSetValue(returnCollectionFrom, "ROPCDurationFromMap", lv_ropcDurationFrom);
            AsHelper.CollectionSetValue(returnCollectionFrom, "LTCCO_CAPPED_AMOUNTFromMap", lv_ltcco_CappedAmountFrom);
            AsHelper.CollectionSetValue(returnCollectionFrom, "LTCCO_MATURITY_AGEFromMap", lv_ltcco_MaturityAgeFrom);
            // Returns the newly built dictionary. Nothing else holds a reference to it.
            return returnCollectionFrom;
        }
        /// <summary>
        /// Resolved once from the Ninject kernel during static initialization and shared by every
        /// call. An IAsHelper binding must exist before this class is first used.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    }
}
