/*
 * Builds per-year issue net premium rate arrays for each segment, plus one fund-level rate array,
 * and writes them into the input dictionary. Execute takes the nested dictionaries out of
 * IllustrationInputDataCollection. For each segment GUID in the combined base and term lists, it
 * looks up values by keys made from a prefix plus the GUID. It then calls
 * Function_ULIllustrationGetNPRRateArray.Execute to fill a zeroed array from a mortality table and
 * the segment's COI rates. Early juvenile years are then overwritten from a second call against a
 * juvenile table, and years from a reduced paid-up election onward are overwritten with NSP rates.
 * All results are stored in SegmentsDataCollection, which is set back into the input dictionary
 * before that same dictionary is returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FunctionNamespace = FendeVan.CalcEngine.Generated.Function;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
/// <summary>
/// Holds no state besides the helper field. Its single entry point changes the dictionary it
/// receives and returns it.
/// </summary>
public static class Function_ULIllustrationCalcIssueNPRRates
{
	//Dependency injection of Helper classes
	private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	///<summary>Calculate level NPR matching target Premiums</summary>	///<param name="Nullable IllustrationContext illusCtx"></param>	///<param name="Dictionary&lt;string,object&gt; IllustrationInputDataCollection">Dictionary with various values necessary for doing the target premium matching. Many preset values such as IllustrationInputDataCollection.YearsToIllustrate are read from here. </param>	///<returns>Populates the IllustrationInputDataCollection appropriately with IssueNPRRateArray</returns>
	public static System.Collections.Generic.Dictionary<string,object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx,System.Collections.Generic.Dictionary<string,object> IllustrationInputDataCollection)
	{
		//declare variables
		double masterInMinimum = AsHelper.ToDouble(999999999999L);
		int zero = AsHelper.ToInt(1);
		double maximumPaidUpLimitNotApplyCount = AsHelper.ToDouble(1);
		// Zero is the threshold for the COI sums. A sum equal to it selects the stored NSP rates,
		// and a sum above it selects a computed rate array.
		double notApplyFloat = AsHelper.ToDouble(0);
		int notApplyInt = AsHelper.ToInt(0);
		int negativeOne = AsHelper.ToInt(-1);
		double targetResult = AsHelper.ToDouble(-1.0);
		string resultTrue = System.Convert.ToString("CHECKED");
		string resultFalse = System.Convert.ToString("UNCHECKED");
		bool trueValue = AsHelper.ToBool(true);
		bool falseValue = AsHelper.ToBool(false);
		string execItem_1 = System.Convert.ToString("01");
		string execItem_2 = System.Convert.ToString("00");
		// The value 1 is compared with the converted Exists result in the RPU step. It is also the
		// fill value of the default fund rate array.
		int trueConstant = AsHelper.ToInt(1);
		int falseConstant = AsHelper.ToInt(0);
		// When the shared juvenile tobacco basis holds this "NA" value, the segment rules map
		// supplies the juvenile basis instead.
		string notAvlbl = System.Convert.ToString("NA");
		double nullResult = AsHelper.ToDouble(3.141592);
		int notPossibleIndex = AsHelper.ToInt(2);
		string ctGbasicBldGender = System.Convert.ToString("01");
		string ctGJuvIndvGender = System.Convert.ToString("02");
		string ctGbasicBldTobaccoPremBasis = System.Convert.ToString("01");
		string ctGJuvIndvTobaccoPremBasis = System.Convert.ToString("02");
		string ctCBetaGender = System.Convert.ToString("01");
		string ctCBetaTobaccoPremBasis = System.Convert.ToString("03");
		string dacTaxGender = System.Convert.ToString("01");
		string dacTaxTobaccoPremBasis = System.Convert.ToString("12");
		string eeDefCommPayModel = System.Convert.ToString("T10");
		string erDefCommPayModel = System.Convert.ToString("T10RPB");
		string edDefCommPayModel = System.Convert.ToString("T15");
		string ewDefCommPayModel = System.Convert.ToString("T20");
		string efDefCommPayModel = System.Convert.ToString("T30");
		string ccDACTaxAnnually = System.Convert.ToString("01");
		string ccAssumedPremiumBasis = System.Convert.ToString("02");
		string ccDACTaxMonthly = System.Convert.ToString("03");
		string commPlanCode_1000_Monthly_7P = System.Convert.ToString("01");
		string commPlanCode_9001_Monthly_15P = System.Convert.ToString("03");
		string commPlanCode_9003_AnnualPrem_5P = System.Convert.ToString("02");
		string commPlanCode_9004_Monthly_3P = System.Convert.ToString("04");
		string commPlanCode_BR_NonRPB = System.Convert.ToString("37");
		string commPlanCode_9010_Monthly_Expat = System.Convert.ToString("01");
		string commPlanCode_MarketingContribution = System.Convert.ToString("35");
		string commPlanCode_9999_NoComm = System.Convert.ToString("20");
		string commPlanCode_RPB_NonPolicyGroup_7P = System.Convert.ToString("07");
		string commPlanCode_6000_RPB = System.Convert.ToString("00");
		string scmecBTTD = System.Convert.ToString("01");
		string scmecUSTermCRUSC = System.Convert.ToString("02");
		string scmccAdditionalBonus = System.Convert.ToString("01");
		string scmccRetention = System.Convert.ToString("02");
		string scmCommPlanBasic = System.Convert.ToString("00");
		string scmCommPlanP11 = System.Convert.ToString("11");
		string scmCommPlanP10_4_4_2 = System.Convert.ToString("10");
		string scmCommPlanBeta = System.Convert.ToString("79");
		string ffbBase = System.Convert.ToString("01");
		string ffbPermUL = System.Convert.ToString("04");
		string ffcOriginal = System.Convert.ToString("71");
		string ffcBase = System.Convert.ToString("34");
		string accBetaDeath = System.Convert.ToString("01");
		string accBetaSurRetire = System.Convert.ToString("02");
		string accBetaDisability = System.Convert.ToString("03");
		string accBetaWaiver = System.Convert.ToString("04");
		string tobaccoPremBasis_Blind = System.Convert.ToString("01");
		string tobaccoPremBasis_BlindNoBMI = System.Convert.ToString("02");
		string ctypBaseT34 = System.Convert.ToString("34");
		string ctypRiderT300 = System.Convert.ToString("300");
		string ctypRiderT341 = System.Convert.ToString("341");
		string ctypRiderT301 = System.Convert.ToString("301");
		string ctypRiderT340 = System.Convert.ToString("340");
		string ctypRiderT701 = System.Convert.ToString("701");
		string ctypRiderT700 = System.Convert.ToString("700");
		string ctypRiderT3401 = System.Convert.ToString("3401");
		string ctypRiderT3402 = System.Convert.ToString("3402");
		string ctypRiderT3403 = System.Convert.ToString("3403");
		string ctypRiderT131 = System.Convert.ToString("131");
		string ctypRiderT137 = System.Convert.ToString("137");
		string ctypRiderT520 = System.Convert.ToString("520");
		string ctypRiderT530 = System.Convert.ToString("530");
		string ctypRiderT700_2 = System.Convert.ToString("700");
		string ctypRiderT701_2 = System.Convert.ToString("701");
		string fkBasic = System.Convert.ToString("01");
		string fkJuvIndv = System.Convert.ToString("02");
		string fkBasicMax = System.Convert.ToString("01");
		string fkJuvIndvMax = System.Convert.ToString("02");
		string fkJuvJoint = System.Convert.ToString("03");
		string fkBasicFund = System.Convert.ToString("01");
		string fkSurvSupp = System.Convert.ToString("02");
		string fkJuvIndvFund = System.Convert.ToString("01");
		string fkJuvIndvSurvSupp = System.Convert.ToString("02");
		string fkJuvJointFund = System.Convert.ToString("03");
		string fkJuvJointSurvSupp = System.Convert.ToString("04");
		// A first death benefit option equal to "05" keeps the default fund array of ones instead
		// of dividing NSP rates.
		string fkJuvJointSurvSuppUnits = System.Convert.ToString("05");
		string fcMethodTRT = System.Convert.ToString("01");
		string fcMethodPGA = System.Convert.ToString("02");
		string fcMethodNAR = System.Convert.ToString("03");
		// The segment product code is compared with this "04" string. A match sets the maximum
		// paid-up age to 999, allows the limited-pay tobacco override and keeps the shared
		// juvenile tobacco basis.
		string fcMethodCOIUnscaled = System.Convert.ToString("04");
		string fcMethodNDB = System.Convert.ToString("22");
		string fcMethodCorridor = System.Convert.ToString("34");
		string taiPerMilBasic = System.Convert.ToString("75");
		string taiPerMilJuvenile = System.Convert.ToString("76");
		string taiPerMilJuvenileCorridor = System.Convert.ToString("77");
		string taiPerMilDecreasingTerm = System.Convert.ToString("78");
		// Segments whose product code equals this "08" value, or the "80" value below, get their
		// COI rates discounted by 2 percent.
		string focAttainedAge = System.Convert.ToString("08");
		string issueAge = System.Convert.ToString("80");
		string ccCreditsAnnually = System.Convert.ToString("01");
		string ccCreditsMonthly = System.Convert.ToString("02");
		int jointLives = AsHelper.ToInt(3);
		// The value 1 is what the RPU step searches for in the election trigger array.
		int zero_1 = AsHelper.ToInt(1);
		int zero_2 = AsHelper.ToInt(2);
		string ageAsOfPremBegin = System.Convert.ToString("01");
		string ageAsOfCoverageBegin = System.Convert.ToString("02");
		string ecMrtCtryClass = System.Convert.ToString("01");
		string ecMrtCtryClass_1 = System.Convert.ToString("02");
		// Passed to every rate-array call. It also sets the length of the default fund rate array.
		int YearsToIllustrateLocal = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
		System.Collections.Generic.Dictionary<String,Object> SegmentsDataCollection = (System.Collections.Generic.Dictionary<String,Object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey");
		System.Collections.Generic.Dictionary<String,Object> MortalityDataCollection = (System.Collections.Generic.Dictionary<String,Object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MortalityDataCollectionKey");
		// The NPR rules map sits inside the mortality collection, not at the top level. It goes to
		// every rate call and supplies the per-unit divisor for the fund rates.
		System.Collections.Generic.Dictionary<String,Object> NPRCalculationRulesMap = (System.Collections.Generic.Dictionary<String,Object>)AsHelper.ItemAtIndex(MortalityDataCollection, "NPRCalculationRulesMapKey");
		System.Collections.Generic.Dictionary<String,Object> ULProductCalculationRulesMap = (System.Collections.Generic.Dictionary<String,Object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey");
		// The empty list built here is replaced two lines later by the stored list. The same
		// pattern recurs for every array read in this method, so the stored object is what is
		// actually used.
		System.Collections.Generic.List<string> BaseSegmentsGUIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
		BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
		BaseSegmentsGUIDArray = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
		System.Collections.Generic.List<string> TermSegmentsGUIDArray = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
		TermSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
		TermSegmentsGUIDArray = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "TermSegmentsGUIDArrayKey");
		// The copy constructor gives a separate list, so passing term GUIDs to AppendTo leaves the
		// stored base list as it was.
		System.Collections.Generic.List<string> SegmentsGUIDArray = new System.Collections.Generic.List<string>(BaseSegmentsGUIDArray);
		AsHelper.AppendTo(ref SegmentsGUIDArray, TermSegmentsGUIDArray);
		int JuvenileIssueAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));
		// Counted once, after the term GUIDs are combined, so the loop runs once per entry of the
		// combined list.
		int segmentsCountLocal = SegmentsGUIDArray.Count;
		// These three variables live outside the loop, so their values carry over from one segment
		// to the next. BaseArrayLength is set only when a segment's COI sum is positive, and the
		// RPU step reads it; it stays 0 until then.
		int BaseArrayLength = 0;
		System.Collections.Generic.List<double?> IssueNPRRateArrayLocal = new System.Collections.Generic.List<double?>();
		System.Collections.Generic.List<double?> IssueNPRRateArrayJuvenile = new System.Collections.Generic.List<double?>();
		//logic
		{
			int segmentCounter = 0;
			for (; segmentCounter < segmentsCountLocal; segmentCounter++){
				int currentSegmentIndexLocal = segmentCounter;
				string currentSegmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsGUIDArray, currentSegmentIndexLocal));
				// Each per-segment key is a prefix plus the GUID. For a GUID of "A1", this gives
				// "ULSegmentCalculationRulesMap_A1", and the later lookups give "EffIssueAge_A1",
				// "COIRateArray_A1" and so on.
				string currentSegmentMapsIndicator = System.Convert.ToString("ULSegmentCalculationRulesMap_") + System.Convert.ToString(currentSegmentGUID) + System.Convert.ToString("");
				System.Collections.Generic.Dictionary<String,Object> ULSegmentCalcRulesMap = (System.Collections.Generic.Dictionary<String,Object>)AsHelper.ItemAtIndex(SegmentsDataCollection, currentSegmentMapsIndicator);
				string currentSegmentProdCode = System.Convert.ToString("SegmentProductCode_") + System.Convert.ToString(currentSegmentGUID) + System.Convert.ToString("");
				string SegmentProductCodeLocal = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, currentSegmentProdCode));
				string currentSegmentEffIssAgeIndicator = System.Convert.ToString("EffIssueAge_") + System.Convert.ToString(currentSegmentGUID) + System.Convert.ToString("");
				int EffIssueAgeLocal = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, currentSegmentEffIssAgeIndicator));
				string currentSegmentEffGenderIndicator = System.Convert.ToString("EffGender_") + System.Convert.ToString(currentSegmentGUID) + System.Convert.ToString("");
				string EffGenderLocal = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, currentSegmentEffGenderIndicator));
				string currentSegmentEffTobaccoBasisIndicator = System.Convert.ToString("EffTobaccoPremiumBasis_") + System.Convert.ToString(currentSegmentGUID) + System.Convert.ToString("");
				string EffTobaccoPremiumBasisLocal = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, currentSegmentEffTobaccoBasisIndicator));
				// Applies only to a juvenile segment with product code "04". Its main table lookup
				// then uses the shared juvenile tobacco basis, but only when the limited-pay flag
				// is set. That flag is read from one shared key, so it is the same for every
				// segment.
				if (((int)EffIssueAgeLocal < (int)JuvenileIssueAgeLimit) && ((string)SegmentProductCodeLocal == (string)fcMethodCOIUnscaled))
				{
					bool LimitedPayFlagLocal = AsHelper.ToBool(AsHelper.ItemAtIndex(SegmentsDataCollection, "LimitedPayFlagKey"));
					if (((bool)LimitedPayFlagLocal == (bool)trueValue))
					{
						EffTobaccoPremiumBasisLocal = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileTobaccoForNPRKey"));
					}
				}
				// Combines gender and tobacco basis into a table key. For example, gender "01"
				// with basis "02" gives "MortalityTableCollection_01_02".
				string MortalityTableNameLocal = System.Convert.ToString("MortalityTableCollection_") + System.Convert.ToString(EffGenderLocal) + System.Convert.ToString("_") + System.Convert.ToString(EffTobaccoPremiumBasisLocal) + System.Convert.ToString("");
				System.Collections.Generic.Dictionary<String,Object> MortalityTableCollectionLocal = (System.Collections.Generic.Dictionary<String,Object>)AsHelper.ItemAtIndex(MortalityDataCollection, MortalityTableNameLocal);
				string currentSegmentActiveTriggerIndicator = System.Convert.ToString("SegmentActiveTriggerArray_") + System.Convert.ToString(currentSegmentGUID) + System.Convert.ToString("");
				System.Collections.Generic.List<int?> SegmentActiveTriggerArrayLocal = new System.Collections.Generic.List<int?>(AsHelper.ToInt(0));
				SegmentActiveTriggerArrayLocal.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
				SegmentActiveTriggerArrayLocal = (System.Collections.Generic.List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, currentSegmentActiveTriggerIndicator);
				int MaximumPaidUpAgeFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalcRulesMap, "MaximumPaidUpAgeFromMap"));
				// For product code "04", the rules map value is replaced by 999 before it is
				// passed to both the base and the juvenile rate calls.
				if (((string)SegmentProductCodeLocal == (string)fcMethodCOIUnscaled))
				{
					MaximumPaidUpAgeFromMap = AsHelper.ToInt(999);
				}
				string COICalculationTypeFromMap = System.Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalcRulesMap, "COICalculationTypeFromMap"));
				string currentSegmentCOIRateArrayIndicator = System.Convert.ToString("COIRateArray_") + System.Convert.ToString(currentSegmentGUID) + System.Convert.ToString("");
				System.Collections.Generic.List<double?> COIRateArrayLocal = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
				COIRateArrayLocal.AddRange(Enumerable.Repeat<double?>(new double?(0.0), AsHelper.ToInt(0)));
				COIRateArrayLocal = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, currentSegmentCOIRateArrayIndicator);
				// The deep clone lets the 2 percent discount below change the rates without
				// changing the COI array stored in the segments collection.
				System.Collections.Generic.List<double?> clonedCOIRateArray = AsHelper.DeepClone(COIRateArrayLocal);
				System.Collections.Generic.List<double?> COIRateArrayBase = clonedCOIRateArray;
				// Each rate is multiplied by 0.98 and passed to AsHelper.Round with 2. For
				// example, 1.50 becomes 1.47, and 0.33 becomes 0.3234 before rounding.
				if (((string)SegmentProductCodeLocal == (string)focAttainedAge) || ((string)SegmentProductCodeLocal == (string)issueAge))
				{
					double discAmt = 0.02;
					AsHelper.Resize<double?>(ref COIRateArrayBase, AsHelper.GetMinLength(new System.Collections.IList[]{COIRateArrayBase}));
					for (int coiIndex = 0; coiIndex < COIRateArrayBase.Count; coiIndex++)
					{
						COIRateArrayBase[coiIndex] = new System.Nullable<double>((double)AsHelper.Round((double)((double)COIRateArrayBase[coiIndex]  * (double)(1.0 - discAmt)), 2));
					}
				}
				System.Collections.Generic.List<int?> YearDurationYearlyArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(0));
				YearDurationYearlyArray.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
				YearDurationYearlyArray = (System.Collections.Generic.List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearDurationYearlyArrayKey");
				string currentSegmentPermTableRatingIndicator = System.Convert.ToString("EffPermTableRating_") + System.Convert.ToString(currentSegmentGUID) + System.Convert.ToString("");
				double permTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, currentSegmentPermTableRatingIndicator));
				double currentSegmentPermTableRatingLocal = permTableRating;
				// Enumerable.Sum over double? skips null entries and returns 0 for an empty list.
				// A zero sum copies the stored NSP rates. A positive sum computes rates. A
				// negative sum takes neither branch, so the array left from the previous segment
				// remains.
				double BaseCOISum = (double)Enumerable.Sum((System.Collections.Generic.IEnumerable<double?>)COIRateArrayBase).Value;
				if ((BaseCOISum == notApplyFloat))
				{
					System.Collections.Generic.List<double?> baseNSPRates = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
					baseNSPRates.AddRange(Enumerable.Repeat<double?>(new double?(notApplyFloat), AsHelper.ToInt(0)));
					baseNSPRates = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "NSPRateArrayKey");
					System.Collections.Generic.List<double?> baseNSPRateSource = baseNSPRates;
					IssueNPRRateArrayLocal = AsHelper.DeepClone(baseNSPRateSource);
				}
				if ((BaseCOISum > notApplyFloat))
				{
					// The array has one entry per age from issue to 115. Issue age 35 gives 116 -
					// 35 = 81 zero entries, which the rate call fills through the ref parameter.
					BaseArrayLength = 116 - EffIssueAgeLocal;
					IssueNPRRateArrayLocal = new System.Collections.Generic.List<double?>(AsHelper.ToInt(BaseArrayLength));
					IssueNPRRateArrayLocal.AddRange(Enumerable.Repeat<double?>(new double?(0.0), AsHelper.ToInt(BaseArrayLength)));
					string effMaxStatusSingle = Function_ULIllustrationGetNPRRateArray.Execute(illusCtx, 0, YearsToIllustrateLocal, EffIssueAgeLocal, MaximumPaidUpAgeFromMap, currentSegmentPermTableRatingLocal, NPRCalculationRulesMap, ULProductCalculationRulesMap, MortalityTableCollectionLocal, YearDurationYearlyArray, SegmentActiveTriggerArrayLocal, COIRateArrayBase, ref IssueNPRRateArrayLocal);
				}
				// For juvenile issue ages, a second rate array is built against a juvenile
				// mortality table. Its early years then replace the same years of the base array.
				if (((int)EffIssueAgeLocal < (int)JuvenileIssueAgeLimit))
				{
					string BaseJuvenileTobaccoForNPRLocal = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileTobaccoForNPRKey"));
					// The shared juvenile basis is kept only when it is not "NA" and the product
					// code is "04". In every other case, the segment rules map supplies the basis.
					if (((string)BaseJuvenileTobaccoForNPRLocal == (string)notAvlbl) || ((string)SegmentProductCodeLocal != (string)fcMethodCOIUnscaled))
					{
						BaseJuvenileTobaccoForNPRLocal = System.Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalcRulesMap, "JuvenileTobaccoForNPRFromMap"));
					}
					int JuvenileAttainedAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalcRulesMap, "JuvenileAttainedAgeLimitFromMap"));
					MortalityTableNameLocal = System.Convert.ToString("MortalityTableCollection_") + System.Convert.ToString(EffGenderLocal) + System.Convert.ToString("_") + System.Convert.ToString(BaseJuvenileTobaccoForNPRLocal) + System.Convert.ToString("");
					System.Collections.Generic.Dictionary<String,Object> JuvenileMortalityTableCollectionLocal = (System.Collections.Generic.Dictionary<String,Object>)AsHelper.ItemAtIndex(MortalityDataCollection, MortalityTableNameLocal);
					string currentSegmentJuvenileCOIRateArrayIndicator = System.Convert.ToString("JuvenileCOIRateArray_") + System.Convert.ToString(currentSegmentGUID) + System.Convert.ToString("");
					System.Collections.Generic.List<double?> JuvenileCOIRateArrayLocal = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
					JuvenileCOIRateArrayLocal.AddRange(Enumerable.Repeat<double?>(new double?(0.0), AsHelper.ToInt(0)));
					JuvenileCOIRateArrayLocal = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, currentSegmentJuvenileCOIRateArrayIndicator);
					System.Collections.Generic.List<double?> clonedJuvenileCOIRateArray = AsHelper.DeepClone(JuvenileCOIRateArrayLocal);
					System.Collections.Generic.List<double?> COIRateArrayJuvenile = clonedJuvenileCOIRateArray;
					if (((string)SegmentProductCodeLocal == (string)focAttainedAge) || ((string)SegmentProductCodeLocal == (string)issueAge))
					{
						double discAmt = 0.02;
						AsHelper.Resize<double?>(ref COIRateArrayJuvenile, AsHelper.GetMinLength(new System.Collections.IList[]{COIRateArrayJuvenile}));
						for (int juvenileCoiIndex = 0; juvenileCoiIndex < COIRateArrayJuvenile.Count; juvenileCoiIndex++)
						{
							COIRateArrayJuvenile[juvenileCoiIndex] = new System.Nullable<double>((double)AsHelper.Round((double)((double)COIRateArrayJuvenile[juvenileCoiIndex]  * (double)(1.0 - discAmt)), 2));
						}
					}
					// This applies the same zero or positive choice as the base array, now to the
					// discounted juvenile COI rates. The juvenile array therefore comes either
					// from the NSP rates or from a second rate call.
					double TempTableCOISum = (double)Enumerable.Sum((System.Collections.Generic.IEnumerable<double?>)COIRateArrayJuvenile).Value;
					if ((TempTableCOISum == notApplyFloat))
					{
						System.Collections.Generic.List<double?> juvenileNSPRates = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
						juvenileNSPRates.AddRange(Enumerable.Repeat<double?>(new double?(notApplyFloat), AsHelper.ToInt(0)));
						juvenileNSPRates = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "NSPRateArrayKey");
						System.Collections.Generic.List<double?> juvenileNSPRateSource = juvenileNSPRates;
						IssueNPRRateArrayJuvenile = AsHelper.DeepClone(juvenileNSPRateSource);
					}
					if ((TempTableCOISum > notApplyFloat))
					{
						// The juvenile array is sized from this segment's issue age, as the base
						// array is, so both arrays index the same policy years.
						int JuvenileArrayLength = 116 - EffIssueAgeLocal;
						IssueNPRRateArrayJuvenile = new System.Collections.Generic.List<double?>(AsHelper.ToInt(JuvenileArrayLength));
						IssueNPRRateArrayJuvenile.AddRange(Enumerable.Repeat<double?>(new double?(0.0), AsHelper.ToInt(JuvenileArrayLength)));
						string juvMaxStatusSingle = Function_ULIllustrationGetNPRRateArray.Execute(illusCtx, 0, YearsToIllustrateLocal, EffIssueAgeLocal, MaximumPaidUpAgeFromMap, currentSegmentPermTableRatingLocal, NPRCalculationRulesMap, ULProductCalculationRulesMap, JuvenileMortalityTableCollectionLocal, YearDurationYearlyArray, SegmentActiveTriggerArrayLocal, COIRateArrayJuvenile, ref IssueNPRRateArrayJuvenile);
					}
					// Gives the number of leading years overwritten from the juvenile array. For
					// example, an attained-age limit of 18 and an issue age of 5 give 18 - 5 - 1 =
					// 12, so indices 0 through 11 are replaced. A result of zero or less copies
					// nothing.
					int ZeroOrJuvenileDiff = JuvenileAttainedAgeLimit - EffIssueAgeLocal - 1;
					{
						int juvenileYearCounter = 0;
						for (; juvenileYearCounter < ZeroOrJuvenileDiff; juvenileYearCounter++)
						{
							int iYearCtr = juvenileYearCounter;
							// Writes in place into the base array, so each index below the count
							// must exist in both arrays.
							double var_IssueNPRRateArrayJuvenile = AsHelper.ToDouble(AsHelper.ItemAtIndex(IssueNPRRateArrayJuvenile, iYearCtr));
							IssueNPRRateArrayLocal[iYearCtr] = new System.Nullable<double>(var_IssueNPRRateArrayJuvenile);
						}
					}
				}
				System.Collections.Generic.List<int?> rpuElectionTriggers = new System.Collections.Generic.List<int?>(AsHelper.ToInt(0));
				rpuElectionTriggers.AddRange(Enumerable.Repeat<int?>(new int?(notApplyInt), AsHelper.ToInt(0)));
				// The trigger array comes from the top-level input, not from a per-segment key.
				// Every segment therefore sees the same election position.
				rpuElectionTriggers = (System.Collections.Generic.List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "RPUElectionTriggerArrayKey");
				System.Collections.Generic.List<int?> var_RPUElectionTriggerArray = rpuElectionTriggers;
				// Exists searches for the value 1. Its result is converted to int and compared
				// with 1, so only a found trigger enters the block.
				int RPUElectedFlag = AsHelper.ToInt(AsHelper.Exists(var_RPUElectionTriggerArray, zero_1));
				if ((RPUElectedFlag == trueConstant))
				{
					int IndexOfRPU = AsHelper.ToInt(AsHelper.IndexOf(var_RPUElectionTriggerArray, zero_1));
					// The trigger array is indexed by month. The month position divided by 12 with
					// integer division gives the policy year. For example, index 30 gives
					// 30 / 12 = 2, and index 11 gives 11 / 12 = 0.
					int YearAtWhichRPUIsElected = IndexOfRPU / 12;
					System.Collections.Generic.List<double?> rpuNSPRates = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
					rpuNSPRates.AddRange(Enumerable.Repeat<double?>(new double?(notApplyFloat), AsHelper.ToInt(0)));
					rpuNSPRates = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "NSPRateArrayKey");
					System.Collections.Generic.List<double?> var_NSPRateArray = rpuNSPRates;
					int var_NSPRateArrayLength = AsHelper.ToInt(var_NSPRateArray.Count);
					// Overwrites from the election year up to the shorter of the base length and
					// the NSP array. For example, a base length of 81, 100 NSP rates and an
					// election year of 2 give 79 passes, covering indices 2 through 80. If
					// BaseArrayLength is still 0, the count is negative and nothing is replaced.
					int RPULoopCount = AsHelper.MinOf(BaseArrayLength, var_NSPRateArrayLength) - YearAtWhichRPUIsElected;
					{
						int rpuYearCounter = 0;
						for (; rpuYearCounter < RPULoopCount; rpuYearCounter++)
						{
							int jYearCtr = rpuYearCounter;
							int SmallJ = YearAtWhichRPUIsElected + jYearCtr;
							double var_NSPRateArray_YearCtr = AsHelper.ToDouble(AsHelper.ItemAtIndex(var_NSPRateArray, SmallJ));
							// Each overwritten entry gets the NSP rate at the same index, so both
							// arrays are indexed by the same policy year.
							IssueNPRRateArrayLocal[SmallJ] = new System.Nullable<double>(var_NSPRateArray_YearCtr);
						}
					}
				}
				string currentSegmentIssNPRRateIndicator = System.Convert.ToString("IssueNPRRateArray_") + System.Convert.ToString(currentSegmentGUID) + System.Convert.ToString("");
				// The same list object is passed for both the IssueNPRRateArray key and the
				// OriginalIssueNPRRateArray key of this segment.
				AsHelper.CollectionSetValue(SegmentsDataCollection, currentSegmentIssNPRRateIndicator, (object)IssueNPRRateArrayLocal);
				string currentSegmentOriginalIssNPRRateIndicator = System.Convert.ToString("OriginalIssueNPRRateArray_") + System.Convert.ToString(currentSegmentGUID) + System.Convert.ToString("");
				AsHelper.CollectionSetValue(SegmentsDataCollection, currentSegmentOriginalIssNPRRateIndicator, (object)IssueNPRRateArrayLocal);
			}
		}
		System.Collections.Generic.Dictionary<String,Object> InputArraysCollection = (System.Collections.Generic.Dictionary<String,Object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "InputArraysCollectionKey");
		int zeroConstant = AsHelper.ToInt(0);
		System.Collections.Generic.List<string> var_DeathBenefitOptionArray = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey");
		// Only the first entry of the death benefit option array is read. It decides the fund rate
		// array for the whole illustration.
		string deathBenefitOptionForLoop = System.Convert.ToString(AsHelper.ItemAtIndex(var_DeathBenefitOptionArray, zeroConstant));
		// By default, the array holds one entry of 1.0 per illustrated year, and that default is
		// kept when the option is "05".
		System.Collections.Generic.List<double?> fundNPRRateInit = new System.Collections.Generic.List<double?>(AsHelper.ToInt(YearsToIllustrateLocal));
		fundNPRRateInit.AddRange(Enumerable.Repeat<double?>(new double?(trueConstant), AsHelper.ToInt(YearsToIllustrateLocal)));
		System.Collections.Generic.List<double?> FundNPRRateArray = fundNPRRateInit;
		if (((string)deathBenefitOptionForLoop != (string)fkJuvJointSurvSuppUnits))
		{
			System.Collections.Generic.List<double?> fundNSPRates = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
			fundNSPRates.AddRange(Enumerable.Repeat<double?>(new double?(trueConstant), AsHelper.ToInt(0)));
			fundNSPRates = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "NSPRateArrayKey");
			System.Collections.Generic.List<double?> fundNSPRateSource = fundNSPRates;
			// The NSP array is deep-cloned here, as in the segment loop, before it is resized and
			// read.
			System.Collections.Generic.List<double?> clonedFundNSPRates = AsHelper.DeepClone(fundNSPRateSource);
			System.Collections.Generic.List<double?> NSPRateArray = clonedFundNSPRates;
			double NPRRateValuePerUnit = AsHelper.ToDouble(AsHelper.ItemAtIndex(NPRCalculationRulesMap, "NPRRateValuePerUnitFromMap"));
			// The fund array is resized with the GetMinLength result for the NSP array, and the
			// loop then runs over that resized length.
			AsHelper.Resize<double?>(ref FundNPRRateArray, AsHelper.GetMinLength(new System.Collections.IList[]{NSPRateArray}));
			for (int fundIndex = 0; fundIndex < FundNPRRateArray.Count; fundIndex++)
			{
				// Each entry is the NSP rate divided by the per-unit value. For example, 250 /
				// 1000 gives 0.25. With double division, a per-unit value of zero gives infinity
				// or NaN instead of throwing.
				FundNPRRateArray[fundIndex] = new System.Nullable<double>((double)NSPRateArray[fundIndex] / NPRRateValuePerUnit);
			}
		}
		// The fund array is stored once in the segments collection, after every segment has been
		// processed.
		AsHelper.CollectionSetValue(SegmentsDataCollection, "FundNPRRateArrayKey", (object)FundNPRRateArray);
		// The updated segments collection is set back under its key. The input dictionary the
		// caller passed in is then returned.
		AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SegmentsDataCollectionKey", (object)SegmentsDataCollection);
		return IllustrationInputDataCollection;
	}
}
}
