/*
 * Maps a segment short name to thirty calculation-rule settings, all held as strings, and returns
 * them in a new dictionary. Execute compares ShortName against thirty-seven fixed names, one per
 * if block. The block that matches assigns every one of thirty locals, and a final run of
 * CollectionSetValue calls copies those locals under fixed keys ending in FromMap. The names are
 * all distinct, so at most one block runs; with no match every value stays string.Empty. The only
 * state shared between calls is the static AsHelper, which is resolved from the Ninject kernel
 * when the class is first initialized.
 */
using System;
using System.Collections.Generic;

using Ninject;

using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;


using FendeVan.Engine.Library;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// The class is static and Execute keeps all its work in locals, so one call never sees another
    /// call's results. The one field is the injected AsHelper, which every call shares; it performs
    /// the scalar conversions and the thirty map writes at the end. To add a segment, add another
    /// if block that assigns all thirty rule locals. If a block leaves one out, that key keeps
    /// string.Empty for the segment instead of taking a real value.
    /// </summary>
    public static class Function_ULIllustrationGetSegmentCalculationRules
    {
        /// <summary>
        /// Resolved once, in the static field initializer, by asking the kernel returned from
        /// NinjectKernelHelper for an IAsHelper. The kernel therefore needs a usable IAsHelper
        /// binding before this class is first used. If resolution throws, type initialization
        /// fails, and the runtime raises TypeInitializationException on that use and on every later
        /// use of the class in the same process. After that, no call to Execute can get past the
        /// first AsHelper access.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Builds the rule map for one segment short name. ShortName is tested with the string ==
        /// operator, which compares whole strings ordinally and case-sensitively. So
        /// SELDEVEX_SUL_TERM_T10 does not match the SELDEVEX_SUL_TERM_T10RPB block, and a
        /// lower-case or padded name matches nothing. A null ShortName also matches nothing and
        /// raises no exception here, because == against null simply yields false. Whatever the
        /// name, the same thirty CollectionSetValue calls run at the end.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string ShortName)
        {
            // Named string codes, declared empty here and given their literals further down.
            // Several labels differ from the literal they end up holding: CASE_NUMBERT10 receives
            // "03", and CASE_NUMBERONE4 receives "T10". So the assignment below decides each
            // value, not the name. Two of these codes, CASE_NUMBERONE7 and CASE_NUMBERZEROZERO,
            // are copied into premiumTaxFundInd, ride10mortalityfactor and roundRateTypeAge by the
            // base, level, limited-pay and term blocks.
            string CASE_NUMBERONE = string.Empty;
            string CASE_NUMBERTWO = string.Empty;
            string CASE_NUMBERONE1 = string.Empty;
            string CASE_NUMBERTWO1 = string.Empty;
            string CASE_NUMBERONE2 = string.Empty;
            string CASE_NUMBERTWO2 = string.Empty;
            string CASE_NUMBERONE3 = string.Empty;
            string CASE_NUMBERTWO3 = string.Empty;
            string CASE_NUMBERONE4 = string.Empty;
            string CASE_NUMBERTWO4 = string.Empty;
            string CASE_NUMBERNINETYNINE = string.Empty;
            string CASE_NUMBER01 = string.Empty;
            string CASE_NUMBER02 = string.Empty;
            string CASE_NUMBER03 = string.Empty;
            string CASE_NUMBER04 = string.Empty;
            string CASE_NUMBERT10 = string.Empty;
            string CASE_NUMBERT10RPB = string.Empty;
            string CASE_NUMBERT15 = string.Empty;
            string CASE_NUMBERT20 = string.Empty;
            string CASE_NUMBERT30 = string.Empty;
            string CASE_NUMBERONE5 = string.Empty;
            string CASE_NUMBERTWO5 = string.Empty;
            string CASE_NUMBERTHREE = string.Empty;
            string CASE_NUMBERONE6 = string.Empty;
            string CASE_NUMBERTHREE1 = string.Empty;
            string CASE_NUMBERTWO6 = string.Empty;
            string CASE_NUMBERFOUR = string.Empty;
            string CASE_NUMBERSEVENTYNINE = string.Empty;
            string CASE_NUMBERONE7 = string.Empty;
            string CASE_NUMBERZEROZERO = string.Empty;
            string CASE_NUMBERONE8 = string.Empty;
            string CASE_NUMBERTWO7 = string.Empty;
            string CASE_NUMBERELEVEN = string.Empty;
            string CASE_NUMBERTEN = string.Empty;
            string CASE_NUMBERZERO = string.Empty;
            string CASE_NUMBERONE9 = string.Empty;
            string CASE_NUMBERTWO8 = string.Empty;
            string CASE_NUMBERZEROZERO1 = string.Empty;
            string CASE_NUMBERTHIRTYSEVEN = string.Empty;
            string CASE_NUMBERONE10 = string.Empty;
            string CASE_NUMBERTHIRTYFIVE = string.Empty;
            string CASE_NUMBERTWENTY = string.Empty;
            string CASE_NUMBERZEROSEVEN = string.Empty;
            string CASE_NUMBEREIGHTY = string.Empty;
            string CASE_NUMBERSEVENTYONE = string.Empty;
            string CASE_NUMBERTHREETHREE = string.Empty;
            string CASE_NUMBERFOURFOUR = string.Empty;
            string CASE_NUMBERSEVENTYSEVEN = string.Empty;
            string CASE_NUMBERSEVENTYEIGHT = string.Empty;
            string CASE_NUMBERONE11 = string.Empty;
            string CASE_NUMBERTWO9 = string.Empty;
            string CASE_NUMBERZEROONE = string.Empty;
            string CASE_NUMBERTWO10 = string.Empty;
            string CASE_NUMBERONE12 = string.Empty;
            string CASE_NUMBERFOUR1 = string.Empty;
            string CASE_NUMBERTWELVE = string.Empty;
            string CASE_NUMBERTHREETHREETWENTYFOUR = string.Empty;
            string CASE_NUMBERTHREETHREETHREE = string.Empty;
            string CASE_NUMBERTHREESERVENTYSEVEN = string.Empty;
            string CASE_NUMBERTHREETHIRTY = string.Empty;
            string CASE_NUMBERTHREEHUNDRED = string.Empty;
            string CASE_NUMBERTHREEHUNDREDFORTYONE = string.Empty;
            string CASE_NUMBERTHREEHUNDREDONE = string.Empty;
            string CASE_NUMBERTHREEHUNDREDFORTY = string.Empty;
            string CASE_NUMBERSEVENTYONE1 = string.Empty;
            string CASE_NUMBERSEVENTY = string.Empty;
            string CASE_NUMBERTHREEFOUROTHREEZERO = string.Empty;
            string CASE_NUMBERTHREEFOUROTHREEONE = string.Empty;
            string CASE_NUMBERONETHREEONE = string.Empty;
            string CASE_NUMBERONETHREESEVEN = string.Empty;
            string CASE_NUMBERFIVETWENTY = string.Empty;
            string CASE_NUMBERFIVETHIRTY = string.Empty;
            string CASE_NUMBERSEVENTY1 = string.Empty;
            string CASE_NUMBERSEVENTYONE2 = string.Empty;
            string CASE_NUMBERONE13 = string.Empty;
            string CASE_NUMBERTWO11 = string.Empty;
            string CASE_NUMBERONE14 = string.Empty;
            string CASE_NUMBERTWO12 = string.Empty;
            string CASE_NUMBERTHREE2 = string.Empty;
            string CASE_NUMBERONE15 = string.Empty;
            string CASE_NUMBERTWO13 = string.Empty;
            string CASE_NUMBERONE16 = string.Empty;
            string CASE_NUMBERTWO14 = string.Empty;
            string CASE_NUMBERTHREE3 = string.Empty;
            string CASE_NUMBERFOUR2 = string.Empty;
            string CASE_NUMBERFIVE = string.Empty;
            int SEG_CALCULATION_TYPE_COI_HOR_MORT_RULE = 0;
            int SEG_CALCULATION_TYPE_COI_GROSS_REN_RULE = 0;
            int SEG_CALCULATION_TYPE_COI_SPREAD_RULE = 0;
            double MAXIMUM_PAID_UP_AGE = 0;
            int COI_RENEWAL_LIMIT_AGE = 0;
            double DEFAULT_NUMBER_ONE = 0;
            double NEGATIVE_ONE = 0;
            int GC_EQUALS_S_GC_COST_UPPER_BOUND = 0;
            int NEGATIVE_ONE_PLACEHOLDING = 0;
            double NEGATIVE_ONE_DECIMAL = 0;
            string CHECKED_STRING = string.Empty;
            string UNCHECKED_STRING = string.Empty;
            bool yes = false;
            bool no = false;
            string TWICE9501CTABPLULMortFactor = string.Empty;
            string WINNEDTERMADDTITIONALTOT = string.Empty;
            int VPUMULTIPLIER = 0;
            int TWICE = 0;
            string EXPENSE_COIRNPLLAXTAX = string.Empty;
            double PI = 0;
            int TYPE_COI = 0;
            // Created fresh in each call with the default string comparer, which is ordinal and
            // case-sensitive. Callers must spell each FromMap key exactly as written in the
            // CollectionSetValue calls. Values are typed object, but every value stored is one of
            // the string locals. A reader therefore gets a string back even for keys that sound
            // numeric, such as ValuePerUnitFromMap or MaximumPaidUpAgeFromMap.
            var ruleMap = new Dictionary<string, object> ();
            // The thirty values that become the map. Each starts as string.Empty, which is what a
            // caller receives for every key when ShortName matches no block. Each local feeds one
            // key in the final calls: paidUpAnnuity goes to ApplyFlatExtraCOIFromMap,
            // deathBenefitInd to ApplyPremiumTaxRateFromMap, waiverInd to
            // ApplyRatingFactorFromMap, vanishingPremInd to AutomaticRenewalFromMap, saInd to
            // BandStructureAppliesFromMap and dividendInd to CalculateGCSVFromMap.
            string paidUpAnnuity    = string.Empty;
            string deathBenefitInd  = string.Empty;
            string waiverInd        = string.Empty;
            string vanishingPremInd = string.Empty;
            string saInd            = string.Empty;
            string dividendInd      = string.Empty;
            string startDate        = string.Empty;
            string enddate          = string.Empty;
            // coiInd feeds COICalculationTypeFromMap, coiRateType feeds COIDurationDesignFromMap,
            // and coiTableName feeds COIRenewalLimitAgeFromMap. For example, when a term block
            // writes "85" to coiTableName, it is setting the renewal-limit-age key, not a table
            // name.
            string coiInd           = string.Empty;
            string coiRateType     = string.Empty;
            string coiTableName     = string.Empty;
            // expAllDurInd feeds COIStructureFromMap and holds codes such as "YRT100", "LVL",
            // "LP10" or "T20". expPayDurInd feeds GenericShortNameFromMap. extraRateTable feeds
            // JuvenileAttainedAgeLimitFromMap, and premiumTaxInd feeds
            // JuvenileMaximumPaidUpAgeFromMap.
            string expAllDurInd     = string.Empty;
            string expPayDurInd     = string.Empty;
            string extraRateTable   = string.Empty;
            string premiumTaxInd    = string.Empty;
            // These three locals feed JuvenileTobaccoForCOIFromMap, JuvenileTobaccoForETPFromMap
            // and JuvenileTobaccoForNPRFromMap, in that order. Every block assigns all three from
            // the shared string codes rather than from literals. Changing one of those codes
            // therefore moves every block that reads it.
            string premiumTaxFundInd = string.Empty;
            string ride10mortalityfactor = string.Empty;
            string roundRateTypeAge = string.Empty;
            // roundNearest feeds MaximumPaidUpAgeFromMap, roundType feeds PayableAtAgeFromMap, and
            // payableFromAge feeds PayableFromAgeFromMap. A value written to roundNearest in a
            // block therefore becomes the maximum paid-up age that callers read.
            string roundNearest = string.Empty;
            string roundType    = string.Empty;
            string payableFromAge = string.Empty;
            // rateDescPrefix feeds RateDescriptionPrefixFromMap and ratingFactorType feeds
            // RatingFactorTypeFromMap. roundRatedSepInd goes to RoundRatedCOISeparatelyFromMap,
            // and sameBandInd goes to SameBandStructureAsBaseFromMap.
            string rateDescPrefix = string.Empty;
            string ratingFactorType = string.Empty;
            string roundRatedSepInd = string.Empty;
            string sameBandInd = string.Empty;
            // secondaryMaxPaidUpAge, secondarySubType and segmentSubType feed
            // SecondaryMaximumPaidUpAgeFromMap, SecondarySegmentSubTypeFromMap and
            // SegmentSubTypeFromMap. valuePerUnit feeds ValuePerUnitFromMap, and waiverCostLimit
            // feeds WaiverClientCostLimitFromMap.
            string secondaryMaxPaidUpAge = string.Empty;
            string secondarySubType = string.Empty;
            string segmentSubType = string.Empty;
            string valuePerUnit = string.Empty;
            string waiverCostLimit = string.Empty;
            string spareValue = string.Empty;

            // Convert.ToString given a string returns that same string, so each of these
            // assignments stores its literal unchanged, with no formatting or culture handling.
            // The rule blocks below use the same pattern for every string literal they assign.
            CASE_NUMBERONE = System.Convert.ToString("01");
            CASE_NUMBERTWO = System.Convert.ToString("02");
            CASE_NUMBERONE1 = System.Convert.ToString("01");
            CASE_NUMBERTWO1 = System.Convert.ToString("02");
            CASE_NUMBERONE2 = System.Convert.ToString("01");
            CASE_NUMBERTWO2 = System.Convert.ToString("03");
            CASE_NUMBERONE3 = System.Convert.ToString("01");
            CASE_NUMBERTWO3 = System.Convert.ToString("12");
            CASE_NUMBERONE4 = System.Convert.ToString("T10");
            CASE_NUMBERTWO4 = System.Convert.ToString("T10RPB");
            CASE_NUMBERNINETYNINE = System.Convert.ToString("T15");
            CASE_NUMBER01 = System.Convert.ToString("T20");
            CASE_NUMBER02 = System.Convert.ToString("T30");
            CASE_NUMBER03 = System.Convert.ToString("01");
            CASE_NUMBER04 = System.Convert.ToString("02");
            CASE_NUMBERT10 = System.Convert.ToString("03");
            CASE_NUMBERT10RPB = System.Convert.ToString("01");
            CASE_NUMBERT15 = System.Convert.ToString("03");
            CASE_NUMBERT20 = System.Convert.ToString("02");
            CASE_NUMBERT30 = System.Convert.ToString("04");
            CASE_NUMBERONE5 = System.Convert.ToString("37");
            CASE_NUMBERTWO5 = System.Convert.ToString("01");
            CASE_NUMBERTHREE = System.Convert.ToString("35");
            CASE_NUMBERONE6 = System.Convert.ToString("20");
            CASE_NUMBERTHREE1 = System.Convert.ToString("07");
            CASE_NUMBERTWO6 = System.Convert.ToString("00");
            CASE_NUMBERFOUR = System.Convert.ToString("01");
            CASE_NUMBERSEVENTYNINE = System.Convert.ToString("02");
            // "01" here reaches eighteen blocks. It sets all three tobacco keys in the six YRT and
            // two level blocks, and the ETP and NPR tobacco keys in the ten term blocks.
            CASE_NUMBERONE7 = System.Convert.ToString("01");
            // "02" here reaches thirteen blocks. It sets all three tobacco keys in the three
            // limited-pay blocks, and only the COI tobacco key in the ten term blocks.
            CASE_NUMBERZEROZERO = System.Convert.ToString("02");
            CASE_NUMBERONE8 = System.Convert.ToString("00");
            CASE_NUMBERTWO7 = System.Convert.ToString("11");
            CASE_NUMBERELEVEN = System.Convert.ToString("10");
            CASE_NUMBERTEN = System.Convert.ToString("79");
            CASE_NUMBERZERO = System.Convert.ToString("01");
            CASE_NUMBERONE9 = System.Convert.ToString("04");
            CASE_NUMBERTWO8 = System.Convert.ToString("71");
            CASE_NUMBERZEROZERO1 = System.Convert.ToString("34");
            CASE_NUMBERTHIRTYSEVEN = System.Convert.ToString("01");
            CASE_NUMBERONE10 = System.Convert.ToString("02");
            CASE_NUMBERTHIRTYFIVE = System.Convert.ToString("03");
            CASE_NUMBERTWENTY = System.Convert.ToString("04");
            CASE_NUMBERZEROSEVEN = System.Convert.ToString("01");
            CASE_NUMBEREIGHTY = System.Convert.ToString("02");
            CASE_NUMBERSEVENTYONE = System.Convert.ToString("34");
            CASE_NUMBERTHREETHREE = System.Convert.ToString("300");
            CASE_NUMBERFOURFOUR = System.Convert.ToString("341");
            CASE_NUMBERSEVENTYSEVEN = System.Convert.ToString("301");
            CASE_NUMBERSEVENTYEIGHT = System.Convert.ToString("340");
            CASE_NUMBERONE11 = System.Convert.ToString("701");
            CASE_NUMBERTWO9 = System.Convert.ToString("700");
            CASE_NUMBERZEROONE = System.Convert.ToString("3401");
            CASE_NUMBERTWO10 = System.Convert.ToString("3402");
            CASE_NUMBERONE12 = System.Convert.ToString("3403");
            CASE_NUMBERFOUR1 = System.Convert.ToString("131");
            CASE_NUMBERTWELVE = System.Convert.ToString("137");
            CASE_NUMBERTHREETHREETWENTYFOUR = System.Convert.ToString("520");
            CASE_NUMBERTHREETHREETHREE = System.Convert.ToString("530");
            CASE_NUMBERTHREESERVENTYSEVEN = System.Convert.ToString("700");
            CASE_NUMBERTHREETHIRTY = System.Convert.ToString("701");
            CASE_NUMBERTHREEHUNDRED = System.Convert.ToString("01");
            CASE_NUMBERTHREEHUNDREDFORTYONE = System.Convert.ToString("02");
            CASE_NUMBERTHREEHUNDREDONE = System.Convert.ToString("01");
            CASE_NUMBERTHREEHUNDREDFORTY = System.Convert.ToString("02");
            CASE_NUMBERSEVENTYONE1 = System.Convert.ToString("03");
            CASE_NUMBERSEVENTY = System.Convert.ToString("01");
            CASE_NUMBERTHREEFOUROTHREEZERO = System.Convert.ToString("02");
            CASE_NUMBERTHREEFOUROTHREEONE = System.Convert.ToString("01");
            CASE_NUMBERONETHREEONE = System.Convert.ToString("02");
            CASE_NUMBERONETHREESEVEN = System.Convert.ToString("03");
            CASE_NUMBERFIVETWENTY = System.Convert.ToString("04");
            CASE_NUMBERFIVETHIRTY = System.Convert.ToString("05");
            CASE_NUMBERSEVENTY1 = System.Convert.ToString("01");
            CASE_NUMBERSEVENTYONE2 = System.Convert.ToString("02");
            CASE_NUMBERONE13 = System.Convert.ToString("03");
            CASE_NUMBERTWO11 = System.Convert.ToString("04");
            CASE_NUMBERONE14 = System.Convert.ToString("22");
            CASE_NUMBERTWO12 = System.Convert.ToString("34");
            CASE_NUMBERTHREE2 = System.Convert.ToString("75");
            CASE_NUMBERONE15 = System.Convert.ToString("76");
            CASE_NUMBERTWO13 = System.Convert.ToString("77");
            CASE_NUMBERONE16 = System.Convert.ToString("78");
            CASE_NUMBERTWO14 = System.Convert.ToString("08");
            CASE_NUMBERTHREE3 = System.Convert.ToString("80");
            CASE_NUMBERFOUR2 = System.Convert.ToString("01");
            CASE_NUMBERFIVE = System.Convert.ToString("02");
            // Integer, double and boolean settings are produced through AsHelper calls rather than
            // plain literals. These are the first uses of the static AsHelper inside Execute. If
            // the kernel cannot supply IAsHelper, the failure shows up no later than this point,
            // as a TypeInitializationException.
            SEG_CALCULATION_TYPE_COI_HOR_MORT_RULE = AsHelper.ToInt(3);
            SEG_CALCULATION_TYPE_COI_GROSS_REN_RULE = AsHelper.ToInt(1);
            SEG_CALCULATION_TYPE_COI_SPREAD_RULE = AsHelper.ToInt(2);
            MAXIMUM_PAID_UP_AGE = AsHelper.ToDouble(999999999999L);
            COI_RENEWAL_LIMIT_AGE = AsHelper.ToInt(1);
            DEFAULT_NUMBER_ONE = AsHelper.ToDouble(1);
            NEGATIVE_ONE = AsHelper.ToDouble(0);
            GC_EQUALS_S_GC_COST_UPPER_BOUND = AsHelper.ToInt(0);
            NEGATIVE_ONE_PLACEHOLDING = AsHelper.ToInt(-1);
            NEGATIVE_ONE_DECIMAL = AsHelper.ToDouble(-1.0);
            CHECKED_STRING = System.Convert.ToString("CHECKED");
            UNCHECKED_STRING = System.Convert.ToString("UNCHECKED");
            yes = AsHelper.ToBool(true);
            no = AsHelper.ToBool(false);
            TWICE9501CTABPLULMortFactor = System.Convert.ToString("01");
            WINNEDTERMADDTITIONALTOT = System.Convert.ToString("00");
            VPUMULTIPLIER = AsHelper.ToInt(1);
            TWICE = AsHelper.ToInt(0);
            // This value is "NA". Every block from SELDEVEX_SSPUL_ADB onward, sixteen in all,
            // copies it into premiumTaxFundInd, ride10mortalityfactor and roundRateTypeAge. A
            // change here reaches JuvenileTobaccoForCOIFromMap, JuvenileTobaccoForETPFromMap and
            // JuvenileTobaccoForNPRFromMap for all of them.
            EXPENSE_COIRNPLLAXTAX = System.Convert.ToString("NA");
            PI = AsHelper.ToDouble(3.141592);
            TYPE_COI = AsHelper.ToInt(2);



            // The first of thirty-seven if blocks, which are not chained with else, so every name
            // test runs on each call. Since all names differ, at most one body runs. Because each
            // body assigns all thirty rule locals, the order of the blocks does not affect the
            // result. This block and the next five share the yearly-renewable profile: COI type
            // "02", duration design "0", renewal-limit age "0", attained-age limit "19", juvenile
            // maximum paid-up age "100" and maximum paid-up age "100".
            if (ShortName == "SELDEVEX_SSPUL_BASE_YRT100")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("00");
                // Every block stores the same fixed effective-date string here and leaves enddate
                // as an empty string. A matched segment and an unknown name therefore both report
                // an empty termination-date value. Only the effective-date key tells them apart.
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                // Only the six YRT blocks store "02" under COICalculationTypeFromMap; the other
                // thirty-one blocks store "01". The level blocks that follow differ from these YRT
                // blocks in four places: this key, COIDurationDesignFromMap ("100" instead of
                // "0"), COIStructureFromMap ("LVL") and the rate description prefix.
                coiInd               = System.Convert.ToString("02");
                coiRateType          = System.Convert.ToString("0");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("YRT100");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_BASE");
                // JuvenileAttainedAgeLimitFromMap gets "19". The level and term blocks use the
                // same value, the limited-pay blocks use "101", and the rider blocks use "0".
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                // All three tobacco-keyed locals take CASE_NUMBERONE7, so for this name the map
                // holds "01" under the COI, ETP and NPR tobacco keys. The value comes from a
                // shared code rather than a literal, so editing that code moves every YRT and
                // level segment at once. Giving only this segment another value means replacing
                // the code here with a literal.
                premiumTaxFundInd    = CASE_NUMBERONE7;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("100");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_SSPUL_BASE");
                // Only the eleven base blocks (YRT, level and limited-pay) store "02" under
                // RatingFactorTypeFromMap. The term, ADB and TDB blocks store "01", and the BVP,
                // CTB, GIB and OWB blocks store "00".
                ratingFactorType     = System.Convert.ToString("02");
                roundRatedSepInd     = System.Convert.ToString("01");
                // SameBandStructureAsBaseFromMap is "01" only in the eleven base blocks. All ten
                // term blocks and all sixteen rider blocks store "00".
                // BandStructureAppliesFromMap, fed by saInd, is "01" for base and term blocks and
                // "00" for riders.
                sameBandInd          = System.Convert.ToString("01");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                // secondarySubType and segmentSubType stay "NA" in every block except the OWB
                // ones. secondaryMaxPaidUpAge likewise stays "0" everywhere except the OWB_DD
                // pair.
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                // ValuePerUnitFromMap is "1000" here and in every block except eight: the TDB pair
                // and the six OWB blocks use "100". Those same eight blocks are the only ones with
                // a non-zero waiver client cost limit.
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Assigns the same thirty values as the SSPUL YRT100 block above, field for field. The
            // two short names therefore produce identical maps, including GenericShortNameFromMap
            // and RateDescriptionPrefixFromMap.
            if (ShortName == "SELDEVEX_SUL_BASE_YRT100")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("00");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("02");
                coiRateType          = System.Convert.ToString("0");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("YRT100");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_BASE");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERONE7;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("100");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_SSPUL_BASE");
                ratingFactorType     = System.Convert.ToString("02");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("01");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Compared with the SUL YRT100 block, only two strings change: GenericShortNameFromMap
            // gets SELDEVEX_SUL_BASE and RateDescriptionPrefixFromMap gets SELDEVEX_SULP_BASE. All
            // COI, rounding, rating, band and unit settings are the same, so the three YRT100
            // names differ in the map only through those two name keys.
            if (ShortName == "SELDEVEX_SULP_BASE_YRT100")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("00");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("02");
                coiRateType          = System.Convert.ToString("0");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("YRT100");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_BASE");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERONE7;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("100");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_SULP_BASE");
                ratingFactorType     = System.Convert.ToString("02");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("01");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Changes the COI structure to "YRT70" and uses the prefix SELDEVEX_SUL_BASE_YRT,
            // which the SUL YRT85 block below also uses. Those two blocks therefore differ only in
            // COIStructureFromMap. All other settings, including COI type "02", duration design
            // "0" and maximum paid-up age "100", match the YRT100 blocks.
            if (ShortName == "SELDEVEX_SUL_BASE_YRT70")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("00");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("02");
                coiRateType          = System.Convert.ToString("0");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("YRT70");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_BASE");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERONE7;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("100");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_SUL_BASE_YRT");
                ratingFactorType     = System.Convert.ToString("02");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("01");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Worked example for ShortName SELDEVEX_SUL_BASE_YRT85. The map gets
            // COIStructureFromMap "YRT85", GenericShortNameFromMap "SELDEVEX_SUL_BASE",
            // RateDescriptionPrefixFromMap "SELDEVEX_SUL_BASE_YRT", COICalculationTypeFromMap
            // "02", MaximumPaidUpAgeFromMap "100" and ValuePerUnitFromMap "1000". Each of the
            // three JuvenileTobacco keys gets "01".
            if (ShortName == "SELDEVEX_SUL_BASE_YRT85")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("00");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("02");
                coiRateType          = System.Convert.ToString("0");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("YRT85");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_BASE");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERONE7;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("100");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_SUL_BASE_YRT");
                ratingFactorType     = System.Convert.ToString("02");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("01");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Matches the SUL YRT85 block in every value except the prefix, which here is
            // SELDEVEX_SULP_BASE_YRT. GenericShortNameFromMap stays SELDEVEX_SUL_BASE for both.
            if (ShortName == "SELDEVEX_SULP_BASE_YRT85")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("00");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("02");
                coiRateType          = System.Convert.ToString("0");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("YRT85");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_BASE");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERONE7;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("100");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_SULP_BASE_YRT");
                ratingFactorType     = System.Convert.ToString("02");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("01");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Level-cost base segment. Compared with the YRT blocks, it changes
            // COICalculationTypeFromMap to "01", COIDurationDesignFromMap to "100",
            // COIStructureFromMap to "LVL" and the prefix to SELDEVEX_SUL_BASE_LVL. The dividend,
            // band, rating, rounding and tobacco values stay as in the YRT blocks. The three
            // limited-pay blocks below reuse this same prefix.
            if (ShortName == "SELDEVEX_SUL_BASE_LEVEL")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("00");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                // "100" here is also the duration design of all sixteen rider blocks. The
                // limited-pay and term blocks put their period length in this key instead: "10",
                // "15", "20" or "30".
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_BASE");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERONE7;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("100");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_SUL_BASE_LVL");
                ratingFactorType     = System.Convert.ToString("02");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("01");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Matches the SUL level block in every value except the prefix, which here is
            // SELDEVEX_SULP_BASE_LVL.
            if (ShortName == "SELDEVEX_SULP_BASE_LEVEL")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("00");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_BASE");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERONE7;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("100");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_SULP_BASE_LVL");
                ratingFactorType     = System.Convert.ToString("02");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("01");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // First of three limited-pay base blocks. They keep the level prefix
            // SELDEVEX_SUL_BASE_LVL and the base rating, band and rounding values, but change four
            // things. CalculateGCSVFromMap becomes "01"; the duration design and COI structure
            // carry the pay period; the juvenile attained-age limit becomes "101"; and all three
            // tobacco keys take "02" from CASE_NUMBERZEROZERO.
            if (ShortName == "SELDEVEX_SUL_BASE_LIMPAY10")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("01");
                // These three blocks are the only ones storing "01" under CalculateGCSVFromMap.
                // YRT and level blocks store "00", and term and rider blocks store "NA", so
                // readers of that key meet three distinct values.
                dividendInd          = System.Convert.ToString("01");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                // The pay period appears twice: "10" under COIDurationDesignFromMap and "LP10"
                // under COIStructureFromMap. LIMPAY15 and LIMPAY20 follow the same pattern with
                // "15"/"LP15" and "20"/"LP20", so the two values change together from block to
                // block.
                coiRateType          = System.Convert.ToString("10");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LP10");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_BASE");
                // "101" under JuvenileAttainedAgeLimitFromMap appears only in the three
                // limited-pay blocks. The YRT, level and term blocks use "19", and the riders use
                // "0".
                extraRateTable       = System.Convert.ToString("101");
                premiumTaxInd        = System.Convert.ToString("100");
                // All three tobacco-keyed locals take CASE_NUMBERZEROZERO, so each JuvenileTobacco
                // key reads "02" for this segment. These three blocks are the only ones where all
                // three keys hold "02".
                premiumTaxFundInd    = CASE_NUMBERZEROZERO;
                ride10mortalityfactor= CASE_NUMBERZEROZERO;
                roundRateTypeAge     = CASE_NUMBERZEROZERO;
                roundNearest         = System.Convert.ToString("100");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_SUL_BASE_LVL");
                ratingFactorType     = System.Convert.ToString("02");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("01");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Identical to LIMPAY10 except for "15" under COIDurationDesignFromMap and "LP15"
            // under COIStructureFromMap. The generic short name, prefix, dividend value and
            // tobacco codes are unchanged.
            if (ShortName == "SELDEVEX_SUL_BASE_LIMPAY15")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("01");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("15");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LP15");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_BASE");
                extraRateTable       = System.Convert.ToString("101");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERZEROZERO;
                ride10mortalityfactor= CASE_NUMBERZEROZERO;
                roundRateTypeAge     = CASE_NUMBERZEROZERO;
                roundNearest         = System.Convert.ToString("100");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_SUL_BASE_LVL");
                ratingFactorType     = System.Convert.ToString("02");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("01");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Worked example for ShortName SELDEVEX_SUL_BASE_LIMPAY20. The map gets
            // COIDurationDesignFromMap "20", COIStructureFromMap "LP20", CalculateGCSVFromMap
            // "01", JuvenileAttainedAgeLimitFromMap "101", "02" under each tobacco key,
            // MaximumPaidUpAgeFromMap "100" and RateDescriptionPrefixFromMap
            // "SELDEVEX_SUL_BASE_LVL".
            if (ShortName == "SELDEVEX_SUL_BASE_LIMPAY20")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("01");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("20");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LP20");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_BASE");
                extraRateTable       = System.Convert.ToString("101");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERZEROZERO;
                ride10mortalityfactor= CASE_NUMBERZEROZERO;
                roundRateTypeAge     = CASE_NUMBERZEROZERO;
                roundNearest         = System.Convert.ToString("100");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_SUL_BASE_LVL");
                ratingFactorType     = System.Convert.ToString("02");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("01");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // First of ten term blocks, five SSPUL/SUL pairs for T10, T10RPB, T15, T20 and T30.
            // They share a profile unlike the base blocks. The death-benefit, waiver,
            // vanishing-premium and band-applies flags are all "01", dividends are "NA" and COI
            // type is "01". Renewal-limit age and maximum paid-up age are both "85", rating factor
            // is "01", same-band is "00" and the prefix is SELDEVEX_UL_TERM. The term length goes
            // into COIDurationDesignFromMap, and the term code goes into COIStructureFromMap.
            if (ShortName == "SELDEVEX_SSPUL_TERM_T10")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("01");
                // The term blocks are the only ones that store "01" under AutomaticRenewalFromMap.
                // All base and rider blocks store "00" there.
                vanishingPremInd     = System.Convert.ToString("01");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("10");
                // The term blocks are the only ones with a value other than "0" under
                // COIRenewalLimitAgeFromMap. The "85" here equals the roundNearest value below, so
                // both the renewal-limit and maximum paid-up age keys read "85" for every term
                // segment.
                coiTableName         = System.Convert.ToString("85");
                expAllDurInd         = System.Convert.ToString("T10");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_TERM");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                // premiumTaxFundInd takes CASE_NUMBERZEROZERO, while the other two take
                // CASE_NUMBERONE7. Traced through the map: JuvenileTobaccoForCOIFromMap is "02",
                // and the ETP and NPR tobacco keys are "01". The term blocks are the only ones
                // where these three keys do not all hold the same value.
                premiumTaxFundInd    = CASE_NUMBERZEROZERO;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                // MaximumPaidUpAgeFromMap is "85" for all ten term blocks. Base blocks use "100",
                // and riders use "100", "70", "60" or "55".
                roundNearest         = System.Convert.ToString("85");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_TERM");
                ratingFactorType     = System.Convert.ToString("01");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Holds the SSPUL T10 values except for GenericShortNameFromMap, which here is
            // SELDEVEX_SUL_TERM.
            if (ShortName == "SELDEVEX_SUL_TERM_T10")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("01");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("10");
                coiTableName         = System.Convert.ToString("85");
                expAllDurInd         = System.Convert.ToString("T10");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_TERM");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERZEROZERO;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("85");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_TERM");
                ratingFactorType     = System.Convert.ToString("01");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }


            // Keeps the T10 duration design of "10"; only COIStructureFromMap changes, to
            // "T10RPB". Compared with the SSPUL T10 block, the map for this name differs in that
            // one key alone.
            if (ShortName == "SELDEVEX_SSPUL_TERM_T10RPB")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("01");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("10");
                coiTableName         = System.Convert.ToString("85");
                expAllDurInd         = System.Convert.ToString("T10RPB");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_TERM");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERZEROZERO;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("85");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_TERM");
                ratingFactorType     = System.Convert.ToString("01");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Assigns the same thirty values as the SSPUL T10RPB block, GenericShortNameFromMap
            // included, so the two names produce identical maps.
            if (ShortName == "SELDEVEX_SUL_TERM_T10RPB")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("01");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("10");
                coiTableName         = System.Convert.ToString("85");
                expAllDurInd         = System.Convert.ToString("T10RPB");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_TERM");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERZEROZERO;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("85");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_TERM");
                ratingFactorType     = System.Convert.ToString("01");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }


            // Worked example for ShortName SELDEVEX_SSPUL_TERM_T15. The map gets
            // COIDurationDesignFromMap "15", COIStructureFromMap "T15", COIRenewalLimitAgeFromMap
            // "85", MaximumPaidUpAgeFromMap "85", GenericShortNameFromMap "SELDEVEX_SSPUL_TERM",
            // JuvenileAttainedAgeLimitFromMap "19", AutomaticRenewalFromMap "01" and
            // CalculateGCSVFromMap "NA".
            if (ShortName == "SELDEVEX_SSPUL_TERM_T15")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("01");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("15");
                coiTableName         = System.Convert.ToString("85");
                expAllDurInd         = System.Convert.ToString("T15");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_TERM");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERZEROZERO;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("85");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_TERM");
                ratingFactorType     = System.Convert.ToString("01");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Holds the SSPUL T15 values except for GenericShortNameFromMap, which here is
            // SELDEVEX_SUL_TERM.
            if (ShortName == "SELDEVEX_SUL_TERM_T15")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("01");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("15");
                coiTableName         = System.Convert.ToString("85");
                expAllDurInd         = System.Convert.ToString("T15");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_TERM");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERZEROZERO;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("85");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_TERM");
                ratingFactorType     = System.Convert.ToString("01");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Changes only the term-length pair from the T15 block: "20" under
            // COIDurationDesignFromMap and "T20" under COIStructureFromMap. Every other key keeps
            // the shared term profile.
            if (ShortName == "SELDEVEX_SSPUL_TERM_T20")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("01");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("20");
                coiTableName         = System.Convert.ToString("85");
                expAllDurInd         = System.Convert.ToString("T20");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_TERM");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERZEROZERO;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("85");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_TERM");
                ratingFactorType     = System.Convert.ToString("01");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Holds the SSPUL T20 values except for GenericShortNameFromMap, which here is
            // SELDEVEX_SUL_TERM.
            if (ShortName == "SELDEVEX_SUL_TERM_T20")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("01");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("20");
                coiTableName         = System.Convert.ToString("85");
                expAllDurInd         = System.Convert.ToString("T20");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_TERM");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERZEROZERO;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("85");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_TERM");
                ratingFactorType     = System.Convert.ToString("01");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Longest term: "30" under COIDurationDesignFromMap and "T30" under
            // COIStructureFromMap. The renewal-limit age and maximum paid-up age stay at "85", as
            // in the shorter terms.
            if (ShortName == "SELDEVEX_SSPUL_TERM_T30")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("01");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("30");
                coiTableName         = System.Convert.ToString("85");
                expAllDurInd         = System.Convert.ToString("T30");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_TERM");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERZEROZERO;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("85");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_TERM");
                ratingFactorType     = System.Convert.ToString("01");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");

            }

            // Assigns the same thirty values as the SSPUL T30 block, GenericShortNameFromMap
            // included, so the two names produce identical maps.
            if (ShortName == "SELDEVEX_SUL_TERM_T30")
            {
                paidUpAnnuity        = System.Convert.ToString("01");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("01");
                saInd                = System.Convert.ToString("01");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("30");
                coiTableName         = System.Convert.ToString("85");
                expAllDurInd         = System.Convert.ToString("T30");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_TERM");
                extraRateTable       = System.Convert.ToString("19");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = CASE_NUMBERZEROZERO;
                ride10mortalityfactor= CASE_NUMBERONE7;
                roundRateTypeAge     = CASE_NUMBERONE7;
                roundNearest         = System.Convert.ToString("85");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_TERM");
                ratingFactorType     = System.Convert.ToString("01");
                roundRatedSepInd     = System.Convert.ToString("01");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // First of sixteen rider blocks: SSPUL/SUL pairs for ADB, BVP, CTB, GIB and TDB, plus
            // three OWB variants. All of them store "00" under ApplyFlatExtraCOIFromMap,
            // AutomaticRenewalFromMap and BandStructureAppliesFromMap. They also share "NA" for
            // dividends, COI type "01", duration design "100", renewal-limit age "0", structure
            // "LVL" and attained-age limit "0". They vary in the death-benefit and waiver flags,
            // maximum paid-up age and rating factor. The TDB and OWB blocks also vary in unit
            // value and cost limit.
            if (ShortName == "SELDEVEX_SSPUL_ADB")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                // ADB keeps both the death-benefit and waiver flags at "01". BVP, CTB and GIB keep
                // "01" only for the death-benefit flag, TDB only for the waiver flag, and the OWB
                // blocks for neither.
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_ADB");
                // Every rider block stores "0" under JuvenileAttainedAgeLimitFromMap, against "19"
                // or "101" in the base and term blocks.
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                // MaximumPaidUpAgeFromMap "70" is shared by the ADB, CTB, OWB_D and OWB_DD blocks.
                roundNearest         = System.Convert.ToString("70");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_ADB");
                // RatingFactorTypeFromMap "01" puts ADB with the term and TDB blocks. The other
                // riders store "00".
                ratingFactorType     = System.Convert.ToString("01");
                // RoundRatedCOISeparatelyFromMap is "00" for all sixteen riders and "01" for all
                // base and term blocks.
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Holds the SSPUL_ADB values in every map key except GenericShortNameFromMap, which
            // here is SELDEVEX_SUL_ADB.
            if (ShortName == "SELDEVEX_SUL_ADB")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_ADB");
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                spareValue           = System.Convert.ToString("");
                roundNearest         = System.Convert.ToString("70");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_ADB");
                ratingFactorType     = System.Convert.ToString("01");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }


            // Differs from ADB in three rule values besides the names: waiver flag "00", maximum
            // paid-up age "100" and rating factor "00". Worked example for SELDEVEX_SSPUL_BVP:
            // ApplyPremiumTaxRateFromMap "01", ApplyRatingFactorFromMap "00",
            // MaximumPaidUpAgeFromMap "100", RatingFactorTypeFromMap "00",
            // RateDescriptionPrefixFromMap "SELDEVEX_UL_BVP" and GenericShortNameFromMap
            // "SELDEVEX_SSPUL_BVP".
            if (ShortName == "SELDEVEX_SSPUL_BVP")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("00");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_BVP");
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                roundNearest         = System.Convert.ToString("100");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_BVP");
                ratingFactorType     = System.Convert.ToString("00");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Holds the SSPUL_BVP values except for GenericShortNameFromMap, which here is
            // SELDEVEX_SUL_BVP.
            if (ShortName == "SELDEVEX_SUL_BVP")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("00");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_BVP");
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                roundNearest         = System.Convert.ToString("100");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_BVP");
                ratingFactorType     = System.Convert.ToString("00");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Matches BVP except for maximum paid-up age "70", the same as ADB, and the names
            // SELDEVEX_SSPUL_CTB and SELDEVEX_UL_CTB.
            if (ShortName == "SELDEVEX_SSPUL_CTB")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("00");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_CTB");
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                roundNearest         = System.Convert.ToString("70");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_CTB");
                ratingFactorType     = System.Convert.ToString("00");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Holds the SSPUL_CTB values except for GenericShortNameFromMap, which here is
            // SELDEVEX_SUL_CTB.
            if (ShortName == "SELDEVEX_SUL_CTB")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("00");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_CTB");
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                roundNearest         = System.Convert.ToString("70");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_CTB");
                ratingFactorType     = System.Convert.ToString("00");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Matches CTB except for the names and a maximum paid-up age of "55", the lowest value
            // stored under MaximumPaidUpAgeFromMap by any block.
            if (ShortName == "SELDEVEX_SSPUL_GIB")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("00");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_GIB");
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                roundNearest         = System.Convert.ToString("55");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_GIB");
                ratingFactorType     = System.Convert.ToString("00");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }

            // Holds the SSPUL_GIB values except for GenericShortNameFromMap, which here is
            // SELDEVEX_SUL_GIB.
            if (ShortName == "SELDEVEX_SUL_GIB")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("01");
                waiverInd            = System.Convert.ToString("00");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_GIB");
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                roundNearest         = System.Convert.ToString("55");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_GIB");
                ratingFactorType     = System.Convert.ToString("00");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("1000");
                waiverCostLimit      = System.Convert.ToString("0");
            }


            // Departs furthest from the other riders. It has death-benefit flag "00" with waiver
            // "01", maximum paid-up age "60" and rating factor "01". It also has "18" in both
            // payable-age keys, unit value "100" and waiver client cost limit "50000".
            if (ShortName == "SELDEVEX_SSPUL_TDB")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_TDB");
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                roundNearest         = System.Convert.ToString("60");
                // The TDB pair is the only one with a value other than "0" under
                // PayableAtAgeFromMap and PayableFromAgeFromMap. Every other block stores "0" in
                // both, and here both read "18".
                roundType            = System.Convert.ToString("18");
                payableFromAge       = System.Convert.ToString("18");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_TDB");
                ratingFactorType     = System.Convert.ToString("01");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                // Unit value "100" and cost limit "50000" appear together in eight blocks: this
                // pair and the six OWB blocks. All other blocks pair "1000" with "0".
                valuePerUnit         = System.Convert.ToString("100");
                waiverCostLimit      = System.Convert.ToString("50000");
            }

            // Holds the SSPUL_TDB values except for GenericShortNameFromMap, which here is
            // SELDEVEX_SUL_TDB.
            if (ShortName == "SELDEVEX_SUL_TDB")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("01");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_TDB");
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("100");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                roundNearest         = System.Convert.ToString("60");
                roundType            = System.Convert.ToString("18");
                payableFromAge       = System.Convert.ToString("18");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_TDB");
                ratingFactorType     = System.Convert.ToString("01");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("NA");
                valuePerUnit         = System.Convert.ToString("100");
                waiverCostLimit      = System.Convert.ToString("50000");

            }

            // First of six OWB blocks, D, DI and DD for SSPUL and SUL. They store "00" under both
            // ApplyPremiumTaxRateFromMap and ApplyRatingFactorFromMap. They store "25" under
            // JuvenileMaximumPaidUpAgeFromMap, where every other block has "100". They are also
            // the only blocks that set SegmentSubTypeFromMap to something other than "NA".
            if (ShortName == "SELDEVEX_SSPUL_OWB_D")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("00");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_OWB");
                extraRateTable       = System.Convert.ToString("0");
                // "25" here is the only value under JuvenileMaximumPaidUpAgeFromMap other than
                // "100", and only the six OWB blocks use it.
                premiumTaxInd        = System.Convert.ToString("25");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                roundNearest         = System.Convert.ToString("70");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_OWB");
                ratingFactorType     = System.Convert.ToString("00");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                // The OWB variants are told apart by SegmentSubTypeFromMap: D stores "02", DI
                // stores "01" and DD stores "03".
                segmentSubType       = System.Convert.ToString("02");
                valuePerUnit         = System.Convert.ToString("100");
                waiverCostLimit      = System.Convert.ToString("50000");
            }

            // Holds the SSPUL_OWB_D values except for GenericShortNameFromMap, which here is
            // SELDEVEX_SUL_OWB.
            if (ShortName == "SELDEVEX_SUL_OWB_D")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("00");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_OWB");
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("25");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                roundNearest         = System.Convert.ToString("70");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_OWB");
                ratingFactorType     = System.Convert.ToString("00");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("02");
                valuePerUnit         = System.Convert.ToString("100");
                waiverCostLimit      = System.Convert.ToString("50000");
            }

            // Differs from OWB_D in two values: maximum paid-up age "60" instead of "70", and
            // segment subtype "01" instead of "02".
            if (ShortName == "SELDEVEX_SSPUL_OWB_DI")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("00");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_OWB");
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("25");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                roundNearest         = System.Convert.ToString("60");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_OWB");
                ratingFactorType     = System.Convert.ToString("00");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("01");
                valuePerUnit         = System.Convert.ToString("100");
                waiverCostLimit      = System.Convert.ToString("50000");
            }
            // Holds the SSPUL_OWB_DI values except for GenericShortNameFromMap, which here is
            // SELDEVEX_SUL_OWB.
            if (ShortName == "SELDEVEX_SUL_OWB_DI")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("00");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SUL_OWB");
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("25");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                roundNearest         = System.Convert.ToString("60");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_OWB");
                ratingFactorType     = System.Convert.ToString("00");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("0");
                secondarySubType     = System.Convert.ToString("NA");
                segmentSubType       = System.Convert.ToString("01");
                valuePerUnit         = System.Convert.ToString("100");
                waiverCostLimit      = System.Convert.ToString("50000");
            }

            // Keeps OWB_D's maximum paid-up age of "70" but sets segment subtype "03". It is the
            // only segment with secondary settings: "60" under SecondaryMaximumPaidUpAgeFromMap
            // and "01" under SecondarySegmentSubTypeFromMap. Every other block stores "0" and "NA"
            // in those keys.
            if (ShortName == "SELDEVEX_SSPUL_OWB_DD")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("00");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_OWB");
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("25");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                roundNearest         = System.Convert.ToString("70");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_OWB");
                ratingFactorType     = System.Convert.ToString("00");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                // Worked example for SELDEVEX_SSPUL_OWB_DD. The map reads MaximumPaidUpAgeFromMap
                // "70", SecondaryMaximumPaidUpAgeFromMap "60", SegmentSubTypeFromMap "03",
                // SecondarySegmentSubTypeFromMap "01", JuvenileMaximumPaidUpAgeFromMap "25",
                // ValuePerUnitFromMap "100" and WaiverClientCostLimitFromMap "50000".
                secondaryMaxPaidUpAge= System.Convert.ToString("60");
                secondarySubType     = System.Convert.ToString("01");
                segmentSubType       = System.Convert.ToString("03");
                valuePerUnit         = System.Convert.ToString("100");
                waiverCostLimit      = System.Convert.ToString("50000");
            }

            // Assigns the same thirty values as the SSPUL_OWB_DD block, GenericShortNameFromMap
            // included, so the two names produce identical maps.
            if (ShortName == "SELDEVEX_SUL_OWB_DD")
            {
                paidUpAnnuity        = System.Convert.ToString("00");
                deathBenefitInd      = System.Convert.ToString("00");
                waiverInd            = System.Convert.ToString("00");
                vanishingPremInd     = System.Convert.ToString("00");
                saInd                = System.Convert.ToString("00");
                dividendInd          = System.Convert.ToString("NA");
                startDate            = System.Convert.ToString("2000-01-01");
                enddate              = System.Convert.ToString("");
                coiInd               = System.Convert.ToString("01");
                coiRateType          = System.Convert.ToString("100");
                coiTableName         = System.Convert.ToString("0");
                expAllDurInd         = System.Convert.ToString("LVL");
                expPayDurInd         = System.Convert.ToString("SELDEVEX_SSPUL_OWB");
                extraRateTable       = System.Convert.ToString("0");
                premiumTaxInd        = System.Convert.ToString("25");
                premiumTaxFundInd    = EXPENSE_COIRNPLLAXTAX;
                ride10mortalityfactor= EXPENSE_COIRNPLLAXTAX;
                roundRateTypeAge     = EXPENSE_COIRNPLLAXTAX;
                roundNearest         = System.Convert.ToString("70");
                roundType            = System.Convert.ToString("0");
                payableFromAge       = System.Convert.ToString("0");
                rateDescPrefix       = System.Convert.ToString("SELDEVEX_UL_OWB");
                ratingFactorType     = System.Convert.ToString("00");
                roundRatedSepInd     = System.Convert.ToString("00");
                sameBandInd          = System.Convert.ToString("00");
                secondaryMaxPaidUpAge= System.Convert.ToString("60");
                secondarySubType     = System.Convert.ToString("01");
                segmentSubType       = System.Convert.ToString("03");
                valuePerUnit         = System.Convert.ToString("100");
                waiverCostLimit      = System.Convert.ToString("50000");
            }




            // Copies the thirty locals into ruleMap under fixed keys. These calls run after all
            // the name tests, so they see either the single matching block's values or, for an
            // unknown or null name, the string.Empty defaults. Each key appears once in the
            // sequence. Renaming a key here changes what callers must look up, while the local on
            // the right can be renamed freely.
            AsHelper.CollectionSetValue(ruleMap, "ApplyFlatExtraCOIFromMap", paidUpAnnuity);
            AsHelper.CollectionSetValue(ruleMap, "ApplyPremiumTaxRateFromMap", deathBenefitInd);
            AsHelper.CollectionSetValue(ruleMap, "ApplyRatingFactorFromMap", waiverInd);
            AsHelper.CollectionSetValue(ruleMap, "AutomaticRenewalFromMap", vanishingPremInd);
            AsHelper.CollectionSetValue(ruleMap, "BandStructureAppliesFromMap", saInd);
            AsHelper.CollectionSetValue(ruleMap, "CalculateGCSVFromMap", dividendInd);
            AsHelper.CollectionSetValue(ruleMap, "CalculationRuleEffectiveDateFromMap", startDate);
            AsHelper.CollectionSetValue(ruleMap, "CalculationRuleTerminationDateFromMap", enddate);
            // Across blocks, the three COI keys take these values in order. YRT: "02", "0", "0".
            // Level: "01", "100", "0". Limited pay: "01", the period "10", "15" or "20", then "0".
            // Term: "01", the term length, then "85". Riders: "01", "100", "0".
            AsHelper.CollectionSetValue(ruleMap, "COICalculationTypeFromMap", coiInd);
            AsHelper.CollectionSetValue(ruleMap, "COIDurationDesignFromMap", coiRateType);
            AsHelper.CollectionSetValue(ruleMap, "COIRenewalLimitAgeFromMap", coiTableName);
            AsHelper.CollectionSetValue(ruleMap, "COIStructureFromMap", expAllDurInd);
            // Holds a family name taken from expPayDurInd, not the ShortName passed in. For
            // instance, SELDEVEX_SUL_BASE_LIMPAY15 stores SELDEVEX_SUL_BASE here. Several names
            // produce identical maps, so the original ShortName cannot be recovered from the map.
            AsHelper.CollectionSetValue(ruleMap, "GenericShortNameFromMap", expPayDurInd);
            // JuvenileAttainedAgeLimitFromMap gets extraRateTable, and
            // JuvenileMaximumPaidUpAgeFromMap gets premiumTaxInd. Traced: LIMPAY10 yields "101"
            // and "100", SSPUL_OWB_D yields "0" and "25", and any term block yields "19" and
            // "100".
            AsHelper.CollectionSetValue(ruleMap, "JuvenileAttainedAgeLimitFromMap", extraRateTable);
            AsHelper.CollectionSetValue(ruleMap, "JuvenileMaximumPaidUpAgeFromMap", premiumTaxInd);
            // Value sets by group, in COI, ETP, NPR order: "01", "01", "01" for YRT and level;
            // "02", "02", "02" for limited pay; "02", "01", "01" for term. The riders take the
            // code described above EXPENSE_COIRNPLLAXTAX.
            AsHelper.CollectionSetValue(ruleMap, "JuvenileTobaccoForCOIFromMap", premiumTaxFundInd);
            AsHelper.CollectionSetValue(ruleMap, "JuvenileTobaccoForETPFromMap", ride10mortalityfactor);
            AsHelper.CollectionSetValue(ruleMap, "JuvenileTobaccoForNPRFromMap", roundRateTypeAge);
            // MaximumPaidUpAgeFromMap values by block: "100" for base and BVP; "85" for term; "70"
            // for ADB, CTB, OWB_D and OWB_DD; "60" for TDB and OWB_DI; "55" for GIB. All are
            // strings, so ordering or arithmetic on them needs a numeric conversion by the reader.
            AsHelper.CollectionSetValue(ruleMap, "MaximumPaidUpAgeFromMap", roundNearest);
            AsHelper.CollectionSetValue(ruleMap, "PayableAtAgeFromMap", roundType);
            AsHelper.CollectionSetValue(ruleMap, "PayableFromAgeFromMap", payableFromAge);
            AsHelper.CollectionSetValue(ruleMap, "RateDescriptionPrefixFromMap", rateDescPrefix);
            AsHelper.CollectionSetValue(ruleMap, "RatingFactorTypeFromMap", ratingFactorType);
            // RoundRatedCOISeparatelyFromMap is "01" for base and term blocks and "00" for riders.
            // SameBandStructureAsBaseFromMap is "01" only for the eleven base blocks.
            AsHelper.CollectionSetValue(ruleMap, "RoundRatedCOISeparatelyFromMap", roundRatedSepInd);
            AsHelper.CollectionSetValue(ruleMap, "SameBandStructureAsBaseFromMap", sameBandInd);
            // The three segment-subtype keys are the only place the OWB variants are told apart
            // beyond maximum paid-up age. D gives "0", "NA", "02"; DI gives "0", "NA", "01"; DD
            // gives "60", "01", "03". Every non-OWB block gives "0", "NA", "NA".
            AsHelper.CollectionSetValue(ruleMap, "SecondaryMaximumPaidUpAgeFromMap", secondaryMaxPaidUpAge);
            AsHelper.CollectionSetValue(ruleMap, "SecondarySegmentSubTypeFromMap", secondarySubType);
            AsHelper.CollectionSetValue(ruleMap, "SegmentSubTypeFromMap", segmentSubType);
            // Both values are stored as strings: "1000" or "100" per unit, and "0" or "50000" for
            // the cost limit. For an unknown ShortName both are string.Empty, which a numeric
            // parse of these values would reject.
            AsHelper.CollectionSetValue(ruleMap, "ValuePerUnitFromMap", valuePerUnit);
            AsHelper.CollectionSetValue(ruleMap, "WaiverClientCostLimitFromMap", waiverCostLimit);


            // ruleMap is created inside this call, so each call returns a distinct dictionary. A
            // caller's changes to it do not reach later calls, which each build their own.
            return ruleMap;
        }
    }
}
