/*
 * Maps a segment short name to a fixed set of illustration rule values and returns them as a
 * dictionary keyed by rule name. Execute starts every rule at a default, and at most one matching
 * if-block overwrites some of those rules. It then writes the current values into a fresh
 * dictionary through one helper instance, which is resolved from the Ninject kernel when the class
 * is first used. A name that matches no block, including null, yields the defaults. Nothing is
 * kept between calls, so each call builds and returns its own dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Ninject;
using Ninject.Parameters;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    /// <summary>
    /// The class keeps no per-call state; its only field is the helper below, and every call to
    /// Execute uses that same instance.
    /// </summary>
    public static class Function_WLIllustrationGetSegmentsRules
    {
        /// <summary>
        /// Resolved during static initialization, before the first call to Execute runs. If the
        /// kernel lookup throws, the exception surfaces as a TypeInitializationException, and every
        /// later use of the class throws again for the rest of the process.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Builds the rule map for one segment. SegmentShortName is tested with ==, which on
        /// strings is an ordinal, case-sensitive comparison. A name that differs only in letter
        /// case or has surrounding spaces therefore falls through to the defaults. A null name
        /// matches no block and raises no exception. The block of local values before the if chain
        /// runs on every call, before any comparison is made.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string SegmentShortName)
        {

            #region [Custom_COT#77097658-5DB3-487D-AAEC-578D181AB796#]
            // Str22101_InquiryAge_1() = "01"
            string Str22101_InquiryAge_1 = "01";
            // Str22102_InquiryAge_2() = "02"
            string Str22102_InquiryAge_2 = "02";
            // StrSubsAge() = "01"
            string StrSubsAge = "01";
            // StrLCBAge() = "03"
            string StrLCBAge = "03";
            // StrBCEAge() = "01"
            string StrBCEAge = "01";
            // STsubsAge() = "12"
            string STsubsAge = "12";
            // ShortTerm() = "99"
            string ShortTerm = "99";
            // StrT10() = "T10"
            string StrT10 = "T10";
            // StrT10RPB() = "T10RPB"
            string StrT10RPB = "T10RPB";
            // StrT15() = "T15"
            string StrT15 = "T15";
            // StrT20() = "T20"
            string StrT20 = "T20";
            // StrT30() = "T30"
            string StrT30 = "T30";
            // StrBasis_1() = "01"
            string StrBasis_1 = "01";
            // StrBasis_2() = "02"
            string StrBasis_2 = "02";
            // StrBasis_3() = "03"
            string StrBasis_3 = "03";
            // StrretentionPct() = "01"
            string StrretentionPct = "01";
            // StrretentionPct1() = "03"
            string StrretentionPct1 = "03";
            // StrretentionPct2() = "02"
            string StrretentionPct2 = "02";
            // StrretentionPct3() = "04"
            string StrretentionPct3 = "04";
            // StrretentionPct4() = "00"
            string StrretentionPct4 = "00";
            // iMaxAgeT10() = 100
            int iMaxAgeT10 = (int)AsHelper.ToInt(100);
            // iMaxAgeT152030() = 85
            int iMaxAgeT152030 = (int)AsHelper.ToInt(85);
            // iMaxAgeLCBBCE() = 70
            int iMaxAgeLCBBCE = (int)AsHelper.ToInt(70);
            // iMaxAgeSSPART10() = 70
            int iMaxAgeSSPART10 = (int)AsHelper.ToInt(70);
            // iMaxAgeSSCVIENH() = 20
            int iMaxAgeSSCVIENH = (int)AsHelper.ToInt(20);
            // iMaxAgeSSCVIPROG() = 55
            int iMaxAgeSSCVIPROG = (int)AsHelper.ToInt(55);
            // iPupLimit() = 10
            int iPupLimit = (int)AsHelper.ToInt(10);
            // iMaxAgePAR() = 60
            int iMaxAgePAR = (int)AsHelper.ToInt(60);
            // iMaxAgePARES() = 60
            int iMaxAgePARES = (int)AsHelper.ToInt(60);
            // iMaxAgeSSCVILBDD() = 70
            int iMaxAgeSSCVILBDD = (int)AsHelper.ToInt(70);
            // iMaxAgeSSCVITERM() = 70
            int iMaxAgeSSCVITERM = (int)AsHelper.ToInt(70);
            // iJuvenileMaxDuration() = 25
            int iJuvenileMaxDuration = (int)AsHelper.ToInt(25);
            // iJuvenileAge() = 17
            int iJuvenileAge = (int)AsHelper.ToInt(17);
            // iJuvenileAgeT10() = 18
            int iJuvenileAgeT10 = (int)AsHelper.ToInt(18);
            // iJuvenileAgeT20() = 16
            int iJuvenileAgeT20 = (int)AsHelper.ToInt(16);
            // iJuvenileAgeT30() = 9
            int iJuvenileAgeT30 = (int)AsHelper.ToInt(9);
            // dSSTitleIntRate() = 1.035
            double dSSTitleIntRate = (double)AsHelper.ToDouble(1.035);
            // iMinAgeRateDivider() = 8
            int iMinAgeRateDivider = (int)AsHelper.ToInt(8);
            // dMaxIntRateDivider() = 0.09
            double dMaxIntRateDivider = (double)AsHelper.ToDouble(0.09);
            // KeyBasePolicyBenefit() = '37'
            string KeyBasePolicyBenefit = Convert.ToString("37");
            // KeyBasePolicyBenefitWholeLifeNOLP() = '01'
            string KeyBasePolicyBenefitWholeLifeNOLP = Convert.ToString("01");
            // KeyBasePolicyBenefitTerm() = '35'
            string KeyBasePolicyBenefitTerm = Convert.ToString("35");
            // KeyBasePolicyBenefitWaiver() = '20'
            string KeyBasePolicyBenefitWaiver = Convert.ToString("20");
            // KeyBasePolicyBenefitADB() = '07'
            string KeyBasePolicyBenefitADB = Convert.ToString("07");
            // PublicKeyAPT() = '00'
            string PublicKeyAPT = Convert.ToString("00");
            // PublicKeyST() = '01'
            string PublicKeyST = Convert.ToString("01");
            // PublicKeyLT() = '02'
            string PublicKeyLT = Convert.ToString("02");
            // PublicKeyUDStandard() = '00'
            string PublicKeyUDStandard = Convert.ToString("00");
            // PublicKeyUDGuaranteed() = '01'
            string PublicKeyUDGuaranteed = Convert.ToString("01");
            // PublicKeyUDNonGuaranteed() = '02'
            string PublicKeyUDNonGuaranteed = Convert.ToString("02");
            // PublicKeyMTNone() = '00'
            string PublicKeyMTNone = Convert.ToString("00");
            // PublicKeyMTLevel() = '04'
            string PublicKeyMTLevel = Convert.ToString("04");
            // PublicKeyTableNONSV() = '71'
            string PublicKeyTableNONSV = Convert.ToString("71");
            // PublicKeyNONGTD() = '34'
            string PublicKeyNONGTD = Convert.ToString("34");
            // PublicKeyNONGTDHDBA() = '01'
            string PublicKeyNONGTDHDBA = Convert.ToString("01");
            // PublicKeyNONGTDCVI() = '02'
            string PublicKeyNONGTDCVI = Convert.ToString("02");
            // PublicKeyNONGTDIC() = '03'
            string PublicKeyNONGTDIC = Convert.ToString("03");
            // PublicKeyNONGTDOTHP() = '04'
            string PublicKeyNONGTDOTHP = Convert.ToString("04");
            // PublicKeyTermination() = '04'
            string PublicKeyTermination = Convert.ToString("04");
            // PublicKeyCompLevy() = '22'
            string PublicKeyCompLevy = Convert.ToString("22");
            // PublicKeyStateTax() = '34'
            string PublicKeyStateTax = Convert.ToString("34");
            // PublicKeyBenefitWOP() = '75'
            string PublicKeyBenefitWOP = Convert.ToString("75");
            // PublicKeyBenefitADB() = '76'
            string PublicKeyBenefitADB = Convert.ToString("76");
            // PublicKeyBonusWOP() = '77'
            string PublicKeyBonusWOP = Convert.ToString("77");
            // PublicKeyBonusADB() = '78'
            string PublicKeyBonusADB = Convert.ToString("78");
            // PublicKeyTransformOption() = '08'
            string PublicKeyTransformOption = Convert.ToString("08");
            // PublicKeyPageFunctionForcePaymentBenefitList() = '80'
            string PublicKeyPageFunctionForcePaymentBenefitList = Convert.ToString("80");
            // PublicKeyPageFunctionForcePaymentTableList() = '71'
            string PublicKeyPageFunctionForcePaymentTableList = Convert.ToString("71");
            // dConvertPercentage() = 100
            double dConvertPercentage = (double)AsHelper.ToDouble(100);
            // KeyBase10 = "SLF_SSPPL_BASE_LIMPAY10"
            string KeyBase10 = AsHelper.ToString("SLF_SSPPL_BASE_LIMPAY10");
            // KeyBase15 = "SLF_SSPPL_BASE_LIMPAY15"
            string KeyBase15 = AsHelper.ToString("SLF_SSPPL_BASE_LIMPAY15");
            // KeyBase20 = "SLF_SSPPL_BASE_LIMPAY20"
            string KeyBase20 = AsHelper.ToString("SLF_SSPPL_BASE_LIMPAY20");
            // KeyBase100YRT = "SLF_SSPPL_BASE_YRT100"
            string KeyBase100YRT = AsHelper.ToString("SLF_SSPPL_BASE_YRT100");
            // KeyAnchR = "ANCHOR"
            string KeyAnchR = AsHelper.ToString("ANCHOR");
            // dConvertPercentage() = 100
            dConvertPercentage = (double)AsHelper.ToDouble(100);
            // SupTypeAPT = "01"
            string SupTypeAPT = AsHelper.ToString("01");
            // SupTypeST = "02"
            string SupTypeST = AsHelper.ToString("02");
            // SupTypeLT = "03"
            string SupTypeLT = AsHelper.ToString("03");
            // StrEsTypeALB = "01"
            string StrEsTypeALB = AsHelper.ToString("01");
            // StrEsTypeACD = "02"
            string StrEsTypeACD = AsHelper.ToString("02");
            // StrEsTypeALL = "1618"
            string StrEsTypeALL = AsHelper.ToString("1618");
            // dMaxNumber() = 999999999999
            double dMaxNumber = (double)AsHelper.ToDouble(999999999999);
            // iYears1() = 1
            int iYears1 = (int)AsHelper.ToInt(1);
            // dpercent1() = 1
            double dpercent1 = (double)AsHelper.ToDouble(1);
            // iZero() = 0
            double iZero = (double)AsHelper.ToDouble(0);
            // iZero() = 0
            int iZero2 = (int)AsHelper.ToInt(0);
            // Zero() = -1
            int Zero = (int)AsHelper.ToInt(-1);
            // cZero() = -1
            double cZero = (double)AsHelper.ToDouble(-1);
            // ZeroStrOverride() = "CHECKED"
            string ZeroStrOverride = AsHelper.ToString("CHECKED");
            // ZeroStrInitial() = "UNCHECKED"
            string ZeroStrInitial = AsHelper.ToString("UNCHECKED");
            // BooleanForOverride = "True"
            bool BooleanForOverride = AsHelper.ToBool(true);
            // BooleanForInitial = "False"
            bool BooleanForInitial = AsHelper.ToBool(false);
            // StrDurForADB() = "01"
            string StrDurForADB = AsHelper.ToString("01");
            // StrZeroDur() = "00"
            string StrZeroDur = AsHelper.ToString("00");
            // iTobaccoFlag() = 1
            int iTobaccoFlag = (int)AsHelper.ToInt(1);
            // iSmokerStatus() = 0
            int iSmokerStatus = (int)AsHelper.ToInt(0);
            // NotApplicable() = "NA"
            string NotApplicable = AsHelper.ToString("NA");
            // dPie() = 3.141592
            double dPie = (double)AsHelper.ToDouble(3.141592);
            // iDurationFloor() = 2
            int iDurationFloor = (int)AsHelper.ToInt(2);
            // COIDurationFrom = "00"
            string COIDurationFrom = Convert.ToString("00");
            // COIType = NotApplicable
            string COIType = NotApplicable;
            // COIPeriodType = NotApplicable
            string COIPeriodType = NotApplicable;
            // COISecondaryType = NotApplicable
            string COISecondaryType = NotApplicable;
            // CommissionsType = NotApplicable
            string CommissionsType = NotApplicable;
            // ProductType = NotApplicable
            string ProductType = NotApplicable;
            // RateDescription = NotApplicable
            string RateDescription = NotApplicable;
            // DivBaseGIntRate = "0"
            string DivBaseGIntRate = Convert.ToString("0");
            // JuvenileAttainedAgeLimit = PublicKeyAPT
            string JuvenileAttainedAgeLimit = PublicKeyAPT;
            // JuvenileTobacco = NotApplicable
            string JuvenileTobacco = NotApplicable;
            // PaidUpJuvenileAge = "00"
            string PaidUpJuvenileAge = Convert.ToString("00");
            // PaidUpMaximumAge = PublicKeyAPT
            string PaidUpMaximumAge = PublicKeyAPT;
            // BooleanDefaultValue = BooleanForInitial
            bool BooleanDefaultValue = BooleanForInitial;
            // MaximumEnhancementRatio = 0
            double MaximumEnhancementRatio = 0;

            // Before this chain, each rule holds a default. Type, period type, secondary type,
            // commission type, product type, rate description and juvenile tobacco are "NA". The
            // duration and paid-up juvenile age are "00". The juvenile attained-age limit and
            // paid-up maximum age take PublicKeyAPT, also "00". The rate is "0", the ratio 0 and
            // the apply flag false. The ifs are independent rather than else-if, but every tested
            // name is distinct, so at most one block runs. Any rule a block leaves alone keeps its
            // default.
            if (SegmentShortName == "SLF_SSPPL_BASE_LIFEPAY") {
                // Numeric rules are kept as text, so this duration is the string "100", not a
                // number. This block leaves period type, secondary type and product type at "NA"
                // and the rate at "0".
                COIDurationFrom = Convert.ToString("100");
                COIType = Convert.ToString("LIFE");
                // The life-pay segments of each family use "19" here, while the limited-pay base
                // segments use "100".
                JuvenileAttainedAgeLimit = Convert.ToString("19");
                // The value is PublicKeyUDGuaranteed, "01". The three limited-pay blocks of this
                // family use PublicKeyUDNonGuaranteed, "02", instead.
                JuvenileTobacco = PublicKeyUDGuaranteed;
                PaidUpMaximumAge = Convert.ToString("100");
                RateDescription = Convert.ToString("SLF_SSPPL_BASE");
                CommissionsType = Convert.ToString("BASE_LIFE");
            }
            // The limited-pay blocks of this family differ only in duration, type and commission
            // strings, and all three follow the payment period. For example, 10 gives "10", "LP10"
            // and "BASE_10". Every other rule they assign has the same value in all three.
            if (SegmentShortName == "SLF_SSPPL_BASE_LIMPAY10") {
                COIDurationFrom = Convert.ToString("10");
                COIType = Convert.ToString("LP10");
                JuvenileAttainedAgeLimit = Convert.ToString("100");
                JuvenileTobacco = PublicKeyUDNonGuaranteed;
                PaidUpMaximumAge = Convert.ToString("100");
                RateDescription = Convert.ToString("SLF_SSPPL_BASE");
                CommissionsType = Convert.ToString("BASE_10");
            }
            // For the fifteen-pay name, the returned map holds the following values. Duration is
            // "15", type "LP15", commission "BASE_15" and juvenile age limit "100". Juvenile
            // tobacco is "02" and paid-up maximum age "100". Period type, secondary type and
            // product type are "NA", the rate is "0" and paid-up juvenile age is "00". Ratio and
            // flag are 0 and false.
            if (SegmentShortName == "SLF_SSPPL_BASE_LIMPAY15") {
                COIDurationFrom = Convert.ToString("15");
                COIType = Convert.ToString("LP15");
                JuvenileAttainedAgeLimit = Convert.ToString("100");
                JuvenileTobacco = PublicKeyUDNonGuaranteed;
                PaidUpMaximumAge = Convert.ToString("100");
                RateDescription = Convert.ToString("SLF_SSPPL_BASE");
                CommissionsType = Convert.ToString("BASE_15");
            }
            if (SegmentShortName == "SLF_SSPPL_BASE_LIMPAY20") {
                COIDurationFrom = Convert.ToString("20");
                COIType = Convert.ToString("LP20");
                JuvenileAttainedAgeLimit = Convert.ToString("100");
                JuvenileTobacco = PublicKeyUDNonGuaranteed;
                PaidUpMaximumAge = Convert.ToString("100");
                RateDescription = Convert.ToString("SLF_SSPPL_BASE");
                CommissionsType = Convert.ToString("BASE_20");
            }
            // The participating base blocks, including the eight-pay block further down, are the
            // only ones that set period type, product type and a rate other than "0".
            if (SegmentShortName == "SLF_PAR_BASE_PROT_LIFEPAY") {
                COIDurationFrom = Convert.ToString("100");
                COIType = Convert.ToString("ProtLife");
                // The period type separates life pay, "LifePay", from every participating
                // limited-pay block, all of which use "LimPay".
                COIPeriodType = Convert.ToString("LifePay");
                COISecondaryType = Convert.ToString("ProtLife");
                CommissionsType = Convert.ToString("BASE_LIFE");
                // The rate is stored as the text "0.025", not as a double, like every other
                // numeric rule except the ratio.
                DivBaseGIntRate = Convert.ToString("0.025");
                JuvenileAttainedAgeLimit = Convert.ToString("19");
                JuvenileTobacco = PublicKeyUDGuaranteed;
                PaidUpMaximumAge = Convert.ToString("100");
                ProductType = Convert.ToString("Prot");
                RateDescription = Convert.ToString("SLF_PAR_BASE");
            }
            // This twenty-pay block sits before the ten-pay one, the reverse of the base family
            // above. Order has no effect on the result, because only one block can match a name.
            if (SegmentShortName == "SLF_PAR_BASE_PROT_LIMPAY20") {
                COIDurationFrom = Convert.ToString("20");
                COIType = Convert.ToString("ProtT20");
                COIPeriodType = Convert.ToString("LimPay");
                // Both protection limited-pay blocks share the secondary type "ProtLP", so that
                // rule alone does not tell the 10-pay and 20-pay segments apart. Duration and type
                // do.
                COISecondaryType = Convert.ToString("ProtLP");
                CommissionsType = Convert.ToString("BASE_20");
                DivBaseGIntRate = Convert.ToString("0.025");
                JuvenileAttainedAgeLimit = Convert.ToString("100");
                // Every participating block uses PublicKeyUDGuaranteed here, including the
                // limited-pay ones. In the base family above, limited-pay segments use the
                // non-guaranteed key instead.
                JuvenileTobacco = PublicKeyUDGuaranteed;
                PaidUpMaximumAge = Convert.ToString("100");
                ProductType = Convert.ToString("Prot");
                RateDescription = Convert.ToString("SLF_PAR_BASE");
            }
            if (SegmentShortName == "SLF_PAR_BASE_PROT_LIMPAY10") {
                COIDurationFrom = Convert.ToString("10");
                COIType = Convert.ToString("ProtT10");
                COIPeriodType = Convert.ToString("LimPay");
                COISecondaryType = Convert.ToString("ProtLP");
                CommissionsType = Convert.ToString("BASE_10");
                DivBaseGIntRate = Convert.ToString("0.025");
                JuvenileAttainedAgeLimit = Convert.ToString("100");
                JuvenileTobacco = PublicKeyUDGuaranteed;
                PaidUpMaximumAge = Convert.ToString("100");
                ProductType = Convert.ToString("Prot");
                RateDescription = Convert.ToString("SLF_PAR_BASE");
            }
            // The accumulation blocks follow the same pattern as the protection blocks, with
            // "Accu" replacing "Prot" in type, secondary type and product type.
            if (SegmentShortName == "SLF_PAR_BASE_ACCU_LIFEPAY") {
                COIDurationFrom = Convert.ToString("100");
                COIType = Convert.ToString("AccuLife");
                COIPeriodType = Convert.ToString("LifePay");
                COISecondaryType = Convert.ToString("AccuLife");
                CommissionsType = Convert.ToString("BASE_LIFE");
                // Life-pay and twenty-pay accumulation segments carry the rate "0.02", against
                // "0.025" for every protection segment.
                DivBaseGIntRate = Convert.ToString("0.02");
                JuvenileAttainedAgeLimit = Convert.ToString("19");
                JuvenileTobacco = PublicKeyUDGuaranteed;
                PaidUpMaximumAge = Convert.ToString("100");
                ProductType = Convert.ToString("Accu");
                RateDescription = Convert.ToString("SLF_PAR_BASE");
            }
            if (SegmentShortName == "SLF_PAR_BASE_ACCU_LIMPAY20") {
                COIDurationFrom = Convert.ToString("20");
                COIType = Convert.ToString("AccuT20");
                COIPeriodType = Convert.ToString("LimPay");
                COISecondaryType = Convert.ToString("AccuLP");
                CommissionsType = Convert.ToString("BASE_20");
                DivBaseGIntRate = Convert.ToString("0.02");
                JuvenileAttainedAgeLimit = Convert.ToString("100");
                JuvenileTobacco = PublicKeyUDGuaranteed;
                PaidUpMaximumAge = Convert.ToString("100");
                ProductType = Convert.ToString("Accu");
                RateDescription = Convert.ToString("SLF_PAR_BASE");
            }
            // The ten-pay accumulation block matches its twenty-pay sibling except for duration
            // "10", type "AccuT10", commission "BASE_10" and the rate below.
            if (SegmentShortName == "SLF_PAR_BASE_ACCU_LIMPAY10") {
                COIDurationFrom = Convert.ToString("10");
                COIType = Convert.ToString("AccuT10");
                COIPeriodType = Convert.ToString("LimPay");
                COISecondaryType = Convert.ToString("AccuLP");
                CommissionsType = Convert.ToString("BASE_10");
                // This block alone assigns "0.023". The other accumulation blocks and the
                // eight-pay block assign "0.02", and the protection blocks assign "0.025".
                DivBaseGIntRate = Convert.ToString("0.023");
                JuvenileAttainedAgeLimit = Convert.ToString("100");
                JuvenileTobacco = PublicKeyUDGuaranteed;
                PaidUpMaximumAge = Convert.ToString("100");
                ProductType = Convert.ToString("Accu");
                RateDescription = Convert.ToString("SLF_PAR_BASE");
            }
            // This is the only block that changes the enhancement pair. It switches the flag to
            // BooleanForOverride, which is true, and sets the ratio to 0.1. Every other name,
            // matched or not, returns false and 0.
            if (SegmentShortName == "SLF_PAR_BASE_LIMPAY8") {
                // The duration is written with a leading zero, "08", giving it the same
                // two-character width as the default "00" and the other limited-pay durations.
                COIDurationFrom = Convert.ToString("08");
                COIType = Convert.ToString("PayT8");
                COIPeriodType = Convert.ToString("LimPay");
                // Type, secondary type and product type all take the same value, "PayT8", unlike
                // the protection and accumulation blocks, whose secondary types group several
                // segments.
                COISecondaryType = Convert.ToString("PayT8");
                CommissionsType = Convert.ToString("BASE_8");
                DivBaseGIntRate = Convert.ToString("0.02");
                JuvenileAttainedAgeLimit = Convert.ToString("100");
                JuvenileTobacco = PublicKeyUDGuaranteed;
                PaidUpMaximumAge = Convert.ToString("100");
                ProductType = Convert.ToString("PayT8");
                RateDescription = Convert.ToString("SLF_PAR_BASE");
                // The flag is set from BooleanForOverride rather than a literal, so it stays tied
                // to the same source as the initial value BooleanForInitial.
                BooleanDefaultValue = BooleanForOverride;
                MaximumEnhancementRatio = 0.1;
            }
            // The term blocks come in pairs, one per product family. Each pair assigns the same
            // duration, type, commission type and juvenile rules. Both members use paid-up maximum
            // age "85", and the pair differs only in RateDescription. Term blocks leave period
            // type, secondary type and product type at "NA" and the rate at "0".
            if (SegmentShortName == "SLF_SSPPL_TERM_T10") {
                COIDurationFrom = Convert.ToString("10");
                COIType = Convert.ToString("T10");
                JuvenileAttainedAgeLimit = Convert.ToString("19");
                JuvenileTobacco = PublicKeyUDNonGuaranteed;
                PaidUpMaximumAge = Convert.ToString("85");
                RateDescription = Convert.ToString("SLF_SSPPL_TERM");
                CommissionsType = Convert.ToString("TERM_10");
            }
            // This block assigns the same values as the block above, in a different statement
            // order. Only the rate description, for the other family, differs.
            if (SegmentShortName == "SLF_SPAR_TERM_T10") {
                COIDurationFrom = Convert.ToString("10");
                COIType = Convert.ToString("T10");
                CommissionsType = Convert.ToString("TERM_10");
                JuvenileAttainedAgeLimit = Convert.ToString("19");
                JuvenileTobacco = PublicKeyUDNonGuaranteed;
                PaidUpMaximumAge = Convert.ToString("85");
                RateDescription = Convert.ToString("SLF_PAR_TERM");
            }
            // The RPB variant keeps the ten-year duration "10" but has its own type and commission
            // strings, "T10RPB" and "TERM_10RPB".
            if (SegmentShortName == "SLF_SSPPL_TERM_T10RPB") {
                COIDurationFrom = Convert.ToString("10");
                COIType = Convert.ToString("T10RPB");
                JuvenileAttainedAgeLimit = Convert.ToString("19");
                JuvenileTobacco = PublicKeyUDNonGuaranteed;
                PaidUpMaximumAge = Convert.ToString("85");
                RateDescription = Convert.ToString("SLF_SSPPL_TERM");
                CommissionsType = Convert.ToString("TERM_10RPB");
            }
            if (SegmentShortName == "SLF_SPAR_TERM_T10RPB") {
                COIDurationFrom = Convert.ToString("10");
                COIType = Convert.ToString("T10RPB");
                CommissionsType = Convert.ToString("TERM_10RPB");
                JuvenileAttainedAgeLimit = Convert.ToString("19");
                JuvenileTobacco = PublicKeyUDNonGuaranteed;
                PaidUpMaximumAge = Convert.ToString("85");
                RateDescription = Convert.ToString("SLF_PAR_TERM");
            }
            // In every term pair, the duration text equals the term length: "10", "15", "20" or
            // "30". The type is "T" followed by that length, and the commission type is "TERM_"
            // followed by that length.
            if (SegmentShortName == "SLF_SSPPL_TERM_T15") {
                COIDurationFrom = Convert.ToString("15");
                COIType = Convert.ToString("T15");
                JuvenileAttainedAgeLimit = Convert.ToString("19");
                JuvenileTobacco = PublicKeyUDNonGuaranteed;
                PaidUpMaximumAge = Convert.ToString("85");
                RateDescription = Convert.ToString("SLF_SSPPL_TERM");
                CommissionsType = Convert.ToString("TERM_15");
            }
            if (SegmentShortName == "SLF_SPAR_TERM_T15") {
                COIDurationFrom = Convert.ToString("15");
                COIType = Convert.ToString("T15");
                CommissionsType = Convert.ToString("TERM_15");
                JuvenileAttainedAgeLimit = Convert.ToString("19");
                JuvenileTobacco = PublicKeyUDNonGuaranteed;
                PaidUpMaximumAge = Convert.ToString("85");
                RateDescription = Convert.ToString("SLF_PAR_TERM");
            }
            // The twenty-year pair is laid out like the fifteen-year pair above. Duration "20",
            // type "T20" and commission "TERM_20" are the only values that differ from it.
            if (SegmentShortName == "SLF_SSPPL_TERM_T20") {
                COIDurationFrom = Convert.ToString("20");
                COIType = Convert.ToString("T20");
                JuvenileAttainedAgeLimit = Convert.ToString("19");
                JuvenileTobacco = PublicKeyUDNonGuaranteed;
                PaidUpMaximumAge = Convert.ToString("85");
                RateDescription = Convert.ToString("SLF_SSPPL_TERM");
                CommissionsType = Convert.ToString("TERM_20");
            }
            if (SegmentShortName == "SLF_SPAR_TERM_T20") {
                COIDurationFrom = Convert.ToString("20");
                COIType = Convert.ToString("T20");
                CommissionsType = Convert.ToString("TERM_20");
                JuvenileAttainedAgeLimit = Convert.ToString("19");
                JuvenileTobacco = PublicKeyUDNonGuaranteed;
                PaidUpMaximumAge = Convert.ToString("85");
                RateDescription = Convert.ToString("SLF_PAR_TERM");
            }
            // The thirty-year pair gives the longest term duration, "30". Its paid-up maximum age
            // stays "85", like every other term pair.
            if (SegmentShortName == "SLF_SSPPL_TERM_T30") {
                COIDurationFrom = Convert.ToString("30");
                COIType = Convert.ToString("T30");
                JuvenileAttainedAgeLimit = Convert.ToString("19");
                JuvenileTobacco = PublicKeyUDNonGuaranteed;
                PaidUpMaximumAge = Convert.ToString("85");
                RateDescription = Convert.ToString("SLF_SSPPL_TERM");
                CommissionsType = Convert.ToString("TERM_30");
            }
            if (SegmentShortName == "SLF_SPAR_TERM_T30") {
                COIDurationFrom = Convert.ToString("30");
                COIType = Convert.ToString("T30");
                CommissionsType = Convert.ToString("TERM_30");
                JuvenileAttainedAgeLimit = Convert.ToString("19");
                JuvenileTobacco = PublicKeyUDNonGuaranteed;
                PaidUpMaximumAge = Convert.ToString("85");
                RateDescription = Convert.ToString("SLF_PAR_TERM");
            }
            // From here on, the benefit blocks leave the juvenile attained-age limit at "00". The
            // first family's variants keep the commission type "NA", and the second family's
            // variants set it to "BENEFIT". CTB alone sets a duration, and the OWB blocks set type
            // codes.
            if (SegmentShortName == "SLF_SSPPL_ADB") {
                // Paid-up maximum ages among the benefit blocks are "70" for ADB, CTB and two OWB
                // variants. They are "10" for BVP, "55" for GIB and "60" for TDB and the OWB DI
                // variant.
                PaidUpMaximumAge = Convert.ToString("70");
                RateDescription = Convert.ToString("SLF_SSPPL_ADB");
            }
            // This block assigns the same paid-up maximum age as the ADB block above. It adds the
            // "BENEFIT" commission type and the other family's rate description.
            if (SegmentShortName == "SLF_SPAR_ADB") {
                CommissionsType = Convert.ToString("BENEFIT");
                PaidUpMaximumAge = Convert.ToString("70");
                RateDescription = Convert.ToString("SLF_PAR_ADB");
            }
            // "10" is the lowest paid-up maximum age that any block assigns. The default "00" is
            // lower and reaches the map only for unmatched names and for blocks that never assign
            // this rule.
            if (SegmentShortName == "SLF_SSPPL_BVP") {
                PaidUpMaximumAge = Convert.ToString("10");
                RateDescription = Convert.ToString("SLF_SSPPL_BVPB");
            }
            if (SegmentShortName == "SLF_SPAR_BVP") {
                CommissionsType = Convert.ToString("BENEFIT");
                PaidUpMaximumAge = Convert.ToString("10");
                RateDescription = Convert.ToString("SLF_PAR_BVPB");
            }
            // CTB sets duration "20" but leaves type at "NA", so this map pairs a real duration
            // with an unset type.
            if (SegmentShortName == "SLF_SSPPL_CTB") {
                COIDurationFrom = Convert.ToString("20");
                PaidUpMaximumAge = Convert.ToString("70");
                RateDescription = Convert.ToString("SLF_SSPPL_CTB");
            }
            if (SegmentShortName == "SLF_SPAR_CTB") {
                CommissionsType = Convert.ToString("BENEFIT");
                COIDurationFrom = Convert.ToString("20");
                PaidUpMaximumAge = Convert.ToString("70");
                RateDescription = Convert.ToString("SLF_PAR_CTB");
            }
            // Both GIB variants use "55", and each is given its own family's rate description.
            if (SegmentShortName == "SLF_SSPPL_GIB") {
                PaidUpMaximumAge = Convert.ToString("55");
                RateDescription = Convert.ToString("SLF_SSPPL_GIB");
            }
            if (SegmentShortName == "SLF_SPAR_GIB") {
                CommissionsType = Convert.ToString("BENEFIT");
                PaidUpMaximumAge = Convert.ToString("55");
                RateDescription = Convert.ToString("SLF_PAR_GIB");
            }
            // Both TDB variants use "60". The rate description strings here are not formed by
            // simply swapping the family part of the segment name.
            if (SegmentShortName == "SLF_SSPPL_TDB") {
                PaidUpMaximumAge = Convert.ToString("60");
                RateDescription = Convert.ToString("SLF_SSPPL_TDB");
            }
            if (SegmentShortName == "SLF_SPAR_TDB") {
                CommissionsType = Convert.ToString("BENEFIT");
                PaidUpMaximumAge = Convert.ToString("60");
                RateDescription = Convert.ToString("SLF_PAR_TDWB");
            }
            // The OWB blocks put a two-digit code in COIType rather than text like "T10". The code
            // is "02" for D, "01" for DI and "03" for DD. These are the only blocks that set
            // PaidUpJuvenileAge, to "25".
            if (SegmentShortName == "SLF_SSPPL_OWB_D") {
                COIType = Convert.ToString("02");
                PaidUpJuvenileAge = Convert.ToString("25");
                PaidUpMaximumAge = Convert.ToString("70");
                // All three OWB variants in a family share this rate description, so the type code
                // is what tells the variants apart.
                RateDescription = Convert.ToString("SLF_SSPPL_OWB");
            }
            if (SegmentShortName == "SLF_SPAR_OWB_D") {
                COIType = Convert.ToString("02");
                CommissionsType = Convert.ToString("BENEFIT");
                PaidUpJuvenileAge = Convert.ToString("25");
                PaidUpMaximumAge = Convert.ToString("70");
                RateDescription = Convert.ToString("SLF_PAR_OWB");
            }
            // DI is the only OWB variant with paid-up maximum age "60"; D and DD use "70".
            if (SegmentShortName == "SLF_SSPPL_OWB_DI") {
                COIType = Convert.ToString("01");
                PaidUpJuvenileAge = Convert.ToString("25");
                PaidUpMaximumAge = Convert.ToString("60");
                RateDescription = Convert.ToString("SLF_SSPPL_OWB");
            }
            if (SegmentShortName == "SLF_SPAR_OWB_DI") {
                COIType = Convert.ToString("01");
                CommissionsType = Convert.ToString("BENEFIT");
                PaidUpJuvenileAge = Convert.ToString("25");
                PaidUpMaximumAge = Convert.ToString("60");
                RateDescription = Convert.ToString("SLF_PAR_OWB");
            }
            // DD also sets the secondary type to "01", and it is the only benefit variant that
            // assigns a secondary type.
            if (SegmentShortName == "SLF_SSPPL_OWB_DD") {
                COIType = Convert.ToString("03");
                COISecondaryType = Convert.ToString("01");
                PaidUpJuvenileAge = Convert.ToString("25");
                PaidUpMaximumAge = Convert.ToString("70");
                RateDescription = Convert.ToString("SLF_SSPPL_OWB");
            }
            // This block has the same values as the DD block above, plus the "BENEFIT" commission
            // type and the other family's rate description.
            if (SegmentShortName == "SLF_SPAR_OWB_DD") {
                COIType = Convert.ToString("03");
                COISecondaryType = Convert.ToString("01");
                CommissionsType = Convert.ToString("BENEFIT");
                PaidUpJuvenileAge = Convert.ToString("25");
                PaidUpMaximumAge = Convert.ToString("70");
                RateDescription = Convert.ToString("SLF_PAR_OWB");
            }

            #region [5BB15AF3-0FAA-44EB-BC42-6E0CE8AE7506_SYSCONTENT]
            // A new dictionary is created on each call, so a caller that changes the returned map
            // does not change what later calls return.
            var lstrCOIMap = new Dictionary<string, object>();
            // Each key is the rule name plus "FromMap". A reader of this map looks values up by
            // these exact strings, so renaming a key breaks any lookup that still uses the old
            // name.
            AsHelper.CollectionSetValue(lstrCOIMap, "COIDurationFromMap", COIDurationFrom);
            AsHelper.CollectionSetValue(lstrCOIMap, "COITypeFromMap", COIType);
            AsHelper.CollectionSetValue(lstrCOIMap, "COIPeriodTypeFromMap", COIPeriodType);
            AsHelper.CollectionSetValue(lstrCOIMap, "COISecondaryTypeFromMap", COISecondaryType);

            // The values passed across all fourteen writes are twelve strings, one double (the
            // ratio) and one bool (the apply flag).
            AsHelper.CollectionSetValue(lstrCOIMap, "CommissionsTypeFromMap", CommissionsType);
            AsHelper.CollectionSetValue(lstrCOIMap, "DivBaseGIntRateFromMap", DivBaseGIntRate);
            AsHelper.CollectionSetValue(lstrCOIMap, "JuvenileAttainedAgeLimitFromMap", JuvenileAttainedAgeLimit);
            AsHelper.CollectionSetValue(lstrCOIMap, "JuvenileTobaccoFromMap", JuvenileTobacco);

            // PaidUpJuvenileAge stays "00" for every segment except the OWB variants, where it is
            // "25".
            AsHelper.CollectionSetValue(lstrCOIMap, "PaidUpJuvenileAgeFromMap", PaidUpJuvenileAge);
            AsHelper.CollectionSetValue(lstrCOIMap, "PaidUpMaximumAgeFromMap", PaidUpMaximumAge);
            AsHelper.CollectionSetValue(lstrCOIMap, "ProductTypeFromMap", ProductType);
            AsHelper.CollectionSetValue(lstrCOIMap, "RateDescriptionFromMap", RateDescription);

            // The ratio and its apply flag are written as a pair. Only the eight-pay segment gives
            // them values other than 0 and false.
            AsHelper.CollectionSetValue(lstrCOIMap, "MaximumEnhancementRatioFromMap", MaximumEnhancementRatio);
            AsHelper.CollectionSetValue(lstrCOIMap, "ApplyMaximumEnhancementRatioFromMap", BooleanDefaultValue);
            #endregion

            // All fourteen writes run on every path, including unmatched or null names, so the set
            // of keys written does not depend on the name; only the values change.
            return lstrCOIMap;
            #endregion
        }
    }
}
