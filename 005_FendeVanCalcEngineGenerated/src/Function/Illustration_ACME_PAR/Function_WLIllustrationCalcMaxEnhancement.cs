/*
 * Computes the maximum coverage enhancement amount for a whole life illustration and writes it
 * into the dividend and premium input collections. The segment rules for the selected base product
 * choose between two methods: a flat ratio taken from the rules map, or a table-driven calculation
 * from rate lookups. Each method then splits on the solve type. One branch works back from a total
 * coverage amount, and the other adds the enhancement on top of a solved coverage amount.
 * Function_WLIllustrationGetSegmentsRules is called first; the table-driven solve-back branch then
 * calls Function_WLIllustrationMinicalcJointMortFactor, Function_WLIllustrationSolveMaxEnhancement
 * and the shared rate cache. Both input collections are returned inside a new dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate.Interface;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Holds no per-call state; its only static field is the helper resolved from the Ninject
    /// kernel when the type is first used.
    /// </summary>
    public static class Function_WLIllustrationCalcMaxEnhancement
    {
        // ========== Helper Declarations ==========
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        //============== Entry function - Function_WLIllustrationCalcMaxEnhancement=============
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, DateTime? IllustrationEffectiveDate, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> PremiumsDataCollection)
        {
            // Constants
            double intMortLimit = AsHelper.ToDouble(999999999999L);
            // The flag tests below compare against blnChecked (true) and blnUnChecked (false).
            // Solve type, lives type and dividend option are matched against strESP, strMANUAL,
            // strBG_DUCA_PREF and strLUMPSUM_OPTION_G.
            int intOne = AsHelper.ToInt(1);
            double dblOne = AsHelper.ToDouble(1);
            double dblZero = AsHelper.ToDouble(0);
            int intZero = AsHelper.ToInt(0);
            int intNegOne = AsHelper.ToInt(-1);
            double dblNegOne = AsHelper.ToDouble(-1);
            string strCheckVal = Convert.ToString("CHECKED");
            string strUnCheckVal = Convert.ToString("UNCHECKED");
            bool blnChecked = AsHelper.ToBool(true);
            bool blnUnChecked = AsHelper.ToBool(false);
            string strENRA_ELECT = Convert.ToString("01");
            string strENRA_AMT = Convert.ToString("00");
            int intYes = AsHelper.ToInt(1);
            int intNo = AsHelper.ToInt(0);
            string strNA = Convert.ToString("NA");
            double dblPi = AsHelper.ToDouble(3.141592);
            int dblTwo = AsHelper.ToInt(2);
            string strCOMMUTE_GS_charter1 = Convert.ToString("01");
            string strCOMMUTE_GS_charter2 = Convert.ToString("02");
            string strCOMMUTE_GN_charter1 = Convert.ToString("01");
            string strCOMMUTE_GN_charter2 = Convert.ToString("03");
            string strCOMMUTE_BG_charter1 = Convert.ToString("01");
            string strCOMMUTE_BG_charter2 = Convert.ToString("12");
            string strCOMMUTE_BG_charter3 = Convert.ToString("99");
            string strGS_10YRTERM = Convert.ToString("T10");
            string strGS_10YRTERM_RPB = Convert.ToString("T10RPB");
            string strGS_15YRTERM = Convert.ToString("T15");
            string strGS_20YRTERM = Convert.ToString("T20");
            string strGS_30YRTERM = Convert.ToString("T30");
            string strBG_10YRTERM_PREF = Convert.ToString("01");
            string strBG_10YRTERM_SELECT = Convert.ToString("02");
            string strBG_10YRTERM_ESP = Convert.ToString("03");
            // Lives type code for which the code reads only the first life and derives the
            // mortality rating from that life's permanent table rating.
            string strBG_DUCA_PREF = Convert.ToString("01");
            string strBG_DUCA_SELECT = Convert.ToString("03");
            string strBG_DUCA_PREF_PLUS = Convert.ToString("02");
            string strBG_DUCA_ESP = Convert.ToString("04");
            string strBG_UNIV_TERM_LIFE = Convert.ToString("00");
            int intMaxNSPAge = AsHelper.ToInt(100);
            int intMaxCalcAge = AsHelper.ToInt(85);
            int intMaxSelectAge = AsHelper.ToInt(70);
            int intmaximumAge = AsHelper.ToInt(70);
            int intmaximumYears = AsHelper.ToInt(20);
            int intMaxTermAge = AsHelper.ToInt(55);
            int intMaxAnnualOWAge = AsHelper.ToInt(10);
            int intmaximumAge1 = AsHelper.ToInt(60);
            int intNSPLimitAge = AsHelper.ToInt(60);
            int intMaxDeathBenAge1 = AsHelper.ToInt(70);
            int intmaximumAge2 = AsHelper.ToInt(70);
            int intmaximumYears2 = AsHelper.ToInt(25);
            int intmaximumAge3 = AsHelper.ToInt(17);
            int intmaximumAge4 = AsHelper.ToInt(18);
            int intminIssueAge1 = AsHelper.ToInt(16);
            int intNoLapseAge = AsHelper.ToInt(0);
            double intDoublingAge = AsHelper.ToDouble(1.035);
            int intDoublingYears = AsHelper.ToInt(8);
            double dblMaxEnhancementRatio = AsHelper.ToDouble(0.09);
            string strEnhVal = Convert.ToString("37");
            string strSTD = Convert.ToString("01");
            string strENRA = Convert.ToString("35");
            string strLSP = Convert.ToString("20");
            string strUSP = Convert.ToString("07");
            string strPUA = Convert.ToString("00");
            string strMALE = Convert.ToString("01");
            string strFEMALE = Convert.ToString("02");
            string strUNKNOWNGENDER = Convert.ToString("00");
            string strSMOKER = Convert.ToString("01");
            string strNONSMOKER = Convert.ToString("02");
            string strUNKNOWNSMOKER = Convert.ToString("00");
            string strPOLICYLEVEL = Convert.ToString("04");
            string strMONTHLYOWPAYMENT = Convert.ToString("71");
            string strANNUALOWPAYMENT = Convert.ToString("34");
            // Solve type code for the branches that start from a solved coverage amount and add
            // the enhancement on top of it.
            string strMANUAL = Convert.ToString("01");
            // Solve type code for the branches that start from a total coverage amount and carve
            // the enhancement out of it.
            string strESP = Convert.ToString("02");
            string strCCA_Updated_Version = Convert.ToString("03");
            string strCCA_Reduced_Template = Convert.ToString("04");
            string strWLPOL = Convert.ToString("04");
            string strLUMPSUM = Convert.ToString("22");
            string strOPTIONC_ANNUALINCOME = Convert.ToString("34");
            string strOPTIONE_FASTPAY = Convert.ToString("75");
            string strOPTIONF_FASTPAY = Convert.ToString("76");
            string strOPTIONG_FASTPAY = Convert.ToString("77");
            string strOPTIONH_FASTPAY = Convert.ToString("78");
            string strMODIFIEDCASH = Convert.ToString("08");
            string strPAIDUP = Convert.ToString("80");
            string strOW_ANNUAL = Convert.ToString("71");
            double dblRatePer = AsHelper.ToDouble(100);
            string strJUNE = Convert.ToString("01");
            string strDECEMBER = Convert.ToString("02");
            string strFIRST_CAL_YEAR = Convert.ToString("03");
            string strFIRST_DISB_YEAR = Convert.ToString("01");
            string strSECOND_DISB_YEAR = Convert.ToString("02");
            string strTHIRD_DISB_YEAR = Convert.ToString("03");
            string strFOUTH_DISB_YEAR = Convert.ToString("04");
            string strFIFTH_DISB_YEAR = Convert.ToString("05");
            string strLUMPSUMRDER = Convert.ToString("52");
            string strANNUALINCORDER = Convert.ToString("53");
            string strLUMPSUM_427_ORDER = Convert.ToString("520");
            string strINCOME_427_ORDER = Convert.ToString("530");
            string strLUMPSUM_103_ORDER = Convert.ToString("161");
            string strINCOME_103_ORDER = Convert.ToString("162");
            string strOPTIONAL_LUMPSUM_103_ORDER = Convert.ToString("163");
            string strOPTIONAL_INCOME_103_ORDER = Convert.ToString("164");
            // Dividend option code that, together with the manual solve type, makes the result
            // also overwrite the requested enhancement and coverage amounts.
            string strLUMPSUM_OPTION_G = Convert.ToString("1618");
            string strYearlyRenDurationParameter = Convert.ToString("06");
            string strYearlyRenIncrementParameter = Convert.ToString("07");
            string strYearlyRenLimitParameter = Convert.ToString("08");
            string strYearlyRenTypParameter = Convert.ToString("09");
            // Local Variable Declarations
            double dblDoublingTimeEnhancementAmt = dblZero;
            // Stays zero when the solve type matches neither code, and is written back only in the
            // manual lump-sum case at the end.
            double dblTotalCoverageAmount = dblZero;
            // Threshold below which a table-driven enhancement is dropped to zero. It is raised to
            // 1000 for one product only; otherwise it stays zero, so only negative amounts are
            // dropped.
            double dblSelectRPUMaximum = dblZero;
            string strSelectedBaseProductShortName = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseShortNameKey"));
            // The segment rules for the base product supply the method flag, the ratio and the COI
            // type used later as a rate criterion.
            Dictionary<string, object> DictSegmentGuarCommVals = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx
                , strSelectedBaseProductShortName);
            // True selects the flat-ratio method and false the table-driven one. Being a bool, it
            // makes exactly one of the two branches run.
            bool blnDisableMax = AsHelper.ToBool(AsHelper.ItemAtIndex(DictSegmentGuarCommVals, "ApplyMaximumEnhancementRatioFromMap"));
            string strSolveType = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "SolveTypeKey"));
            List<string> arrDividendOption = new List<string>(AsHelper.ToInt(0)); arrDividendOption.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
            // The explicit cast throws InvalidCastException if the stored value is not a
            // List<string>. Only the first option is read, for the lump-sum test at the end.
            arrDividendOption = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "DividendOptionArrayKey");
            string strDividendOption = System.Convert.ToString(AsHelper.ItemAtIndex(arrDividendOption, 0));
            if (blnDisableMax == blnChecked)
            {

                // The ratio is a fraction of the base amount, so 0.09 adds nine percent on top of
                // it.
                double dblMaxEnhancementRatioFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(DictSegmentGuarCommVals, "MaximumEnhancementRatioFromMap"));

                if (strSolveType == strESP)
                {
                    dblTotalCoverageAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalCoverageAmountKey"));

                    // Works back to the base amount that, grown by the ratio, gives the total.
                    // With total 100000 and ratio 0.09, 100000 / 1.09 = 91743.12, which rounds to
                    // 91743.
                    double dblProposedCovAmt = AsHelper.ToDouble(AsHelper.Round(dblTotalCoverageAmount / (dblOne + dblMaxEnhancementRatioFromMap), 0));

                    // Enhancement on the rounded base: 91743 * 0.09 = 8256.87, which rounds to
                    // 8257.
                    dblDoublingTimeEnhancementAmt = AsHelper.ToDouble(AsHelper.Round(dblProposedCovAmt * dblMaxEnhancementRatioFromMap, 0));

                    // Both steps are rounded, so base plus enhancement could pass the total; the
                    // cap limits the enhancement to the remainder. Here 100000 - 91743 = 8257, so
                    // 8257 stands.
                    dblDoublingTimeEnhancementAmt = AsHelper.MinOf(dblDoublingTimeEnhancementAmt, (dblTotalCoverageAmount - dblProposedCovAmt));
                }

                if (strSolveType == strMANUAL)
                {
                    // The manual branch grows forward instead. A solved 50000 at ratio 0.09 gives
                    // an enhancement of 4500 and a total of 54500.
                    double dblSolvedCoverageAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "SolvedCoverageAmountKey"));
                    dblDoublingTimeEnhancementAmt = AsHelper.ToDouble(AsHelper.Round(dblSolvedCoverageAmount * dblMaxEnhancementRatioFromMap, 0));
                    dblTotalCoverageAmount = dblSolvedCoverageAmount + dblDoublingTimeEnhancementAmt;

                }
            }

            // Table-driven method: the enhancement comes from rate lookups, a threshold and, in
            // the total-coverage branch, the solver, rather than from a fixed ratio.
            if (blnDisableMax == blnUnChecked) {
                if (strSolveType == strESP) {

                    List<int?> arrIssueAge = new List<int?>(AsHelper.ToInt(0)); arrIssueAge.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(0)));
                    // These four arrays hold one entry per life: index 0 is the first life and
                    // index 1 the second. Each cast throws if the stored list type differs.
                    arrIssueAge = (System.Collections.Generic.List<System.Nullable<int>>)AsHelper.ItemAtIndex(PremiumsDataCollection, "Age_ArrayKey");
                    List<string> arrGender = new List<string>(AsHelper.ToInt(0)); arrGender.AddRange(Enumerable.Repeat(String.Empty, AsHelper.ToInt(0)));
                    arrGender = (System.Collections.Generic.List<System.String>)AsHelper.ItemAtIndex(PremiumsDataCollection, "Gender_ArrayKey");
                    List<string> arrTobaccoCategory = new List<string>(AsHelper.ToInt(0)); arrTobaccoCategory.AddRange(Enumerable.Repeat(String.Empty, AsHelper.ToInt(0)));
                    arrTobaccoCategory = (System.Collections.Generic.List<System.String>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TobaccoPremium_ArrayKey");
                    List<double?> arrRolePermanentRating = new List<double?>(AsHelper.ToInt(0)); arrRolePermanentRating.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    arrRolePermanentRating = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection, "RolePermTableRating_ArrayKey");
                    string strLivesType = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
                    int intBaseIageLow = intZero;
                    string strBaseGenderLow = String.Empty;
                    string strBaseTobaccoLow = String.Empty;
                    double dblBaseRatingLow = dblZero;
                    int intBaseIageHigh = intZero;
                    string strBaseGenderHigh = String.Empty;
                    string strBaseTobaccoHigh = String.Empty;
                    double dblBaseRatingHigh = dblZero;
                    // For this lives type only the first life is read. The second life is passed
                    // as age 0, codes "00" and rating 0.
                    if (strLivesType == strBG_DUCA_PREF)
                    {
                        intBaseIageLow = AsHelper.ToInt(AsHelper.ItemAtIndex(arrIssueAge, 0));
                        strBaseGenderLow = System.Convert.ToString(AsHelper.ItemAtIndex(arrGender, 0));
                        strBaseTobaccoLow = System.Convert.ToString(AsHelper.ItemAtIndex(arrTobaccoCategory, 0));
                        dblBaseRatingLow = AsHelper.ToDouble(AsHelper.ItemAtIndex(arrRolePermanentRating, 0));
                        intBaseIageHigh = AsHelper.ToInt(0);
                        strBaseGenderHigh = System.Convert.ToString("00");
                        strBaseTobaccoHigh = System.Convert.ToString("00");
                        dblBaseRatingHigh = AsHelper.ToDouble(0);
                    }
                    // Any other lives type takes the second life from index 1 of each array.
                    if (strLivesType != strBG_DUCA_PREF)
                    {
                        intBaseIageLow = AsHelper.ToInt(AsHelper.ItemAtIndex(arrIssueAge, 0));
                        strBaseGenderLow = System.Convert.ToString(AsHelper.ItemAtIndex(arrGender, 0));
                        strBaseTobaccoLow = System.Convert.ToString(AsHelper.ItemAtIndex(arrTobaccoCategory, 0));
                        dblBaseRatingLow = AsHelper.ToDouble(AsHelper.ItemAtIndex(arrRolePermanentRating, 0));
                        intBaseIageHigh = AsHelper.ToInt(AsHelper.ItemAtIndex(arrIssueAge, 1));
                        strBaseGenderHigh = System.Convert.ToString(AsHelper.ItemAtIndex(arrGender, 1));
                        strBaseTobaccoHigh = System.Convert.ToString(AsHelper.ItemAtIndex(arrTobaccoCategory, 1));
                        dblBaseRatingHigh = AsHelper.ToDouble(AsHelper.ItemAtIndex(arrRolePermanentRating, 1));
                    }
                    // The total coverage is the amount the enhancement is carved out of. The base
                    // effective issue age feeds the joint rating lookup and the solver.
                    dblTotalCoverageAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalCoverageAmountKey"));
                    int intBaseIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
                    double dblJointMortPercent = dblZero;
                    bool blnSkipJointMortFactor = blnUnChecked;
                    // A rating of exactly 100 on either life switches from the percentage-string
                    // path to computing a joint factor and a joint rating rate array.
                    if (dblBaseRatingLow == 100 || dblBaseRatingHigh == 100)
                    {
                        blnSkipJointMortFactor = blnChecked;
                    }
                    // These defaults reach the solver when their branch does not run: the string
                    // "0", a factor of zero and an empty rate array.
                    string strMort = System.Convert.ToString("0");
                    double dblMmJointMortFactor = dblZero;
                    List<double?> arrJtMrtLkupMT = new List<double?>(AsHelper.ToInt(0)); arrJtMrtLkupMT.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    if (blnSkipJointMortFactor == blnUnChecked)
                    {
                        if (strLivesType == strBG_DUCA_PREF)
                        {
                            // The rating is stored as a multiple, so 1.5 gives 0.5 extra, which
                            // becomes the string "50" below.
                            dblJointMortPercent = AsHelper.ToDouble(dblBaseRatingLow - dblOne);
                        }
                        if (strLivesType != strBG_DUCA_PREF)
                        {
                            dblJointMortPercent = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey"));
                        }
                        // Turned into a whole-number percentage string, so 0.25 becomes "25".
                        strMort = AsHelper.ToText(AsHelper.ToInteger(dblJointMortPercent * 100));
                    }
                    if (blnSkipJointMortFactor == blnChecked)
                    {
                        // The factor is computed from both lives' ages, genders, tobacco codes and
                        // ratings, plus the lives type, product and base issue age.
                        dblMmJointMortFactor = Function_WLIllustrationMinicalcJointMortFactor.Execute(illusCtx, IllustrationEffectiveDate, intBaseIageLow
                            , intBaseIageHigh
                            , strBaseGenderLow
                            , strBaseGenderHigh
                            , strBaseTobaccoLow
                            , strBaseTobaccoHigh
                            , strLivesType
                            , strSelectedBaseProductShortName
                            , dblBaseRatingLow
                            , dblBaseRatingHigh
                            , intBaseIssueAge);

                        string strJointRatingRefId = System.Convert.ToString("SLF_PAR_JOINT_RATING");
                        string strUserDefinedInitMet = strMALE;
                        string strUserDefinedInitNmk = strNONSMOKER;
                        string strUserDefinedInitProd = System.Convert.ToString(AsHelper.ItemAtIndex(DictSegmentGuarCommVals, "COITypeFromMap"));

                        // .Value throws InvalidOperationException when the effective date is null.
                        // Both request dates are that date, and gender and tobacco are fixed to
                        // the male and non-smoker codes.
                        using (FendeVan.Engine.Library.Rate.RateRequest request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(strJointRatingRefId, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value)) {
                            request.RateCriteria.SetCriteriaFromMapping("Gender", strUserDefinedInitMet);
                            request.RateCriteria.SetCriteriaFromMapping("Tobacco", strUserDefinedInitNmk);
                            request.RateCriteria.SetCriteriaFromMapping("LivesType", strLivesType);
                            request.RateCriteria.SetCriteriaFromMapping("COIType", strUserDefinedInitProd);
                            request.RateCriteria.SetCriteriaFromMapping("Age", intBaseIssueAge);
                            // Reads a run of joint rating rates, with arguments 1 and 16, into the
                            // array handed to the solver.
                            arrJtMrtLkupMT = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(request, intOne, 16);
                        }
                    }
                    // The solver gets both lives and the total coverage. It also gets either the
                    // mortality string or the factor and rate array, whichever was filled above.
                    dblDoublingTimeEnhancementAmt = Function_WLIllustrationSolveMaxEnhancement.Execute(illusCtx, IllustrationEffectiveDate, intBaseIageLow
                        , intBaseIageHigh
                        , strBaseGenderLow
                        , strBaseGenderHigh
                        , strBaseTobaccoLow
                        , strBaseTobaccoHigh
                        , strLivesType
                        , strSelectedBaseProductShortName
                        , dblBaseRatingLow
                        , dblBaseRatingHigh
                        , dblTotalCoverageAmount
                        , intBaseIssueAge
                        , strMort
                        , dblMmJointMortFactor
                        , arrJtMrtLkupMT);

                    double dblMinimumCoverageAmountESP = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "MinCovAmtKey"));
                    // This cap keeps the base amount at or above the minimum coverage. Total
                    // 80000, minimum 75000 and a solved 7000 give min(7000, 5000) = 5000.
                    dblDoublingTimeEnhancementAmt = AsHelper.MinOf(dblDoublingTimeEnhancementAmt, (dblTotalCoverageAmount - dblMinimumCoverageAmountESP));
                    string strProductShortName = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));

                    // Only this product raises the threshold to 1000; for any other product it
                    // stays zero.
                    if (strProductShortName == "SLF_PAR")
                    {
                        dblSelectRPUMaximum = AsHelper.ToDouble(1000);
                    }

                    // Amounts under the threshold become zero. This also clears a negative cap
                    // result when the total is below the minimum. In the example 5000 stays, while
                    // 800 would become 0 for that product.
                    if (dblDoublingTimeEnhancementAmt < dblSelectRPUMaximum)
                    {
                        dblDoublingTimeEnhancementAmt = dblZero;
                    }
                }



                // Manual solve: the enhancement is a per-thousand rate applied to the solved
                // coverage, capped by the maximum coverage.
                if (strSolveType == strMANUAL)
                {
                    string strGender = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey"));
                    string strTobacco = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey"));
                    string strLivesType = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
                    int intIage = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
                    List<double?> arrRolePermanentRating = new List<double?>(AsHelper.ToInt(0)); arrRolePermanentRating.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    double dblRating = dblZero;

                    // For this lives type, the rating is the first life's permanent table rating
                    // less one; otherwise it is the joint rating percent. Either one becomes a
                    // whole percentage string such as "50".
                    if (strLivesType == strBG_DUCA_PREF)
                    {
                        arrRolePermanentRating = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection, "RolePermTableRating_ArrayKey");
                        dblRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(arrRolePermanentRating, 0));
                        dblRating = AsHelper.ToDouble(dblRating - dblOne);
                    }
                    if (strLivesType != strBG_DUCA_PREF)
                    {
                        dblRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey"));
                    }
                    string strMortalityRating = AsHelper.ToText(AsHelper.ToInteger(dblRating * 100));

                    string strProdKey = System.Convert.ToString(AsHelper.ItemAtIndex(DictSegmentGuarCommVals, "COITypeFromMap"));
                    string strMeaRefId = System.Convert.ToString("SLF_PAR_MEA");

                    double dblMEAValue;

                    // Scalar MEA rate keyed by the base life's gender, tobacco, lives type, COI
                    // type, mortality percentage and issue age. .Value throws when the effective
                    // date is null.
                    using (FendeVan.Engine.Library.Rate.RateRequest request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(strMeaRefId, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value)) {
                        request.RateCriteria.SetCriteriaFromMapping("Gender", strGender);
                        request.RateCriteria.SetCriteriaFromMapping("Tobacco", strTobacco);
                        request.RateCriteria.SetCriteriaFromMapping("LivesType", strLivesType);
                        request.RateCriteria.SetCriteriaFromMapping("COIType", strProdKey);
                        request.RateCriteria.SetCriteriaFromMapping("Mortality", strMortalityRating);
                        request.RateCriteria.SetCriteriaFromMapping("IssueAge", intIage);
                        dblMEAValue = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(request);
                    }

                    double dblUserSpecifiedCoverageAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "SolvedCoverageAmountKey"));

                    // The rate applies per thousand of coverage: 250000 * 0.001 * 12 = 3000.
                    dblDoublingTimeEnhancementAmt = AsHelper.ToDouble(AsHelper.Round(dblUserSpecifiedCoverageAmount * 0.001 * dblMEAValue, 0));

                    double dblMaxCovAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "MaxCovAmtKey"));

                    // Capped so that base plus enhancement does not pass the maximum coverage.
                    // With a maximum of 252000 and base 250000, the 3000 is cut to 2000.
                    dblDoublingTimeEnhancementAmt = AsHelper.MinOf(dblDoublingTimeEnhancementAmt, (dblMaxCovAmt - dblUserSpecifiedCoverageAmount));
                    string strProductShortName = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));

                    if (strProductShortName == "SLF_PAR")
                    {
                        dblSelectRPUMaximum = AsHelper.ToDouble(1000);
                    }

                    // The same threshold rule as the total-coverage branch, applied before the
                    // total is formed.
                    if (dblDoublingTimeEnhancementAmt < dblSelectRPUMaximum)
                    {
                        dblDoublingTimeEnhancementAmt = dblZero;
                    }
                    // The total is the base plus the capped enhancement: 250000 + 2000 = 252000 in
                    // the example.
                    dblTotalCoverageAmount = dblUserSpecifiedCoverageAmount + dblDoublingTimeEnhancementAmt;
                }
            }
            // Return Variable Data Collection
            AsHelper.CollectionSetValue(DividendsInputDataCollection, "MaximumEnhancementKey", dblDoublingTimeEnhancementAmt);
            // The maximum is always written to the dividend collection. With the manual solve and
            // this dividend option, it also becomes the requested enhancement, and the coverage
            // keys take the enhanced total.
            if (strSolveType == strMANUAL && strDividendOption == strLUMPSUM_OPTION_G)
            {
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "RequestedEnhancementAmountKey", dblDoublingTimeEnhancementAmt);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "RequestedEnhancementAmountKey", dblDoublingTimeEnhancementAmt);
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalCoverageAmountKey", dblTotalCoverageAmount);
                // Solved coverage is overwritten with the total, so a later read of this key sees
                // base plus enhancement, not the base alone.
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SolvedCoverageAmountKey", dblTotalCoverageAmount);

            }
            // The returned dictionary holds the two input collections under fixed keys, not
            // separate result values.
            Dictionary<string, object> dvReturnDataCollection = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(dvReturnDataCollection, "DividendsInputDataCollectionKey", DividendsInputDataCollection);
            AsHelper.CollectionSetValue(dvReturnDataCollection, "PremiumsDataCollectionKey", PremiumsDataCollection);

            return dvReturnDataCollection;
        }

    }

}
