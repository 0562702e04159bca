/*
 * Derives the accidental death benefit cost and premium arrays for one segment and writes them
 * into the premiums collection. Segment face, effective issue age and short name come from
 * SegmentsDataCollection, the table rating comes from RolesDataCollection for the first role GUID,
 * and the rate description comes from Function_WLIllustrationGetSegmentsRules. One rate is fetched
 * from the rate cache by issue age, spread over YearsToIllustrate years and zeroed from attained
 * age 70, then scaled by the table rating, converted per thousand of face and multiplied by 0.09.
 * The owner's position in the client list decides whether the three arrays go under Primary or
 * Secondary keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
	/// <summary>
	/// Calculates the Monthly Accidental Death Benefit (ADB) Premium as calculated at issue.
	/// </summary>
	public static class Function_WLIllustrationCalcADBPremium
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used and shared by every
		/// call; all conversions, lookups, rounding and resizing below go through it.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// IllustrationEffectiveDate must hold a value, because both date arguments of the rate
		/// request read .Value, which throws InvalidOperationException on null.
		/// PremiumsDataCollection is both input, supplying the year count, and output, and the same
		/// instance is returned.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string SegmentGUID, List<string> SegmentRolesGUIDArray, DateTime? IllustrationEffectiveDate, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> PremiumsDataCollection, Dictionary<string, object> SegmentsDataCollection)
		{
			#region Basic Type Declaration
		// Fixed values shared in form with the other illustration functions; of these, this method
		// reads Zero, ZeroI, Zero_I, One_I, ISSUE_AGE_LIMIT_45_54 (70) and
		// FLAT_RATE_MIN_RATE_ADJUST (0.09).
		double LargeNumber = AsHelper.ToDouble(999999999999);
		int One = AsHelper.ToInt(1);
		double OneD = AsHelper.ToDouble(1);
		double Zero = AsHelper.ToDouble(0);
		int ZeroI = AsHelper.ToInt(0);
		int NegativeOneI = AsHelper.ToInt(-1);
		double NegativeOneD = AsHelper.ToDouble(-1);
		string Checked = Convert.ToString("CHECKED");
		string UnChecked = Convert.ToString("UNCHECKED");
		bool True = AsHelper.ToBool(true);
		bool False = AsHelper.ToBool(false);
		string TwoDigitOne = Convert.ToString("01");
		string TwoDigitZero = Convert.ToString("00");
		int One_I = AsHelper.ToInt(1);
		int Zero_I = AsHelper.ToInt(0);
		string ZeroString = Convert.ToString("NA");
		double SomeDouble = AsHelper.ToDouble(3.141592);
		int Two_I = AsHelper.ToInt(2);
		string ACME_Insurance_Company_Group_DAC = Convert.ToString("01");
		string Other_Insurance_Company = Convert.ToString("02");
		string Product_Line_Whole_Life = Convert.ToString("01");
		string ACCIDENT_DEATH_RIDER = Convert.ToString("03");
		string TempSeg_StatusActive = Convert.ToString("01");
		string TempSeg_StatusSurrendered = Convert.ToString("12");
		string StatusNA_Now = Convert.ToString("99");
		string TEMPTABLENAME_T10 = Convert.ToString("T10");
		string TEMPTABLENAME_T10RPB = Convert.ToString("T10RPB");
		string TEMPTABLENAME_T15 = Convert.ToString("T15");
		string TEMPTABLENAME_T20 = Convert.ToString("T20");
		string TEMPTABLENAME_T30 = Convert.ToString("T30");
		string YesString = Convert.ToString("01");
		string NoString = Convert.ToString("02");
		string Month_Timing_Type_Contractual = Convert.ToString("03");
		string Month_Timing_Type_RPB = Convert.ToString("01");
		string Day_Timing_Type_Contractual = Convert.ToString("03");
		string Day_Timing_Type_AppDate = Convert.ToString("02");
		string MonthlyMode = Convert.ToString("04");
		string NASpecialFrequencyString = Convert.ToString("00");
		int ISSUE_AGE_LIMIT_U_25 = AsHelper.ToInt(100);
		int ISSUE_AGE_LIMIT_25_44 = AsHelper.ToInt(85);
		int ISSUE_AGE_LIMIT_45_54 = AsHelper.ToInt(70);
		int ISSUE_AGE_LIMIT_55_64 = AsHelper.ToInt(70);
		int ISSUE_AGE_LIMIT_GE_65 = AsHelper.ToInt(20);
		int MATURITY_AGE_LIMIT_U_25 = AsHelper.ToInt(55);
		int MATURITY_AGE_LIMIT_25_44 = AsHelper.ToInt(10);
		int MATURITY_AGE_LIMIT_45_54 = AsHelper.ToInt(60);
		int MATURITY_AGE_LIMIT_55_64 = AsHelper.ToInt(60);
		int MATURITY_AGE_LIMIT_GE_65 = AsHelper.ToInt(70);
		int MATURITY_AGE_LIMIT_ACCEL_RIDER = AsHelper.ToInt(70);
		int MATURITY_AGE_LIMIT_ADB_RIDER = AsHelper.ToInt(25);
		int MATURITY_AGE_LIMIT_TERM_BUYBACK = AsHelper.ToInt(17);
		int MATURITY_AGE_LIMIT_TERM_ADD = AsHelper.ToInt(18);
		int ATTAINED_JUVENILE_AGE_LIMIT_TERM = AsHelper.ToInt(16);
		int MATURITY_AGE_LIMIT_TERM_TOTAL_BUYBACK = AsHelper.ToInt(0);
		double PROGRAMMING_ACTUAL_TO_MAX_RATIO = AsHelper.ToDouble(1.035);
		int DECIMALS_PLACES = AsHelper.ToInt(8);
		double FLAT_RATE_MIN_RATE_ADJUST = AsHelper.ToDouble(0.09);
		string FLAT_Fixed_Age_table = Convert.ToString("37");
		string FLAT_Attained_Age_table = Convert.ToString("01");
		string FLAT_Fixed_Age_table_HH = Convert.ToString("35");
		string FLAT_Attained_Age_table_HH = Convert.ToString("20");
		string FMV_ATTAINED_AGE_LIMIT = Convert.ToString("07");
		string FMV_Fixed_Age_table = Convert.ToString("00");
		string FMV_Attained_Age_table = Convert.ToString("01");
		string FMV_Fixed_Age_table_HH = Convert.ToString("02");
		string FMV_Attained_Age_table_HH = Convert.ToString("00");
		string CONTX_Fixed_Age_table = Convert.ToString("01");
		string CONTX_Attained_Age_table = Convert.ToString("02");
		string CONTX_Attained_Age_table_HH = Convert.ToString("00");
		string BASIC_RATE_GUARANTEED = Convert.ToString("04");
		string Ultimate_GAR = Convert.ToString("71");
		string FIXED_Age_table = Convert.ToString("34");
		string INSURED_1_FULL_INCOME_MALE_NON_SMOKER = Convert.ToString("01");
		string INSURED_1_FULL_INCOME_MALE_SMOKER = Convert.ToString("02");
		string INSURED_1_FULL_INCOME_FEMALE_NON_SMOKER = Convert.ToString("03");
		string INSURED_1_FULL_INCOME_FEMALE_SMOKER = Convert.ToString("04");
		string INSURED_1_FULL_INCOME_UNISEX = Convert.ToString("04");
		string IUL_TABLE_MALE = Convert.ToString("22");
		string IUL_TABLE_FEMALE = Convert.ToString("34");
		string GAR_TABLE_MALE_NON_SMOKER_U_18 = Convert.ToString("75");
		string GAR_TABLE_MALE_NON_SMOKER_O_18 = Convert.ToString("76");
		string GAR_TABLE_FEMALE_NON_SMOKER_U_18 = Convert.ToString("77");
		string GAR_TABLE_FEMALE_NON_SMOKER_O_18 = Convert.ToString("78");
		string GAR_TABLE_JUVENILE = Convert.ToString("08");
		string GAR_TABLE_JUVENILE_BASIC = Convert.ToString("80");
		string GAR_Ultimate_Juvenile_factor_table = Convert.ToString("71");
		double COI_Multiplier_Amount = AsHelper.ToDouble(100);
		string BandA = Convert.ToString("01");
		string BandB = Convert.ToString("02");
		string BandC = Convert.ToString("03");
		string LivesTypeSingle = Convert.ToString("01");
		string LivesTypeSpslOut = Convert.ToString("02");
		string LivesTypeSpslIn = Convert.ToString("03");
		string LivesTypeChild = Convert.ToString("04");
		string LivesTypeEmployee = Convert.ToString("05");
		string Rider_ADB_Table_Male = Convert.ToString("52");
		string Rider_ADB_Table_Female = Convert.ToString("53");
		string Rider_ACC_ADD_Table_Male = Convert.ToString("520");
		string Rider_ACC_ADD_Table_Female = Convert.ToString("530");
		string Rider_Child_Table_M_NON_SMOKER_SINGLE = Convert.ToString("161");
		string Rider_Child_Table_M_NON_SMOKER_MAIN_AND_SPOUSE = Convert.ToString("162");
		string Rider_Child_Table_M_SMOKER_SINGLE = Convert.ToString("163");
		string Rider_Child_Table_M_SMOKER_MAIN_AND_SPOUSE = Convert.ToString("164");
		string Rider_Child_Table_M_UNISEX_18_PLUS = Convert.ToString("1618");
		string COIType_STD = Convert.ToString("06");
		string COIType_GAR = Convert.ToString("07");
		string COIType_ACCEL = Convert.ToString("08");
		string COIType_IUL = Convert.ToString("09");
		#endregion

			// Per-segment and per-role values are stored under keys built as an attribute prefix
			// plus the GUID, such as "SegmentAmount_" followed by SegmentGUID, while the year
			// count sits under a single shared key.
			int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
			string SegmentAmountAttribute = "SegmentAmount_" + SegmentGUID;
			double SegmentEffFace = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentAmountAttribute));
			string SegmentEffIssueAgeAttribute = "EffIssueAge_" + SegmentGUID;
			int SegmentEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentEffIssueAgeAttribute));
			// The first GUID in SegmentRolesGUIDArray is treated as the primary role, and only its
			// table rating is read.
			string RolePrimaryGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, ZeroI));
			string RolePrimaryTobAttribute = "RolePermTableRating_" + RolePrimaryGUID;
			// The table rating scales every yearly rate later; a rating of 0 leaves all three
			// output arrays at zero.
			double RolePermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RolePrimaryTobAttribute));
			string SegmentShortNameAttribute = "SegmentShortName_" + SegmentGUID;
			string SegmentShortName = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentShortNameAttribute));

			// The segment rules are looked up by short name; only RateDescriptionFromMap is read
			// here, and it names the rate table the cache request is built against.
			Dictionary<string, object> SegmentRulesMap = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);

			string ADBRateDescriptionMapping = Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "RateDescriptionFromMap"));

			int IssueAge = SegmentEffIssueAge;

			double ADBRate;
			// A single rate is fetched, keyed only by issue age, with the illustration effective
			// date as both dates of the request; the using block disposes the request after
			// GetRate returns, and the same rate is reused for every year.
			using (var request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(ADBRateDescriptionMapping, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
			{
				request.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAge);
				ADBRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(request);
			}

			// Pre-sized to YearsToIllustrate entries of zero so the loop can assign by index; with
			// zero years the array stays empty and so do all three outputs.
			var PrimaryADBCOIRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			PrimaryADBCOIRateArray.AddRange(Enumerable.Repeat((double?)Zero, AsHelper.ToInt(YearsToIllustrate)));
			int Index_I = Zero_I;
			for (; Index_I < YearsToIllustrate; Index_I++)
			{
				int Rider_ADB_Duration_I = Index_I;
				// Attained age is issue age plus the year index, and the rate drops to zero once
				// it reaches ISSUE_AGE_LIMIT_45_54 (70). Example: issue age 65 over 10 years keeps
				// the fetched rate at indexes 0 to 4 (ages 65 to 69) and stores zero at indexes 5
				// to 9. With an issue age of 70 or more every entry is zero.
				int ADBRateTableIndex_I = SegmentEffIssueAge + Rider_ADB_Duration_I;
				double TempADBRate = ADBRate;
				if (ADBRateTableIndex_I >= ISSUE_AGE_LIMIT_45_54)
				{
					TempADBRate = Zero;	
				}
				PrimaryADBCOIRateArray[Rider_ADB_Duration_I] = TempADBRate;
			}
			// Resized to the length GetMinLength reports for this array, and each later array is
			// sized the same way from the one before it, so all three share one length.
			AsHelper.Resize(ref PrimaryADBCOIRateArray, AsHelper.GetMinLength(PrimaryADBCOIRateArray));
			// Using the rate calculated The ADB Premium is caclulated by COI rate multiplies by 4 decimals then monthly per unit is multiplied at $000 and rounded to 2 decimals for the Total ADB Premium.
			for(int i = 0; i < PrimaryADBCOIRateArray.Count; i++)
			{
				// Each rate is multiplied by the table rating and truncated, not rounded, to 4
				// decimals. Example: rate 0.08765 with rating 1.5 gives 0.131475, stored as
				// 0.1314.
				PrimaryADBCOIRateArray[i] = AsHelper.TruncateNumber(PrimaryADBCOIRateArray[i].Value * RolePermTableRating, 4);
			}
			var PrimaryTotalADBPremiumArray = new List<double?>();
			AsHelper.Resize(ref PrimaryTotalADBPremiumArray, AsHelper.GetMinLength(PrimaryADBCOIRateArray));
			for(int i = 0; i < PrimaryTotalADBPremiumArray.Count; i++)
			{
				// The premium is the rate per thousand of face, rounded to 2 decimals: rate 0.1314
				// on a face of 250000 gives 0.1314 × 250 = 32.85.
				PrimaryTotalADBPremiumArray[i] = AsHelper.Round(PrimaryADBCOIRateArray[i].Value * SegmentEffFace *  .001, 2);
			}
			var MonthlyPrimaryTotalADBPremiumArray = new List<double?>();
			AsHelper.Resize(ref MonthlyPrimaryTotalADBPremiumArray, AsHelper.GetMinLength(PrimaryTotalADBPremiumArray));
			for(int i = 0; i < MonthlyPrimaryTotalADBPremiumArray.Count; i++)
			{
				// The monthly figure is the total times FLAT_RATE_MIN_RATE_ADJUST (0.09), rounded
				// to 2 decimals: 32.85 × 0.09 = 2.9565, stored as 2.96.
				MonthlyPrimaryTotalADBPremiumArray[i] = AsHelper.Round(PrimaryTotalADBPremiumArray[i].Value * FLAT_RATE_MIN_RATE_ADJUST, 2);
			}
			var ClientsSegment = new List<string>(AsHelper.ToInt(ZeroI));
			ClientsSegment.AddRange(Enumerable.Repeat((string)null, AsHelper.ToInt(ZeroI)));
			// The empty list is replaced by the client GUID list stored in the segments
			// collection; the owner lookup below depends on the order of this list.
			ClientsSegment = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey");
			var SegmentOwnersGUIDList = new List<string>(AsHelper.ToInt(ZeroI));
			SegmentOwnersGUIDList.AddRange(Enumerable.Repeat((string)null, AsHelper.ToInt(ZeroI)));
			string SegOwnersGUIDArrayAttribute = "SegmentOwnersGUIDArray_" + SegmentGUID;
			SegmentOwnersGUIDList = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegOwnersGUIDArrayAttribute);
			string SegOwnerGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentOwnersGUIDList, Zero_I));
			// The segment's first owner GUID is located in the client list; index 0 stores the
			// arrays under Primary keys and index 1 under Secondary keys. Any other index stores
			// nothing, though the collection is still returned.
			int SegOwnerIndex_I = AsHelper.ToInt(AsHelper.IndexOf(ClientsSegment, SegOwnerGUID));
			if (Zero_I == SegOwnerIndex_I)
			{
				AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryADBCOIRateArrayKey", PrimaryADBCOIRateArray);
				AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey", PrimaryTotalADBPremiumArray);
				AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryTotalADBPremiumArrayKey", MonthlyPrimaryTotalADBPremiumArray);
			}
			if (One_I == SegOwnerIndex_I)
			{
				// The Secondary keys receive the same arrays computed above, held in the
				// Primary-named local variables.
				AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryADBCOIRateArrayKey", PrimaryADBCOIRateArray);
				AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey", PrimaryTotalADBPremiumArray);
				AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryTotalADBPremiumArrayKey", MonthlyPrimaryTotalADBPremiumArray);
			}
			return PremiumsDataCollection;
		}
	}
}
