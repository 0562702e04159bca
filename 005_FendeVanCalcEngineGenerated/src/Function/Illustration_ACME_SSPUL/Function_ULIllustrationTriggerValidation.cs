/*
 * Adds a validation message ID to the list stored under "ValidationMessageIDArrayKey" in the
 * output collection, but only if that exact ID is not already in the list. A scan over the
 * existing IDs sets a flag from "01" to "00" on any match. The append happens only while the flag
 * is still "01". The list is then written back under the same key, and the collection is returned.
 * Repeated calls with the same code leave one copy in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	/// <summary>
	/// Holds no state of its own apart from the shared helper; everything it changes lives in the
	/// collection passed to Execute.
	/// </summary>
	public static class Function_ULIllustrationTriggerValidation
	{
		/// <summary>
		/// Resolved once from the Ninject kernel and shared by all calls; it handles the lookup,
		/// the append and the write-back to the collection.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// OutputArraysCollection must already contain a List&lt;string&gt; under
		/// "ValidationMessageIDArrayKey". ValidationCode is the ID to record, and it is matched
		/// against existing entries by exact, case-sensitive string equality.
		/// </summary>
		public static Dictionary<string,object>Execute(IllustrationContext illusCtx,Dictionary<string,object>OutputArraysCollection,string ValidationCode)
		{
			// Each local starts at a default here and is given its working value in the assignment
			// block that follows.
			double Infinity=0;
			int One=0;
			double POne=0;
			double Zero=0;
			int Undefined=0;
			int NegativeOne=0;
			double NegativeOne_Double=0;
			string CHECKED=String.Empty;
			string UNCHECKED=String.Empty;
			bool True=false;
			bool False=false;
			string TRANS_BASE=String.Empty;
			string TRANS_NONE=String.Empty;
			int DateDay=0;
			int DateMonth=0;
			string NA=String.Empty;
			double Pi=0;
			int Two=0;
			string PRODUCT_DESIGN_BASE=String.Empty;
			string PRODUCT_DESIGN_SSPUL=String.Empty;
			string ADMIN_SYSTEM_SSPROD=String.Empty;
			string ADMIN_SYSTEM_FUSION=String.Empty;
			string PRODUCT_TYPE_BASE=String.Empty;
			string PRODUCT_TYPE_TERM=String.Empty;
			string BASE_PRODUCT=String.Empty;
			string MONTHS_IN_YEAR=String.Empty;
			string BASE_TERM_T10=String.Empty;
			string BASE_TERM_T10RPB=String.Empty;
			string BASE_TERM_T15=String.Empty;
			string BASE_TERM_T20=String.Empty;
			string BASE_TERM_T30=String.Empty;
			string RPB_TRUE=String.Empty;
			string RPB_FALSE=String.Empty;
			string RPB_BASE_TERM_FALSE=String.Empty;
			string TARGET_OR_FACE_PREMIUM=String.Empty;
			string BASE_ANNUALIZED_FACE_CAPS_FALSE=String.Empty;
			string BASE_ANNUALIZED_FACE_CAPS_BASE_TERM_FALSE=String.Empty;
			string TERM1_ANNUALIZED_FACE_CAPS_FALSE=String.Empty;
			string TERM1_ANNUALIZED_FACE_CAPS_BASE_ANNUALIZED_FALSE=String.Empty;
			string TERM2_ANNUALIZED_FACE_CAPS_FALSE=String.Empty;
			string TERM2_ANNUALIZED_FACE_CAPS_BASE_ANNUALIZED_FALSE=String.Empty;
			string TERM3_ANNUALIZED_FACE_CAPS_FALSE=String.Empty;
			string TERM3_ANNUALIZED_FACE_CAPS_BASE_ANNUALIZED_FALSE=String.Empty;
			string RENEWAL_COMPLETE=String.Empty;
			string MATURITY_OR_VALUE_METHOD_CASH=String.Empty;
			string MATURITY_OR_VALUE_METHOD_OIR=String.Empty;
			string MATURITY_OR_VALUE_METHOD_ORICOAI=String.Empty;
			string MATURITY_OR_VALUE_METHOD_SNET=String.Empty;
			string STATUSCODE_1_ACTIVE=String.Empty;
			string STATUSCODE_2A_RENEWAL_PENDING=String.Empty;
			string STATUSCODE_2B_RENEWAL_PENDING_OVERAGE=String.Empty;
			string STATUSCODE_3_GRACE=String.Empty;
			string STATUSCODE_4_CANX_TERM_END=String.Empty;
			string STATUSCODE_4_MATURE=String.Empty;
			string STATUSCODE_4_CANX_OVERAGE=String.Empty;
			string STATUSCODE_4_PAID_UP_DEATH_CLAIM_AMOUNT=String.Empty;
			string STATUSCODE_4_EXPIRED_UNIVERSAL_LIFE=String.Empty;
			string STATUSCODE_4_NON_FORFEITURE_ELECTION_REQUEST=String.Empty;
			string STATUSCODE_4_TERMINATED_BY_PRIM=String.Empty;
			string STATUSCODE_4_PRIM_CODE_INFORCE=String.Empty;
			string STATUSCODE_5_IN_OTHER_OUTGO=String.Empty;
			string STATUSCODE_5A_PAID_UP_COI=String.Empty;
			string STATUSCODE_6_IN_CONVERSION_SMALL_SPECIAL_PLAN=String.Empty;
			string BENEFIT_PAID_UP=String.Empty;
			string BENEFIT_PAID_UP_WITH_PUA_DIVIDENDS=String.Empty;
			string BENEFIT_ETI=String.Empty;
			string BENEFIT_RPU=String.Empty;
			string ORIGINAL_FACE=String.Empty;
			string ORIGINAL_FACE10_RETURN_PREMIUM_RID=String.Empty;
			string ANNIVARSARY_VALUES=String.Empty;
			string ANNIVARSARY_VALUES_LEVELED=String.Empty;
			string ANNIVARSARY_VALUES_UNCAPPED=String.Empty;
			string ANNIVARSARY_VALUES_ULTRAFLEX=String.Empty;
			string RENEWAL_LEVELED_UNLEVELED_COI_RATE_USE_BASE_COI_F=String.Empty;
			string RENEWAL_LEVELED_UNLEVELED_COI_USE_BASE_COI_T=String.Empty;
			string RENEWAL_LEVELED_UNLEVELED_COI_NO_LEVELING=String.Empty;
			string RENEWAL_LEVELED_UNLEVELED_COI_LEVELING_F_UNCAPPED_GENDER_DISTINCT=String.Empty;
			string RENEWAL_LEVELED_UNLEVELED_COI_LEVELING_F_UNCAPPED_UNISEX=String.Empty;
			string CALCULATE_FPREM_RTTU_ITS=String.Empty;
			string CALCULATE_FPREM_RTTU_ZBB=String.Empty;
			string DEATH_BENEFIT_OPTION_CODES_A=String.Empty;
			string DEATH_BENEFIT_OPTION_CODES_B=String.Empty;
			string DEATH_BENEFIT_OPTION_CODES_C=String.Empty;
			string INCREASE_OR_REDUCTION_TYPE_INCREASE=String.Empty;
			string INCREASE_OR_REDUCTION_TYPE_REDUCTION=String.Empty;
			string INCREASE_OR_REDUCTION_CODES_Red=String.Empty;
			string INCREASE_OR_REDUCTION_CODES_Arg=String.Empty;
			string INCREASE_OR_REDUCTION_CODES_Imm=String.Empty;
			string INCREASE_OR_REDUCTION_CODES_Med=String.Empty;
			string INCREASE_OR_REDUCTION_CODES_Oth=String.Empty;
			string RIDER_CODES_TCR_83E_95E_T5E=String.Empty;
			string RIDER_CODES_LCR_83E_95E_LCE=String.Empty;
			string RIDER_TYPE_CODE_TCR=String.Empty;
			string RIDER_TYPE_CODE_LCR=String.Empty;
			string BENEFIT_RIDER_LCR=String.Empty;
			string BENEFIT_RIDER_TCR=String.Empty;
			string RIDER_SVC_CODES_TCR=String.Empty;
			string RIDER_SVC_CODES_LCR=String.Empty;
			string ETI_CODE_P=String.Empty;
			string NFO_T=String.Empty;
			string COI_DURATION_BEYOND_FOR_ULTRA=String.Empty;
			string FPREM_TARGET_PREMIUM=String.Empty;
			string FPREM_FACE_PREMIUM=String.Empty;
			string FPREM_MINIMUM_PREMIUM=String.Empty;
			int Three=0;
			int IndexOne=0;
			int IndexTwo=0;
			string ValidationKey;
			List<string>ValidationMessageIDArray;
			int ValidationCount;
			int ValidationIndex;
			string ValidationMessageID;
			// The assignment block runs on every call. Undefined becomes 0, and TRANS_BASE and
			// TRANS_NONE become "01" and "00"; those are the values that drive the duplicate
			// check.
			Infinity = AsHelper.ToDouble(999999999999);
			One = AsHelper.ToInt(1);
			POne = AsHelper.ToDouble(1);
			Zero = AsHelper.ToDouble(0);
			Undefined = AsHelper.ToInt(0);
			NegativeOne = AsHelper.ToInt(- 1);
			NegativeOne_Double = AsHelper.ToDouble(- 1);
			CHECKED = System.Convert.ToString("CHECKED");
			UNCHECKED = System.Convert.ToString("UNCHECKED");
			True = AsHelper.ToBool(true);
			False = AsHelper.ToBool(false);
			// In this method these two strings act as a flag: TRANS_BASE means no match has been
			// found yet, TRANS_NONE means the code is already present.
			TRANS_BASE = System.Convert.ToString("01");
			TRANS_NONE = System.Convert.ToString("00");
			DateDay = AsHelper.ToInt(One);
			DateMonth = AsHelper.ToInt(Undefined);
			NA = System.Convert.ToString("NA");
			Pi = AsHelper.ToDouble(3.141592);
			Two = AsHelper.ToInt(2);
			PRODUCT_DESIGN_BASE = System.Convert.ToString("01");
			PRODUCT_DESIGN_SSPUL = System.Convert.ToString("02");
			ADMIN_SYSTEM_SSPROD = System.Convert.ToString("01");
			ADMIN_SYSTEM_FUSION = System.Convert.ToString("02");
			PRODUCT_TYPE_BASE = System.Convert.ToString("01");
			PRODUCT_TYPE_TERM = System.Convert.ToString("03");
			BASE_PRODUCT = System.Convert.ToString("01");
			MONTHS_IN_YEAR = System.Convert.ToString("12");
			BASE_TERM_T10 = System.Convert.ToString("T10");
			BASE_TERM_T10RPB = System.Convert.ToString("T10RPB");
			BASE_TERM_T15 = System.Convert.ToString("T15");
			BASE_TERM_T20 = System.Convert.ToString("T20");
			BASE_TERM_T30 = System.Convert.ToString("T30");
			RPB_TRUE = System.Convert.ToString("01");
			RPB_FALSE = System.Convert.ToString("02");
			RPB_BASE_TERM_FALSE = System.Convert.ToString("03");
			TARGET_OR_FACE_PREMIUM = System.Convert.ToString("01");
			BASE_ANNUALIZED_FACE_CAPS_FALSE = System.Convert.ToString("03");
			BASE_ANNUALIZED_FACE_CAPS_BASE_TERM_FALSE = System.Convert.ToString("02");
			TERM1_ANNUALIZED_FACE_CAPS_FALSE = System.Convert.ToString("04");
			TERM1_ANNUALIZED_FACE_CAPS_BASE_ANNUALIZED_FALSE = System.Convert.ToString("37");
			TERM2_ANNUALIZED_FACE_CAPS_FALSE = System.Convert.ToString("01");
			TERM2_ANNUALIZED_FACE_CAPS_BASE_ANNUALIZED_FALSE = System.Convert.ToString("35");
			TERM3_ANNUALIZED_FACE_CAPS_FALSE = System.Convert.ToString("20");
			TERM3_ANNUALIZED_FACE_CAPS_BASE_ANNUALIZED_FALSE = System.Convert.ToString("07");
			RENEWAL_COMPLETE = System.Convert.ToString("00");
			MATURITY_OR_VALUE_METHOD_CASH = System.Convert.ToString("01");
			MATURITY_OR_VALUE_METHOD_OIR = System.Convert.ToString("02");
			MATURITY_OR_VALUE_METHOD_ORICOAI = System.Convert.ToString("01");
			MATURITY_OR_VALUE_METHOD_SNET = System.Convert.ToString("02");
			STATUSCODE_1_ACTIVE = System.Convert.ToString("00");
			STATUSCODE_2A_RENEWAL_PENDING = System.Convert.ToString("11");
			STATUSCODE_2B_RENEWAL_PENDING_OVERAGE = System.Convert.ToString("10");
			STATUSCODE_3_GRACE = System.Convert.ToString("79");
			STATUSCODE_4_CANX_TERM_END = System.Convert.ToString("01");
			STATUSCODE_4_MATURE = System.Convert.ToString("04");
			STATUSCODE_4_CANX_OVERAGE = System.Convert.ToString("71");
			STATUSCODE_4_PAID_UP_DEATH_CLAIM_AMOUNT = System.Convert.ToString("34");
			STATUSCODE_4_EXPIRED_UNIVERSAL_LIFE = System.Convert.ToString("01");
			STATUSCODE_4_NON_FORFEITURE_ELECTION_REQUEST = System.Convert.ToString("02");
			STATUSCODE_4_TERMINATED_BY_PRIM = System.Convert.ToString("03");
			STATUSCODE_4_PRIM_CODE_INFORCE = System.Convert.ToString("04");
			STATUSCODE_5_IN_OTHER_OUTGO = System.Convert.ToString("01");
			STATUSCODE_5A_PAID_UP_COI = System.Convert.ToString("02");
			STATUSCODE_6_IN_CONVERSION_SMALL_SPECIAL_PLAN = System.Convert.ToString("34");
			BENEFIT_PAID_UP = System.Convert.ToString("300");
			BENEFIT_PAID_UP_WITH_PUA_DIVIDENDS = System.Convert.ToString("341");
			BENEFIT_ETI = System.Convert.ToString("301");
			BENEFIT_RPU = System.Convert.ToString("340");
			ORIGINAL_FACE = System.Convert.ToString("701");
			ORIGINAL_FACE10_RETURN_PREMIUM_RID = System.Convert.ToString("700");
			ANNIVARSARY_VALUES = System.Convert.ToString("3401");
			ANNIVARSARY_VALUES_LEVELED = System.Convert.ToString("3402");
			ANNIVARSARY_VALUES_UNCAPPED = System.Convert.ToString("3403");
			ANNIVARSARY_VALUES_ULTRAFLEX = System.Convert.ToString("131");
			RENEWAL_LEVELED_UNLEVELED_COI_RATE_USE_BASE_COI_F = System.Convert.ToString("137");
			RENEWAL_LEVELED_UNLEVELED_COI_USE_BASE_COI_T = System.Convert.ToString("520");
			RENEWAL_LEVELED_UNLEVELED_COI_NO_LEVELING = System.Convert.ToString("530");
			RENEWAL_LEVELED_UNLEVELED_COI_LEVELING_F_UNCAPPED_GENDER_DISTINCT = System.Convert.ToString("700");
			RENEWAL_LEVELED_UNLEVELED_COI_LEVELING_F_UNCAPPED_UNISEX = System.Convert.ToString("701");
			CALCULATE_FPREM_RTTU_ITS = System.Convert.ToString("01");
			CALCULATE_FPREM_RTTU_ZBB = System.Convert.ToString("02");
			DEATH_BENEFIT_OPTION_CODES_A = System.Convert.ToString("01");
			DEATH_BENEFIT_OPTION_CODES_B = System.Convert.ToString("02");
			DEATH_BENEFIT_OPTION_CODES_C = System.Convert.ToString("03");
			INCREASE_OR_REDUCTION_TYPE_INCREASE = System.Convert.ToString("01");
			INCREASE_OR_REDUCTION_TYPE_REDUCTION = System.Convert.ToString("02");
			INCREASE_OR_REDUCTION_CODES_Red = System.Convert.ToString("01");
			INCREASE_OR_REDUCTION_CODES_Arg = System.Convert.ToString("02");
			INCREASE_OR_REDUCTION_CODES_Imm = System.Convert.ToString("03");
			INCREASE_OR_REDUCTION_CODES_Med = System.Convert.ToString("04");
			INCREASE_OR_REDUCTION_CODES_Oth = System.Convert.ToString("05");
			RIDER_CODES_TCR_83E_95E_T5E = System.Convert.ToString("01");
			RIDER_CODES_LCR_83E_95E_LCE = System.Convert.ToString("02");
			RIDER_TYPE_CODE_TCR = System.Convert.ToString("03");
			RIDER_TYPE_CODE_LCR = System.Convert.ToString("04");
			BENEFIT_RIDER_LCR = System.Convert.ToString("22");
			BENEFIT_RIDER_TCR = System.Convert.ToString("34");
			RIDER_SVC_CODES_TCR = System.Convert.ToString("75");
			RIDER_SVC_CODES_LCR = System.Convert.ToString("76");
			ETI_CODE_P = System.Convert.ToString("77");
			NFO_T = System.Convert.ToString("78");
			COI_DURATION_BEYOND_FOR_ULTRA = System.Convert.ToString("08");
			FPREM_TARGET_PREMIUM = System.Convert.ToString("80");
			FPREM_FACE_PREMIUM = System.Convert.ToString("01");
			FPREM_MINIMUM_PREMIUM = System.Convert.ToString("02");
			Three = AsHelper.ToInt(3);
			IndexOne = AsHelper.ToInt(1);
			IndexTwo = AsHelper.ToInt(2);
			// The flag starts in the "not found" state, so an empty list or a list without the
			// code leads to an append.
			ValidationKey = TRANS_BASE;
			ValidationMessageIDArray = new List<string>(AsHelper.ToInt(Undefined));
			ValidationMessageIDArray.AddRange(Enumerable.Repeat("",AsHelper.ToInt(Undefined)));
			// The explicit cast to List<string> throws InvalidCastException if a different type is
			// stored under the key. The empty list created just before is replaced by this
			// assignment.
			ValidationMessageIDArray = (List<string>)AsHelper.ItemAtIndex(OutputArraysCollection,"ValidationMessageIDArrayKey");
			// The count is taken once before the scan, so the loop covers exactly the entries that
			// were present on entry.
			ValidationCount = ValidationMessageIDArray.Count;
			// With an empty list the scan is skipped and the flag stays "01", so the first code
			// recorded is always appended.
			if (ValidationCount > Undefined)
			{
				// The loop does not stop at the first match. It checks every entry, and any number
				// of matches gives the same result as one match.
				for (ValidationIndex = 0;ValidationIndex < ValidationCount;ValidationIndex++)
				{
					// Each entry is converted to a string before comparing; a null entry becomes
					// an empty string through Convert.ToString.
					ValidationMessageID = System.Convert.ToString(AsHelper.ItemAtIndex(ValidationMessageIDArray,ValidationIndex));
					// Example: list ["V1","V2"] with code "V2" matches on the second pass and sets
					// the flag to "00". With code "V3" nothing matches and the flag stays "01".
					if (ValidationMessageID == ValidationCode)
					{
						// Once set to "00", the flag is never set back within this call, so a
						// single match is enough to suppress the append.
						ValidationKey = TRANS_NONE;
					}
				}
			}
			// Only the "not found" state leads to an append; continuing the example, "V3" gives
			// ["V1","V2","V3"], while "V2" leaves the list at two entries.
			if (ValidationKey == TRANS_BASE)
			{
				// AppendTo takes the list by ref, so the variable may point to a different list
				// afterward. This is why the write-back below uses the variable and not the
				// originally fetched list.
				AsHelper.AppendTo(ref ValidationMessageIDArray,ValidationCode);
			}
			// Stores the current list reference back under the same key, whether or not anything
			// was appended, so the collection always holds the list this call worked with.
			AsHelper.CollectionSetValue(OutputArraysCollection,"ValidationMessageIDArrayKey",ValidationMessageIDArray);
			// Returns the same collection instance that was passed in, now holding the possibly
			// extended list.
			return OutputArraysCollection;
		}
	}
}
