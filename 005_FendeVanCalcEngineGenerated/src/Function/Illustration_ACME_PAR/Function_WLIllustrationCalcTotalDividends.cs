/*
 * Computes one projection year's total dividend by adding that year's base dividend and PUA
 * dividend and writing the sum into the total dividend list inside a shared dictionary. Execute
 * takes the year position as YearIndex, reads the two source lists and the total list from
 * DividendsDataCollection by key, converts the two values at that index to double, and stores
 * their sum in the total list at the same index. Only that one slot changes; every other slot
 * keeps what it held, so a full projection needs one call per year. The total list is not resized
 * here, and the same dictionary instance is returned.
 */
using FendeVan.Engine.Library;
using System.Linq;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Collections;
using System.Collections.Generic;
using Ninject;

// get objects for various infrastructure Services from Ninject kernel


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
	public static class Function_WLIllustrationCalcTotalDividends
	{
		/// <summary>
		/// Resolved once at class initialization from the Ninject kernel and shared by every call;
		/// a failed resolution surfaces as a TypeInitializationException on first use of the class.
		/// </summary>
		private static readonly IAsHelper AsHelper			= NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// YearIndex is a zero-based position used directly as an index into all three lists. Reads
		/// of the two source lists go through AsHelper.ItemAtIndex. The write into the total list
		/// uses the List indexer, which throws ArgumentOutOfRangeException unless 0 &lt;= YearIndex
		/// &lt; Count.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> DividendsDataCollection, int YearIndex)
		{
			string _STR_CV015						= System.Convert.ToString("01");
			string _STR_CV020						= System.Convert.ToString("02");
			string _STR_CV230						= System.Convert.ToString("01");
			string _STR_OTHER						= System.Convert.ToString("03");
			string _STR_POLICY_DOWN_D				= System.Convert.ToString("01");
			string _STR_WITHDRAW					= System.Convert.ToString("12");
			string _STR_OTHER_DOWN_D				= System.Convert.ToString("99");
			// parameters for selecting columns in the rate table for various benefits (primary term)
			string _STR_RIDER_D1					= System.Convert.ToString("T10");
			string _STR_RETURN_OF_PREMIUM_DEATH		= System.Convert.ToString("T10RPB");
			string _STR_RIDER_D1_PRSMO				= System.Convert.ToString("T15");
			string _STR_RIDER_D2					= System.Convert.ToString("T20");
			string _STR_RIDER_D3					= System.Convert.ToString("T30");
			// parameters for selecting columns in the rate table for various benefits (secondary term)
			string _STR_CV								= System.Convert.ToString("01");
			string _STR_POLICY_STATUS_D					= System.Convert.ToString("02");
			string _STR_OTHER_D						= System.Convert.ToString("03");
			string _STR_PREMIUM_OR_CV						= System.Convert.ToString("01");
			string _STR_OTHER2							= System.Convert.ToString("03");
			string _STR_POLICY_D						= System.Convert.ToString("02");
			string _STR_NORMAL_LOOK				= System.Convert.ToString("04");
			string _STR_ISLAMIC_KEY							= System.Convert.ToString("00");

			/*
				*  SOLVED CONTROL PARAMETERS
				*/
			int _INT_SIXTEENTH							= AsHelper.ToInt(100); 
			int _INT_FIFTEENTH							= AsHelper.ToInt(85); 
			int _INT_FOURTEENTH							= AsHelper.ToInt(70);
			int _INT_TWELVETH							= AsHelper.ToInt(70);
			int _INT_ELEVENTH							= AsHelper.ToInt(20);
			int _INT_TENTH								= AsHelper.ToInt(55);
			int _INT_NINETH								= AsHelper.ToInt(10);
			int _INT_EIGHTTH							= AsHelper.ToInt(60);
			int _INT_SEVENTH							= AsHelper.ToInt(60);
			int _INT_SIXTH								= AsHelper.ToInt(70);
			int _INT_FIFTH								= AsHelper.ToInt(70);
			int _INT_FIRST								= AsHelper.ToInt(25);
			int _INT_SEC								= AsHelper.ToInt(17);
			int _INT_TERM								= AsHelper.ToInt(18);
			int _INT_FOUTH								= AsHelper.ToInt(16);
			int _INT_ZERO								= AsHelper.ToInt(0);
			double _DBL_INTEREST_RATE					= AsHelper.ToDouble(1.035);
			int _INT_DURATION							= AsHelper.ToInt(8);
			double _DBL_ANN_DIVIDEND_RATE				= AsHelper.ToDouble(0.09);

			/*
			 *  PROJECTION VARIABLES FOR WHOLE LIFE
			 */
			// Parameters for selecting columns in the rate table for the base policy
			string _STR_MAIN_POLICY_TRADITIONAL_LIFE		= System.Convert.ToString("37");
			string _STR_MAIN_POLICY_TRADITIONAL_LIFE_3		= System.Convert.ToString("01");
			string _STR_MAIN_POLICY_TRADITIONAL_LIFE_2		= System.Convert.ToString("35");
			string _STR_WHOLE_LIFE						= System.Convert.ToString("20");
			string _STR_WHOLE_LIFE_ENDOWMENT				= System.Convert.ToString("07");
			string _STR_MAIN_POLICY_TRADITIONAL_END		= System.Convert.ToString("00");
			string _STR_MAIN_POLICY_PAY_HOME_OWNER		= System.Convert.ToString("01");
			string _STR_RIDER_HOME_PAY				= System.Convert.ToString("02");
			string _STR_WAIVER_OF_PREMIUM				= System.Convert.ToString("00");
			string _STR_RIDER_CHILDREN					= System.Convert.ToString("01");
			string _STR_RIDER_CHILDREN_EXTEND			= System.Convert.ToString("02");
			string _STR_NA2							= System.Convert.ToString("00");
			string _STR_RIDER_ACCIDENTAL_DEATH		= System.Convert.ToString("04");
			string _STR_ACCIDENTAL_DEATH_B_P			= System.Convert.ToString("71");
			string _STR_RIDER_EXTENDING_TERM			= System.Convert.ToString("34");
			// parameters for reading premiums mode table
			string _STR_ANNUAL						= System.Convert.ToString("01");
			string _STR_SEMI_ANNUAL						= System.Convert.ToString("02");
			string _STR_QUARTERLY							= System.Convert.ToString("03");
			string _STR_MONTHLY							= System.Convert.ToString("04");
			// parameters to column in rate table
			string _STR_MAIN_NAU_GHT_2001					= System.Convert.ToString("04");
			string _STR_AGENT_FEE							= System.Convert.ToString("22");
			string _STR_RIDER_EXTENDING_TERM_NEW_100_108		= System.Convert.ToString("34");
			string _STR_RIDER_NA75							= System.Convert.ToString("75");
			string _STR_RIDER_NA76							= System.Convert.ToString("76");
			string _STR_RIDER_NA77							= System.Convert.ToString("77");
			string _STR_RIDER_NA78							= System.Convert.ToString("78");
			string _STR_RIDER_NA8							= System.Convert.ToString("08");
			string _STR_RIDER_NA80							= System.Convert.ToString("80");
			string _STR_RIDER_ACCIDENTAL_DEATH_BY_PREMIUM		= System.Convert.ToString("71");
			// parameters to control flow
			double _DBL_TEN								= AsHelper.ToDouble(100);
			string _STR_BASE_PRODUCT						= System.Convert.ToString("01");
			string _STR_BASIC_SUPPLEMENTARY				= System.Convert.ToString("02");
			string _STR_SIGNATURE						= System.Convert.ToString("03");
			// parameters for accessing page table data - common rider : dividend-beneficial death benefit rider
			string _STR_ADDITION_ACCIDENT_DEATH			= System.Convert.ToString("01");
			string _STR_PAID_UP_BENEFIT_DEATH_H			= System.Convert.ToString("02");
			string _STR_ADDITION_ACCIDENT_DEATH_H			= System.Convert.ToString("03");
			string _STR_CASH_SELECTION					= System.Convert.ToString("04");
			string _STR_REVERSE_DIVIDENT						= System.Convert.ToString("05");
			string _STR_DIVIDEND_BEN						= System.Convert.ToString("52");
			string _STR_TEMP_ADDITION_INSURANCE			= System.Convert.ToString("53");
			string _STR_DIVIDEND_BEN_NAME					= System.Convert.ToString("520");
			string _STR_TEMP_ADDITION_INSURANCE_NAME			= System.Convert.ToString("530");
			// parameters for accessing page table data - common rider
			string _STR_WAIVER_OF_HOME_PAY				= System.Convert.ToString("161");
			string _STR_CHILDREN_INSURANCE_NAME			= System.Convert.ToString("162");
			string _STR_HOME_PAY_NAME						= System.Convert.ToString("163");
			string _STR_ACCIDENTAL_DEATH_BY_PREMIUM_NAME		= System.Convert.ToString("164");
			string _STR_WAIVER_OF_HOME_PAY_NAME			= System.Convert.ToString("1618");
			string _STR_MAIN_WEALTH_LONG_TERM_HOLDING		= System.Convert.ToString("06");
			string _STR_ADDITION_WLTH_LTH					= System.Convert.ToString("07");
			string _STR_WLTH_ADDITION					= System.Convert.ToString("08");
			string _STR_MAIN_WLTH_LTH_ENDOW				= System.Convert.ToString("09");
			double _DBL_999999999999				= AsHelper.ToDouble(999999999999);
			int _INT_1									= AsHelper.ToInt(1);
			double _DBL_1								= AsHelper.ToDouble(1);
			double _DBL_0								= AsHelper.ToDouble(0);
			int _INT_0									= AsHelper.ToInt(0);
			int _INT_N1									= AsHelper.ToInt(-1);
			double _DBL_N1								= AsHelper.ToDouble(-1);
			string _STR_Checked							= System.Convert.ToString("CHECKED");
			string _STR_Unchecked						= System.Convert.ToString("UNCHECKED");
			bool _BLN_True								= AsHelper.ToBool(true);
			bool _BLN_False								= AsHelper.ToBool(false);
			string _STR_01								= System.Convert.ToString("01");
			string _STR_00								= System.Convert.ToString("00");
			int _INT_MALE								= AsHelper.ToInt(1);
			int _INT_FEMALE								= AsHelper.ToInt(0);
			string _STR_NA								= System.Convert.ToString("NA");
			double _DBL_XYZ								= AsHelper.ToDouble(3.141592);
			int _INT_XYZ								= AsHelper.ToInt(2);

			// The empty list made here is discarded; the variable ends up holding what ItemAtIndex
			// returns for "BaseDividendAmountArrayKey". A stored value of another non-null type
			// makes the cast throw InvalidCastException.
			List<double?> _lstADBBaseDataCollection 		= new List<double?>(AsHelper.ToInt(0));
			_lstADBBaseDataCollection.AddRange(Enumerable.Repeat<double?>(_DBL_0, AsHelper.ToInt(0)));
			_lstADBBaseDataCollection 		= ((List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection,"BaseDividendAmountArrayKey"));
	
			double _DBL_PV_DIVIDEND		= AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)_lstADBBaseDataCollection,YearIndex));

			List<double?> _lstPUADataCollection 		= new List<double?>(AsHelper.ToInt(0));
			_lstPUADataCollection.AddRange(Enumerable.Repeat<double?>(_DBL_0, AsHelper.ToInt(0)));
			// Same create-then-replace read as the base list, here for the PUA dividend list under
			// "PUADividendAmountArrayKey".
			_lstPUADataCollection 		= ((List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection,"PUADividendAmountArrayKey"));
	
			// Reads the PUA dividend for the same YearIndex, so both addends always come from the
			// same projection year.
			double _DBL_PV_DIVIDEND_PUA	= AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)_lstPUADataCollection,YearIndex));

			// Example: a base dividend of 120.50 and a PUA dividend of 30.25 for the year give a
			// total of 150.75.
			double _DBL_PV_TOTAL_DIVIDEND	= _DBL_PV_DIVIDEND + _DBL_PV_DIVIDEND_PUA;
			// The total list is fetched from the dictionary, not created; this empty list is
			// replaced on the next assignment.
			List<double?> _lstTotalDividendAmountArrayKey 		= new List<double?>(AsHelper.ToInt(0));
			_lstTotalDividendAmountArrayKey.AddRange(Enumerable.Repeat<double?>(_DBL_0, AsHelper.ToInt(0)));
			_lstTotalDividendAmountArrayKey 		= ((List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection,"TotalDividendAmountArrayKey"));
	
			// Writes only this year's slot. No resize happens in this function, so the caller must
			// have sized the total list to cover YearIndex beforehand. The double sum is stored in
			// the List<double?> as a non-null value.
			_lstTotalDividendAmountArrayKey[YearIndex] = _DBL_PV_TOTAL_DIVIDEND;
			// Stores the list back under the key it was read from, so the dictionary entry refers
			// to the list just updated.
			AsHelper.CollectionSetValue(DividendsDataCollection, "TotalDividendAmountArrayKey", _lstTotalDividendAmountArrayKey);
			// Returns the caller's own dictionary, so calls for successive years can be chained on
			// the return value.
			return DividendsDataCollection;
		}

	}
}
