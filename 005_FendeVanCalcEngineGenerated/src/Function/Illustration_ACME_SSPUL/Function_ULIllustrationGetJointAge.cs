/*
 * Finds a joint age for two insured lives by looking it up in the SLF_UL_JointAge rate table. It
 * first chooses which life is primary. If the genders differ, the life whose gender code equals
 * Male becomes primary. If the genders match but the tobacco codes differ, the life coded
 * Nontobacco becomes primary. In every other case life 1 stays primary. The primary and secondary
 * ages, genders and tobacco codes, plus the lives type, become the rate criteria, and the integer
 * the rate cache returns is the result. The static Execute does the work, and the interface method
 * forwards to it with a null context.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    using System;
    using Ninject;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Exceptions;
    using FendeVan.Engine.Library.Helpers.Interface;
	using FendeVan.Engine.Library.Helpers.Interface.Functions;
	using FendeVan.Engine.Library.Infrastructure.Ninject;
	using FendeVan.Engine.Library.Rate;
	using FendeVan.Engine.Library.Rate.Interface;

/// <summary>
/// Implements IULIllustrationGetJointAge, so callers that resolve the interface reach the same
/// logic as direct calls to the static Execute.
/// </summary>
public class Function_ULIllustrationGetJointAge : IULIllustrationGetJointAge
{
    /// <summary>
    /// Resolved once when the type initializes and shared by every call.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

	/// <summary>
	/// IllustrationEffectiveDate must have a value. It is read through .Value when the rate request
	/// is created, so a null date throws InvalidOperationException there, after the lives have been
	/// ordered. Gender and tobacco codes are compared with ordinal, case-sensitive string equality,
	/// so inputs must match the assigned codes exactly.
	/// </summary>
	public static int Execute(
		IllustrationContext illusCtx,
				Nullable<DateTime>IllustrationEffectiveDate, 
				int Life1_Age, 
				string Life1_Gender, 
				string Life1_TobaccoPremiumBasis, 
				int Life2_Age, 
				string Life2_Gender, 
				string Life2_TobaccoPremiumBasis, 
				string SegmentLivesType
				)
	{
        //Constant/Literal Declarations
        string Annual = string.Empty;//                       "01",
        // Each local starts empty, and its trailing comment shows the literal it receives in the
        // assignment block below.
        string SemiAnnual = string.Empty;//                   "02",
        string Index = string.Empty;//                        "01",
        string Loan = string.Empty;//                         "02",
        string FrequencyAnnual = string.Empty;//              "01",
        string FrequencyMonthly = string.Empty;//             "03",
        string FixedDate = string.Empty;//                    "01",
        string Workday = string.Empty;//                      "12",
        string BlendLoanScale10 = string.Empty;//             "T10",
        string BlendLoanScale10ResetPercentBalance = string.Empty;//  "T10RPB",
        string BlendLoanScale15 = string.Empty;//             "T15",
        string BlendLoanScale20 = string.Empty;//             "T20",
        string BlendLoanScale30 = string.Empty;//             "T30",
        string Fixed = string.Empty;//                        "01",
        string Monthly = string.Empty;//                      "02",
        string Daily = string.Empty;//                        "03",
        string Rate = string.Empty;//                         "01",
        string MortgageLoanWithMoodysCorporateBondYieldIndex = string.Empty;//   "03",
        string Loan2 = string.Empty;//                        "02",
        string CreditedUsingRetainedInterest = string.Empty;//  "04",
        string RateType = string.Empty;//                     "37",
        string Current = string.Empty;//                      "01",
        string Index2 = string.Empty;//                       "35",
        string CurrentMarketInterestRatesForNew3YearT20BlendedConvLoans = string.Empty;//  "20",
        string LifeExpectationAnnuityCertainYearsUntilPaidInFullReferenceCurve = string.Empty;//                  "07",
        string ReferenceRateType = string.Empty;//            "00",
        // Male and Nontobacco are the two codes the primary-life choice compares against. Changing
        // their literals changes which life is sent to the rate table as primary.
        string Male = string.Empty;//                         "01",
        string Female = string.Empty;//                       "02",
        string Tobacco = string.Empty;//                      "01",
        string Nontobacco = string.Empty;//                   "02",
        string BlankForecast = string.Empty;//                "00",
        string MoodysSeasoned20YearAasIndex = string.Empty;//  "11",
        string MoodysSeasoned20YearBaaIndex = string.Empty;//  "10",
        string Yearly10000orGreaterCorporateBondYield = string.Empty;//          "79",
        string Yearly11orMoreMaturities = string.Empty;//     "01",
        string Immediate = string.Empty;//                    "04",
        string GICYieldsSynthetic10Treasury = string.Empty;//  "71",
        string Forecast = string.Empty;//                     "34",
        string Daily2 = string.Empty;//                       "01",
        string Weekly = string.Empty;//                       "02",
        string Monthly2 = string.Empty;//                     "03",
        string Quarterly = string.Empty;//                    "04",
        string T10 = string.Empty;//                          "01",
        string T20 = string.Empty;//                          "02",
        string Index5 = string.Empty;//                       "34",
        string ULSurvivorGuaranteed = string.Empty;//         "300",
        string ULSurvivorGuaranteedYieldRollUpReferenceCurve = string.Empty;//   "341",
        string ULSurvivorRollUp = string.Empty;//             "301",
        string ULSurvivorGuaranteedRollUp = string.Empty;//   "340",
        string FixedLoan33Index = string.Empty;//             "701",
        string FixedLoan33Index2 = string.Empty;//            "700",
        string PermanentLoanWithCapitalizedPastInterest = string.Empty;//        "3401",
        string YearsToMaturityMonthsToMaturity2 = string.Empty;//  "3402",
        string YearsToExpiryMonthsToExpiryOrExpiringInPast = string.Empty;//      "3403",
        string FixedLoanIndex = string.Empty;//               "131",
        string FixedLoan5IndexWithCCO = string.Empty;//       "137",
        string FixedLoan52IndexWithCCO = string.Empty;//      "520",
        string FixedLoan52 = string.Empty;//                  "530",
        string FixedLoan33Index3 = string.Empty;//            "700",
        string FixedLoan33Index4 = string.Empty;//            "701",
        string PersistencyInterestRate = string.Empty;//      "01",
        string CreditingStrategy = string.Empty;//            "02",
        string BlendLoanInterestRateScale10 = string.Empty;//  "01",
        string BlendLoanInterestRateScale10ResetPercentBalance = string.Empty;//  "02",
        string BlendLoanInterestRateScale15 = string.Empty;//  "03",
        string BlendLoanInterestRateScale20 = string.Empty;//  "01",
        string BlendLoanInterestRateScale30 = string.Empty;//  "02",
        string OptionCode1 = string.Empty;//                  "01",
        string OptionCode2 = string.Empty;//                  "02",
        string OptionCode3 = string.Empty;//                  "03",
        string OptionCode4 = string.Empty;//                  "04",
        string OptionCode5 = string.Empty;//                  "05",
        string CreditingOptionRate = string.Empty;//          "01",
        string CountChange = string.Empty;//                  "02",
        string MoodysAaaYield = string.Empty;//               "03",
        string AnnualiteBliLog = string.Empty;//              "04",
        string MoodysAaaRolling12MonthAverageYield = string.Empty;//             "22",
        string ForecastFactor = string.Empty;//               "34",
        string CoupDateActual = string.Empty;//               "75",
        string CoupDateMonthFixed = string.Empty;//           "76",
        string CoupDateMonthCommonLoan = string.Empty;//      "77",
        string CoupDateWorkdays = string.Empty;//             "78",
        string MaxMonthOfLoanAdjustmentCreditingOption = string.Empty;//         "08",
        string MinCreditingOptionRate = string.Empty;//       "80",
        string None = string.Empty;//                         "01",
        string Frequency = string.Empty;//                    "02",
        int Life1_GenderOppositeCount = 0;//                  3,
        int Life1_GenderSameCount = 0;//                      1,
        int Life2_GenderSameCount = 0;//                      2,
        // The the* locals hold the primary life and the theSpouse* locals hold the secondary life.
        // They start as life 1 and life 2 and may be swapped below.
        int theAgeCount = 0;//                                Life1_Age,
        string theGender = string.Empty;//                    Life1_Gender,
        string theTobacco = string.Empty;//                   Life1_TobaccoPremiumBasis,
        int theSpouseAgeCount = 0;//                          Life2_Age,
        string theSpouseGender = string.Empty;//              Life2_Gender,
        string theSpouseTobacco = string.Empty;//             Life2_TobaccoPremiumBasis,
        // Every path through the method assigns this from the rate lookup before returning it.
        int JointAge = 0;//0;
        // Holds the text form of the secondary age, built just before the lookup.
        string strAge = string.Empty;
        string JointAgeRateTable = string.Empty;

        Annual = System.Convert.ToString("01");
        SemiAnnual = System.Convert.ToString("02");
        Index = System.Convert.ToString("01");
        Loan = System.Convert.ToString("02");
        FrequencyAnnual = System.Convert.ToString("01");
        FrequencyMonthly = System.Convert.ToString("03");
        FixedDate = System.Convert.ToString("01");
        Workday = System.Convert.ToString("12");
        BlendLoanScale10 = System.Convert.ToString("T10");
        BlendLoanScale10ResetPercentBalance = System.Convert.ToString("T10RPB");
        BlendLoanScale15 = System.Convert.ToString("T15");
        BlendLoanScale20 = System.Convert.ToString("T20");
        BlendLoanScale30 = System.Convert.ToString("T30");
        Fixed = System.Convert.ToString("01");
        Monthly = System.Convert.ToString("02");
        Daily = System.Convert.ToString("03");
        Rate = System.Convert.ToString("01");
        MortgageLoanWithMoodysCorporateBondYieldIndex = System.Convert.ToString("03");
        Loan2 = System.Convert.ToString("02");
        CreditedUsingRetainedInterest = System.Convert.ToString("04");
        RateType = System.Convert.ToString("37");
        Current = System.Convert.ToString("01");
        Index2 = System.Convert.ToString("35");
        CurrentMarketInterestRatesForNew3YearT20BlendedConvLoans = System.Convert.ToString("20");
        LifeExpectationAnnuityCertainYearsUntilPaidInFullReferenceCurve = System.Convert.ToString("07");
        ReferenceRateType = System.Convert.ToString("00");
        Male = System.Convert.ToString("01");
        Female = System.Convert.ToString("02");
        Tobacco = System.Convert.ToString("01");
        Nontobacco = System.Convert.ToString("02");
        BlankForecast = System.Convert.ToString("00");
        MoodysSeasoned20YearAasIndex = System.Convert.ToString("11");
        MoodysSeasoned20YearBaaIndex = System.Convert.ToString("10");
        Yearly10000orGreaterCorporateBondYield = System.Convert.ToString("79");
        Yearly11orMoreMaturities = System.Convert.ToString("01");
        Immediate = System.Convert.ToString("04");
        GICYieldsSynthetic10Treasury = System.Convert.ToString("71");
        Forecast = System.Convert.ToString("34");
        Daily2 = System.Convert.ToString("01");
        Weekly = System.Convert.ToString("02");
        Monthly2 = System.Convert.ToString("03");
        Quarterly = System.Convert.ToString("04");
        T10 = System.Convert.ToString("01");
        T20 = System.Convert.ToString("02");
        Index5 = System.Convert.ToString("34");
        ULSurvivorGuaranteed = System.Convert.ToString("300");
        ULSurvivorGuaranteedYieldRollUpReferenceCurve = System.Convert.ToString("341");
        ULSurvivorRollUp = System.Convert.ToString("301");
        ULSurvivorGuaranteedRollUp = System.Convert.ToString("340");
        FixedLoan33Index = System.Convert.ToString("701");
        FixedLoan33Index2 = System.Convert.ToString("700");
        PermanentLoanWithCapitalizedPastInterest = System.Convert.ToString("3401");
        YearsToMaturityMonthsToMaturity2 = System.Convert.ToString("3402");
        YearsToExpiryMonthsToExpiryOrExpiringInPast = System.Convert.ToString("3403");
        FixedLoanIndex = System.Convert.ToString("131");
        FixedLoan5IndexWithCCO = System.Convert.ToString("137");
        FixedLoan52IndexWithCCO = System.Convert.ToString("520");
        FixedLoan52 = System.Convert.ToString("530");
        FixedLoan33Index3 = System.Convert.ToString("700");
        FixedLoan33Index4 = System.Convert.ToString("701");
        PersistencyInterestRate = System.Convert.ToString("01");
        CreditingStrategy = System.Convert.ToString("02");
        BlendLoanInterestRateScale10 = System.Convert.ToString("01");
        BlendLoanInterestRateScale10ResetPercentBalance = System.Convert.ToString("02");
        BlendLoanInterestRateScale15 = System.Convert.ToString("03");
        BlendLoanInterestRateScale20 = System.Convert.ToString("01");
        BlendLoanInterestRateScale30 = System.Convert.ToString("02");
        OptionCode1 = System.Convert.ToString("01");
        OptionCode2 = System.Convert.ToString("02");
        OptionCode3 = System.Convert.ToString("03");
        OptionCode4 = System.Convert.ToString("04");
        OptionCode5 = System.Convert.ToString("05");
        CreditingOptionRate = System.Convert.ToString("01");
        CountChange = System.Convert.ToString("02");
        MoodysAaaYield = System.Convert.ToString("03");
        AnnualiteBliLog = System.Convert.ToString("04");
        MoodysAaaRolling12MonthAverageYield = System.Convert.ToString("22");
        ForecastFactor = System.Convert.ToString("34");
        CoupDateActual = System.Convert.ToString("75");
        CoupDateMonthFixed = System.Convert.ToString("76");
        CoupDateMonthCommonLoan = System.Convert.ToString("77");
        CoupDateWorkdays = System.Convert.ToString("78");
        MaxMonthOfLoanAdjustmentCreditingOption = System.Convert.ToString("08");
        MinCreditingOptionRate = System.Convert.ToString("80");
        None = System.Convert.ToString("01");
        Frequency = System.Convert.ToString("02");
        Life1_GenderOppositeCount = AsHelper.ToInt(3);
        Life1_GenderSameCount = AsHelper.ToInt(1);
        Life2_GenderSameCount = AsHelper.ToInt(2);
        // By default life 1 is primary and life 2 is secondary, unless one of the two rules below
        // swaps them.
        theAgeCount = Life1_Age;
        theGender = Life1_Gender;
        theTobacco = Life1_TobaccoPremiumBasis;
        theSpouseAgeCount = Life2_Age;
        theSpouseGender = Life2_Gender;
        theSpouseTobacco = Life2_TobaccoPremiumBasis;
        // For a mixed-gender pair, the male life is put first. For example, life 1 female aged 60
        // and life 2 male aged 63 give primary age 63 male and secondary age 60 female. If life 1
        // is the male one, the defaults already hold.
        if (Life1_Gender != Life2_Gender)
        {
            // When the genders differ but life 2 is not coded Male, nothing swaps, so a pair where
            // neither code equals Male keeps life 1 as primary.
            if (Life2_Gender == Male)
            {
                // All three attributes swap together, so each age stays paired with its own gender
                // and tobacco code.
                theAgeCount = Life2_Age;
                theSpouseAgeCount = Life1_Age;
                theGender = Life2_Gender;
                theSpouseGender = Life1_Gender;
                theTobacco = Life2_TobaccoPremiumBasis;
                theSpouseTobacco = Life1_TobaccoPremiumBasis;
            }
        }
        // This test is the exact opposite of the one above, so at most one of the two swaps can
        // run in a call.
        if (Life1_Gender == Life2_Gender)
        {
            // If both lives share gender and tobacco code, no swap happens and life 1 stays
            // primary.
            if (Life1_TobaccoPremiumBasis != Life2_TobaccoPremiumBasis)
            {
                // For the same gender with different tobacco codes, the nontobacco life becomes
                // primary. For example, two females with life 1 tobacco aged 55 and life 2
                // nontobacco aged 50 give primary age 50 nontobacco and secondary age 55 tobacco.
                if (Life2_TobaccoPremiumBasis == Nontobacco)
                {
                    theAgeCount = Life2_Age;
                    theSpouseAgeCount = Life1_Age;
                    theGender = Life2_Gender;
                    theSpouseGender = Life1_Gender;
                    theTobacco = Life2_TobaccoPremiumBasis;
                    theSpouseTobacco = Life1_TobaccoPremiumBasis;
                }
            }
        }
        // The secondary age goes to the criteria as text, while the primary age is passed as an
        // int; for example, a secondary age of 60 becomes "60".
        strAge = AsHelper.ToText(theSpouseAgeCount);
        JointAgeRateTable = "SLF_UL_JointAge";
        // The effective date is passed as both date arguments, so the request covers a single
        // date. The using block disposes the request once the value has been read.
        using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(JointAgeRateTable, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
        {
            // Each criterion is set by mapping name from the chosen primary and secondary values,
            // and SegmentLivesType is passed through unchanged.
            rateRequest.RateCriteria.SetCriteriaFromMapping("PrimaryIssueAge", theAgeCount);
            rateRequest.RateCriteria.SetCriteriaFromMapping("PrimaryGender", theGender);
            rateRequest.RateCriteria.SetCriteriaFromMapping("PrimaryTobacco", theTobacco);
            rateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
            rateRequest.RateCriteria.SetCriteriaFromMapping("SecondaryIssueAge", strAge);
            rateRequest.RateCriteria.SetCriteriaFromMapping("SecondaryGender", theSpouseGender);
            rateRequest.RateCriteria.SetCriteriaFromMapping("SecondaryTobacco", theSpouseTobacco);
            // The rate cache is resolved from the kernel again here rather than held from the
            // CreateRequest call. The integer it returns is taken as the joint age.
            JointAge = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateIntValue(rateRequest);
        }
        // The value is a plain int copied out of the lookup, so it stays valid after the request
        // is disposed.
        return JointAge;
        }

        /// <summary>
        /// This explicit interface implementation is reachable only through an
        /// IULIllustrationGetJointAge reference, and it forwards every argument unchanged.
        /// </summary>
        int IULIllustrationGetJointAge.Execute(Nullable<DateTime>IllustrationEffectiveDate, 
int Life1_Age, 
string Life1_Gender, 
string Life1_TobaccoPremiumBasis, 
int Life2_Age, 
string Life2_Gender, 
string Life2_TobaccoPremiumBasis, 
string SegmentLivesType)
        {
            // Passes null for illusCtx, so on this path Execute runs with no IllustrationContext.
            return Execute(null, IllustrationEffectiveDate, Life1_Age, Life1_Gender, Life1_TobaccoPremiumBasis, Life2_Age, Life2_Gender, Life2_TobaccoPremiumBasis, SegmentLivesType);
        }
    }
}
