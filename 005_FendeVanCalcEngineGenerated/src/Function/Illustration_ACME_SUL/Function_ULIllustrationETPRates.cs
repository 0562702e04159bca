/*
 * Loads the ETP rate maps an illustration needs and stores them back into the shared input
 * collection. Execute reads several inputs from the ETP data under ETPsDataCollectionKey: the rate
 * description, gender, tobacco basis, first issue age and table rating. It also reads the juvenile
 * age limit from the product rules map. It then runs one AsRate query for the standard basis, and
 * up to two more for separate juvenile UL and TERM tobacco bases. Results go under
 * ETPRatesCollectionKey, JuvBaseETPRatesCollectionKey and JuvTermETPRatesCollectionKey, and the
 * juvenile UL map must be stored before the TERM branch because that branch may read it back.
 */
using FendeVan.Engine.Library;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Linq;
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{ static public class Function_ULIllustrationETPRates
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used and shared by every
		/// call of Execute; the SQL helper, by contrast, is fetched from the kernel again at each
		/// query.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Expects the ETP data under ETPsDataCollectionKey and the product rules map under
		/// ULProductCalculationRulesMapKey; the explicit casts on those entries throw if an entry
		/// holds another type. The dictionary passed in is changed in place and returned, with
		/// three rate map entries added or replaced.
		/// </summary>
		static public Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection)
		{
			double dTestVariable = 0;
			int iTestVariable = 0;
			double dStatementStatusCode_Done = 0;
			double dNo = 0;
			int iImmaterial = 0;
			int iNoChangeYet = 0;
			double dDeletedIndicator = 0;
			string sChecked = string.Empty;
			string sUnchecked = string.Empty;
			bool bChecked = false;
			bool bUnchecked = false;
			string sLowIssueAgeVariableName = string.Empty;
			string sHighIssueAgeVariableName = string.Empty;
			int iLowIssueAge = 0;
			int iHighIssueAge = 0;
			string sNA = string.Empty;
			double dPpiTestVariable = 0;
			int iDecimalPlacesTestVariable = 0;
			string sK = string.Empty;
			string sK1 = string.Empty;
			string sK2 = string.Empty;
			string sK3 = string.Empty;
			string sK4 = string.Empty;
			string sK5 = string.Empty;
			string sK6 = string.Empty;
			string sK7 = string.Empty;
			string sK8 = string.Empty;
			string sK9 = string.Empty;
			string sK10 = string.Empty;
			string sK11 = string.Empty;
			string sK12 = string.Empty;
			string sK13 = string.Empty;
			string sTOONonSmokerMaleIssueAge2To80UNBND = string.Empty;
			string sTOONonSmokerFemaleIssueAge2To80UNBND = string.Empty;
			string sCURRNonSmokerMaleArrayCurrentIssueAge2To72UNBND = string.Empty;
			string sCURRNonSmokerMaleArrayNewActivityIssueAge2To72UNBND = string.Empty;
			string sCURRNonSmokerFemaleArrayCurrentIssueAge2To72UNBND = string.Empty;
			string sCURRNonSmokerFemaleArrayNewActivityIssueAge2To72UNBND = string.Empty;
			string sALNonSmokerMaleIssueAge79To120UNBND = string.Empty;
			string sALNonSmokerFemaleIssueAge79To120UNBND = string.Empty;
			string sALNonSmokerMaleDuration2IssueAge2To72UNBND = string.Empty;
			string sALNonSmokerFemaleDuration2IssueAge2To72UNBND = string.Empty;
			string sTOODTCMaleIssueAge2To80UNBND = string.Empty;
			string sTOODTCFemaleIssueAge2To80UNBND = string.Empty;
			string sALDTCMaleIssueAge79To120UNBND = string.Empty;
			string sALDTCFemaleIssueAge79To120UNBND = string.Empty;
			string sIllusnVersionStatusCode_InProcess = string.Empty;
			string sIllusnVersionStatusCode_PreIllus = string.Empty;
			string sIllusnVersionStatusCode_PreInforceIllus = string.Empty;
			string sIllusnVersionStatusCode_Inforce = string.Empty;
			string sIllusnVersionStatusCode_Illus10 = string.Empty;
			string sIllusnVersionStatusCode_Illus12 = string.Empty;
			string sIllusnVersionStatusCode_CurrScale = string.Empty;
			string sIllusnVersionStatusCode_AllowScale = string.Empty;
			string sIllusnVersionStatusCode_T10 = string.Empty;
			string sIllusnVersionStatusCode_T10RPB = string.Empty;
			string sIllusnVersionStatusCode_T15 = string.Empty;
			string sIllusnVersionStatusCode_T20 = string.Empty;
			string sIllusnVersionStatusCode_T30 = string.Empty;
			string sIllusnVersionStatusCode_ICSRates = string.Empty;
			string sIllusnVersionStatusCode_INOGuaranteedCOI = string.Empty;
			string sIllusnVersionStatusCode_INOGuaranteedExpenses = string.Empty;
			string sIllusnVersionStatusCode_INOGuaranteedReserves = string.Empty;
			string sIllusnVersionStatusCode_Reins = string.Empty;
			string sIllusnVersionStatusCode_INOCurrent = string.Empty;
			string sIllusnVersionStatusCode_INOCurrCOIScale = string.Empty;
			string sIllusnVersionStatusCode_INOAllowScale = string.Empty;
			string sIllusnVersionStatusCode_INOACBAllocFactors = string.Empty;
			string sIllusnVersionStatusCode_INOFNLAllocFactors = string.Empty;
			string sIllusnVersionStatusCode_ULProductCalculationRules = string.Empty;
			string sIllusnVersionStatusCode_ULModifiedGuaranteedCOIsPerThousand = string.Empty;
			string sIllusnVersionStatusCode_ULModifiedGuaranteedCOIRates = string.Empty;
			string sIllusnVersionStatusCode_ULSevenPayLevelPremiumRates = string.Empty;
			string sIllusnVersionStatusCode_ULStateRegulatoryTestRates = string.Empty;
			string sIllusnVersionStatusCode_MORTBSMaleClass = string.Empty;
			string sIllusnVersionStatusCode_MORTBSFemaleClass = string.Empty;
			string sIllusnVersionStatusCode_MORTBSUNLMaleClass = string.Empty;
			string sIllusnVersionStatusCode_MORTBSUNLFemaleClass = string.Empty;
			string sIllusnVersionStatusCode_MORTBSAllowScale = string.Empty;
			string sIllusnVersionStatusCode_MORTBSFlatExtra = string.Empty;
			string sIllusnVersionStatusCode_CURRSmokerMaleClass = string.Empty;
			string sIllusnVersionStatusCode_CURRNonSmokerMaleClass = string.Empty;
			string sIllusnVersionStatusCode_CURRSmokerFemaleClass = string.Empty;
			string sIllusnVersionStatusCode_CURRNonSmokerFemaleClass = string.Empty;
			string sIllusnVersionStatusCode_CURRAllowScale = string.Empty;
			string sIllusnVersionStatusCode_ULTableRatingScenarios = string.Empty;
			string sIllusnVersionStatusCode_NUDTCModifications = string.Empty;
			string sAsRateTable_ULModifiedGuaranteedCOIRates = string.Empty;
			string sAsRateTable_ULSevenPayLevelPremiumRates = string.Empty;
			string sAsRateTable_ULStateRegulatoryTestRates = string.Empty;
			string sAsRateTypeTable_TOONonSmokerMaleIssueAge2To80UNBND = string.Empty;
			string sAsRateTypeTable_TOONonSmokerFemaleIssueAge2To80UNBND = string.Empty;
			string sAsRateTypeTable_CURRNonSmokerMaleArrayCurrentIssueAge2To72UNBND = string.Empty;
			string sAsRateTypeTable_CURRNonSmokerMaleArrayNewActivityIssueAge2To72UNBND = string.Empty;
			string sAsRateTypeTable_CURRNonSmokerFemaleArrayCurrentIssueAge2To72UNBND = string.Empty;
			string sAsRateTypeTable_CURRNonSmokerFemaleArrayNewActivityIssueAge2To72UNBND = string.Empty;
			string sAsRateTypeTable_ALNonSmokerMaleIssueAge79To120UNBND = string.Empty;
			string sAsRateTypeTable_ALNonSmokerFemaleIssueAge79To120UNBND = string.Empty;
			string sAsRateTypeTable_ALNonSmokerMaleDuration2IssueAge2To72UNBND = string.Empty;
			string sAsRateTypeTable_ALNonSmokerFemaleDuration2IssueAge2To72UNBND = string.Empty;
			string sAsRateTypeTable_TOODTCMaleIssueAge2To80UNBND = string.Empty;
			string sAsRateTypeTable_TOODTCFemaleIssueAge2To80UNBND = string.Empty;
			string sAsRateTypeTable_ALDTCMaleIssueAge79To120UNBND = string.Empty;
			string sAsRateTypeTable_ALDTCFemaleIssueAge79To120UNBND = string.Empty;
			int iLowIssueAge_ArrayIndex = 0;
			int iHighIssueAge_ArrayIndex = 0;
			int iHighIssueAgeMinusIllustrationYear_ArrayIndex = 0;
			Dictionary<string, dynamic> htETPRatesDataCollection = new Dictionary<string, dynamic>();
			string sETPRateDescription = string.Empty;
			string sETP_Gender = string.Empty;
			string sETP_TobaccoPremiumBasis = string.Empty;
			// Starts as an empty list, since repeating zero items adds nothing, and is replaced
			// below by the issue age list read from the ETP data.
			List<int?> IssueAge_Array = new List<int?>(0);
			IssueAge_Array.AddRange(Enumerable.Repeat<int?>(new int?(), 0));
			int iETP_UL_IssueAge = 0;
			Dictionary<string, dynamic> htULProductCalculationRulesMapDataCollection = new Dictionary<string, dynamic>();
			int iJuvenileIssueAgeLimitFromMap = 0;
			string sETP_UL_JuvenileTobaccoPremiumBasis = string.Empty;
			string sETP_TERM_JuvenileTobaccoPremiumBasis = string.Empty;
			double dETP_TableRating = 0;
			string sETP_TableRating = string.Empty;
			Dictionary<string, dynamic> htETPRatesCollection = new Dictionary<string, dynamic>();
			Dictionary<string, dynamic> htJuvBaseETPRatesCollection = new Dictionary<string, dynamic>();
			Dictionary<string, dynamic> htJuvTermETPRatesCollection = new Dictionary<string, dynamic>();
			dTestVariable = Convert.ToDouble(999999999999L);
			iTestVariable = Convert.ToInt32(1);
			dStatementStatusCode_Done = Convert.ToDouble(1);
			dNo = Convert.ToDouble(0);
			// iImmaterial is 0 and serves below as the list index of the issue age that decides
			// the juvenile cases.
			iImmaterial = Convert.ToInt32(0);
			iNoChangeYet = Convert.ToInt32(-1);
			dDeletedIndicator = Convert.ToDouble(-1);
			sChecked = Convert.ToString("CHECKED");
			sUnchecked = Convert.ToString("UNCHECKED");
			bChecked = Convert.ToBoolean(true);
			bUnchecked = Convert.ToBoolean(false);
			sLowIssueAgeVariableName = Convert.ToString("01");
			sHighIssueAgeVariableName = Convert.ToString("00");
			iLowIssueAge = Convert.ToInt32(1);
			iHighIssueAge = Convert.ToInt32(0);
			// sNA ("NA") marks a juvenile tobacco basis that needs no separate rate lookup; the
			// juvenile queries below run only for a basis that differs from it.
			sNA = Convert.ToString("NA");
			dPpiTestVariable = Convert.ToDouble(3.141592);
			iDecimalPlacesTestVariable = Convert.ToInt32(2);
			sK = Convert.ToString("01");
			sK1 = Convert.ToString("02");
			sK2 = Convert.ToString("01");
			sK3 = Convert.ToString("02");
			sK4 = Convert.ToString("01");
			sK5 = Convert.ToString("03");
			sK6 = Convert.ToString("01");
			sK7 = Convert.ToString("12");
			sK8 = Convert.ToString("T10");
			sK9 = Convert.ToString("T10RPB");
			sK10 = Convert.ToString("T15");
			sK11 = Convert.ToString("T20");
			sK12 = Convert.ToString("T30");
			sK13 = Convert.ToString("01");
			sTOONonSmokerMaleIssueAge2To80UNBND = Convert.ToString("02");
			sTOONonSmokerFemaleIssueAge2To80UNBND = Convert.ToString("03");
			sCURRNonSmokerMaleArrayCurrentIssueAge2To72UNBND = Convert.ToString("01");
			sCURRNonSmokerMaleArrayNewActivityIssueAge2To72UNBND = Convert.ToString("03");
			sCURRNonSmokerFemaleArrayCurrentIssueAge2To72UNBND = Convert.ToString("02");
			sCURRNonSmokerFemaleArrayNewActivityIssueAge2To72UNBND = Convert.ToString("04");
			sALNonSmokerMaleIssueAge79To120UNBND = Convert.ToString("37");
			sALNonSmokerFemaleIssueAge79To120UNBND = Convert.ToString("01");
			sALNonSmokerMaleDuration2IssueAge2To72UNBND = Convert.ToString("35");
			sALNonSmokerFemaleDuration2IssueAge2To72UNBND = Convert.ToString("20");
			sTOODTCMaleIssueAge2To80UNBND = Convert.ToString("07");
			sTOODTCFemaleIssueAge2To80UNBND = Convert.ToString("00");
			sALDTCMaleIssueAge79To120UNBND = Convert.ToString("01");
			sALDTCFemaleIssueAge79To120UNBND = Convert.ToString("02");
			sIllusnVersionStatusCode_InProcess = Convert.ToString("01");
			sIllusnVersionStatusCode_PreIllus = Convert.ToString("02");
			sIllusnVersionStatusCode_PreInforceIllus = Convert.ToString("00");
			sIllusnVersionStatusCode_Inforce = Convert.ToString("11");
			sIllusnVersionStatusCode_Illus10 = Convert.ToString("10");
			sIllusnVersionStatusCode_Illus12 = Convert.ToString("79");
			sIllusnVersionStatusCode_CurrScale = Convert.ToString("01");
			sIllusnVersionStatusCode_AllowScale = Convert.ToString("04");
			sIllusnVersionStatusCode_T10 = Convert.ToString("71");
			sIllusnVersionStatusCode_T10RPB = Convert.ToString("34");
			sIllusnVersionStatusCode_T15 = Convert.ToString("01");
			sIllusnVersionStatusCode_T20 = Convert.ToString("02");
			sIllusnVersionStatusCode_T30 = Convert.ToString("03");
			sIllusnVersionStatusCode_ICSRates = Convert.ToString("04");
			sIllusnVersionStatusCode_INOGuaranteedCOI = Convert.ToString("01");
			sIllusnVersionStatusCode_INOGuaranteedExpenses = Convert.ToString("02");
			sIllusnVersionStatusCode_INOGuaranteedReserves = Convert.ToString("34");
			sIllusnVersionStatusCode_Reins = Convert.ToString("300");
			sIllusnVersionStatusCode_INOCurrent = Convert.ToString("341");
			sIllusnVersionStatusCode_INOCurrCOIScale = Convert.ToString("301");
			sIllusnVersionStatusCode_INOAllowScale = Convert.ToString("340");
			sIllusnVersionStatusCode_INOACBAllocFactors = Convert.ToString("701");
			sIllusnVersionStatusCode_INOFNLAllocFactors = Convert.ToString("700");
			sIllusnVersionStatusCode_ULProductCalculationRules = Convert.ToString("3401");
			sIllusnVersionStatusCode_ULModifiedGuaranteedCOIsPerThousand = Convert.ToString("3402");
			sIllusnVersionStatusCode_ULModifiedGuaranteedCOIRates = Convert.ToString("3403");
			sIllusnVersionStatusCode_ULSevenPayLevelPremiumRates = Convert.ToString("131");
			sIllusnVersionStatusCode_ULStateRegulatoryTestRates = Convert.ToString("137");
			sIllusnVersionStatusCode_MORTBSMaleClass = Convert.ToString("520");
			sIllusnVersionStatusCode_MORTBSFemaleClass = Convert.ToString("530");
			sIllusnVersionStatusCode_MORTBSUNLMaleClass = Convert.ToString("700");
			sIllusnVersionStatusCode_MORTBSUNLFemaleClass = Convert.ToString("701");
			sIllusnVersionStatusCode_MORTBSAllowScale = Convert.ToString("01");
			sIllusnVersionStatusCode_MORTBSFlatExtra = Convert.ToString("02");
			sIllusnVersionStatusCode_CURRSmokerMaleClass = Convert.ToString("01");
			sIllusnVersionStatusCode_CURRNonSmokerMaleClass = Convert.ToString("02");
			sIllusnVersionStatusCode_CURRSmokerFemaleClass = Convert.ToString("03");
			sIllusnVersionStatusCode_CURRNonSmokerFemaleClass = Convert.ToString("01");
			sIllusnVersionStatusCode_CURRAllowScale = Convert.ToString("02");
			sIllusnVersionStatusCode_ULTableRatingScenarios = Convert.ToString("01");
			sIllusnVersionStatusCode_NUDTCModifications = Convert.ToString("02");
			sAsRateTable_ULModifiedGuaranteedCOIRates = Convert.ToString("03");
			sAsRateTable_ULSevenPayLevelPremiumRates = Convert.ToString("04");
			sAsRateTable_ULStateRegulatoryTestRates = Convert.ToString("05");
			sAsRateTypeTable_TOONonSmokerMaleIssueAge2To80UNBND = Convert.ToString("01");
			sAsRateTypeTable_TOONonSmokerFemaleIssueAge2To80UNBND = Convert.ToString("02");
			sAsRateTypeTable_CURRNonSmokerMaleArrayCurrentIssueAge2To72UNBND = Convert.ToString("03");
			sAsRateTypeTable_CURRNonSmokerMaleArrayNewActivityIssueAge2To72UNBND = Convert.ToString("04");
			sAsRateTypeTable_CURRNonSmokerFemaleArrayCurrentIssueAge2To72UNBND = Convert.ToString("22");
			sAsRateTypeTable_CURRNonSmokerFemaleArrayNewActivityIssueAge2To72UNBND = Convert.ToString("34");
			sAsRateTypeTable_ALNonSmokerMaleIssueAge79To120UNBND = Convert.ToString("75");
			sAsRateTypeTable_ALNonSmokerFemaleIssueAge79To120UNBND = Convert.ToString("76");
			sAsRateTypeTable_ALNonSmokerMaleDuration2IssueAge2To72UNBND = Convert.ToString("77");
			sAsRateTypeTable_ALNonSmokerFemaleDuration2IssueAge2To72UNBND = Convert.ToString("78");
			sAsRateTypeTable_TOODTCMaleIssueAge2To80UNBND = Convert.ToString("08");
			sAsRateTypeTable_TOODTCFemaleIssueAge2To80UNBND = Convert.ToString("80");
			sAsRateTypeTable_ALDTCMaleIssueAge79To120UNBND = Convert.ToString("01");
			sAsRateTypeTable_ALDTCFemaleIssueAge79To120UNBND = Convert.ToString("02");
			iLowIssueAge_ArrayIndex = Convert.ToInt32(3);
			iHighIssueAge_ArrayIndex = Convert.ToInt32(1);
			iHighIssueAgeMinusIllustrationYear_ArrayIndex = Convert.ToInt32(2);
			// Every later read in this method comes from this nested ETP collection, except the
			// juvenile age limit, which comes from the product rules map.
			htETPRatesDataCollection = (Dictionary<string, dynamic>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ETPsDataCollectionKey");
			// Description, gender and the scaled table rating become filters shared by all three
			// queries; only the tobacco basis differs between them.
			sETPRateDescription = System.Convert.ToString(AsHelper.ItemAtIndex(htETPRatesDataCollection, "ETPRateDescriptionKey"));
			sETP_Gender = System.Convert.ToString(AsHelper.ItemAtIndex(htETPRatesDataCollection, "ETP_GenderKey"));
			sETP_TobaccoPremiumBasis = System.Convert.ToString(AsHelper.ItemAtIndex(htETPRatesDataCollection, "ETP_TobaccoPremiumBasisKey"));
			IssueAge_Array = (List<int?>)AsHelper.ItemAtIndex(htETPRatesDataCollection, "ETP_UL_IssueAge_ArrayKey");
			// Only the first entry of the issue age list (index 0) is used, so later entries play
			// no part in the juvenile checks.
			iETP_UL_IssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(IssueAge_Array, iImmaterial));
			htULProductCalculationRulesMapDataCollection = (Dictionary<string, dynamic>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey");
			// The limit acts as an exclusive upper bound on juvenile ages: an issue age equal to
			// it already counts as non-juvenile in the checks below.
			iJuvenileIssueAgeLimitFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(htULProductCalculationRulesMapDataCollection, "JuvenileIssueAgeLimitFromMap"));
			// Both juvenile bases are read as stored here and may be replaced by NA just below.
			sETP_UL_JuvenileTobaccoPremiumBasis = System.Convert.ToString(AsHelper.ItemAtIndex(htETPRatesDataCollection, "ETP_UL_JuvenileTobaccoKey"));
			sETP_TERM_JuvenileTobaccoPremiumBasis = System.Convert.ToString(AsHelper.ItemAtIndex(htETPRatesDataCollection, "ETP_TERM_JuvenileTobaccoKey"));
			// A juvenile basis is kept only when the issue age is below the limit and the basis
			// differs from the standard one; otherwise it becomes NA so no duplicate query runs.
			// With limit 18 and standard basis "S": age 10 with juvenile basis "J" keeps "J", age
			// 10 with "S" becomes NA, and age 18 with "J" becomes NA.
			if (iETP_UL_IssueAge >= iJuvenileIssueAgeLimitFromMap || sETP_UL_JuvenileTobaccoPremiumBasis == sETP_TobaccoPremiumBasis)
			{
				sETP_UL_JuvenileTobaccoPremiumBasis = sNA;
			}
			// The same rule is applied independently to the TERM juvenile basis, so UL and TERM
			// can end up with one, both or neither kept.
			if (iETP_UL_IssueAge >= iJuvenileIssueAgeLimitFromMap || sETP_TERM_JuvenileTobaccoPremiumBasis == sETP_TobaccoPremiumBasis)
			{
				sETP_TERM_JuvenileTobaccoPremiumBasis = sNA;
			}
			dETP_TableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(htETPRatesDataCollection, "ETP_TableRatingKey"));
			// The table rating is scaled by 100 and passed through ToInteger and ToText so it can
			// be matched as text against Criteria4; a rating of 1.25 becomes 125 and then "125".
			sETP_TableRating = AsHelper.ToText(AsHelper.ToInteger(dETP_TableRating * 100));
			// Fresh dictionaries on each call, so no rate map carries over between runs; the TERM
			// map stays this empty instance when neither its query nor its reuse happens.
			htETPRatesCollection = new Dictionary<string, dynamic>();
			htJuvBaseETPRatesCollection = new Dictionary<string, dynamic>();
			htJuvTermETPRatesCollection = new Dictionary<string, dynamic>();
			// start SelectMap PopulateETP_TableRating
			SqlParameter[] prmsETPRates = new SqlParameter[]
			{
				new SqlParameter("ETPRateDescription", sETPRateDescription),
				new SqlParameter("ETP_Gender", sETP_Gender),
				new SqlParameter("ETP_TobaccoPremiumBasis", sETP_TobaccoPremiumBasis),
				new SqlParameter("ETP_TableRating_Text", sETP_TableRating),
			};
			// All three queries share this shape. AsRate rows are filtered on description, gender
			// (Criteria1), a tobacco basis (Criteria2) and the scaled rating text (Criteria4).
			// Each row pairs a key of RateDescription, Criteria3 and IntegerCriteria joined by
			// underscores with its Rate; description "D", Criteria3 "X" and IntegerCriteria 45
			// give the key "D_X_45". This first query uses the standard tobacco basis.
			htETPRatesCollection = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap("SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @ETPRateDescription AND Criteria1 = @ETP_Gender AND Criteria2 = @ETP_TobaccoPremiumBasis AND Criteria4 = @ETP_TableRating_Text", prmsETPRates);
			// end
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "ETPRatesCollectionKey", htETPRatesCollection);
			// The juvenile base map defaults to what was just stored under ETPRatesCollectionKey.
			// When no juvenile UL basis applies, JuvBaseETPRatesCollectionKey therefore holds the
			// standard rates rather than an empty map.
			htJuvBaseETPRatesCollection = (Dictionary<string, dynamic>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ETPRatesCollectionKey");
			if (sETP_UL_JuvenileTobaccoPremiumBasis != sNA)
			{
				// start SelectMap PopulateUL_ETP_TableRating
				SqlParameter[] prmsULJuvenileETPRates = new SqlParameter[]
				{
					new SqlParameter("ETPRateDescription", sETPRateDescription),
					new SqlParameter("ETP_Gender", sETP_Gender),
					new SqlParameter("ETP_UL_JuvenileTobaccoPremiumBasis", sETP_UL_JuvenileTobaccoPremiumBasis),
					new SqlParameter("ETP_TableRating_Text", sETP_TableRating),
				};
				// Replaces that default with rates for the juvenile UL tobacco basis; every other
				// filter matches the standard query.
				htJuvBaseETPRatesCollection = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap("SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @ETPRateDescription AND Criteria1 = @ETP_Gender AND Criteria2 = @ETP_UL_JuvenileTobaccoPremiumBasis AND Criteria4 = @ETP_TableRating_Text", prmsULJuvenileETPRates);
				// end
			}
			// Written whether or not the juvenile query ran, and before the TERM branch, which may
			// read it back.
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "JuvBaseETPRatesCollectionKey", htJuvBaseETPRatesCollection);
			if (sETP_TERM_JuvenileTobaccoPremiumBasis != sNA)
			{
				// When the TERM and UL juvenile bases match, the UL juvenile map stored just above
				// is reused instead of querying the same rows twice.
				if (sETP_TERM_JuvenileTobaccoPremiumBasis == sETP_UL_JuvenileTobaccoPremiumBasis)
				{
					htJuvTermETPRatesCollection = (Dictionary<string, dynamic>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "JuvBaseETPRatesCollectionKey");
				}
				// start SelectMap PopulateTERM_ETP_TableRating
				if (sETP_TERM_JuvenileTobaccoPremiumBasis != sETP_UL_JuvenileTobaccoPremiumBasis)
				{
					// Only a TERM basis that differs from the UL juvenile basis gets its own
					// query, including the case where the UL juvenile basis became NA but the TERM
					// one did not.
					SqlParameter[] prmsTermJuvenileETPRates = new SqlParameter[]
					{
						new SqlParameter("ETPRateDescription", sETPRateDescription),
						new SqlParameter("ETP_Gender", sETP_Gender),
						new SqlParameter("ETP_TERM_JuvenileTobaccoPremiumBasis", sETP_TERM_JuvenileTobaccoPremiumBasis),
						new SqlParameter("ETP_TableRating_Text", sETP_TableRating),
					};
					htJuvTermETPRatesCollection = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap("SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @ETPRateDescription AND Criteria1 = @ETP_Gender AND Criteria2 = @ETP_TERM_JuvenileTobaccoPremiumBasis AND Criteria4 = @ETP_TableRating_Text", prmsTermJuvenileETPRates);
				}
				// end
			}
			// Unlike the juvenile base map, this entry falls back to the empty dictionary created
			// above when the TERM basis is NA, not to the standard rates.
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "JuvTermETPRatesCollectionKey", htJuvTermETPRatesCollection);
			// The caller gets back the same dictionary it passed in, now carrying the three rate
			// map entries.
			return IllustrationInputDataCollection;
		}

	}
}
