/*
 * Records one illustration year's end-of-year values. Scalars are read from the scenario data
 * dictionary, appended to running per-year lists in the output dictionary, and each list is
 * written back under its key. The stop option, lapse flag and solve-for-target trigger decide
 * which groups are appended, and first-year scalars are stored only when the year is 1. For a
 * Blended, non-lapsed scenario it also pads segment COI, benefit and flat-extra lists with a zero,
 * overwrites that slot per segment, and records base-segment face amounts. Those segment writes
 * assume slot IllustrationYear minus one is the entry just appended.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	/// <summary>
	/// Holds no state besides the shared AsHelper instance. All work happens in Execute, which adds
	/// entries to the dictionaries it is handed rather than building new ones, and returns the
	/// output dictionary it was given.
	/// </summary>
	public static class Function_ULIllustrationCalcEOYValues
	{
		/// <summary>
		/// Resolved once, on first use of the class, from the Ninject kernel with no constructor
		/// parameters, and shared by every call to Execute. Every conversion, keyed lookup, list
		/// read and write in this method goes through it. If resolution throws, the static
		/// initializer fails and the class cannot be used at all: any access then raises a
		/// TypeInitializationException instead of running the method.
		/// </summary>
		private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel(), new Ninject.Parameters.IParameter[0]);
		/// <summary>
		/// Takes the current year's scalar values in ScenarioDataCollection and the running
		/// per-year output in OutputArraysCollection, and returns that same OutputArraysCollection
		/// after adding this year's entries. Most output keys hold lists with one entry per year,
		/// but the first-year snapshot keys hold single nullable doubles. A reader must know which
		/// shape a key holds before casting it.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection, System.Collections.Generic.Dictionary<string, object> OutputArraysCollection)
		{
			// The block below fixes the code values that scenario strings are compared against.
			// String codes are matched with ordinal string equality, so a scenario value of "1"
			// does not match "01". Several names share one text (Fixed_Amount, Primary_Insured,
			// Base_Policy and UERR are all "01"), so a comparison depends on the text and not on
			// which name is used.
			double __cons_High_Double_Value = 0.0;
			// 999999999999 is below 2^53, so the long converts to a double exactly, with no
			// rounding.
			__cons_High_Double_Value = AsHelper.ToDouble((object)(999999999999L));
			int __cons_First_Scenario_Number = 0;
			// Compared with IllustrationYear further down. A year equal to this value triggers the
			// first-year snapshot of deposit limits and planned deposits; every other year skips
			// it.
			__cons_First_Scenario_Number = AsHelper.ToInt((((int)1)));
			double __cons_Add_One = 0.0;
			__cons_Add_One = AsHelper.ToDouble((object)((((double)1))));
			double __cons_Zero = 0.0;
			// This zero is appended as the provisional entry for each segment COI, benefit and
			// flat-extra list. Segments that qualify overwrite it by index later in the same call,
			// and lists for segments that do not qualify keep it for the year.
			__cons_Zero = AsHelper.ToDouble((object)((((double)0))));
			int __cons_Zero_Int = 0;
			// Serves as a list index and as a starting count. It is position 0 for the first
			// monthly planned deposit and for a segment's first owner, and it is the initial count
			// of qualifying base segments.
			__cons_Zero_Int = AsHelper.ToInt((((int)0)));
			int __cons_Minus_One_Int = 0;
			__cons_Minus_One_Int = AsHelper.ToInt(-1);
			double __cons_Minus_One = 0.0;
			// Negative one is kept both as a double and as an int because AsHelper converts to
			// each type separately; a comparison against an int field needs the int form.
			__cons_Minus_One = AsHelper.ToDouble((object)(-1d));
			string __cons_CHECKED = string.Empty;
			__cons_CHECKED = System.Convert.ToString((((string)"CHECKED")));
			string __cons_UNCHECKED = string.Empty;
			__cons_UNCHECKED = System.Convert.ToString((((string)"UNCHECKED")));
			bool __cons_True = false;
			__cons_True = AsHelper.ToBool((object)true);
			bool __cons_False = false;
			__cons_False = AsHelper.ToBool((object)false);
			string __cons_MEC_Status_Init = string.Empty;
			// The status codes here are plain two-character strings, and they are compared only as
			// strings. A numeric zero from the scenario data would not equal Non_MEC_Status.
			__cons_MEC_Status_Init = System.Convert.ToString((((string)"01")));
			string __cons_Non_MEC_Status = string.Empty;
			__cons_Non_MEC_Status = System.Convert.ToString((((string)"00")));
			int __cons_True_Int = 0;
			__cons_True_Int = AsHelper.ToInt((((int)1)));
			int __cons_False_Int = 0;
			__cons_False_Int = AsHelper.ToInt((((int)0)));
			string __cons_NA = string.Empty;
			__cons_NA = System.Convert.ToString((((string)"NA")));
			double __cons_Pi = 0.0;
			__cons_Pi = AsHelper.ToDouble((object)(((3.141592))));
			int __cons_Processing_Index_Stage_2 = 0;
			__cons_Processing_Index_Stage_2 = AsHelper.ToInt((((int)2)));
			string __cons_SPDB = string.Empty;
			// SPDB and MPDB both hold "01", and SPEDB and MPEDB both hold "02". Any test against
			// one name of such a pair matches the same scenario values as the other.
			__cons_SPDB = System.Convert.ToString((((string)"01")));
			string __cons_SPEDB = string.Empty;
			__cons_SPEDB = System.Convert.ToString((((string)"02")));
			string __cons_MPDB = string.Empty;
			__cons_MPDB = System.Convert.ToString((((string)"01")));
			string __cons_MPEDB = string.Empty;
			__cons_MPEDB = System.Convert.ToString((((string)"02")));
			string __cons_Fixed_Amount = string.Empty;
			// This is the stop option code for the deposit-only block. Its text is shared with
			// other codes, so only the comparison with IllustrationStopOption gives it this role
			// here.
			__cons_Fixed_Amount = System.Convert.ToString((((string)"01")));
			string __cons_Blended = string.Empty;
			// This is the stop option code for the two blended blocks. Its text differs from
			// Fixed_Amount, so on a single call the deposit-only block and the blended blocks
			// never both run.
			__cons_Blended = System.Convert.ToString((((string)"03")));
			string __cons_Basic_Mortality_Based = string.Empty;
			__cons_Basic_Mortality_Based = System.Convert.ToString((((string)"01")));
			string __cons_Under_Age_Ninety_Nine = string.Empty;
			// Compared with the deposit modality read from the input arrays. When the two are
			// equal, the first-year effective deposit limits are built from the monthly limits
			// times 12 instead of the yearly limits.
			__cons_Under_Age_Ninety_Nine = System.Convert.ToString((((string)"12")));
			string __cons_TEN_YEAR_TERM_BASED_CATEGORY = string.Empty;
			__cons_TEN_YEAR_TERM_BASED_CATEGORY = System.Convert.ToString((((string)"T10")));
			string __cons_TEN_YEAR_TERM_RPB_BASED_CATEGORY = string.Empty;
			__cons_TEN_YEAR_TERM_RPB_BASED_CATEGORY = System.Convert.ToString((((string)"T10RPB")));
			string __cons_FIFTEEN_YEAR_TERM_BASED_CATEGORY = string.Empty;
			__cons_FIFTEEN_YEAR_TERM_BASED_CATEGORY = System.Convert.ToString((((string)"T15")));
			string __cons_TWENTY_YEAR_TERM_BASED_CATEGORY = string.Empty;
			__cons_TWENTY_YEAR_TERM_BASED_CATEGORY = System.Convert.ToString((((string)"T20")));
			string __cons_THIRTY_YEAR_TERM_BASED_CATEGORY = string.Empty;
			__cons_THIRTY_YEAR_TERM_BASED_CATEGORY = System.Convert.ToString((((string)"T30")));
			string __cons_Base_Coverage = string.Empty;
			__cons_Base_Coverage = System.Convert.ToString((((string)"01")));
			string __cons_Term_Coverage_Change = string.Empty;
			__cons_Term_Coverage_Change = System.Convert.ToString((((string)"02")));
			string __cons_Term_On_Base_Coverage_Change = string.Empty;
			__cons_Term_On_Base_Coverage_Change = System.Convert.ToString((((string)"03")));
			string __cons_Continued = string.Empty;
			__cons_Continued = System.Convert.ToString((((string)"01")));
			string __cons_Ceased = string.Empty;
			__cons_Ceased = System.Convert.ToString((((string)"03")));
			string __cons_Change_Pending = string.Empty;
			__cons_Change_Pending = System.Convert.ToString((((string)"02")));
			string __cons_Base_Full = string.Empty;
			__cons_Base_Full = System.Convert.ToString((((string)"04")));
			string __cons_A = string.Empty;
			__cons_A = System.Convert.ToString((((string)"37")));
			string __cons_Schedule = string.Empty;
			__cons_Schedule = System.Convert.ToString((((string)"01")));
			string __cons_Annual_Premium_Limit_Increase = string.Empty;
			__cons_Annual_Premium_Limit_Increase = System.Convert.ToString((((string)"35")));
			string __cons_Age_Event = string.Empty;
			__cons_Age_Event = System.Convert.ToString((((string)"20")));
			string __cons_D = string.Empty;
			__cons_D = System.Convert.ToString((((string)"07")));
			string __cons_Normal = string.Empty;
			__cons_Normal = System.Convert.ToString((((string)"00")));
			string __cons_System = string.Empty;
			__cons_System = System.Convert.ToString((((string)"01")));
			string __cons_Manual = string.Empty;
			__cons_Manual = System.Convert.ToString((((string)"02")));
			string __cons_Primary_Insured = string.Empty;
			__cons_Primary_Insured = System.Convert.ToString((((string)"01")));
			string __cons_Secondary_Insured = string.Empty;
			__cons_Secondary_Insured = System.Convert.ToString((((string)"02")));
			string __cons_No_Insured = string.Empty;
			__cons_No_Insured = System.Convert.ToString((((string)"00")));
			string __cons_Simple_Life = string.Empty;
			__cons_Simple_Life = System.Convert.ToString((((string)"11")));
			string __cons_Scheduled_Premium_Life = string.Empty;
			__cons_Scheduled_Premium_Life = System.Convert.ToString((((string)"10")));
			string __cons_Term_Rider_Case = string.Empty;
			__cons_Term_Rider_Case = System.Convert.ToString((((string)"79")));
			string __cons_Base_Policy = string.Empty;
			__cons_Base_Policy = System.Convert.ToString((((string)"01")));
			string __cons_Life_Paid_Up_Additions = string.Empty;
			__cons_Life_Paid_Up_Additions = System.Convert.ToString((((string)"04")));
			string __cons_Guaranteed_Issue_Term_Rider = string.Empty;
			__cons_Guaranteed_Issue_Term_Rider = System.Convert.ToString((((string)"71")));
			string __cons_Return_Of_Premium = string.Empty;
			__cons_Return_Of_Premium = System.Convert.ToString((((string)"34")));
			string __cons_UERR = string.Empty;
			__cons_UERR = System.Convert.ToString((((string)"01")));
			string __cons_FERR = string.Empty;
			__cons_FERR = System.Convert.ToString((((string)"02")));
			string __cons_SERR = string.Empty;
			__cons_SERR = System.Convert.ToString((((string)"03")));
			string __cons_Solve_ERR = string.Empty;
			__cons_Solve_ERR = System.Convert.ToString((((string)"04")));
			string __cons_Target = string.Empty;
			__cons_Target = System.Convert.ToString((((string)"01")));
			string __cons_Test = string.Empty;
			__cons_Test = System.Convert.ToString((((string)"02")));
			string __cons_CVAT_Defensive_Demand_Test_Flat = string.Empty;
			// Defensive demand codes are not unique. "700" and "701" each appear under two names
			// with swapped roles, so a test on either name matches both meanings.
			__cons_CVAT_Defensive_Demand_Test_Flat = System.Convert.ToString((((string)"34")));
			string __cons_AppliedFor_Defensive_Demand = string.Empty;
			__cons_AppliedFor_Defensive_Demand = System.Convert.ToString((((string)"300")));
			string __cons_Return_Of_Premium_Applied_For_Defensive_Demand = string.Empty;
			__cons_Return_Of_Premium_Applied_For_Defensive_Demand = System.Convert.ToString((((string)"341")));
			string __cons_Term_Applied_For_Defensive_Demand = string.Empty;
			__cons_Term_Applied_For_Defensive_Demand = System.Convert.ToString((((string)"301")));
			string __cons_Return_Of_Premium_Issued_Defensive_Demand = string.Empty;
			__cons_Return_Of_Premium_Issued_Defensive_Demand = System.Convert.ToString((((string)"340")));
			string __cons_Paid_Up_Additions_Applied_For_Defensive_Demand = string.Empty;
			__cons_Paid_Up_Additions_Applied_For_Defensive_Demand = System.Convert.ToString((((string)"701")));
			string __cons_Paid_Up_Additions_Issued_Defensive_Demand = string.Empty;
			__cons_Paid_Up_Additions_Issued_Defensive_Demand = System.Convert.ToString((((string)"700")));
			string __cons_WL_Applied_For_Defensive_Demand = string.Empty;
			__cons_WL_Applied_For_Defensive_Demand = System.Convert.ToString((((string)"3401")));
			string __cons_ULG_Applied_For_Defensive_Demand = string.Empty;
			__cons_ULG_Applied_For_Defensive_Demand = System.Convert.ToString((((string)"3402")));
			string __cons_ULSP_Applied_For_Defensive_Demand = string.Empty;
			__cons_ULSP_Applied_For_Defensive_Demand = System.Convert.ToString((((string)"3403")));
			string __cons_Accidental_Death_Benefit_Rider_Applied_For_Defensive_Demand = string.Empty;
			__cons_Accidental_Death_Benefit_Rider_Applied_For_Defensive_Demand = System.Convert.ToString((((string)"131")));
			string __cons_Spouse_Term_Rider_Applied_For_Defensive_Demand = string.Empty;
			__cons_Spouse_Term_Rider_Applied_For_Defensive_Demand = System.Convert.ToString((((string)"137")));
			string __cons_Paid_Up_Insurance_Rider_Applied_For_Defensive_Demand = string.Empty;
			__cons_Paid_Up_Insurance_Rider_Applied_For_Defensive_Demand = System.Convert.ToString((((string)"520")));
			string __cons_Provider_Waiver_Of_Premium_Rider_Applied_For_Defensive_Demand = string.Empty;
			__cons_Provider_Waiver_Of_Premium_Rider_Applied_For_Defensive_Demand = System.Convert.ToString((((string)"530")));
			string __cons_Paid_Up_Additions_Defensive_Demand = string.Empty;
			__cons_Paid_Up_Additions_Defensive_Demand = System.Convert.ToString((((string)"700")));
			string __cons_Term_Defensive_Demand = string.Empty;
			__cons_Term_Defensive_Demand = System.Convert.ToString((((string)"701")));
			string __cons_Corridor_Percent_GPT_7Pay_Annual = string.Empty;
			__cons_Corridor_Percent_GPT_7Pay_Annual = System.Convert.ToString((((string)"01")));
			string __cons_Corridor_Percent_NSP_Annual = string.Empty;
			__cons_Corridor_Percent_NSP_Annual = System.Convert.ToString((((string)"02")));
			string __cons_NSP_Monthly_Annual = string.Empty;
			__cons_NSP_Monthly_Annual = System.Convert.ToString((((string)"01")));
			string __cons_NSP_Quarterly_Annual = string.Empty;
			__cons_NSP_Quarterly_Annual = System.Convert.ToString((((string)"02")));
			string __cons_NSP_Semi_Annual = string.Empty;
			__cons_NSP_Semi_Annual = System.Convert.ToString((((string)"03")));
			string __cons_Annual_Mode = string.Empty;
			__cons_Annual_Mode = System.Convert.ToString((((string)"01")));
			string __cons_Monthly_Mode = string.Empty;
			__cons_Monthly_Mode = System.Convert.ToString((((string)"02")));
			string __cons_Solve_Option_One = string.Empty;
			__cons_Solve_Option_One = System.Convert.ToString((((string)"01")));
			string __cons_Solve_Option_Two = string.Empty;
			__cons_Solve_Option_Two = System.Convert.ToString((((string)"02")));
			string __cons_Solve_Option_Three = string.Empty;
			__cons_Solve_Option_Three = System.Convert.ToString((((string)"03")));
			string __cons_Solve_Option_Four = string.Empty;
			__cons_Solve_Option_Four = System.Convert.ToString((((string)"04")));
			string __cons_Solve_Option_Five = string.Empty;
			__cons_Solve_Option_Five = System.Convert.ToString((((string)"05")));
			string __cons_Legal_Limit_Based = string.Empty;
			__cons_Legal_Limit_Based = System.Convert.ToString((((string)"01")));
			string __cons_Recapture_Deposit = string.Empty;
			__cons_Recapture_Deposit = System.Convert.ToString((((string)"02")));
			string __cons_Continued_DBO_Option_A = string.Empty;
			__cons_Continued_DBO_Option_A = System.Convert.ToString((((string)"03")));
			string __cons_Negative_CSV = string.Empty;
			// Compared with a segment's product code, not with a stop option. Qualifying segments
			// of this type are counted in visiting order and routed to the primary or secondary
			// base keys.
			__cons_Negative_CSV = System.Convert.ToString((((string)"04")));
			string __cons_Decrease = string.Empty;
			// Decrease and Level are also compared with segment product codes. Level routes a
			// segment's COI to the ADB keys and Decrease to the CTB keys, and neither writes
			// benefit or flat-extra values.
			__cons_Decrease = System.Convert.ToString((((string)"22")));
			string __cons_Level = string.Empty;
			__cons_Level = System.Convert.ToString((((string)"34")));
			string __cons_First_Guideline_Single_Premium_Test = string.Empty;
			// These four guideline codes are segment product codes. First, Third and Fourth route
			// COI to the GIB, OWB and BVPB keys whatever the owner is, while Second routes to the
			// primary or secondary TDW keys by owner position.
			__cons_First_Guideline_Single_Premium_Test = System.Convert.ToString((((string)"75")));
			string __cons_Second_Guideline_Single_Premium_Test = string.Empty;
			__cons_Second_Guideline_Single_Premium_Test = System.Convert.ToString((((string)"76")));
			string __cons_Third_Guideline_Single_Premium_Test = string.Empty;
			__cons_Third_Guideline_Single_Premium_Test = System.Convert.ToString((((string)"77")));
			string __cons_Fourth_Guideline_Single_Premium_Test = string.Empty;
			__cons_Fourth_Guideline_Single_Premium_Test = System.Convert.ToString((((string)"78")));
			string __cons_Life_insured1 = string.Empty;
			// Life_insured1 and Mortality_Basis_Reserves are the term segment types that, besides
			// COI, also record benefit and flat-extra values. Their benefit comes from the
			// segment's own amount rather than from the scenario data.
			__cons_Life_insured1 = System.Convert.ToString((((string)"08")));
			string __cons_Mortality_Basis_Reserves = string.Empty;
			__cons_Mortality_Basis_Reserves = System.Convert.ToString((((string)"80")));
			string __cons_Level_Term_Insurance = string.Empty;
			__cons_Level_Term_Insurance = System.Convert.ToString((((string)"01")));
			string __cons_Adjustable_Level_Premium_Term_Insurance = string.Empty;
			__cons_Adjustable_Level_Premium_Term_Insurance = System.Convert.ToString((((string)"02")));
			int __cons_Days_Limit_Num = 0;
			// Plain integer values converted through AsHelper like the rest, so every named value
			// in this block goes through the same conversion path.
			__cons_Days_Limit_Num = AsHelper.ToInt(3);
			int __cons_First_Year_Number = 0;
			__cons_First_Year_Number = AsHelper.ToInt(1);
			int __cons_Second_Year_Number = 0;
			__cons_Second_Year_Number = AsHelper.ToInt(2);
			string IllustrationStopOption = string.Empty;
			// Convert.ToString turns a null object into an empty string. A missing stop option
			// therefore matches neither Fixed_Amount nor Blended, and all three stop-option blocks
			// are skipped. Only the first-year snapshot can still run.
			IllustrationStopOption = System.Convert.ToString((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationStopOptionKey"));
			bool LapseFlag = false;
			// True marks the scenario as lapsed. A lapsed Blended scenario skips the large yearly
			// block below. It reaches the smaller blended block only when SolveForTargetTrigger
			// equals True_Int.
			LapseFlag = AsHelper.ToBool((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "LapseFlagKey"));
			System.Collections.Generic.Dictionary<string, object> InputArraysCollection = null;
			// The input arrays are a dictionary nested inside the scenario data. The solve trigger
			// and the deposit modality are read from it rather than from ScenarioDataCollection
			// itself, so both need this entry to be present.
			InputArraysCollection = ((System.Collections.Generic.Dictionary<string, object>)(object)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey"));
			int SolveForTargetTrigger = 0;
			// Compared only with True_Int, which is 1. Any other value, including 0 or a value the
			// helper converts from a missing entry, counts as not triggered.
			SolveForTargetTrigger = AsHelper.ToInt((object)AsHelper.ItemAtIndex(InputArraysCollection, "SolveForTargetTriggerKey"));
			int IllustrationYear = 0;
			// This is the year being closed, counting from 1. It selects the first-year snapshot
			// and, in the segment section, the list slot IllustrationYear minus one that segment
			// values overwrite. For example, year 4 writes index 3.
			IllustrationYear = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
			// Fixed-amount path. Only the solve deposit limits and the planned deposit are
			// recorded for the year, whatever LapseFlag and the solve trigger say.
			if (IllustrationStopOption == __cons_Fixed_Amount)
			{
				double _local_YearlyMaxDepositLcl = 0.0;
				// Each group below follows the same steps. It reads one scalar from the scenario
				// data, converts it to double, appends it to the list stored under the matching
				// output key, and writes that list back.
				_local_YearlyMaxDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMaxDepositKey"));
				System.Collections.Generic.List<System.Nullable<double>> solveYearlyMaxDeposits = new System.Collections.Generic.List<System.Nullable<double>>();
				// The empty list built here and padded with zero items is replaced by the stored
				// list two statements later. The append therefore lands on the existing per-year
				// history under the key, not on a fresh list, and that key must already hold a
				// list of nullable doubles.
				solveYearlyMaxDeposits = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				solveYearlyMaxDeposits.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				solveYearlyMaxDeposits = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveYearlyMaxDepositsArrayKey");
				// Appending grows the history by exactly one entry per call. A list that held 5
				// entries before this year holds 6 afterwards, and the new value sits at index 5.
				solveYearlyMaxDeposits.Add((System.Nullable<double>)(System.Nullable<double>)(_local_YearlyMaxDepositLcl));
                // Writing the list back under the same key leaves the output entry holding the
                // extended list, whatever the lookup handed back.
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveYearlyMaxDepositsArrayKey", solveYearlyMaxDeposits);
				double _local_MonthlyMaxDepositLcl = 0.0;
				// Monthly and yearly limits are kept in separate lists with one entry each per
				// year. Nothing in this block converts one into the other.
				_local_MonthlyMaxDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthlyMaxDepositKey"));
				System.Collections.Generic.List<System.Nullable<double>> solveMonthlyMaxDeposits = new System.Collections.Generic.List<System.Nullable<double>>();
				solveMonthlyMaxDeposits = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				solveMonthlyMaxDeposits.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				solveMonthlyMaxDeposits = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveMonthlyMaxDepositsArrayKey");
				solveMonthlyMaxDeposits.Add((System.Nullable<double>)(System.Nullable<double>)(_local_MonthlyMaxDepositLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveMonthlyMaxDepositsArrayKey", solveMonthlyMaxDeposits);
				double _local_YearlyMinDepositLcl = 0.0;
				// Minimum deposits use the same append pattern under their own solve keys, so the
				// four limit lists grow together by one entry each.
				_local_YearlyMinDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMinDepositKey"));
				System.Collections.Generic.List<System.Nullable<double>> solveYearlyMinDeposits = new System.Collections.Generic.List<System.Nullable<double>>();
				solveYearlyMinDeposits = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				solveYearlyMinDeposits.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				solveYearlyMinDeposits = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveYearlyMinDepositsArrayKey");
				solveYearlyMinDeposits.Add((System.Nullable<double>)(System.Nullable<double>)(_local_YearlyMinDepositLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveYearlyMinDepositsArrayKey", solveYearlyMinDeposits);
				double _local_MonthlyMinDepositLcl = 0.0;
				_local_MonthlyMinDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthlyMinDepositKey"));
				System.Collections.Generic.List<System.Nullable<double>> solveMonthlyMinDeposits = new System.Collections.Generic.List<System.Nullable<double>>();
				solveMonthlyMinDeposits = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				solveMonthlyMinDeposits.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				solveMonthlyMinDeposits = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveMonthlyMinDepositsArrayKey");
				solveMonthlyMinDeposits.Add((System.Nullable<double>)(System.Nullable<double>)(_local_MonthlyMinDepositLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveMonthlyMinDepositsArrayKey", solveMonthlyMinDeposits);
				double _local_YearlyPlannedDepositLcl = 0.0;
				// The planned deposit list uses the same key as the blended path. Whichever path
				// runs adds this year's planned deposit to the same history.
				_local_YearlyPlannedDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyPlannedDepositKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyPlannedDeposits = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyPlannedDeposits = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyPlannedDeposits.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyPlannedDeposits = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPlannedDepositsArrayKey");
				yearlyPlannedDeposits.Add((System.Nullable<double>)(System.Nullable<double>)(_local_YearlyPlannedDepositLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPlannedDepositsArrayKey", yearlyPlannedDeposits);
			}
			// Blended path for values kept even after a lapse when the solve trigger is set. It
			// runs when LapseFlag is false or SolveForTargetTrigger equals 1. A lapsed scenario
			// with trigger 1 still records fund value and deposits here but skips the larger block
			// below. These lists can then end up with more entries than lists filled only while
			// not lapsed.
			if (IllustrationStopOption == __cons_Blended && (LapseFlag == __cons_False || SolveForTargetTrigger == __cons_True_Int))
			{
				double _local_NumYrsFullCostLcl = 0.0;
				// The count of years of full policy cost is stored as a double like every other
				// series here, so readers of this list get doubles rather than integers.
				_local_NumYrsFullCostLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "NumYrsFullYearPolicyCostKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyNumYrsFullCostArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyNumYrsFullCostArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyNumYrsFullCostArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyNumYrsFullCostArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNumYrsFullYearPolicyCostArrayKey");
				yearlyNumYrsFullCostArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_NumYrsFullCostLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNumYrsFullYearPolicyCostArrayKey", yearlyNumYrsFullCostArray);
				double _local_FundValueLcl = 0.0;
				// Fund value and service account balances are appended as two separate yearly
				// series from two separate scenario keys.
				_local_FundValueLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyFundValueArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyFundValueArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyFundValueArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyFundValueArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueArrayKey");
				yearlyFundValueArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_FundValueLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFundValueArrayKey", yearlyFundValueArray);
				double _local_ServiceAccountLcl = 0.0;
				_local_ServiceAccountLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyServiceAccountArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyServiceAccountArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyServiceAccountArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyServiceAccountArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountArrayKey");
				yearlyServiceAccountArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_ServiceAccountLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyServiceAccountArrayKey", yearlyServiceAccountArray);
				double _local_YearlyMaxDepositLcl = 0.0;
				// These appends repeat the deposit-limit and planned-deposit appends of the
				// fixed-amount path, under the same keys. The two paths cannot both run on one
				// call, so each year adds one entry per key from a single path.
				_local_YearlyMaxDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMaxDepositKey"));
				System.Collections.Generic.List<System.Nullable<double>> solveYearlyMaxDeposits = new System.Collections.Generic.List<System.Nullable<double>>();
				solveYearlyMaxDeposits = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				solveYearlyMaxDeposits.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				solveYearlyMaxDeposits = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveYearlyMaxDepositsArrayKey");
				solveYearlyMaxDeposits.Add((System.Nullable<double>)(System.Nullable<double>)(_local_YearlyMaxDepositLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveYearlyMaxDepositsArrayKey", solveYearlyMaxDeposits);
				double _local_MonthlyMaxDepositLcl = 0.0;
				_local_MonthlyMaxDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthlyMaxDepositKey"));
				System.Collections.Generic.List<System.Nullable<double>> solveMonthlyMaxDeposits = new System.Collections.Generic.List<System.Nullable<double>>();
				solveMonthlyMaxDeposits = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				solveMonthlyMaxDeposits.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				solveMonthlyMaxDeposits = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveMonthlyMaxDepositsArrayKey");
				solveMonthlyMaxDeposits.Add((System.Nullable<double>)(System.Nullable<double>)(_local_MonthlyMaxDepositLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveMonthlyMaxDepositsArrayKey", solveMonthlyMaxDeposits);
				double _local_YearlyMinDepositLcl = 0.0;
				_local_YearlyMinDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMinDepositKey"));
				System.Collections.Generic.List<System.Nullable<double>> solveYearlyMinDeposits = new System.Collections.Generic.List<System.Nullable<double>>();
				solveYearlyMinDeposits = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				solveYearlyMinDeposits.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				solveYearlyMinDeposits = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveYearlyMinDepositsArrayKey");
				solveYearlyMinDeposits.Add((System.Nullable<double>)(System.Nullable<double>)(_local_YearlyMinDepositLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveYearlyMinDepositsArrayKey", solveYearlyMinDeposits);
				double _local_MonthlyMinDepositLcl = 0.0;
				_local_MonthlyMinDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthlyMinDepositKey"));
				System.Collections.Generic.List<System.Nullable<double>> solveMonthlyMinDeposits = new System.Collections.Generic.List<System.Nullable<double>>();
				solveMonthlyMinDeposits = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				solveMonthlyMinDeposits.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				solveMonthlyMinDeposits = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveMonthlyMinDepositsArrayKey");
				solveMonthlyMinDeposits.Add((System.Nullable<double>)(System.Nullable<double>)(_local_MonthlyMinDepositLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveMonthlyMinDepositsArrayKey", solveMonthlyMinDeposits);
				double _local_YearlyPlannedDepositLcl = 0.0;
				_local_YearlyPlannedDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyPlannedDepositKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyPlannedDeposits = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyPlannedDeposits = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyPlannedDeposits.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyPlannedDeposits = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPlannedDepositsArrayKey");
				yearlyPlannedDeposits.Add((System.Nullable<double>)(System.Nullable<double>)(_local_YearlyPlannedDepositLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPlannedDepositsArrayKey", yearlyPlannedDeposits);
				double _local_RequestedPreTaxWithdrawalLcl = 0.0;
				// Requested and available amounts are recorded side by side, first for withdrawals
				// and then for loans, one entry each per year.
				_local_RequestedPreTaxWithdrawalLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "RequestedPreTaxWithdrawalKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyRequestedPreTaxWithdrawalArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyRequestedPreTaxWithdrawalArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyRequestedPreTaxWithdrawalArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyRequestedPreTaxWithdrawalArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxWithdrawalsArrayKey");
				yearlyRequestedPreTaxWithdrawalArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_RequestedPreTaxWithdrawalLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyRequestedPreTaxWithdrawalsArrayKey", yearlyRequestedPreTaxWithdrawalArray);
				double _local_AvailableWithdrawalLcl = 0.0;
				_local_AvailableWithdrawalLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "AvailableWithdrawalKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyAvailableWithdrawalArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyAvailableWithdrawalArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyAvailableWithdrawalArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyAvailableWithdrawalArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAvailableWithdrawalsArrayKey");
				yearlyAvailableWithdrawalArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_AvailableWithdrawalLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyAvailableWithdrawalsArrayKey", yearlyAvailableWithdrawalArray);
				double _local_RequestedLoanLcl = 0.0;
				// The loan value is read from RequestedPreTaxLoanKey and written to
				// YearlyRequestedPreTaxLoansArrayKey. The two names differ in more than prefix and
				// suffix, so renaming either side breaks the link silently.
				_local_RequestedLoanLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "RequestedPreTaxLoanKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyRequestedPreTaxLoanArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyRequestedPreTaxLoanArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyRequestedPreTaxLoanArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyRequestedPreTaxLoanArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxLoansArrayKey");
				yearlyRequestedPreTaxLoanArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_RequestedLoanLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyRequestedPreTaxLoansArrayKey", yearlyRequestedPreTaxLoanArray);
				double _local_AvailableLoanLcl = 0.0;
				_local_AvailableLoanLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "AvailableLoanKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyAvailableLoanArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyAvailableLoanArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyAvailableLoanArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyAvailableLoanArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAvailableLoansArrayKey");
				yearlyAvailableLoanArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_AvailableLoanLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyAvailableLoansArrayKey", yearlyAvailableLoanArray);
				double _local_DeathBenefitLcl = 0.0;
				// The death benefit comes from PolicyDeathBenefitKey. This series is filled
				// whenever this block runs, so unlike the tax series below it also covers lapsed
				// years with the trigger set.
				_local_DeathBenefitLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyDeathBenefitKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyPolicyDeathBenefitArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyPolicyDeathBenefitArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyPolicyDeathBenefitArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyPolicyDeathBenefitArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPolicyDeathBenefitArrayKey");
				yearlyPolicyDeathBenefitArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_DeathBenefitLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPolicyDeathBenefitArrayKey", yearlyPolicyDeathBenefitArray);
				double _local_PreTaxCSVLcl = 0.0;
				// This is the last series of the block. Pre-tax CSV is appended on the
				// lapsed-with-trigger path too, while the taxable, after-tax and guaranteed CSV
				// series are filled only in the non-lapsed block further down.
				_local_PreTaxCSVLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTaxCSVKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyPreTaxCSVArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyPreTaxCSVArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyPreTaxCSVArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyPreTaxCSVArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTaxCSVArrayKey");
				yearlyPreTaxCSVArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_PreTaxCSVLcl));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPreTaxCSVArrayKey", yearlyPreTaxCSVArray);
			}
			// First-year snapshot. When the year equals 1, deposit limits and planned deposits are
			// stored as single values, so later years can read them by key without indexing into a
			// list. This block does not depend on the stop option or the lapse flag.
			if (IllustrationYear == __cons_First_Scenario_Number)
			{
				double _local_YearlyMaxDepositLcl = 0.0;
				_local_YearlyMaxDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMaxDepositKey"));
				// The value is stored directly under the key as a nullable double, replacing
				// whatever the key held before, rather than being appended to a list.
				AsHelper.CollectionSetValue(OutputArraysCollection, "FirstYearMaxDepositKey", (System.Nullable<double>)(System.Nullable<double>)(_local_YearlyMaxDepositLcl));
				double _local_MonthlyMaxDepositLcl = 0.0;
				_local_MonthlyMaxDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthlyMaxDepositKey"));
				// The yearly and monthly limits read here are reused by the effective-limit choice
				// below, so that choice must stay after these reads.
				AsHelper.CollectionSetValue(OutputArraysCollection, "FirstMonthMaxDepositKey", (System.Nullable<double>)(System.Nullable<double>)(_local_MonthlyMaxDepositLcl));
				double _local_YearlyMinDepositLcl = 0.0;
				_local_YearlyMinDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMinDepositKey"));
				AsHelper.CollectionSetValue(OutputArraysCollection, "FirstYearMinDepositKey", (System.Nullable<double>)(System.Nullable<double>)(_local_YearlyMinDepositLcl));
				double _local_MonthlyMinDepositLcl = 0.0;
				_local_MonthlyMinDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthlyMinDepositKey"));
				AsHelper.CollectionSetValue(OutputArraysCollection, "FirstMonthMinDepositKey", (System.Nullable<double>)(System.Nullable<double>)(_local_MonthlyMinDepositLcl));
				string DepositModality = string.Empty;
				// Read from the input arrays. A missing value becomes an empty string, which is
				// not Under_Age_Ninety_Nine, so the yearly limits are used.
				DepositModality = System.Convert.ToString((object)AsHelper.ItemAtIndex(InputArraysCollection, "DepositModalityKey"));
				// This test and the next are complementary, so exactly one pair of effective
				// limits is written in year 1.
				if (DepositModality != __cons_Under_Age_Ninety_Nine)
				{
					AsHelper.CollectionSetValue(OutputArraysCollection, "FirstEffMaxDepositKey", (System.Nullable<double>)(System.Nullable<double>)(_local_YearlyMaxDepositLcl));
                    AsHelper.CollectionSetValue(OutputArraysCollection, "FirstEffMinDepositKey", (System.Nullable<double>)(System.Nullable<double>)(_local_YearlyMinDepositLcl));
				}
                // Worked example: a monthly maximum of 250 gives an effective maximum of 3000 (12
                // × 250), whatever yearly maximum the scenario data holds. A monthly minimum of 50
                // likewise gives 600.
                if (DepositModality == __cons_Under_Age_Ninety_Nine)
				{
					AsHelper.CollectionSetValue(OutputArraysCollection, "FirstEffMaxDepositKey", (System.Nullable<double>)(System.Nullable<double>)(12d * _local_MonthlyMaxDepositLcl));
                    AsHelper.CollectionSetValue(OutputArraysCollection, "FirstEffMinDepositKey", (System.Nullable<double>)(System.Nullable<double>)(12d * _local_MonthlyMinDepositLcl));
				}
                double _local_YearlyPlannedDepositLcl = 0.0;
				_local_YearlyPlannedDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyPlannedDepositKey"));
				// The planned deposit is captured for the year here, and for the first month from
				// the monthly planned deposits list just below.
				AsHelper.CollectionSetValue(OutputArraysCollection, "FirstYearPlannedDepositKey", (System.Nullable<double>)(System.Nullable<double>)(_local_YearlyPlannedDepositLcl));
				System.Collections.Generic.List<System.Nullable<double>> monthlyPlannedDepositsArray = new System.Collections.Generic.List<System.Nullable<double>>();
				monthlyPlannedDepositsArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				monthlyPlannedDepositsArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				// The monthly planned deposits list must already be in the output with at least
				// one entry, because index 0 is read next.
				monthlyPlannedDepositsArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyPlannedDepositsArrayKey");
				double _local_FirstMonthPlannedDepositLcl = 0.0;
				// Index 0 is taken as the first month. Its value is converted to double and stored
				// as the first month's planned deposit, and the list itself is left unchanged.
				_local_FirstMonthPlannedDepositLcl = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)monthlyPlannedDepositsArray, __cons_Zero_Int));
				AsHelper.CollectionSetValue(OutputArraysCollection, "FirstMonthPlannedDepositKey", (System.Nullable<double>)(System.Nullable<double>)(_local_FirstMonthPlannedDepositLcl));
			}
			// Full yearly record for a Blended scenario that has not lapsed; unlike the block
			// above, the solve trigger plays no part. Each scalar series below gets exactly one
			// append per call. The segment section then fills the COI, benefit and flat-extra
			// lists and the per-segment face amounts.
			if (IllustrationStopOption == __cons_Blended && LapseFlag == __cons_False)
			{
				double _local_deathBenefitIndexedPct = 0.0;
				// The indexed death benefit percentage is appended as read, with no scaling, next
				// to money amounts in the same output dictionary.
				_local_deathBenefitIndexedPct = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "DeathBenefitIndexedPctKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyDeathBenefitIndexedPctArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyDeathBenefitIndexedPctArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyDeathBenefitIndexedPctArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyDeathBenefitIndexedPctArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyDeathBenefitIndexedPctArrayKey");
				yearlyDeathBenefitIndexedPctArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_deathBenefitIndexedPct));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyDeathBenefitIndexedPctArrayKey", yearlyDeathBenefitIndexedPctArray);
				double _local_NAAR = 0.0;
				// Most series pair a scenario key with an output key named by a Yearly prefix and
				// an ArrayKey suffix, but not all of them do: FundNPRRateKey and
				// YearlyTotalDepositKey break the pattern. Match each pair by its literal strings
				// rather than by the naming pattern.
				_local_NAAR = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "NAARKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyNAARArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyNAARArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyNAARArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyNAARArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNAARArrayKey");
				yearlyNAARArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_NAAR));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNAARArrayKey", yearlyNAARArray);
				double _local_totalDeposits = 0.0;
				// The scenario key already starts with Yearly, and the output key adds a plural,
				// YearlyTotalDepositsArrayKey.
				_local_totalDeposits = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyTotalDepositKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyTotalDepositsArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyTotalDepositsArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyTotalDepositsArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyTotalDepositsArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTotalDepositsArrayKey");
				yearlyTotalDepositsArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_totalDeposits));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTotalDepositsArrayKey", yearlyTotalDepositsArray);
				double _local_fundValueDeposits = 0.0;
				// Deposits are recorded three ways: a total, the fund value share and the service
				// account share. Each goes to its own series, and nothing here checks that the
				// shares add up to the total.
				_local_fundValueDeposits = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyFundValueDepositKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyFundValueDepositsArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyFundValueDepositsArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyFundValueDepositsArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyFundValueDepositsArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueDepositsArrayKey");
				yearlyFundValueDepositsArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_fundValueDeposits));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFundValueDepositsArrayKey", yearlyFundValueDepositsArray);
				double _local_serviceAccountDeposits = 0.0;
				_local_serviceAccountDeposits = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyServiceAccountDepositKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyServiceAccountDepositsArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyServiceAccountDepositsArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyServiceAccountDepositsArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyServiceAccountDepositsArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountDepositsArrayKey");
				yearlyServiceAccountDepositsArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_serviceAccountDeposits));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyServiceAccountDepositsArrayKey", yearlyServiceAccountDepositsArray);
				double _local_NPRBlendedRateUniversalLife = 0.0;
				// NPR rates and face amounts alternate in this order: UL rate, UL face amount,
				// term rate, term face amount, then the fund rate.
				_local_NPRBlendedRateUniversalLife = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyNPRBlendedRateULArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyNPRBlendedRateULArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyNPRBlendedRateULArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyNPRBlendedRateULArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNPRBlendedRateULArrayKey");
				yearlyNPRBlendedRateULArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_NPRBlendedRateUniversalLife));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNPRBlendedRateULArrayKey", yearlyNPRBlendedRateULArray);
				double _local_faceAmountUL = 0.0;
				_local_faceAmountUL = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyFaceAmountULArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyFaceAmountULArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyFaceAmountULArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyFaceAmountULArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFaceAmountULArrayKey");
				yearlyFaceAmountULArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_faceAmountUL));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFaceAmountULArrayKey", yearlyFaceAmountULArray);
				double _local_NPRBlendedRateTermLife = 0.0;
				_local_NPRBlendedRateTermLife = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyNPRBlendedRateTermArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyNPRBlendedRateTermArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyNPRBlendedRateTermArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyNPRBlendedRateTermArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNPRBlendedRateTermArrayKey");
				yearlyNPRBlendedRateTermArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_NPRBlendedRateTermLife));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNPRBlendedRateTermArrayKey", yearlyNPRBlendedRateTermArray);
				double _local_faceAmountTerm = 0.0;
				_local_faceAmountTerm = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyFaceAmountTermArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyFaceAmountTermArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyFaceAmountTermArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyFaceAmountTermArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFaceAmountTermArrayKey");
				yearlyFaceAmountTermArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_faceAmountTerm));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFaceAmountTermArrayKey", yearlyFaceAmountTermArray);
				double _local_netPremRateFund = 0.0;
				// The fund rate comes from FundNPRRateKey but is stored under
				// YearlyNPRBlendedRateFundArrayKey, so its output name follows the blended-rate
				// series rather than its source key.
				_local_netPremRateFund = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundNPRRateKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyNPRBlendedRateFundArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyNPRBlendedRateFundArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyNPRBlendedRateFundArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyNPRBlendedRateFundArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNPRBlendedRateFundArrayKey");
				yearlyNPRBlendedRateFundArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_netPremRateFund));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNPRBlendedRateFundArrayKey", yearlyNPRBlendedRateFundArray);
				double _local_fullYearPolicyFee = 0.0;
				// Policy fee, COI and cost figures come in full-year and modal forms. Each form is
				// appended as its own series and none is derived from another here.
				_local_fullYearPolicyFee = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearPolicyFeeKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyFullYearPolicyFeeArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyFullYearPolicyFeeArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyFullYearPolicyFeeArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyFullYearPolicyFeeArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFullYearPolicyFeeArrayKey");
				yearlyFullYearPolicyFeeArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_fullYearPolicyFee));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFullYearPolicyFeeArrayKey", yearlyFullYearPolicyFeeArray);
				double _local_modalPolicyFee = 0.0;
				_local_modalPolicyFee = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyFeeKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyModalPolicyFeeArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyModalPolicyFeeArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyModalPolicyFeeArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyModalPolicyFeeArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyModalPolicyFeeArrayKey");
				yearlyModalPolicyFeeArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_modalPolicyFee));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyModalPolicyFeeArrayKey", yearlyModalPolicyFeeArray);
				double _local_modalPolicyCOI = 0.0;
				_local_modalPolicyCOI = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyCOIKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyModalPolicyCOIArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyModalPolicyCOIArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyModalPolicyCOIArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyModalPolicyCOIArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyModalPolicyCOIArrayKey");
				yearlyModalPolicyCOIArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_modalPolicyCOI));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyModalPolicyCOIArrayKey", yearlyModalPolicyCOIArray);
				double _local_fullYearPolicyCost = 0.0;
				_local_fullYearPolicyCost = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearPolicyCostKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyFullYearPolicyCostArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyFullYearPolicyCostArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyFullYearPolicyCostArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyFullYearPolicyCostArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFullYearPolicyCostArrayKey");
				yearlyFullYearPolicyCostArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_fullYearPolicyCost));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFullYearPolicyCostArrayKey", yearlyFullYearPolicyCostArray);
				double _local_fullYearBenefitCOI = 0.0;
				// The full-year benefit and term COI totals come from scalar scenario keys. They
				// are kept apart from the per-segment COI lists filled further down.
				_local_fullYearBenefitCOI = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearBenefitCOIKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyFullYearBenefitCOIArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyFullYearBenefitCOIArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyFullYearBenefitCOIArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyFullYearBenefitCOIArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFullYearBenefitCOIArrayKey");
				yearlyFullYearBenefitCOIArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_fullYearBenefitCOI));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFullYearBenefitCOIArrayKey", yearlyFullYearBenefitCOIArray);
				double _local_fullYearTermCOI = 0.0;
				_local_fullYearTermCOI = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearTermCOIKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyFullYearTermCOIArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyFullYearTermCOIArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyFullYearTermCOIArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyFullYearTermCOIArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFullYearTermCOIArrayKey");
				yearlyFullYearTermCOIArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_fullYearTermCOI));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFullYearTermCOIArrayKey", yearlyFullYearTermCOIArray);
				double _local_fundValueInterestAmount = 0.0;
				// Interest earned is recorded separately for the fund value and for the service
				// account, mirroring the split of deposits above.
				_local_fundValueInterestAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyFundValueInterestEarnedKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyFundValueInterestEarnedArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyFundValueInterestEarnedArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyFundValueInterestEarnedArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyFundValueInterestEarnedArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueInterestEarnedArrayKey");
				yearlyFundValueInterestEarnedArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_fundValueInterestAmount));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFundValueInterestEarnedArrayKey", yearlyFundValueInterestEarnedArray);
				double _local_serviceAccountInterestAmount = 0.0;
				_local_serviceAccountInterestAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyServiceAccountInterestEarnedKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyServiceAccountInterestEarnedArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyServiceAccountInterestEarnedArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyServiceAccountInterestEarnedArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyServiceAccountInterestEarnedArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountInterestEarnedArrayKey");
				yearlyServiceAccountInterestEarnedArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_serviceAccountInterestAmount));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyServiceAccountInterestEarnedArrayKey", yearlyServiceAccountInterestEarnedArray);
				double _local_MaxDeposit = 0.0;
				// MaxDepositKey feeds YearlyMaxDepositsArrayKey. This list is separate from the
				// solve yearly maximum appended earlier in this same call, so both can grow in one
				// year.
				_local_MaxDeposit = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "MaxDepositKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyMaxDepositsArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyMaxDepositsArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyMaxDepositsArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyMaxDepositsArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyMaxDepositsArrayKey");
				yearlyMaxDepositsArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_MaxDeposit));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyMaxDepositsArrayKey", yearlyMaxDepositsArray);
				double _local_premiumTax = 0.0;
				_local_premiumTax = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyPremiumTaxArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyPremiumTaxArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyPremiumTaxArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyPremiumTaxArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPremiumTaxArrayKey");
				yearlyPremiumTaxArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_premiumTax));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPremiumTaxArrayKey", yearlyPremiumTaxArray);
				double _local_investmentBonus = 0.0;
				// The premium tax and investment bonus are appended in the same shape, one entry
				// per year each.
				_local_investmentBonus = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "InvestmentBonusKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyInvestmentBonusArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyInvestmentBonusArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyInvestmentBonusArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyInvestmentBonusArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyInvestmentBonusArrayKey");
				yearlyInvestmentBonusArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_investmentBonus));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyInvestmentBonusArrayKey", yearlyInvestmentBonusArray);
				double _local_PrelimACB = 0.0;
				// Three preliminary ACB figures are kept as separate series, and the policy ACB
				// follows later in its own series. Nothing here combines them.
				_local_PrelimACB = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACBKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyPrelimACBArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyPrelimACBArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyPrelimACBArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyPrelimACBArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPrelimACBArrayKey");
				yearlyPrelimACBArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_PrelimACB));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPrelimACBArrayKey", yearlyPrelimACBArray);
				double _local_PrelimACB2 = 0.0;
				_local_PrelimACB2 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACB2Key"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyPrelimACB2Array = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyPrelimACB2Array = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyPrelimACB2Array.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyPrelimACB2Array = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPrelimACB2ArrayKey");
				yearlyPrelimACB2Array.Add((System.Nullable<double>)(System.Nullable<double>)(_local_PrelimACB2));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPrelimACB2ArrayKey", yearlyPrelimACB2Array);
				double _local_PrelimACB3 = 0.0;
				_local_PrelimACB3 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACB3Key"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyPrelimACB3Array = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyPrelimACB3Array = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyPrelimACB3Array.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyPrelimACB3Array = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPrelimACB3ArrayKey");
				yearlyPrelimACB3Array.Add((System.Nullable<double>)(System.Nullable<double>)(_local_PrelimACB3));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPrelimACB3ArrayKey", yearlyPrelimACB3Array);
				double _local_preTaxWithdrawal = 0.0;
				// Withdrawals are recorded in pre-tax, after-tax, fund-value, service-account,
				// taxable, impact and tax forms, one entry each per year.
				_local_preTaxWithdrawal = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTaxWithdrawalKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyPreTaxWithdrawalsArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyPreTaxWithdrawalsArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyPreTaxWithdrawalsArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyPreTaxWithdrawalsArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTaxWithdrawalsArrayKey");
				yearlyPreTaxWithdrawalsArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_preTaxWithdrawal));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPreTaxWithdrawalsArrayKey", yearlyPreTaxWithdrawalsArray);
				double _local_afterTaxWithdrawal = 0.0;
				_local_afterTaxWithdrawal = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "AfterTaxWithdrawalKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyAfterTaxWithdrawalsArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyAfterTaxWithdrawalsArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyAfterTaxWithdrawalsArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyAfterTaxWithdrawalsArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAfterTaxWithdrawalsArrayKey");
				yearlyAfterTaxWithdrawalsArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_afterTaxWithdrawal));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyAfterTaxWithdrawalsArrayKey", yearlyAfterTaxWithdrawalsArray);
				double _local_fundValueWithdrawal = 0.0;
				_local_fundValueWithdrawal = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueWithdrawalKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyFundValueWithdrawalsArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyFundValueWithdrawalsArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyFundValueWithdrawalsArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyFundValueWithdrawalsArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueWithdrawalsArrayKey");
				yearlyFundValueWithdrawalsArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_fundValueWithdrawal));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFundValueWithdrawalsArrayKey", yearlyFundValueWithdrawalsArray);
				double _local_serviceAccountWithdrawal = 0.0;
				_local_serviceAccountWithdrawal = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountWithdrawalKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyServiceAccountWithdrawalsArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyServiceAccountWithdrawalsArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyServiceAccountWithdrawalsArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyServiceAccountWithdrawalsArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountWithdrawalsArrayKey");
				yearlyServiceAccountWithdrawalsArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_serviceAccountWithdrawal));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyServiceAccountWithdrawalsArrayKey", yearlyServiceAccountWithdrawalsArray);
				double _local_taxableWithdrawal = 0.0;
				_local_taxableWithdrawal = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxableWithdrawalKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyTaxableWithdrawalsArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyTaxableWithdrawalsArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyTaxableWithdrawalsArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyTaxableWithdrawalsArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxableWithdrawalsArrayKey");
				yearlyTaxableWithdrawalsArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_taxableWithdrawal));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxableWithdrawalsArrayKey", yearlyTaxableWithdrawalsArray);
				double _local_withdrawalImpact = 0.0;
				_local_withdrawalImpact = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "WithdrawalImpactKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyWithdrawalsImpactArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyWithdrawalsImpactArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyWithdrawalsImpactArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyWithdrawalsImpactArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyWithdrawalsImpactArrayKey");
				yearlyWithdrawalsImpactArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_withdrawalImpact));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyWithdrawalsImpactArrayKey", yearlyWithdrawalsImpactArray);
				double _local_taxOnWithdrawal = 0.0;
				_local_taxOnWithdrawal = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxOnWithdrawalKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyTaxOnWithdrawalsArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyTaxOnWithdrawalsArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyTaxOnWithdrawalsArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyTaxOnWithdrawalsArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxOnWithdrawalsArrayKey");
				yearlyTaxOnWithdrawalsArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_taxOnWithdrawal));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxOnWithdrawalsArrayKey", yearlyTaxOnWithdrawalsArray);
				double _local_loan = 0.0;
				// Loans follow in the same shape: the amount, the outstanding balance, the taxable
				// part, the impact, the after-tax amount and the tax.
				_local_loan = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "LoanKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyLoansArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyLoansArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyLoansArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyLoansArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyLoansArrayKey");
				yearlyLoansArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_loan));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyLoansArrayKey", yearlyLoansArray);
				double _local_outstandingLoan = 0.0;
				_local_outstandingLoan = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyOutstandingLoansArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyOutstandingLoansArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyOutstandingLoansArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyOutstandingLoansArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyOutstandingLoansArrayKey");
				yearlyOutstandingLoansArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_outstandingLoan));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyOutstandingLoansArrayKey", yearlyOutstandingLoansArray);
				double _local_taxableLoan = 0.0;
				_local_taxableLoan = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxableLoanKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyTaxableLoansArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyTaxableLoansArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyTaxableLoansArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyTaxableLoansArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxableLoansArrayKey");
				yearlyTaxableLoansArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_taxableLoan));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxableLoansArrayKey", yearlyTaxableLoansArray);
				double _local_loanImpact = 0.0;
				_local_loanImpact = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "LoanImpactKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyLoansImpactArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyLoansImpactArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyLoansImpactArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyLoansImpactArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyLoansImpactArrayKey");
				yearlyLoansImpactArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_loanImpact));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyLoansImpactArrayKey", yearlyLoansImpactArray);
				double _local_afterTaxLoan = 0.0;
				_local_afterTaxLoan = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "AfterTaxLoanKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyAfterTaxLoansArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyAfterTaxLoansArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyAfterTaxLoansArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyAfterTaxLoansArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAfterTaxLoansArrayKey");
				yearlyAfterTaxLoansArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_afterTaxLoan));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyAfterTaxLoansArrayKey", yearlyAfterTaxLoansArray);
				double _local_taxOnLoan = 0.0;
				_local_taxOnLoan = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxOnLoanKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyTaxOnLoansArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyTaxOnLoansArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyTaxOnLoansArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyTaxOnLoansArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxOnLoansArrayKey");
				yearlyTaxOnLoansArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_taxOnLoan));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxOnLoansArrayKey", yearlyTaxOnLoansArray);
				double _local_policyACB = 0.0;
				// Policy ACB and CDA close the tax-basis group. Each is read directly from its
				// scenario key rather than computed from the figures above.
				_local_policyACB = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyACBKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyPolicyACBArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyPolicyACBArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyPolicyACBArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyPolicyACBArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPolicyACBArrayKey");
				yearlyPolicyACBArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_policyACB));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPolicyACBArrayKey", yearlyPolicyACBArray);
				double _local_policyCDA = 0.0;
				_local_policyCDA = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyCDAKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyPolicyCDAArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyPolicyCDAArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyPolicyCDAArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyPolicyCDAArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPolicyCDAArrayKey");
				yearlyPolicyCDAArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_policyCDA));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPolicyCDAArrayKey", yearlyPolicyCDAArray);
				double _local_NCPI = 0.0;
				_local_NCPI = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "NCPIKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyNCPIArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyNCPIArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyNCPIArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyNCPIArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNCPIArrayKey");
				yearlyNCPIArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_NCPI));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNCPIArrayKey", yearlyNCPIArray);
				double _local_accumulationFundValue = 0.0;
				// The accumulation fund value is its own series, separate from the fund value
				// appended in the earlier blended block.
				_local_accumulationFundValue = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "AccumulationFundValueKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyAccumulationFundArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyAccumulationFundArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyAccumulationFundArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyAccumulationFundArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAccumulationFundArrayKey");
				yearlyAccumulationFundArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_accumulationFundValue));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyAccumulationFundArrayKey", yearlyAccumulationFundArray);
				double _local_taxableCashSurrenderValue = 0.0;
				// The CSV group records taxable, tax, increase, after-tax and guaranteed values.
				// The pre-tax CSV was already appended by the earlier blended block in this call.
				_local_taxableCashSurrenderValue = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxableCSVKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyTaxableCSVArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyTaxableCSVArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyTaxableCSVArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyTaxableCSVArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxableCSVArrayKey");
				yearlyTaxableCSVArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_taxableCashSurrenderValue));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxableCSVArrayKey", yearlyTaxableCSVArray);
				double _local_taxOnCashSurrenderValues = 0.0;
				_local_taxOnCashSurrenderValues = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxOnCSVKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyTaxOnCSVArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyTaxOnCSVArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyTaxOnCSVArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyTaxOnCSVArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxOnCSVArrayKey");
				yearlyTaxOnCSVArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_taxOnCashSurrenderValues));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxOnCSVArrayKey", yearlyTaxOnCSVArray);
				double _local_increaseCSV = 0.0;
				_local_increaseCSV = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "CSVIncreaseKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyCSVIncreaseArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyCSVIncreaseArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyCSVIncreaseArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyCSVIncreaseArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyCSVIncreaseArrayKey");
				yearlyCSVIncreaseArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_increaseCSV));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyCSVIncreaseArrayKey", yearlyCSVIncreaseArray);
				double _local_afterTaxCashSurrenderValues = 0.0;
				_local_afterTaxCashSurrenderValues = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "AfterTaxCSVKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyAfterTaxCSVArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyAfterTaxCSVArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyAfterTaxCSVArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyAfterTaxCSVArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAfterTaxCSVArrayKey");
				yearlyAfterTaxCSVArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_afterTaxCashSurrenderValues));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyAfterTaxCSVArrayKey", yearlyAfterTaxCSVArray);
				double _local_guaranteedCashSurrenderValue = 0.0;
				_local_guaranteedCashSurrenderValue = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyGuaranteedCSVArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyGuaranteedCSVArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyGuaranteedCSVArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyGuaranteedCSVArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyGuaranteedCSVArrayKey");
				yearlyGuaranteedCSVArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_guaranteedCashSurrenderValue));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyGuaranteedCSVArrayKey", yearlyGuaranteedCSVArray);
				double _local_totalTransferToServiceAccount = 0.0;
				// Transfers to the service account are recorded as total, taxable, tax and
				// after-tax amounts. Transfers from it have only a total, followed by the tax on
				// the service account.
				_local_totalTransferToServiceAccount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalTransferToServiceAccountKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyTotalTransferToServiceAccountArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyTotalTransferToServiceAccountArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyTotalTransferToServiceAccountArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyTotalTransferToServiceAccountArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTotalTransferToServiceAccountArrayKey");
				yearlyTotalTransferToServiceAccountArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_totalTransferToServiceAccount));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTotalTransferToServiceAccountArrayKey", yearlyTotalTransferToServiceAccountArray);
				double _local_taxableTransferToServiceAccount = 0.0;
				_local_taxableTransferToServiceAccount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxableServiceAccountTransferKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyTaxableServiceAccountTransferArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyTaxableServiceAccountTransferArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyTaxableServiceAccountTransferArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyTaxableServiceAccountTransferArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxableServiceAccountTransferArrayKey");
				yearlyTaxableServiceAccountTransferArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_taxableTransferToServiceAccount));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxableServiceAccountTransferArrayKey", yearlyTaxableServiceAccountTransferArray);
				double _local_taxOnTransferToServiceAccount = 0.0;
				_local_taxOnTransferToServiceAccount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxOnServiceAccountTransferKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyTaxOnServiceAccountTransferArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyTaxOnServiceAccountTransferArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyTaxOnServiceAccountTransferArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyTaxOnServiceAccountTransferArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxOnServiceAccountTransferArrayKey");
				yearlyTaxOnServiceAccountTransferArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_taxOnTransferToServiceAccount));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxOnServiceAccountTransferArrayKey", yearlyTaxOnServiceAccountTransferArray);
				double _local_afterTaxTransferToServiceAccount = 0.0;
				_local_afterTaxTransferToServiceAccount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "AfterTaxServiceAccountTransferKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyAfterTaxServiceAccountTransferArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyAfterTaxServiceAccountTransferArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyAfterTaxServiceAccountTransferArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyAfterTaxServiceAccountTransferArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAfterTaxServiceAccountTransferArrayKey");
				yearlyAfterTaxServiceAccountTransferArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_afterTaxTransferToServiceAccount));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyAfterTaxServiceAccountTransferArrayKey", yearlyAfterTaxServiceAccountTransferArray);
				double _local_totalTransferFromServiceAccount = 0.0;
				_local_totalTransferFromServiceAccount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalTransferFromServiceAccountKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyTotalTransferFromServiceAccountArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyTotalTransferFromServiceAccountArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyTotalTransferFromServiceAccountArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyTotalTransferFromServiceAccountArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTotalTransferFromServiceAccountArrayKey");
				yearlyTotalTransferFromServiceAccountArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_totalTransferFromServiceAccount));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTotalTransferFromServiceAccountArrayKey", yearlyTotalTransferFromServiceAccountArray);
				double _local_taxOnServiceAccount = 0.0;
				_local_taxOnServiceAccount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxOnServiceAccountKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyTaxOnServiceAccountArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyTaxOnServiceAccountArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyTaxOnServiceAccountArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyTaxOnServiceAccountArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxOnServiceAccountArrayKey");
				yearlyTaxOnServiceAccountArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_taxOnServiceAccount));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxOnServiceAccountArrayKey", yearlyTaxOnServiceAccountArray);
				double _local_preTestdumpin = 0.0;
				// The local is named for a dump-in but reads PreTestDumpOutKey. The value appended
				// to the dump-out series is whatever that key holds.
				_local_preTestdumpin = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTestDumpOutKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyPreTestDumpOutArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyPreTestDumpOutArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyPreTestDumpOutArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyPreTestDumpOutArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTestDumpOutArrayKey");
				yearlyPreTestDumpOutArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_preTestdumpin));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPreTestDumpOutArrayKey", yearlyPreTestDumpOutArray);
				double _local_taxablePreTestdumpin = 0.0;
				// The taxable dump-out amount comes from TaxablePreTestDumpOutKey and goes to its
				// own series, next to the plain amount and the impact.
				_local_taxablePreTestdumpin = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxablePreTestDumpOutKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyTaxablePreTestDumpOutArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyTaxablePreTestDumpOutArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyTaxablePreTestDumpOutArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyTaxablePreTestDumpOutArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxablePreTestDumpOutArrayKey");
				yearlyTaxablePreTestDumpOutArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_taxablePreTestdumpin));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxablePreTestDumpOutArrayKey", yearlyTaxablePreTestDumpOutArray);
				double _local_taxOnpreTestdumpin = 0.0;
                // This local reads PreTestDumpOutImpactKey and feeds the dump-out impact series.
                // Its name does not describe its source.
                _local_taxOnpreTestdumpin = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTestDumpOutImpactKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyPreTestDumpOutImpactArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyPreTestDumpOutImpactArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyPreTestDumpOutImpactArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyPreTestDumpOutImpactArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTestDumpOutImpactArrayKey");
				yearlyPreTestDumpOutImpactArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_taxOnpreTestdumpin));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPreTestDumpOutImpactArrayKey", yearlyPreTestDumpOutImpactArray);
				double _local_NEAAmount = 0.0;
				// The non-exempt amount and its impact are appended as a pair from two scenario
				// keys.
				_local_NEAAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "NonExemptAmountKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyNonExemptAmountArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyNonExemptAmountArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyNonExemptAmountArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyNonExemptAmountArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNonExemptAmountArrayKey");
				yearlyNonExemptAmountArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_NEAAmount));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNonExemptAmountArrayKey", yearlyNonExemptAmountArray);
				double _local_NEAImpact = 0.0;
				_local_NEAImpact = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "NonExemptAmountImpactKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyNonExemptAmountImpactArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyNonExemptAmountImpactArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyNonExemptAmountImpactArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyNonExemptAmountImpactArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNonExemptAmountImpactArrayKey");
				yearlyNonExemptAmountImpactArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_NEAImpact));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNonExemptAmountImpactArrayKey", yearlyNonExemptAmountImpactArray);
				double _local_suckInAmount = 0.0;
				_local_suckInAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "SuckInKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlySuckInArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlySuckInArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlySuckInArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlySuckInArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlySuckInArrayKey");
				yearlySuckInArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_suckInAmount));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlySuckInArrayKey", yearlySuckInArray);
				double _local_RPUTransfer = 0.0;
				// The RPU transfer is appended like every other scalar here, with no condition on
				// its value or sign.
				_local_RPUTransfer = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUTransferKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyRPUTransferArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyRPUTransferArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyRPUTransferArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyRPUTransferArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRPUTransferArrayKey");
				yearlyRPUTransferArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_RPUTransfer));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyRPUTransferArrayKey", yearlyRPUTransferArray);
				double _local_Exempt_Test_New_Fund_Value = 0.0;
				// The exempt-test fund value and UL face amount, together with the surrender
				// charge and guaranteed cash value after them, are the last scalars taken from the
				// scenario data before the segment work.
				_local_Exempt_Test_New_Fund_Value = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyExemptTestNewFundValueArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyExemptTestNewFundValueArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyExemptTestNewFundValueArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyExemptTestNewFundValueArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyExemptTestNewFundValueArrayKey");
				yearlyExemptTestNewFundValueArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_Exempt_Test_New_Fund_Value));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyExemptTestNewFundValueArrayKey", yearlyExemptTestNewFundValueArray);
				double _local_ExemptTestNewFaceAmountUL = 0.0;
				_local_ExemptTestNewFaceAmountUL = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyExemptTestNewFaceAmountULArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyExemptTestNewFaceAmountULArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyExemptTestNewFaceAmountULArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyExemptTestNewFaceAmountULArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyExemptTestNewFaceAmountULArrayKey");
				yearlyExemptTestNewFaceAmountULArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_ExemptTestNewFaceAmountUL));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyExemptTestNewFaceAmountULArrayKey", yearlyExemptTestNewFaceAmountULArray);
				double _local_surrenderCharge = 0.0;
				_local_surrenderCharge = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "SurrenderChargeKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlySurrenderChargeArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlySurrenderChargeArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlySurrenderChargeArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlySurrenderChargeArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlySurrenderChargeArrayKey");
				yearlySurrenderChargeArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_surrenderCharge));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlySurrenderChargeArrayKey", yearlySurrenderChargeArray);
				double _local_GuaranteedCashValue = 0.0;
				// The guaranteed cash value comes from GuaranteedCashValueKey. It is a separate
				// series from the guaranteed CSV read from GuaranteedCSVKey above.
				_local_GuaranteedCashValue = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCashValueKey"));
				System.Collections.Generic.List<System.Nullable<double>> yearlyGuaranteedCashValueArray = new System.Collections.Generic.List<System.Nullable<double>>();
				yearlyGuaranteedCashValueArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
				yearlyGuaranteedCashValueArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
				yearlyGuaranteedCashValueArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyGuaranteedCashValueArrayKey");
				yearlyGuaranteedCashValueArray.Add((System.Nullable<double>)(System.Nullable<double>)(_local_GuaranteedCashValue));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyGuaranteedCashValueArrayKey", yearlyGuaranteedCashValueArray);
				System.Collections.Generic.Dictionary<string, object> segmentsDataCollectionDict = null;
				// The segment data is another dictionary nested in the scenario data. It holds
				// lists of output key names, lists of segment ids, and per-segment values stored
				// under a prefix followed by the segment id.
				segmentsDataCollectionDict = ((System.Collections.Generic.Dictionary<string, object>)(object)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey"));
				// Read again from the same scenario key as at the start. This value picks the list
				// slot, IllustrationYear minus one, that every segment write below targets.
				IllustrationYear = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
				System.Collections.Generic.List<string> fullYearCOIArrays = new System.Collections.Generic.List<string>();
				fullYearCOIArrays = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
				fullYearCOIArrays.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
				// Each of these four lists holds output key names, not values. The loops below
				// look each name up in OutputArraysCollection to reach the list it names.
				fullYearCOIArrays = (System.Collections.Generic.List<string>)(object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, "FullYearCOIArrayKeyArrayKey");
				System.Collections.Generic.List<string> totalCOIArrays = new System.Collections.Generic.List<string>();
				totalCOIArrays = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
				totalCOIArrays.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
				totalCOIArrays = (System.Collections.Generic.List<string>)(object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, "TotalCOIArrayKeyArrayKey");
				System.Collections.Generic.List<string> benefitArrays = new System.Collections.Generic.List<string>();
				benefitArrays = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
				benefitArrays.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
				benefitArrays = (System.Collections.Generic.List<string>)(object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, "BenefitArrayKeyArrayKey");
				System.Collections.Generic.List<string> flatExtraArrays = new System.Collections.Generic.List<string>();
				flatExtraArrays = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
				flatExtraArrays.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
				flatExtraArrays = (System.Collections.Generic.List<string>)(object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, "FlatExtraArrayKeyArrayKey");
				// These key variables are declared outside the loops. A key assigned while
				// handling one segment is still set when the next segment is handled, unless a
				// branch reassigns it.
				string fullYearCOIKey = string.Empty;
				string totalCOIKey = string.Empty;
				string benefitKey = string.Empty;
				string flatExtraKey = string.Empty;
				string covRupInsuranceKey = string.Empty;
				double cov_rup_amountOrFaceAmount = 0.0;
				int COIArrayCount = 0;
				// The first padding loop is bounded by the count of the full-year key list but
				// also reads totalCOIArrays at the same index i. The two key lists must pair up
				// one-to-one, with the total list at least as long.
				COIArrayCount = fullYearCOIArrays.Count;
				// Padding step: every listed COI list gets one zero for this year before any
				// segment writes. The segment loop can then assign by index instead of appending.
				for (int cArrayKeyIndex = 0; cArrayKeyIndex < COIArrayCount; cArrayKeyIndex++)
				{
					int i = cArrayKeyIndex;
					fullYearCOIKey = System.Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)fullYearCOIArrays, i));
					System.Collections.Generic.List<System.Nullable<double>> fullYearCOIArray = new System.Collections.Generic.List<System.Nullable<double>>();
					fullYearCOIArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
					fullYearCOIArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
					// The key comes from the segment data. The output dictionary must already hold
					// a list of nullable doubles under it for the append to work.
					fullYearCOIArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, fullYearCOIKey);
					// Worked example: in year 3 a list already holding two entries gets a zero at
					// index 2. The segment loop then overwrites index IllustrationYear minus one,
					// which is 2. A list that no segment targets this year keeps the zero.
					fullYearCOIArray.Add((System.Nullable<double>)(System.Nullable<double>)(__cons_Zero));
                    AsHelper.CollectionSetValue(OutputArraysCollection, fullYearCOIKey, fullYearCOIArray);
					totalCOIKey = System.Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)totalCOIArrays, i));
					System.Collections.Generic.List<System.Nullable<double>> totalCOIArray = new System.Collections.Generic.List<System.Nullable<double>>();
					totalCOIArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
					totalCOIArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
					totalCOIArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, totalCOIKey);
					totalCOIArray.Add((System.Nullable<double>)(System.Nullable<double>)(__cons_Zero));
                    AsHelper.CollectionSetValue(OutputArraysCollection, totalCOIKey, totalCOIArray);
				}
				// Benefit lists are padded the same way from their own key list, reusing
				// COIArrayCount for this list's length.
				COIArrayCount = benefitArrays.Count;
				for (int cArrayKeyIndex = 0; cArrayKeyIndex < COIArrayCount; cArrayKeyIndex++)
				{
					int i = cArrayKeyIndex;
					benefitKey = System.Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)benefitArrays, i));
					System.Collections.Generic.List<System.Nullable<double>> benefitArry = new System.Collections.Generic.List<System.Nullable<double>>();
					benefitArry = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
					benefitArry.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
					benefitArry = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, benefitKey);
					benefitArry.Add((System.Nullable<double>)(System.Nullable<double>)(__cons_Zero));
                    AsHelper.CollectionSetValue(OutputArraysCollection, benefitKey, benefitArry);
				}
				// Flat-extra lists likewise get one zero for the year, so the flat-extra write
				// below can assign by index.
				COIArrayCount = flatExtraArrays.Count;
				for (int cArrayKeyIndex = 0; cArrayKeyIndex < COIArrayCount; cArrayKeyIndex++)
				{
					int i = cArrayKeyIndex;
					flatExtraKey = System.Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)flatExtraArrays, i));
					System.Collections.Generic.List<System.Nullable<double>> flatExtraArray = new System.Collections.Generic.List<System.Nullable<double>>();
					flatExtraArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
					flatExtraArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
					flatExtraArray = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, flatExtraKey);
					flatExtraArray.Add((System.Nullable<double>)(System.Nullable<double>)(__cons_Zero));
                    AsHelper.CollectionSetValue(OutputArraysCollection, flatExtraKey, flatExtraArray);
				}
				System.Collections.Generic.List<string> baseSegmentClients = new System.Collections.Generic.List<string>();
				baseSegmentClients = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
				baseSegmentClients.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
				// Base segment ids, read from the segment data. These same ids are visited again,
				// on their own, in the face-amount pass after the COI loop.
				baseSegmentClients = (System.Collections.Generic.List<string>)(object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, "BaseSegmentsGUIDArrayKey");
				System.Collections.Generic.List<string> covOptSegmentClients = new System.Collections.Generic.List<string>();
				covOptSegmentClients = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
				covOptSegmentClients.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
				// Coverage option segment ids, which join the base ids in the COI loop only.
				covOptSegmentClients = (System.Collections.Generic.List<string>)(object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, "CovOptionsSegmentsGUIDArrayKey");
				System.Collections.Generic.List<string> allSegmentClients = new System.Collections.Generic.List<string>();
				// The base list is copied before the coverage ids are added, so the list stored in
				// the segment data is not extended. The copy also fixes the visiting order: base
				// segments come first.
				allSegmentClients = new System.Collections.Generic.List<string>(baseSegmentClients);
				// The coverage option ids are appended after the base ids, giving the combined
				// order the loop below walks through.
				AsHelper.AppendTo(ref allSegmentClients, (object)covOptSegmentClients);
				System.Collections.Generic.List<string> clientsGuidArray = new System.Collections.Generic.List<string>();
				clientsGuidArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
				clientsGuidArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
				// Client ids in position order. The position of a segment owner in this list, 0 or
				// 1, decides primary or secondary routing below.
				clientsGuidArray = (System.Collections.Generic.List<string>)(object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, "ClientsGUIDArrayKey");
				int numOfYearSegments = 0;
				// Counts qualifying segments of type Negative_CSV. The first one is routed to the
				// primary base keys and the second to the secondary base keys.
				numOfYearSegments = __cons_Zero_Int;
				int allSegmentClientsCount = 0;
				allSegmentClientsCount = allSegmentClients.Count;
				// Per-segment pass over base segments, then coverage option segments. Each
				// qualifying segment picks target key names and writes its values into slot
				// IllustrationYear minus one of those lists.
				for (int cArrayKeyIndex = 0; cArrayKeyIndex < allSegmentClientsCount; cArrayKeyIndex++)
				{
					int k = cArrayKeyIndex;
					string clientKey = System.Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)allSegmentClients, k));
					// Per-segment values are stored under a fixed prefix plus the segment id, for
					// example SegmentStatusCode_ followed by the id. The same id builds the
					// product code, COI, amount and flat-extra keys.
					string statusCode = ((string)("SegmentStatusCode_" + clientKey));
					string segmentStatusCode = System.Convert.ToString((object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, statusCode));
					string productCode = ((string)("SegmentProductCode_" + clientKey));
					// The segment's product code is kept in a local named type. Every routing test
					// below compares this string with the named codes.
					string type = System.Convert.ToString((object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, productCode));
					// && binds tighter than ||, so a segment qualifies when its status is UERR, or
					// when its type is Negative_CSV and its status is Solve_ERR. A segment with
					// any other status is skipped entirely and its lists keep the padded zero.
					if (segmentStatusCode == __cons_UERR || type == __cons_Negative_CSV && segmentStatusCode == __cons_Solve_ERR)
					{
						if (type == __cons_Negative_CSV)
						{
							// The count is raised before the checks, so the first qualifying
							// base-type segment sees 1. A third or later one matches neither check
							// and keeps whatever keys were last assigned.
							numOfYearSegments++;
							if (numOfYearSegments == 1)
							{
								// The first base segment sets all five keys, including
								// covRupInsuranceKey. That one key points into the scenario data
								// rather than the output.
								fullYearCOIKey = System.Convert.ToString((((string)"FullYearPrimaryBaseCOIArrayKey")));
                                totalCOIKey = System.Convert.ToString((((string)"TotalPrimaryBaseCOIArrayKey")));
                                benefitKey = System.Convert.ToString((((string)"PrimaryBaseBenefitArrayKey")));
                                covRupInsuranceKey = System.Convert.ToString((((string)"PrimaryBaseInsuranceKey")));
                                flatExtraKey = System.Convert.ToString((((string)"PrimaryBaseFlatExtraArrayKey")));
                            }
                            if (numOfYearSegments == 2)
                            {
                                // The second base segment switches the same five keys to their
                                // Secondary forms.
                                fullYearCOIKey = System.Convert.ToString((((string)"FullYearSecondaryBaseCOIArrayKey")));
                                totalCOIKey = System.Convert.ToString((((string)"TotalSecondaryBaseCOIArrayKey")));
                                benefitKey = System.Convert.ToString((((string)"SecondaryBaseBenefitArrayKey")));
                                covRupInsuranceKey = System.Convert.ToString((((string)"SecondaryBaseInsuranceKey")));
                                flatExtraKey = System.Convert.ToString((((string)"SecondaryBaseFlatExtraArrayKey")));
                            }
                        }
                        // Non-base segments: three guideline types choose their COI keys by type
                        // alone, and every other type chooses by its owner's position.
                        if (type != __cons_Negative_CSV)
                        {
                            // For these three guideline types only the COI keys change. benefitKey
                            // and flatExtraKey are left as they were, and these types never reach
                            // the benefit write.
                            if (type == __cons_First_Guideline_Single_Premium_Test)
                            {
                                fullYearCOIKey = System.Convert.ToString((((string)"FullYearGIBCOIArrayKey")));
                                totalCOIKey = System.Convert.ToString((((string)"TotalGIBCOIArrayKey")));
                            }
                            if (type == __cons_Fourth_Guideline_Single_Premium_Test)
                            {
                                fullYearCOIKey = System.Convert.ToString((((string)"FullYearBVPBCOIArrayKey")));
                                totalCOIKey = System.Convert.ToString((((string)"TotalBVPBCOIArrayKey")));
                            }
                            if (type == __cons_Third_Guideline_Single_Premium_Test)
                            {
                                fullYearCOIKey = System.Convert.ToString((((string)"FullYearOWBCOIArrayKey")));
                                totalCOIKey = System.Convert.ToString((((string)"TotalOWBCOIArrayKey")));
                            }
                            // All other non-base types look up the segment's owner to choose
                            // primary or secondary keys. These include Life_insured1,
                            // Mortality_Basis_Reserves, Level, the Second guideline type and
                            // Decrease.
                            if (type != __cons_First_Guideline_Single_Premium_Test && type != __cons_Fourth_Guideline_Single_Premium_Test && type != __cons_Third_Guideline_Single_Premium_Test)
                            {
                                // A segment's owners are stored as a list under
                                // SegmentOwnersGUIDArray_ plus the segment id.
                                string clientGuidKey = System.Convert.ToString((((string)"SegmentOwnersGUIDArray_" + (string)clientKey)));
                                System.Collections.Generic.List<string> controlClientGuidKeyArry = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
                                controlClientGuidKeyArry.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
                                controlClientGuidKeyArry = (System.Collections.Generic.List<string>)(object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, clientGuidKey);
                                // Only index 0 is read, so a segment with several owners is routed
                                // by its first owner alone.
                                string controlClientGuidKey = System.Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)controlClientGuidKeyArry, __cons_Zero_Int));
                                // This is the owner's position among the client ids. 0 selects the
                                // primary keys and 1 the secondary keys; any other result
                                // reassigns nothing.
                                int outArrPos = AsHelper.ToInt(AsHelper.IndexOf((System.Collections.IList)clientsGuidArray, (object)controlClientGuidKey));
                                if (outArrPos == 0)
                                {
                                    // Life_insured1 segments set all four keys, because they also
                                    // write benefit and flat-extra values.
                                    if (type == __cons_Life_insured1)
                                    {
                                        fullYearCOIKey = System.Convert.ToString((((string)"FullYearPrimaryTermCOIArrayKey")));
                                        totalCOIKey = System.Convert.ToString((((string)"TotalPrimaryTermCOIArrayKey")));
                                        benefitKey = System.Convert.ToString((((string)"PrimaryTermBenefitArrayKey")));
                                        flatExtraKey = System.Convert.ToString((((string)"PrimaryTermFlatExtraArrayKey")));
                                    }
                                    // Mortality_Basis_Reserves segments use the AdditionalTerm
                                    // keys and, like Life_insured1, set benefit and flat-extra
                                    // keys as well.
                                    if (type == __cons_Mortality_Basis_Reserves)
                                    {
                                        fullYearCOIKey = System.Convert.ToString((((string)"FullYearPrimaryAdditionalTermCOIArrayKey")));
                                        totalCOIKey = System.Convert.ToString((((string)"TotalPrimaryAdditionalTermCOIArrayKey")));
                                        benefitKey = System.Convert.ToString((((string)"PrimaryAdditionalTermBenefitArrayKey")));
                                        flatExtraKey = System.Convert.ToString((((string)"PrimaryAdditionalTermFlatExtraArrayKey")));
                                    }
                                    // Level, the Second guideline type and Decrease set only COI
                                    // keys. They do not enter the benefit and flat-extra write
                                    // below.
                                    if (type == __cons_Level)
                                    {
                                        fullYearCOIKey = System.Convert.ToString((((string)"FullYearPrimaryADBCOIArrayKey")));
                                        totalCOIKey = System.Convert.ToString((((string)"TotalPrimaryADBCOIArrayKey")));
                                    }
                                    if (type == __cons_Second_Guideline_Single_Premium_Test)
                                    {
                                        fullYearCOIKey = System.Convert.ToString((((string)"FullYearPrimaryTDWCOIArrayKey")));
                                        totalCOIKey = System.Convert.ToString((((string)"TotalPrimaryTDWCOIArrayKey")));
                                    }
                                    if (type == __cons_Decrease)
                                    {
                                        fullYearCOIKey = System.Convert.ToString((((string)"FullYearPrimaryCTBCOIArrayKey")));
                                        totalCOIKey = System.Convert.ToString((((string)"TotalPrimaryCTBCOIArrayKey")));
                                    }
                                }
                                // Mirror of the primary branch for an owner at position 1. It
                                // picks the Secondary key names for the same five types.
                                if (outArrPos == 1)
                                {
                                    if (type == __cons_Life_insured1)
                                    {
                                        fullYearCOIKey = System.Convert.ToString((((string)"FullYearSecondaryTermCOIArrayKey")));
                                        totalCOIKey = System.Convert.ToString((((string)"TotalSecondaryTermCOIArrayKey")));
                                        benefitKey = System.Convert.ToString((((string)"SecondaryTermBenefitArrayKey")));
                                        flatExtraKey = System.Convert.ToString((((string)"SecondaryTermFlatExtraArrayKey")));
                                    }
                                    if (type == __cons_Mortality_Basis_Reserves)
                                    {
                                        fullYearCOIKey = System.Convert.ToString((((string)"FullYearSecondaryAdditionalTermCOIArrayKey")));
                                        totalCOIKey = System.Convert.ToString((((string)"TotalSecondaryAdditionalTermCOIArrayKey")));
                                        benefitKey = System.Convert.ToString((((string)"SecondaryAdditionalTermBenefitArrayKey")));
                                        flatExtraKey = System.Convert.ToString((((string)"SecondaryAdditionalTermFlatExtraArrayKey")));
                                    }
                                    if (type == __cons_Level)
                                    {
                                        fullYearCOIKey = System.Convert.ToString((((string)"FullYearSecondaryADBCOIArrayKey")));
                                        totalCOIKey = System.Convert.ToString((((string)"TotalSecondaryADBCOIArrayKey")));
                                    }
                                    if (type == __cons_Second_Guideline_Single_Premium_Test)
                                    {
                                        fullYearCOIKey = System.Convert.ToString((((string)"FullYearSecondaryTDWCOIArrayKey")));
                                        totalCOIKey = System.Convert.ToString((((string)"TotalSecondaryTDWCOIArrayKey")));
                                    }
                                    if (type == __cons_Decrease)
                                    {
                                        fullYearCOIKey = System.Convert.ToString((((string)"FullYearSecondaryCTBCOIArrayKey")));
                                        totalCOIKey = System.Convert.ToString((((string)"TotalSecondaryCTBCOIArrayKey")));
                                    }
                                }
                            }
                        }
                        // Every qualifying segment writes its full-year COI and total COI for the
                        // year, into whichever keys are current at this point.
                        string segmentCOIKey = ((string)("FullYearSegmentCOI_" + clientKey));
                        double segmentCOI = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, segmentCOIKey));
                        System.Collections.Generic.List<System.Nullable<double>> falsYearCOIArry = new System.Collections.Generic.List<System.Nullable<double>>();
                        falsYearCOIArry = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                        falsYearCOIArry.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
                        // The list under fullYearCOIKey must already contain index
                        // IllustrationYear minus one. The padding loop supplies that slot when the
                        // key is in the full-year COI key list.
                        falsYearCOIArry = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, fullYearCOIKey);
                        // Assigning by index replaces the zero appended earlier; in year 1 this is
                        // index 0. If two segments are routed to the same key in one year, the
                        // list keeps the later segment's value.
                        falsYearCOIArry[IllustrationYear - 1] = (System.Nullable<double>)(System.Nullable<double>)(segmentCOI);
                        AsHelper.CollectionSetValue(OutputArraysCollection, fullYearCOIKey, falsYearCOIArry);
                        // SegmentCOI_ holds the total COI, while FullYearSegmentCOI_ above holds
                        // the full-year COI. The two values go to different lists.
                        string segmentTotalCOIKey = ((string)("SegmentCOI_" + clientKey));
                        double segmentTotalCOI = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, segmentTotalCOIKey));
                        System.Collections.Generic.List<System.Nullable<double>> totalCOIArry = new System.Collections.Generic.List<System.Nullable<double>>();
                        totalCOIArry = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                        totalCOIArry.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
                        // The total COI list needs the same slot, which the padding loop supplies
                        // through the paired total key list.
                        totalCOIArry = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, totalCOIKey);
                        totalCOIArry[IllustrationYear - 1] = (System.Nullable<double>)(System.Nullable<double>)(segmentTotalCOI);
                        AsHelper.CollectionSetValue(OutputArraysCollection, totalCOIKey, totalCOIArry);
                        // Only base segments (Negative_CSV) and the two term types write benefit
                        // and flat-extra values. Every other type stops after the two COI writes.
                        if (type == __cons_Negative_CSV || type == __cons_Life_insured1 || type == __cons_Mortality_Basis_Reserves)
                        {
                            if (type == __cons_Negative_CSV)
                            {
                                // For a base segment, the benefit is the scenario value under the
                                // primary or secondary base insurance key chosen above.
                                cov_rup_amountOrFaceAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, covRupInsuranceKey));
                            }
                            if (type == __cons_Life_insured1 || type == __cons_Mortality_Basis_Reserves)
                            {
                                string segmentAmountKey = ((string)("SegmentAmount_" + clientKey));
                                // For term segments, the benefit is the segment's own amount, read
                                // from the segment data under SegmentAmount_ plus the id.
                                cov_rup_amountOrFaceAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, segmentAmountKey));
                            }
                            System.Collections.Generic.List<System.Nullable<double>> benefitArry = new System.Collections.Generic.List<System.Nullable<double>>();
                            benefitArry = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                            benefitArry.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
                            benefitArry = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, benefitKey);
                            // Overwrites this year's benefit slot, which the benefit padding loop
                            // filled with a zero.
                            benefitArry[IllustrationYear - 1] = (System.Nullable<double>)(System.Nullable<double>)(cov_rup_amountOrFaceAmount);
                            AsHelper.CollectionSetValue(OutputArraysCollection, benefitKey, benefitArry);
                            string permFlatExtraCOIKey = ((string)("SegmentPermFlatExtraCOI_" + clientKey));
                            double permFlatExtraCOI = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, permFlatExtraCOIKey));
                            string tempFlatExtraCOIKey = ((string)("SegmentTempFlatExtraCOI_" + clientKey));
                            double tempFlatExtraCOI = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, tempFlatExtraCOIKey));
                            // Worked example: a permanent flat-extra COI of 12.5 and a temporary
                            // one of 4 give 16.5 for the year.
                            double totalFlatExtraCOI = tempFlatExtraCOI + permFlatExtraCOI;
                            // benefitArry is reused to hold the flat-extra list. It is reloaded
                            // from flatExtraKey, so the benefit list written just before is not
                            // changed.
                            benefitArry = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                            benefitArry.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
                            benefitArry = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, flatExtraKey);
                            // Slot IllustrationYear minus one gets the combined flat extra,
                            // replacing the padded zero.
                            benefitArry[IllustrationYear - 1] = (System.Nullable<double>)(System.Nullable<double>)(totalFlatExtraCOI);
                            AsHelper.CollectionSetValue(OutputArraysCollection, flatExtraKey, benefitArry);
                        }
                    }
                }
                // Second pass over base segments only. It records each segment's NPR rate and its
                // issue and indexed face amounts for the year.
                COIArrayCount = baseSegmentClients.Count;
                for (int cArrayKeyIndex = 0; cArrayKeyIndex < COIArrayCount; cArrayKeyIndex++)
                {
                    int k = cArrayKeyIndex;
                    string clientKey = System.Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)baseSegmentClients, k));
                    // A segment's issue NPR rates are stored as a list in the segment data,
                    // indexed by year.
                    string issueNPRTableKey = ((string)("IssueNPRRateArray_" + clientKey));
                    System.Collections.Generic.List<System.Nullable<double>> issueNPRluArry = new System.Collections.Generic.List<System.Nullable<double>>();
                    issueNPRluArry = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    issueNPRluArry.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
                    issueNPRluArry = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, issueNPRTableKey);
                    // Year 1 reads index 0, so the list must hold at least IllustrationYear
                    // entries.
                    double issueNPRvalue = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)issueNPRluArry, IllustrationYear - 1));
                    string NPRKey = ((string)("SegmentPreviousNPRRate_" + clientKey));
                    // The rate is written back into the segment data, not the output, under
                    // SegmentPreviousNPRRate_ plus the segment id, replacing the earlier value.
                    // Code that later reads this key sees this year's issue rate.
                    AsHelper.CollectionSetValue(segmentsDataCollectionDict, NPRKey, issueNPRvalue);
                    string issueFaceAmountuKey = ((string)("IssueFaceAmount_" + clientKey));
                    // The issue face amount is one value per segment, appended on each call. The
                    // yearly list therefore gets one copy of the current value per year.
                    double issueFaceAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, issueFaceAmountuKey));
                    string faceAmountKey = ((string)("YearlyIssueFaceAmountArray_" + clientKey));
                    System.Collections.Generic.List<System.Nullable<double>> faceAmountuArry = new System.Collections.Generic.List<System.Nullable<double>>();
                    faceAmountuArry = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    faceAmountuArry.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
                    faceAmountuArry = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, faceAmountKey);
                    // Appended rather than assigned by index, because the padding loops above do
                    // not cover these per-segment lists.
                    faceAmountuArry.Add((System.Nullable<double>)(System.Nullable<double>)(issueFaceAmount));
                    AsHelper.CollectionSetValue(OutputArraysCollection, faceAmountKey, faceAmountuArry);
                    string indexedLayersFaceAmountuKey = ((string)("IndexedLayersFaceAmountArray_" + clientKey));
                    System.Collections.Generic.List<System.Nullable<double>> layersFaceAmountArry = new System.Collections.Generic.List<System.Nullable<double>>();
                    layersFaceAmountArry = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    layersFaceAmountArry.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(__cons_Zero), AsHelper.ToInt(0)));
                    // The indexed layers list holds one face amount per layer for the segment.
                    layersFaceAmountArry = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(segmentsDataCollectionDict, indexedLayersFaceAmountuKey);
                    // For a non-null list, Enumerable.Sum over nullable doubles skips nulls and
                    // returns 0 when the list is empty, so .Value is defined. For example, layers
                    // of 100000, 5000 and null sum to 105000.
                    double totalIndexdFaceAmount = (double)System.Linq.Enumerable.Sum((System.Collections.Generic.IEnumerable<System.Nullable<double>>)layersFaceAmountArry).Value;
                    string totalYearlyIndexedFaceAmountKey = ((string)("YearlyIndexedFaceAmountArray_" + clientKey));
                    System.Collections.Generic.List<System.Nullable<double>> indxFaceAmountuArry = new System.Collections.Generic.List<System.Nullable<double>>();
                    indxFaceAmountuArry = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    indxFaceAmountuArry.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
                    indxFaceAmountuArry = (System.Collections.Generic.List<System.Nullable<double>>)(object)AsHelper.ItemAtIndex(OutputArraysCollection, totalYearlyIndexedFaceAmountKey);
                    // The summed indexed face amount becomes this year's entry in the segment's
                    // yearly indexed face amount list.
                    indxFaceAmountuArry.Add((System.Nullable<double>)(System.Nullable<double>)(totalIndexdFaceAmount));
                    AsHelper.CollectionSetValue(OutputArraysCollection, totalYearlyIndexedFaceAmountKey, indxFaceAmountuArry);
                }
            }
            // Returns the same dictionary instance that was passed in, so callers may use either
            // reference.
            return OutputArraysCollection;
        }
    }
}
