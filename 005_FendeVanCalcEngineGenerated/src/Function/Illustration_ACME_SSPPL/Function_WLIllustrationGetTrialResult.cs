/*
 * Computes one trial step of an iterative solve for a coverage amount. The step measures how far
 * the target premium plus a plus payment falls from the specified premium, at the trial amount
 * taken from SolveForDataCollection. The plus payment comes from a per-thousand rate. That rate is
 * looked up through the rate cache on the first pass and reused from the collection after that.
 * Each result is filed as a lower bound (result ≤ 0) or a higher bound (result > 0) in arrays kept
 * in the collection, and exit or reject-plus-payment flags are set there. The caller reads those
 * flags and arrays between iterations, so every call must receive the same SolveForDataCollection
 * instance.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	/// <summary>
	/// Stateless apart from the shared helper; everything the solve carries between calls lives in
	/// the dictionaries passed to Execute.
	/// </summary>
	public static class Function_WLIllustrationGetTrialResult {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Mutates SolveForDataCollection in place and returns that same instance;
		/// PremiumsDataCollection is only read. Keys such as TrialAmountKey, MinCovAmtKey,
		/// MaxCovAmtKey and the four bound arrays must already be present, and the stored arrays
		/// must be List&lt;Double?&gt;, or the casts below throw.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> PremiumsDataCollection, Int32 IterationIndex, Dictionary<string, object> SolveForDataCollection)
		{
	Double LargeNumber = 0d;
	Int32 one = 0;
	Double num_one = 0d;
	Double nil = 0d;
	Int32 column_zero = 0;
	Int32 column_minus_one = 0;
	Double num_minus_one = 0d;
	String checked_bool_str = String.Empty;
	String unchecked_bool_str = String.Empty;
	Boolean TRUE = false;
	Boolean FALSE = false;
	String LIFE1_STR = String.Empty;
	String LIFE2_STR = String.Empty;
	Int32 Life1_column = 0;
	Int32 Life2_column = 0;
	String NA_Constant = String.Empty;
	Double pi = 0d;
	Int32 two = 0;
	String base_class_str = String.Empty;
	String rtu_class_str = String.Empty;
	String ins_male_str = String.Empty;
	String ins_female_str = String.Empty;
	String Premium_Frequency_10 = String.Empty;
	String Premium_Frequency_12 = String.Empty;
	String Premium_Frequency_99 = String.Empty;
	String rpu_t10_str = String.Empty;
	String rpu_t10_rpb_str = String.Empty;
	String rpu_t15_str = String.Empty;
	String rpu_t20_str = String.Empty;
	String rpu_t30_str = String.Empty;
	String premclass_preferred_str = String.Empty;
	String premclass_prefplus_str = String.Empty;
	String premclass_stdplus_str = String.Empty;
	String single_life_str = String.Empty;
	String lives_type_03_str = String.Empty;
	String lives_type_02_str = String.Empty;
	String lives_type_04_str = String.Empty;
	String lives_type_00_str = String.Empty;
	Int32 DividendCoefficientt100 = 0;
	Int32 DividendCoefficientAbove100 = 0;
	Int32 DividendCoefficientFrom74To99 = 0;
	Int32 DividendCoefficientFrom55To73 = 0;
	Int32 DividendCoefficientFrom20To54 = 0;
	Int32 DividendCoefficientFrom11To19 = 0;
	Int32 DividendCoefficientFrom0To10 = 0;
	Int32 InterestCoefficientAbove55 = 0;
	Int32 InterestCoefficientFrom20To55 = 0;
	Int32 InterestCoefficientFrom0To20 = 0;
	Int32 MortalityCoefficientAbove85 = 0;
	Int32 MortalityCoefficientFrom60To85 = 0;
	Int32 MortalityCoefficientFrom25To60 = 0;
	Int32 NetPremiumCoefficientAbove85 = 0;
	Int32 NetPremiumCoefficientFrom60To85 = 0;
	Int32 NetPremiumCoefficientFrom25To60 = 0;
	Double AddInt = 0d;
	Int32 eight = 0;
	Double AddMort = 0d;
	String ProductName = String.Empty;
	String code1 = String.Empty;
	String code2 = String.Empty;
	String code3 = String.Empty;
	String code4 = String.Empty;
	String code5 = String.Empty;
	String code6 = String.Empty;
	String code7 = String.Empty;
	String code8 = String.Empty;
	String code9 = String.Empty;
	String code10 = String.Empty;
	String code11 = String.Empty;
	String code12 = String.Empty;
	String code13 = String.Empty;
	String code14 = String.Empty;
	String code15 = String.Empty;
	String code16 = String.Empty;
	String code17 = String.Empty;
	String code18 = String.Empty;
	String Face_Amount_Breakpoint_Table_ID = String.Empty;
	String code19 = String.Empty;
	String code20 = String.Empty;
	String code21 = String.Empty;
	String code22 = String.Empty;
	String code23 = String.Empty;
	String code24 = String.Empty;
	String code25 = String.Empty;
	String code26 = String.Empty;
	String code27 = String.Empty;
	Double ten_dividend = 0d;
	String ShortName_LimPay10 = String.Empty;
	String ShortName_LimPay15 = String.Empty;
	String ShortName_LimPay20 = String.Empty;
	String ShortName_Yrt100 = String.Empty;
	String ANCHOR = String.Empty;
	String code28 = String.Empty;
	String code29 = String.Empty;
	String code30 = String.Empty;
	String code31 = String.Empty;
	String code32 = String.Empty;
	String code33 = String.Empty;
	String ProductShortName = String.Empty;
	String CashValueTable = String.Empty;
	String MortalityTable = String.Empty;
	String ProductCode = String.Empty;
	String NcpiTable = String.Empty;
	String NcpiBlendedTable = String.Empty;
	String NetPremiumRateTable = String.Empty;
	String JointRatingTable = String.Empty;
	String SingleRatingTable = String.Empty;
	String RpuTable = String.Empty;
	Double InterestRate = 0d;
	Int32 RateColumn = 0;
	String RpuNspTable = String.Empty;
	String RpuFactorTable = String.Empty;
	Double ParRate1 = 0d;
	Double ParRate2 = 0d;
	Double ParAmount1 = 0d;
	Double ParAmount2 = 0d;
	Double ParAmount3 = 0d;
	Double PlusPaymentLimit = 0d;
	Double ParFactor = 0d;

	// Named constants for the step. The ones that matter below are nil (0), num_one (1),
	// Life1_column (1), Life2_column (0), Premium_Frequency_10 ("01"), Premium_Frequency_12
	// ("12"), single_life_str ("01"), AddMort (0.09) and Face_Amount_Breakpoint_Table_ID ("04").
	LargeNumber = AsHelper.ToDouble(999999999999);
	one = AsHelper.ToInt(1);
	num_one = AsHelper.ToDouble(1);
	nil = AsHelper.ToDouble(0);
	column_zero = AsHelper.ToInt(0);
	column_minus_one = AsHelper.ToInt(-1);
	num_minus_one = AsHelper.ToDouble(-1);
	checked_bool_str = Convert.ToString("CHECKED");
	unchecked_bool_str = Convert.ToString("UNCHECKED");
	TRUE = AsHelper.ToBool(true);
	FALSE = AsHelper.ToBool(false);
	LIFE1_STR = Convert.ToString("01");
	LIFE2_STR = Convert.ToString("00");
	Life1_column = AsHelper.ToInt(1);
	Life2_column = AsHelper.ToInt(0);
	NA_Constant = Convert.ToString("NA");
	pi = AsHelper.ToDouble(3.141592);
	two = AsHelper.ToInt(2);
	base_class_str = Convert.ToString("01");
	rtu_class_str = Convert.ToString("02");
	ins_male_str = Convert.ToString("01");
	ins_female_str = Convert.ToString("03");
	Premium_Frequency_10 = Convert.ToString("01");
	Premium_Frequency_12 = Convert.ToString("12");
	Premium_Frequency_99 = Convert.ToString("99");
	rpu_t10_str = Convert.ToString("T10");
	rpu_t10_rpb_str = Convert.ToString("T10RPB");
	rpu_t15_str = Convert.ToString("T15");
	rpu_t20_str = Convert.ToString("T20");
	rpu_t30_str = Convert.ToString("T30");
	premclass_preferred_str = Convert.ToString("01");
	premclass_prefplus_str = Convert.ToString("02");
	premclass_stdplus_str = Convert.ToString("03");
	single_life_str = Convert.ToString("01");
	lives_type_03_str = Convert.ToString("03");
	lives_type_02_str = Convert.ToString("02");
	lives_type_04_str = Convert.ToString("04");
	lives_type_00_str = Convert.ToString("00");
	DividendCoefficientt100 = AsHelper.ToInt(100);
	DividendCoefficientAbove100 = AsHelper.ToInt(85);
	DividendCoefficientFrom74To99 = AsHelper.ToInt(70);
	DividendCoefficientFrom55To73 = AsHelper.ToInt(70);
	DividendCoefficientFrom20To54 = AsHelper.ToInt(20);
	DividendCoefficientFrom11To19 = AsHelper.ToInt(55);
	DividendCoefficientFrom0To10 = AsHelper.ToInt(10);
	InterestCoefficientAbove55 = AsHelper.ToInt(60);
	InterestCoefficientFrom20To55 = AsHelper.ToInt(60);
	InterestCoefficientFrom0To20 = AsHelper.ToInt(70);
	MortalityCoefficientAbove85 = AsHelper.ToInt(70);
	MortalityCoefficientFrom60To85 = AsHelper.ToInt(25);
	MortalityCoefficientFrom25To60 = AsHelper.ToInt(17);
	NetPremiumCoefficientAbove85 = AsHelper.ToInt(18);
	NetPremiumCoefficientFrom60To85 = AsHelper.ToInt(16);
	NetPremiumCoefficientFrom25To60 = AsHelper.ToInt(9);
	AddInt = AsHelper.ToDouble(1.035);
	eight = AsHelper.ToInt(8);
	AddMort = AsHelper.ToDouble(0.09);
	ProductName = Convert.ToString("37");
	code1 = Convert.ToString("01");
	code2 = Convert.ToString("35");
	code3 = Convert.ToString("20");
	code4 = Convert.ToString("07");
	code5 = Convert.ToString("00");
	code6 = Convert.ToString("01");
	code7 = Convert.ToString("02");
	code8 = Convert.ToString("00");
	code9 = Convert.ToString("01");
	code10 = Convert.ToString("02");
	code11 = Convert.ToString("00");
	code12 = Convert.ToString("04");
	code13 = Convert.ToString("71");
	code14 = Convert.ToString("34");
	code15 = Convert.ToString("01");
	code16 = Convert.ToString("02");
	code17 = Convert.ToString("03");
	code18 = Convert.ToString("04");
	Face_Amount_Breakpoint_Table_ID = Convert.ToString("04");
	code19 = Convert.ToString("22");
	code20 = Convert.ToString("34");
	code21 = Convert.ToString("75");
	code22 = Convert.ToString("76");
	code23 = Convert.ToString("77");
	code24 = Convert.ToString("78");
	code25 = Convert.ToString("08");
	code26 = Convert.ToString("80");
	code27 = Convert.ToString("71");
	ten_dividend = AsHelper.ToDouble(100.0);
	ShortName_LimPay10 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY10");
	ShortName_LimPay15 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY15");
	ShortName_LimPay20 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY20");
	ShortName_Yrt100 = Convert.ToString("SELDEVEX_SSPPL_BASE_YRT100");
	ANCHOR = Convert.ToString("ANCHOR");
	ten_dividend = AsHelper.ToDouble(100.0);
	code28 = Convert.ToString("01");
	code29 = Convert.ToString("02");
	code30 = Convert.ToString("03");
	code31 = Convert.ToString("01");
	code32 = Convert.ToString("02");
	code33 = Convert.ToString("1618");

		// The product short name selects the block of table names and rates below. A name matching
		// neither block leaves them all empty or zero, including PlusPaymentLimit.
		ProductShortName = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
		// For this product PlusPaymentLimit stays 0, so plusPaymentAmountZ further down comes from
		// MinOf(0, constantForPlusPremiums).
		if (ProductShortName == "SELDEVEX_SSPPL")
		{
			CashValueTable = Convert.ToString("SELDEVEX_SSPPL_CV");
			MortalityTable = Convert.ToString("SELDEVEX_SSPPL_MORT_RATE");
			ProductCode = Convert.ToString("SSPPL");
			NcpiTable = Convert.ToString("SELDEVEX_SSPPL_NCPI_RATE");
			NcpiBlendedTable = Convert.ToString("SELDEVEX_WL_NCPI_BLENDED");
			NetPremiumRateTable = Convert.ToString("SELDEVEX_SSPPL_NPR_RATE");
			JointRatingTable = Convert.ToString("SELDEVEX_SSPPL_JOINT_RATING");
			SingleRatingTable = Convert.ToString("SELDEVEX_SSPPL_SINGLE_RATING");
			RpuTable = Convert.ToString("SELDEVEX_SSPPL_RPU");
			InterestRate = AsHelper.ToDouble(0.065);
			RateColumn = AsHelper.ToInt(4);
		}

		// Sets PlusPaymentLimit to 1000, the cap that plusPaymentAmountZ is taken against further
		// down.
		if (ProductShortName == "SELDEVEX_PAR")
		{
			CashValueTable = Convert.ToString("SELDEVEX_PAR_GCSV");
			MortalityTable = Convert.ToString("SELDEVEX_PAR_MORT");
			ProductCode = Convert.ToString("SPAR");
			NcpiTable = Convert.ToString("SELDEVEX_PAR_NCPI");
			NcpiBlendedTable = Convert.ToString("SELDEVEX_WL_NCPI_BLENDED");
			NetPremiumRateTable = Convert.ToString("SELDEVEX_SSPPL_NPR_RATE");
			JointRatingTable = Convert.ToString("SELDEVEX_PAR_JOINT_RATING");
			SingleRatingTable = Convert.ToString("SELDEVEX_PAR_SINGLE_RATING");
			RpuNspTable = Convert.ToString("SELDEVEX_PAR_RPU_NSP");
			RpuFactorTable = Convert.ToString("SELDEVEX_PAR_RPU_RF");
			ParRate1 = AsHelper.ToDouble(0.035);
			ParRate2 = AsHelper.ToDouble(0.0225);
			InterestRate = AsHelper.ToDouble(0.025);
			ParAmount1 = AsHelper.ToDouble(250);
			ParAmount2 = AsHelper.ToDouble(250);
			ParAmount3 = AsHelper.ToDouble(1000);
			PlusPaymentLimit = AsHelper.ToDouble(1000);
			RateColumn = AsHelper.ToInt(0);
			ParFactor = AsHelper.ToDouble(0.1);
		}

		// Local markers for this call only; the collection keys written at the end carry the bound
		// state to the next call.
		Boolean lowBoundFound = FALSE;
		Boolean highBoundFound = FALSE;
		// ex_proExaChecked is the coverage amount being tried in this iteration; the lower and
		// higher bounds record this value.
		Double ex_proExaChecked = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountKey"));
		Double ex_minCovAmtKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MinCovAmtKey"));
		Double ex_ba_SpPre = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "SpecifiedPremiumKey"));
		String ex_paymtFreqTemp = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey"));

		// The target premium is the first element of the annual or monthly total-premium array.
		// Any frequency other than "01" or "12" leaves it at 0.
		Double ex_TargetPrem = 0d;
		if (ex_paymtFreqTemp == Premium_Frequency_10)
		{
			List<Double?> ex_totalPremArr = new List<Double?>(AsHelper.ToInt(0));
			ex_totalPremArr.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
			ex_totalPremArr = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");
			ex_TargetPrem = AsHelper.ToDouble(AsHelper.ItemAtIndex(ex_totalPremArr, 0));
		}
		if (ex_paymtFreqTemp == Premium_Frequency_12)
		{
			List<Double?> ex_totalMonthlyPremArr = new List<Double?>(AsHelper.ToInt(0));
			ex_totalMonthlyPremArr.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
			ex_totalMonthlyPremArr = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey");
			ex_TargetPrem = AsHelper.ToDouble(AsHelper.ItemAtIndex(ex_totalMonthlyPremArr, 0));
		}

		// Both stay 0 when plus payments are rejected, so the trial result then reduces to target
		// minus specified premium.
		Double plusPaymentAmountX = nil;
		Double constantForPlusPremiums = 0d;
		// Starts false. It is set true by the final block of this method, which makes later calls
		// skip the plus-payment branch entirely.
		Boolean rejectplusPaymentFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "RejectPlusPaymentFlagKey"));
		if (rejectplusPaymentFlag == FALSE)
		{
			List<Double?> arr_plusPaymentArr = new List<Double?>(AsHelper.ToInt(0));
			arr_plusPaymentArr.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
			arr_plusPaymentArr = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PlusPaymentArrayKey");
			List<Int32?> arr_maxPlusPaymentTriggerArr = new List<Int32?>(AsHelper.ToInt(0));
			arr_maxPlusPaymentTriggerArr.AddRange(Enumerable.Repeat<Int32?>(0, AsHelper.ToInt(0)));
			arr_maxPlusPaymentTriggerArr = (List<Int32?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MaxPlusPaymentTriggerArrayKey");

			plusPaymentAmountX = AsHelper.ToDouble(AsHelper.ItemAtIndex(arr_plusPaymentArr, 0));
			Int32 maxPlusPaymentTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(arr_maxPlusPaymentTriggerArr, 0));

			// Entered when a plus payment is already requested or the trigger equals 1. With a
			// trigger of 1 the payment is replaced by the computed maximum, and with a trigger of
			// 0 it is capped by it.
			if (plusPaymentAmountX > nil || maxPlusPaymentTrigger == Life1_column)
			{
				Double valuePlusPayment = nil;
				// The first call where the result drops to zero or below sets this flag. After
				// that, the rate found here is read back from MaximumPlusPremiumRateKey instead of
				// being looked up again.
				Boolean BandCodeFound = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "BandCodeFoundKey"));
				if (BandCodeFound == FALSE)
				{
					String BaseGenderKey = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey"));
					String BaseTobaccoKey = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey"));
					String BaseLivesTypeKey = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
					Int32 BaseEffIssueAgeKey = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
					String BaseShortNameKey = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseShortNameKey"));
					Dictionary<String, Object> segRules = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, BaseShortNameKey);
					String COITypeFromMap = Convert.ToString(AsHelper.ItemAtIndex(segRules, "COITypeFromMap"));
					Dictionary<String, Object> LivesDataCollectionKey = (Dictionary<String, Object>)AsHelper.ItemAtIndex(SolveForDataCollection, "LivesDataCollectionKey");

					Boolean FlagLifeUninsurableKey = AsHelper.ToBool(AsHelper.ItemAtIndex(LivesDataCollectionKey, "FlagLifeUninsurableKey"));
					Double JointRatingPercent = 0d;
					// The rating percent takes exactly one of three paths: single life, joint with
					// both lives insurable, or joint with a life flagged uninsurable.
					if (BaseLivesTypeKey == single_life_str)
					{
						List<Double?> arr_RolePermTableRating = new List<Double?>(AsHelper.ToInt(0));
						arr_RolePermTableRating.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
						arr_RolePermTableRating = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "RolePermTableRating_ArrayKey");

						// The single-life rating is stored as a multiplier, so 1 is subtracted.
						// For example, 1.25 becomes 0.25, and that turns into the code "25"
						// further down.
						JointRatingPercent = AsHelper.ToDouble(AsHelper.ItemAtIndex(arr_RolePermTableRating, 0));
						JointRatingPercent -= num_one;
					}

					if (BaseLivesTypeKey != single_life_str && FlagLifeUninsurableKey == FALSE)
					{
						JointRatingPercent = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey"));
					}

					// The uninsurable case derives an effective joint rating from both lives'
					// ages, genders, tobacco bases and mortality ratings, plus the band and joint
					// factors.
					if (BaseLivesTypeKey != single_life_str && FlagLifeUninsurableKey == TRUE)
					{
						DateTime? planEffectiveDateKey = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(SolveForDataCollection, "IllustrationEffectiveDateKey"));
						Int32 Life1_AgeKey = AsHelper.ToInt(AsHelper.ItemAtIndex(LivesDataCollectionKey, "Life1_AgeKey"));
						Life1_AgeKey = AsHelper.ToInt(AsHelper.ItemAtIndex(LivesDataCollectionKey, "Life1_AgeKey"));

						Int32 Life2_AgeKey = AsHelper.ToInt(AsHelper.ItemAtIndex(LivesDataCollectionKey, "Life2_AgeKey"));
						String Life1_GenderKey = Convert.ToString(AsHelper.ItemAtIndex(LivesDataCollectionKey, "Life1_GenderKey"));
						String Life2_GenderKey = Convert.ToString(AsHelper.ItemAtIndex(LivesDataCollectionKey, "Life2_GenderKey"));
						String Life1_TobaccoPremiumBasisKey = Convert.ToString(AsHelper.ItemAtIndex(LivesDataCollectionKey, "Life1_TobaccoPremiumBasisKey"));
						String Life2_TobaccoPremiumBasisKey = Convert.ToString(AsHelper.ItemAtIndex(LivesDataCollectionKey, "Life2_TobaccoPremiumBasisKey"));
						Double Life1_MortalityRatingKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(LivesDataCollectionKey, "Life1_MortalityRatingKey"));
						Double Life2_MortalityRatingKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(LivesDataCollectionKey, "Life2_MortalityRatingKey"));
						String BandCodeKey = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BandKey"));
						Double JointMortFactorKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(LivesDataCollectionKey, "JointMortFactorKey"));
						List<Double?> JointRatingFactorArrayKey = new List<Double?>(AsHelper.ToInt(0));
						JointRatingFactorArrayKey.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
						JointRatingFactorArrayKey = (List<Double?>)AsHelper.ItemAtIndex(LivesDataCollectionKey, "JointRatingFactorArrayKey");
						JointRatingPercent = Function_WLIllustrationMinicalcEffMortalityRating.Execute(illusCtx, planEffectiveDateKey, Life1_AgeKey, Life2_AgeKey, Life1_GenderKey, Life2_GenderKey, Life1_TobaccoPremiumBasisKey, Life2_TobaccoPremiumBasisKey, BaseLivesTypeKey, BaseShortNameKey, Life1_MortalityRatingKey, Life2_MortalityRatingKey, BandCodeKey, BaseEffIssueAgeKey, JointMortFactorKey, JointRatingFactorArrayKey);
					}

					// Converts the rating percent to a whole-number code for the Mortality
					// criterion. For example, 0.5 times 100 gives "50".
					String factorCodeStr = AsHelper.ToText(AsHelper.ToInteger(JointRatingPercent * 100d));
					DateTime? planEffectiveDateKey2 = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(SolveForDataCollection, "IllustrationEffectiveDateKey"));
					String shortName = Convert.ToString("SELDEVEX_PAR_PLUS");
					// The illustration effective date serves as both dates of the request. A
					// missing date throws on .Value. The using block disposes the request once the
					// rate has been read.
					using (RateRequest req = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(shortName, planEffectiveDateKey2.Value, planEffectiveDateKey2.Value))
					{
						req.RateCriteria.SetCriteriaFromMapping("Gender", BaseGenderKey);
						req.RateCriteria.SetCriteriaFromMapping("Tobacco", BaseTobaccoKey);
						req.RateCriteria.SetCriteriaFromMapping("LivesType", BaseLivesTypeKey);
						req.RateCriteria.SetCriteriaFromMapping("COIType", COITypeFromMap);
						req.RateCriteria.SetCriteriaFromMapping("Mortality", factorCodeStr);
						req.RateCriteria.SetCriteriaFromMapping("IssueAge", BaseEffIssueAgeKey);
						valuePlusPayment = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(req);
					}
					// Cached so that calls after BandCodeFoundKey turns true reuse this rate
					// without a new lookup.
					AsHelper.CollectionSetValue(SolveForDataCollection, "MaximumPlusPremiumRateKey", valuePlusPayment);
				}

				if (BandCodeFound == TRUE)
				{
					valuePlusPayment = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MaximumPlusPremiumRateKey"));
				}

				Double currentTrialAmount = ex_proExaChecked;
				// The rate is applied per thousand of coverage and rounded to whole units. For
				// example, 500000 × 0.001 × 12.5 = 6250.
				constantForPlusPremiums = AsHelper.ToDouble(AsHelper.Round(currentTrialAmount * 0.001 * valuePlusPayment, 0));
				if (ex_paymtFreqTemp == Premium_Frequency_12)
				{
					// For monthly frequency the annual figure is scaled by AddMort (0.09) and
					// rounded to 2 decimals. For example, 6250 × 0.09 = 562.5.
					constantForPlusPremiums = AsHelper.ToDouble(AsHelper.Round(constantForPlusPremiums * AddMort, 2));
				}
				// Life1_column and Life2_column are reused here as the trigger values 1 and 0. Any
				// other trigger keeps the requested plus payment unchanged.
				if (maxPlusPaymentTrigger == Life1_column)
				{
					plusPaymentAmountX = constantForPlusPremiums;
				}
				if (maxPlusPaymentTrigger == Life2_column)
				{
					plusPaymentAmountX = AsHelper.MinOf(plusPaymentAmountX, constantForPlusPremiums);
				}
			}
		}

		// plusPaymentAmountZ is compared with targetPremDiff in the exit and reject tests below.
		Double plusPaymentAmountZ = AsHelper.MinOf(PlusPaymentLimit, constantForPlusPremiums);
		Double targetPremDiff = ex_ba_SpPre - ex_TargetPrem;
		// A result ≤ 0 means the specified premium covers target plus plus payment. For example,
		// 5000 + 562.5 − 6000 = −437.5 counts as a lower bound.
		Double trialResult = ex_TargetPrem + plusPaymentAmountX - ex_ba_SpPre;

		List<Double?> trialResultArray = new List<Double?>(AsHelper.ToInt(0));
		trialResultArray.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
		// Every trial result is appended to the history, whatever its sign. Add changes the list
		// stored in the collection, and writing it back keeps the key pointing at that list.
		trialResultArray = (List<Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialResultArrayKey");
		trialResultArray.Add(trialResult);
		AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", trialResultArray);

		Double trialAmountLowerBound = 0d;
		Double trialResultLowerBound = 0d;
		Double trialAmountHigherBound = 0d;
		Double trialResultHigherBound = 0d;
		Double maximumCoverage = 0d;

		// Sets flags for corridor search
		if (trialResult <= nil)
		{
			// A non-positive result marks this trial amount as a lower bound.
			trialAmountLowerBound = ex_proExaChecked;
			trialResultLowerBound = trialResult;
			lowBoundFound = TRUE;
			// The first lower bound sets this flag, which freezes the plus-payment rate and lets
			// positive results count as higher bounds from then on.
			Boolean BandCodeFound = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "BandCodeFoundKey"));
			if (BandCodeFound == FALSE)
			{
				AsHelper.CollectionSetValue(SolveForDataCollection, "BandCodeFoundKey", TRUE);
			}

			maximumCoverage = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MaxCovAmtKey"));
			// Reaching the maximum coverage with a non-positive result ends the solve, because a
			// larger amount cannot be tried.
			if (ex_proExaChecked >= maximumCoverage)
			{
				AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", TRUE);
			}
		}

		if (trialResult > nil)
		{
			// Before any lower bound exists, positive results are not recorded as higher bounds,
			// since BandCodeFoundKey is still false.
			Boolean BandCodeFound = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "BandCodeFoundKey"));
			if (BandCodeFound == TRUE)
			{
				trialAmountHigherBound = ex_proExaChecked;
				trialResultHigherBound = trialResult;
				highBoundFound = TRUE;
			}

			// Stops at or below the minimum coverage when no plus payment applies or the premium
			// gap already covers plusPaymentAmountZ. The opposite plus-payment case is handled by
			// the final block instead.
			if (ex_proExaChecked <= ex_minCovAmtKey && (plusPaymentAmountX == nil || targetPremDiff >= plusPaymentAmountZ))
			{
				AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", TRUE);
			}
		}

		// Appends the bound pair and marks the last trial as low. The caller can pair these with
		// the higher-bound arrays to narrow the search.
		if (lowBoundFound == TRUE)
		{
			List<Double?> lowerBoundTrialAmountArray = new List<Double?>(AsHelper.ToInt(0));
			lowerBoundTrialAmountArray.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
			lowerBoundTrialAmountArray = (List<Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialAmountArrayKey");
			lowerBoundTrialAmountArray.Add(trialAmountLowerBound);
			AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", lowerBoundTrialAmountArray);
			List<Double?> lowerBoundTrialResultArray = new List<Double?>(AsHelper.ToInt(0));
			lowerBoundTrialResultArray.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
			lowerBoundTrialResultArray = (List<Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialResultArrayKey");
			lowerBoundTrialResultArray.Add(trialResultLowerBound);
			AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialResultArrayKey", lowerBoundTrialResultArray);
			AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", TRUE);
			AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", FALSE);
		}

		// Appends the higher-bound pair and flips the last-trial flags. Only one of the two blocks
		// can run per call, because the result signs exclude each other.
		if (highBoundFound == TRUE)
		{
			List<Double?> higherBoundTrialAmountArray = new List<Double?>(AsHelper.ToInt(0));
			higherBoundTrialAmountArray.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
			higherBoundTrialAmountArray = (List<Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");
			higherBoundTrialAmountArray.Add(trialAmountHigherBound);
			AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", higherBoundTrialAmountArray);
			List<Double?> higherBoundTrialResultArray = new List<Double?>(AsHelper.ToInt(0));
			higherBoundTrialResultArray.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
			higherBoundTrialResultArray = (List<Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialResultArrayKey");
			higherBoundTrialResultArray.Add(trialResultHigherBound);
			AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialResultArrayKey", higherBoundTrialResultArray);
			AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", FALSE);
			AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", TRUE);
		}

		// At or below the minimum coverage with a plus payment larger than the premium gap allows,
		// the solve is restarted without plus payments. This block runs after the bound updates,
		// so it also clears the bounds recorded in this same call.
		if (ex_proExaChecked <= ex_minCovAmtKey && plusPaymentAmountX > nil && targetPremDiff < plusPaymentAmountZ)
		{
			maximumCoverage = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "MaxCovAmtKey"));
			String bandCodeStr = Function_WLIllustrationGetBand.Execute(illusCtx, Face_Amount_Breakpoint_Table_ID, maximumCoverage);
			// Moves to the next band by adding 1 to the numeric band and prefixing "0". For
			// example, band "03" becomes "04", while band 9 gives "010".
			String bandCodeStr2 = "0" + AsHelper.ToText(AsHelper.ToInteger(bandCodeStr) + 1);
			AsHelper.CollectionSetValue(SolveForDataCollection, "SolveBandCodeKey", bandCodeStr2);

			// Replaces all four bound arrays with new empty lists so the restarted search keeps no
			// bounds from earlier trials.
			List<Double?> lowerBoundTrialAmountArray = new List<Double?>(AsHelper.ToInt(0));
			lowerBoundTrialAmountArray.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
			List<Double?> lowerBoundTrialResultArray = new List<Double?>(AsHelper.ToInt(0));
			lowerBoundTrialResultArray.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
			List<Double?> higherBoundTrialAmountArray = new List<Double?>(AsHelper.ToInt(0));
			higherBoundTrialAmountArray.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
			List<Double?> higherBoundTrialResultArray = new List<Double?>(AsHelper.ToInt(0));
			higherBoundTrialResultArray.AddRange(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", lowerBoundTrialAmountArray);
			AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialResultArrayKey", lowerBoundTrialResultArray);
			AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", higherBoundTrialAmountArray);
			AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialResultArrayKey", higherBoundTrialResultArray);
			// Once this is true, later calls skip the plus-payment branch, so plusPaymentAmountX
			// and constantForPlusPremiums stay 0.
			AsHelper.CollectionSetValue(SolveForDataCollection, "RejectPlusPaymentFlagKey", TRUE);
		}

		// Returns the same dictionary that was passed in; callers that keep their own reference
		// already see the changes.
		return SolveForDataCollection;
		}
	}
}
