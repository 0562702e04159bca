/*
 * Adds up the guaranteed cash value for the current illustration year across the base segments
 * whose status is issued or issued renewable, then stores the total in the scenario collection.
 * Segment data sits in a nested dictionary under "SegmentsDataCollectionKey". Each segment's
 * values there are stored under keys made of a fixed prefix plus the segment GUID. For each
 * qualifying segment, the year's rate is taken from its guaranteed CSV rate array and applied per
 * thousand of issue face amount. The rounded total goes to "GuaranteedCSVKey", which
 * Function_ULIllustrationCalcFacePlusFundExemptFund reads as its guaranteed cash value, and the
 * same scenario dictionary instance is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using MoreLinq;
using System.Xml.XPath;
using Newtonsoft.Json;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static class Function_ULIllustrationCalcGuaranteedCashValue
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, then shared by every
		/// call.
		/// </summary>
		readonly static IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// The return value is the dictionary that was passed in, not a copy, after its
		/// GuaranteedCSVKey entry has been set.
		/// </summary>
		public static Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection)
		{
			Double HighConstVal = 0;
			Int32 IntegerOne = 0;
			Double DoubleOne = 0;
			Double DoubleZero = 0;
			Int32 NumberZero = 0;
			Int32 NumberNegativeOne = 0;
			Double DoubleNegativeOne = 0;
			String TestSuccessCheck = string.Empty;
			String TestFailureCheck = string.Empty;
			Boolean BooleanTrueVal = false;
			Boolean BooleanFalseVal = false;
			String LeadingZeroTwoBytesVAL = string.Empty;
			String LeadingEmptyTwoBytesVAL = string.Empty;
			Int32 TestSeqValsVAL = 0;
			Int32 IntegerZero = 0;
			String TestNA = string.Empty;
			Double TestPI = 0;
			Int32 IntegerTwo = 0;
			String QuoteIssueNum = string.Empty;
			String RenewalNum = string.Empty;
			String UnderwriterClass = string.Empty;
			String USHrdBT = string.Empty;
			String Country = string.Empty;
			String Occupation = string.Empty;
			String USHazardousActvts = string.Empty;
			String NonUSHazardousActvts = string.Empty;
			String Gender = string.Empty;
			String DeathBenefit = string.Empty;
			String JumpAttainAge = string.Empty;
			String BaseProductCSV = string.Empty;
			String ExtensionProductCSV = string.Empty;
			String ExtensionProductCode = string.Empty;
			String DBORestriction = string.Empty;
			String ProdVintage = string.Empty;
			String MatureCSV = string.Empty;
			String ExRetailFee = string.Empty;
			String DBPRestriction = string.Empty;
			String ClientRelationshipType = string.Empty;
			String DB1Deathbenefitcode1 = string.Empty;
			String DB2Deathbenefitcode2 = string.Empty;
			String PlacementType = string.Empty;
			String License = string.Empty;
			String Appointed = string.Empty;
			String IssueState = string.Empty;
			String RegTypeState = string.Empty;
			String AtLeastOneOtherSegment = string.Empty;
			String AtLeastOneOtherLifePolicy = string.Empty;
			String Proposertype = string.Empty;
			String ADBRiderPresentCode = string.Empty;
			String ChildRiderPresentCode = string.Empty;
			String WPRiderPresentCode = string.Empty;
			String WPL67OptionCode = string.Empty;
			String GPWB = string.Empty;
			String ESCalcMethod = string.Empty;
			String ExRetireCheck = string.Empty;
			String ExRetireMandBCode = string.Empty;
			String SegmentStatusIssued = string.Empty;
			String SegmentStatusApprovedForIssue = string.Empty;
			String SegmentStatusIssuedButNumberOfSegments = string.Empty;
			String SegmentStatusIssuedRenewable = string.Empty;
			String ListCodeA1 = string.Empty;
			String ListCodeA2 = string.Empty;
			String StatusCode34 = string.Empty;
			String StatusCode300 = string.Empty;
			String StatusCode341 = string.Empty;
			String StatusCode301 = string.Empty;
			String StatusCode340 = string.Empty;
			String StatusCode701 = string.Empty;
			String StatusCode700 = string.Empty;
			String StatusCode3401 = string.Empty;
			String StatusCode3402 = string.Empty;
			String StatusCode3403 = string.Empty;
			String StatusCode131 = string.Empty;
			String StatusCode137 = string.Empty;
			String StatusCode520 = string.Empty;
			String StatusCode530 = string.Empty;
			String TransactionCode700 = string.Empty;
			String TransactionCode701 = string.Empty;
			String ListCodeB1 = string.Empty;
			String ListCodeB2 = string.Empty;
			String ListCodeC1 = string.Empty;
			String ListCodeC2 = string.Empty;
			String ListCodeC3 = string.Empty;
			String ListCodeD1 = string.Empty;
			String ListCodeD2 = string.Empty;
			String ListCodeE1 = string.Empty;
			String ListCodeE2 = string.Empty;
			String ListCodeE3 = string.Empty;
			String ListCodeE4 = string.Empty;
			String ListCodeE5 = string.Empty;
			String ListCodeF1 = string.Empty;
			String ListCodeF2 = string.Empty;
			String ListCodeF3 = string.Empty;
			String ListCodeF4 = string.Empty;
			String ReasonCode22 = string.Empty;
			String ReasonCode34 = string.Empty;
			String ReasonCode75 = string.Empty;
			String ReasonCode76 = string.Empty;
			String ReasonCode77 = string.Empty;
			String ReasonCode78 = string.Empty;
			String ReasonCode08 = string.Empty;
			String ReasonCode80 = string.Empty;
			String ListCodeG1 = string.Empty;
			String ListCodeG2 = string.Empty;
			Int32 ValueSegmentIndex1 = 0;
			Int32 ValueSegmentIndex2 = 0;
			Int32 ValueSegmentIndex3 = 0;
			Double ReturnVal;
			List<Double?> SEGMENT_CUM_CSV_MULT_ROUNDED_INT;
			List<String> BaseSegmentsGUIDArray;
			Dictionary<string, object> SegmentsDataCollection;
			Int32 CurrentEffectiveDateYear;
			Int32 i;
			String SegmentGUIDStr;
			String SegmentStatusTypeCode;
			String IssueFaceAmountVAL;
			Double IssueFaceAmount;
			String GuaranteedCSVRateArrayStr;
			List<Double?> GuaranteedCSVRateArray;
			Double CurrentEffectiveDateYearCSVRate;
			HighConstVal = AsHelper.ToDouble(999999999999);
			IntegerOne = AsHelper.ToInt(1);
			DoubleOne = AsHelper.ToDouble(1);
			DoubleZero = AsHelper.ToDouble(0);
			NumberZero = AsHelper.ToInt(0);
			NumberNegativeOne = AsHelper.ToInt(-1);
			DoubleNegativeOne = AsHelper.ToDouble(-1);
			TestSuccessCheck = Convert.ToString("CHECKED");
			TestFailureCheck = Convert.ToString("UNCHECKED");
			BooleanTrueVal = AsHelper.ToBool(true);
			BooleanFalseVal = AsHelper.ToBool(false);
			LeadingZeroTwoBytesVAL = Convert.ToString("01");
			LeadingEmptyTwoBytesVAL = Convert.ToString("00");
			TestSeqValsVAL = AsHelper.ToInt(1);
			IntegerZero = AsHelper.ToInt(0);
			TestNA = Convert.ToString("NA");
			TestPI = AsHelper.ToDouble(3.141592);
			IntegerTwo = AsHelper.ToInt(2);
			QuoteIssueNum = Convert.ToString("01");
			RenewalNum = Convert.ToString("02");
			UnderwriterClass = Convert.ToString("01");
			USHrdBT = Convert.ToString("02");
			Country = Convert.ToString("01");
			Occupation = Convert.ToString("03");
			USHazardousActvts = Convert.ToString("01");
			NonUSHazardousActvts = Convert.ToString("12");
			Gender = Convert.ToString("T10");
			DeathBenefit = Convert.ToString("T10RPB");
			JumpAttainAge = Convert.ToString("T15");
			BaseProductCSV = Convert.ToString("T20");
			ExtensionProductCSV = Convert.ToString("T30");
			ExtensionProductCode = Convert.ToString("01");
			DBORestriction = Convert.ToString("02");
			ProdVintage = Convert.ToString("03");
			MatureCSV = Convert.ToString("01");
			ExRetailFee = Convert.ToString("03");
			DBPRestriction = Convert.ToString("02");
			ClientRelationshipType = Convert.ToString("04");
			DB1Deathbenefitcode1 = Convert.ToString("37");
			DB2Deathbenefitcode2 = Convert.ToString("01");
			PlacementType = Convert.ToString("35");
			License = Convert.ToString("20");
			Appointed = Convert.ToString("07");
			IssueState = Convert.ToString("00");
			RegTypeState = Convert.ToString("01");
			AtLeastOneOtherSegment = Convert.ToString("02");
			AtLeastOneOtherLifePolicy = Convert.ToString("01");
			Proposertype = Convert.ToString("02");
			ADBRiderPresentCode = Convert.ToString("00");
			ChildRiderPresentCode = Convert.ToString("11");
			WPRiderPresentCode = Convert.ToString("10");
			WPL67OptionCode = Convert.ToString("79");
			GPWB = Convert.ToString("01");
			ESCalcMethod = Convert.ToString("04");
			ExRetireCheck = Convert.ToString("71");
			ExRetireMandBCode = Convert.ToString("34");
			// Each segment's status is compared with SegmentStatusIssued and
			// SegmentStatusIssuedRenewable by exact, case-sensitive string equality. A stored "1"
			// or "4" would therefore not match "01" or "04".
			SegmentStatusIssued = Convert.ToString("01");
			SegmentStatusApprovedForIssue = Convert.ToString("02");
			SegmentStatusIssuedButNumberOfSegments = Convert.ToString("03");
			SegmentStatusIssuedRenewable = Convert.ToString("04");
			ListCodeA1 = Convert.ToString("01");
			ListCodeA2 = Convert.ToString("02");
			StatusCode34 = Convert.ToString("34");
			StatusCode300 = Convert.ToString("300");
			StatusCode341 = Convert.ToString("341");
			StatusCode301 = Convert.ToString("301");
			StatusCode340 = Convert.ToString("340");
			StatusCode701 = Convert.ToString("701");
			StatusCode700 = Convert.ToString("700");
			StatusCode3401 = Convert.ToString("3401");
			StatusCode3402 = Convert.ToString("3402");
			StatusCode3403 = Convert.ToString("3403");
			StatusCode131 = Convert.ToString("131");
			StatusCode137 = Convert.ToString("137");
			StatusCode520 = Convert.ToString("520");
			StatusCode530 = Convert.ToString("530");
			TransactionCode700 = Convert.ToString("700");
			TransactionCode701 = Convert.ToString("701");
			ListCodeB1 = Convert.ToString("01");
			ListCodeB2 = Convert.ToString("02");
			ListCodeC1 = Convert.ToString("01");
			ListCodeC2 = Convert.ToString("02");
			ListCodeC3 = Convert.ToString("03");
			ListCodeD1 = Convert.ToString("01");
			ListCodeD2 = Convert.ToString("02");
			ListCodeE1 = Convert.ToString("01");
			ListCodeE2 = Convert.ToString("02");
			ListCodeE3 = Convert.ToString("03");
			ListCodeE4 = Convert.ToString("04");
			ListCodeE5 = Convert.ToString("05");
			ListCodeF1 = Convert.ToString("01");
			ListCodeF2 = Convert.ToString("02");
			ListCodeF3 = Convert.ToString("03");
			ListCodeF4 = Convert.ToString("04");
			ReasonCode22 = Convert.ToString("22");
			ReasonCode34 = Convert.ToString("34");
			ReasonCode75 = Convert.ToString("75");
			ReasonCode76 = Convert.ToString("76");
			ReasonCode77 = Convert.ToString("77");
			ReasonCode78 = Convert.ToString("78");
			ReasonCode08 = Convert.ToString("08");
			ReasonCode80 = Convert.ToString("80");
			ListCodeG1 = Convert.ToString("01");
			ListCodeG2 = Convert.ToString("02");
			ValueSegmentIndex1 = AsHelper.ToInt(3);
			ValueSegmentIndex2 = AsHelper.ToInt(1);
			ValueSegmentIndex3 = AsHelper.ToInt(2);
			// The total starts at zero. With no base segments, or none in a qualifying status, 0
			// is rounded and stored.
			ReturnVal = DoubleZero;
			SEGMENT_CUM_CSV_MULT_ROUNDED_INT = new List<Double?>(AsHelper.ToInt(0));
			SEGMENT_CUM_CSV_MULT_ROUNDED_INT.AddRange(Enumerable.Repeat((Double?)0, AsHelper.ToInt(0)));
			BaseSegmentsGUIDArray = new List<String>(AsHelper.ToInt(0));
			BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
			SegmentsDataCollection = new Dictionary<string, object>();
			// The freshly created dictionary is replaced by the nested segment collection held in
			// the scenario data. Every per-segment lookup below goes to this collection.
			SegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
			// The illustration year counts from 1, and the rate lookup below subtracts one. So
			// year 1 reads index 0 of each rate array, and year 3 reads index 2.
			CurrentEffectiveDateYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
			// This GUID list decides which segments are visited. Order has no effect on the sum
			// apart from floating-point rounding.
			BaseSegmentsGUIDArray = (List<String>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
			for (i = 0; i < BaseSegmentsGUIDArray.Count; i++)
			{
				// Each GUID is turned into lookup keys by appending it to a prefix; for example,
				// GUID "g1" gives "SegmentStatusCode_g1".
				SegmentGUIDStr = Convert.ToString(AsHelper.ItemAtIndex(BaseSegmentsGUIDArray, i));
				SegmentStatusTypeCode = Convert.ToString("SegmentStatusCode_" + SegmentGUIDStr);
				// The same variable first holds the key and is then overwritten with the status
				// value found under that key.
				SegmentStatusTypeCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentStatusTypeCode));
				// Segments in any other status, such as approved for issue or "03", add nothing to
				// the total.
				if (SegmentStatusTypeCode == SegmentStatusIssued || SegmentStatusTypeCode == SegmentStatusIssuedRenewable)
				{
					IssueFaceAmountVAL = Convert.ToString("IssueFaceAmount_" + SegmentGUIDStr);
					// The issue face amount is stored per segment under "IssueFaceAmount_" plus
					// the GUID and converted to a double.
					IssueFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, IssueFaceAmountVAL));
					GuaranteedCSVRateArrayStr = Convert.ToString("GuaranteedCSVRateArray_" + SegmentGUIDStr);
					// Each segment carries its own rate array, indexed by policy year from zero,
					// under "GuaranteedCSVRateArray_" plus the GUID.
					GuaranteedCSVRateArray = (List<Double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, GuaranteedCSVRateArrayStr);
					CurrentEffectiveDateYearCSVRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(GuaranteedCSVRateArray, CurrentEffectiveDateYear - 1));
					// Rates are per 1000 of face amount. For example, a rate of 250 on an issue
					// face of 100000 adds 250 × 100000 × 0.001 = 25000. A second qualifying
					// segment with rate 100 on 50000 adds 5000, for a total of 30000.
					ReturnVal = ReturnVal + CurrentEffectiveDateYearCSVRate * IssueFaceAmount * 0.001;
				}
			}
			// Rounding with 2 digits is applied once, to the total rather than to each segment. So
			// two segments each contributing 10.004 give 20.008, which rounds to 20.01, not 10.00
			// + 10.00.
			ReturnVal = AsHelper.ToDouble(AsHelper.Round(ReturnVal, 2));
			// The total is stored under GuaranteedCSVKey. The exempt-test fund calculation reads
			// it from there, so this call has to come first for the same scenario.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "GuaranteedCSVKey", ReturnVal);
			return ScenarioDataCollection;
		}
	}
}
