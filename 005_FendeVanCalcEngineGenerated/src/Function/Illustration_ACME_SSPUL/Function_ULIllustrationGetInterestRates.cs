/*
 * Builds two interest-rate arrays for a UL illustration scenario and writes them into the scenario
 * dictionary. The fund-value curve is fetched from InputArraysCollection under a key formed from
 * the basis object's IllustrationBasisGUID property. The service-account array repeats the basis
 * object's ServiceAccountInterestRate once per illustrated month. An earlier step must have put
 * MonthsToIllustrateKey into the scenario dictionary, and the GUID-keyed curve must be in the
 * input arrays. Results are stored under FundValueInterestRateArrayKey and
 * ServiceAccountInterestRateArrayKey, and every conversion and lookup goes through one shared
 * IAsHelper resolved from the Ninject kernel.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    using System.Collections.Generic;
    using System.Reflection;
    using System;
    using System.Linq;
    using Ninject;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Exceptions;
    using FendeVan.Engine.Library.Helpers.Interface;
	using FendeVan.Engine.Library.Infrastructure.Ninject;
	using FendeVan.Engine.Library.Rate;
	using FendeVan.Engine.Library.Rate.Interface;

/// <summary>
/// The class is static and holds no per-call state except the shared helper, so concurrent calls
/// share only AsHelper and whatever dictionaries callers pass in.
/// </summary>
public static class Function_ULIllustrationGetInterestRates
{
    /// <summary>
    /// Resolved once, when the type initializes. If the kernel cannot supply an IAsHelper, the
    /// failure surfaces as a TypeInitializationException on first use of the class, and every later
    /// call fails the same way.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

	/// <summary>
	/// Returns the same ScenarioDataCollection object it received, after writing the two arrays
	/// into it. IllustrationBasisObject is typed as object and is read only by property name
	/// through AsHelper.GetProperty.
	/// </summary>
	public static Dictionary<string, object> Execute(
		IllustrationContext illusCtx,

                Dictionary<string, object> ScenarioDataCollection, 
                Dictionary<string, object> InputArraysCollection, 
                object IllustrationBasisObject)
	{
        //Constant/Literal Declarations

        //Variable Declarations
        double MaximumYears = 0;//999999999999,
        // Each local below starts at a type default, and its trailing comment records the value or
        // expression it receives in the assignment block that follows; keep the two in step when
        // changing either.
        int One = 0;//"1",
        double OneDouble = 0;//1,
        double ZeroDouble = 0;//0,
        int Zero = 0;//0,
        int MinusOne = 0;//-1,
        double MinusOneDouble = 0;//-1,
        string Checked = string.Empty;//"CHECKED",
        string Unchecked = string.Empty;//"UNCHECKED",
        bool BooleanTrue = false;//true,
        bool BooleanFalse = false;//false,
        string FlagYes = string.Empty;//"01",
        string FlagNo = string.Empty;//"00",
        int IntegerOne = 0;//1,
        int IntegerZero = 0;//0,
        string NotApplicable = string.Empty;//"NA",
        double NumberPiDouble = 0;//3.141592,
        int IntegerTwo = 0;//2,
        string Annual = string.Empty;//"01",
        string SemiAnnual = string.Empty;//"02",
        string Index = string.Empty;//"01",
        string Loan = string.Empty;//"02",
        string FrequencyAnnual = string.Empty;//"01",
        string FrequencyMonthly = string.Empty;//"03",
        string FixedDate = string.Empty;//"01",
        string Workday = string.Empty;//"12",
        string BlendLoanScale10 = string.Empty;//"T10",
        string BlendLoanScale10ResetPercentBalance = string.Empty;//"T10RPB",
        string BlendLoanScale15 = string.Empty;//"T15",
        string BlendLoanScale20 = string.Empty;//"T20",
        string BlendLoanScale30 = string.Empty;//"T30",
        string Fixed = string.Empty;//"01",
        string Monthly = string.Empty;//"02",
        string Daily = string.Empty;//"03",
        string One2 = string.Empty;//"01",
        string MortgageLoanWithMoodysCorporateBondYieldIndex = string.Empty;//"03",
        string Two = string.Empty;//"02",
        string CreditedUsingRetainedInterest = string.Empty;//"04",
        string RateType = string.Empty;//"37",
        string Current = string.Empty;//"01",
        string Index2 = string.Empty;//"35",
        string CurrentMarketInterestRatesForNew3YearT20BlendedConvLoans = string.Empty;//"20",
        string LifeExpectationAnnuityCertainYearsUntilPaidInFullReferenceCurve = string.Empty;//"07",
        string ReferenceRateType = string.Empty;//"00",
        string Male = string.Empty;//"01",
        string Female = string.Empty;//"02",
        string Tobacco = string.Empty;//"01",
        string Nontobacco = string.Empty;//"02",
        string BlankForecast = string.Empty;//"00",
        string MoodysSeasoned20YearAasIndex = string.Empty;//"11",
        string MoodysSeasoned20YearBaaIndex = string.Empty;//"10",
        string Yearly10000orGreaterCorporateBondYield = string.Empty;//"79",
        string Yearly11orMoreMaturities = string.Empty;//"01",
        string Immediate = string.Empty;//"04",
        string GICYieldsSynthetic10Treasury = string.Empty;//"71",
        string Forecast = string.Empty;//"34",
        string Daily2 = string.Empty;//"01",
        string Weekly = string.Empty;//"02",
        string Monthly2 = string.Empty;//"03",
        string Quarterly = string.Empty;//"04",
        string T10 = string.Empty;//"01",
        string T20 = string.Empty;//"02",
        string Index5 = string.Empty;//"34",
        string ULSurvivorGuaranteed = string.Empty;//"300",
        string ULSurvivorGuaranteedYieldRollUpReferenceCurve = string.Empty;//"341",
        string ULSurvivorRollUp = string.Empty;//"301",
        string ULSurvivorGuaranteedRollUp = string.Empty;//"340",
        string FixedLoan33Index = string.Empty;//"701",
        string FixedLoan33Index2 = string.Empty;//"700",
        string PermanentLoanWithCapitalizedPastInterest = string.Empty;//"3401",
        string YearsToMaturityMonthsToMaturity2 = string.Empty;//"3402",
        string YearsToExpiryMonthsToExpiryOrExpiringInPast = string.Empty;//"3403",
        string FixedLoanIndex = string.Empty;//"131",
        string FixedLoan5IndexWithCCO = string.Empty;//"137",
        string FixedLoan52IndexWithCCO = string.Empty;//"520",
        string FixedLoan52 = string.Empty;//"530",
        string FixedLoan33Index3 = string.Empty;//"700",
        string FixedLoan33Index4 = string.Empty;//"701",
        string PersistencyInterestRate = string.Empty;//"01",
        string CreditingStrategy = string.Empty;//"02",
        string BlendLoanInterestRateScale10 = string.Empty;//"01",
        string BlendLoanInterestRateScale10ResetPercentBalance = string.Empty;//"02",
        string BlendLoanInterestRateScale15 = string.Empty;//"03",
        string BlendLoanInterestRateScale20 = string.Empty;//"01",
        string BlendLoanInterestRateScale30 = string.Empty;//"02",
        string OptionCode1 = string.Empty;//"01",
        string OptionCode2 = string.Empty;//"02",
        string OptionCode3 = string.Empty;//"03",
        string OptionCode4 = string.Empty;//"04",
        string OptionCode5 = string.Empty;//"05",
        string CreditingOptionRate = string.Empty;//"01",
        string CountChange = string.Empty;//"02",
        string MoodysAaaYield = string.Empty;//"03",
        string AnnualiteBliLog = string.Empty;//"04",
        string MoodysAaaRolling12MonthAverageYield = string.Empty;//"22",
        string ForecastFactor = string.Empty;//"34",
        string CoupDateActual = string.Empty;//"75",
        string CoupDateMonthFixed = string.Empty;//"76",
        string CoupDateMonthCommonLoan = string.Empty;//"77",
        string CoupDateWorkdays = string.Empty;//"78",
        string MaxMonthOfLoanAdjustmentCreditingOption = string.Empty;//"08",
        string MinCreditingOptionRate = string.Empty;//"80",
        string None = string.Empty;//"01",
        string Frequency = string.Empty;//"02",
        int Integer3 = 0;//3,
        int Integer1_2 = 0;//1,
        int Integer2_2 = 0;//2,
        // These declarations hold the inputs and outputs of the lookups at the end of the method;
        // unlike the literals above, their assignments depend on the call's arguments.
        string PolicyCurrentMarketInterestRateReferenceCurve = string.Empty;//System.Convert.ToString(AsHelper.GetProperty(IllustrationBasisObject, "IllustrationBasisGUID")),
        string ReferenceCurveKeyName = string.Empty;//"FundValueInterestRateArray_" + PolicyCurrentMarketInterestRateReferenceCurve,
        // Starts as an empty list, so the variable is not null before the lookup assigns it.
        List<double?> ReferenceCurveInterestRate = new List<double?>();
        double ServiceAccountInterestRateValue = 0;//AsHelper.ToDouble(AsHelper.GetProperty(IllustrationBasisObject, "ServiceAccountInterestRate")),
        int MonthsToIllustrateCount = 0;//AsHelper.ToInt((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthsToIllustrateKey")),
        List<double?> ServiceAccountInterestRateArray = new List<double?>();

        // The literal exceeds int.MaxValue, so it is a long before it is boxed and converted to
        // double by AsHelper.
        MaximumYears = AsHelper.ToDouble((object)999999999999);
        One = AsHelper.ToInt(1);
        OneDouble = AsHelper.ToDouble((object)1);
        ZeroDouble = AsHelper.ToDouble((object)0);
        Zero = AsHelper.ToInt(0);
        MinusOne = AsHelper.ToInt(-1);
        // The d suffix makes the boxed value a double rather than an int.
        MinusOneDouble = AsHelper.ToDouble((object)-1d);
        // Convert.ToString on a string returns that same string, so these assignments copy the
        // literal codes into the locals.
        Checked = System.Convert.ToString("CHECKED");
        Unchecked = System.Convert.ToString("UNCHECKED");
        BooleanTrue = AsHelper.ToBool(true);
        BooleanFalse = AsHelper.ToBool(false);
        FlagYes = System.Convert.ToString("01");
        FlagNo = System.Convert.ToString("00");
        IntegerOne = AsHelper.ToInt(1);
        IntegerZero = AsHelper.ToInt(0);
        NotApplicable = System.Convert.ToString("NA");
        NumberPiDouble = AsHelper.ToDouble((object)3.141592);
        IntegerTwo = AsHelper.ToInt(2);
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
        One2 = System.Convert.ToString("01");
        MortgageLoanWithMoodysCorporateBondYieldIndex = System.Convert.ToString("03");
        Two = System.Convert.ToString("02");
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
        Integer3 = AsHelper.ToInt(3);
        Integer1_2 = AsHelper.ToInt(1);
        Integer2_2 = AsHelper.ToInt(2);
        // The basis GUID is read by property name and converted with Convert.ToString(object),
        // which yields an empty string for null; a missing GUID therefore leaves the bare prefix
        // as the key in the next line.
        PolicyCurrentMarketInterestRateReferenceCurve = System.Convert.ToString((object)AsHelper.GetProperty(IllustrationBasisObject, "IllustrationBasisGUID"));
        // For example, a GUID text of G produces the key FundValueInterestRateArray_G. The input
        // arrays must be keyed exactly this way, including the case and format of the GUID text.
        ReferenceCurveKeyName = "FundValueInterestRateArray_" + PolicyCurrentMarketInterestRateReferenceCurve;
        // Enumerable.Repeat with a count of zero yields nothing, so this leaves an empty list in
        // place until the lookup below assigns the stored curve.
        ReferenceCurveInterestRate = new List<double?>(AsHelper.ToInt(0)); ReferenceCurveInterestRate.AddRange(Enumerable.Repeat<double?>(new double?(ZeroDouble), AsHelper.ToInt(0)));
        // The cast through object compiles for any return type of ItemAtIndex. At run time it
        // throws InvalidCastException if the stored item is not a List<double?>, and it yields
        // null if the item is null.
        ReferenceCurveInterestRate = (List<double?>)(object)AsHelper.ItemAtIndex(InputArraysCollection, ReferenceCurveKeyName);
        // Publishes the fetched curve under a fixed scenario key, so readers of the scenario
        // dictionary need not rebuild the GUID-based key.
        AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueInterestRateArrayKey", ReferenceCurveInterestRate);
        // ServiceAccountInterestRate is read by property name and converted to double by the
        // helper.
        ServiceAccountInterestRateValue = AsHelper.ToDouble(AsHelper.GetProperty(IllustrationBasisObject, "ServiceAccountInterestRate"));
        // This step depends on an earlier one having stored MonthsToIllustrateKey in the scenario
        // dictionary.
        MonthsToIllustrateCount = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthsToIllustrateKey"));
        // Builds one entry per illustrated month, each holding the same rate: 3 months at 0.04
        // gives [0.04, 0.04, 0.04]. Zero months gives an empty list. A negative count makes the
        // List constructor throw ArgumentOutOfRangeException before Repeat runs.
        ServiceAccountInterestRateArray = new List<double?>(AsHelper.ToInt(MonthsToIllustrateCount)); ServiceAccountInterestRateArray.AddRange(Enumerable.Repeat<double?>(new double?(ServiceAccountInterestRateValue), AsHelper.ToInt(MonthsToIllustrateCount)));
        // Stored under a fixed key beside the fund-value curve, so the scenario dictionary carries
        // both arrays out of this call.
        AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountInterestRateArrayKey", ServiceAccountInterestRateArray);
        // Returns the caller's own dictionary rather than a new one, so the returned reference and
        // the argument are the same object.
        return ScenarioDataCollection;
        }
    }
}
