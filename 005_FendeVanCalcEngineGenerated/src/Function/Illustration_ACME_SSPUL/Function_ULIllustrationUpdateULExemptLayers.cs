using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	/*###########################################################################
	This function updates the UL Illustration Exempt Test Layers
	
	Required Inputs
	ExemptTestNewFaceAmountUL: total Universal life new aggregate face amount
	FaceAmountUL
	
	Modified Inputs
	SegmentsDataCollection: Generated Inputs
	
	Outputs
	SegmentsDataCollection: Generated Outputs
	FaceAmountUL
	
	Dependent Functions
	- ULIllustrationUpdateULLayers
	- ULIllustrationUpdateNPRBlendedRates
	
	Assumptions:
	- Blended rates are updated in a separate function
	########################################################################### */
	public static class Function_ULIllustrationUpdateULExemptLayers
	{
		public static System.Collections.Generic.Dictionary<string,object> Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string,object> ScenarioDataCollection)
		{
			double MaximumRate = 0.0;
			int MinPolicyReturnAge = 0;
			double OnFactor = 0.0;
			double OffFactor = 0.0;
			int ZeroAge = 0;
			int ISFixedAge = 0;
			double ISFixedRate = 0.0;
			string ULSourceDB = string.Empty;
			string ActivePassive = string.Empty;
			bool MECApplyToBaseSpecAmt = false;
			bool Already7PayTested = false;
			string TestMethodCode = string.Empty;
			string DefinitionOfConsiderationCode = string.Empty;
			int ApplyDeductionsCode = 0;
			int ProcessingOrderCode = 0;
			string RPUQualification = string.Empty;
			double GOARecaptureRate = 0.0;
			int AddRemoveSegmentCaseCode = 0;
			string TestCode0 = string.Empty;
			string TestCode1 = string.Empty;
			string TestCode2 = string.Empty;
			string TestCode7 = string.Empty;
			string TestCode10 = string.Empty;
			string TestCode20 = string.Empty;
			string TestCode30 = string.Empty;
			string TestCode1ATB = string.Empty;
			string TestCode2ATB = string.Empty;
			string TestCode7ATB = string.Empty;
			string TestCode10ATB = string.Empty;
			string TestCode10ATBRPB = string.Empty;
			string TestCode15ATB = string.Empty;
			string TestCode20ATB = string.Empty;
			string TestCode30ATB = string.Empty;
			string TestCode1RPB = string.Empty;
			string TestCode2RPB = string.Empty;
			string TestCode7RPB = string.Empty;
			string TestCode10RPB2 = string.Empty;
			string TestCode10RPBRPB = string.Empty;
			string TestCode15RPB = string.Empty;
			string TestCode20RPB = string.Empty;
			string TestCode30RPB = string.Empty;
			string TestCodeCVAT = string.Empty;
			string CalcModeTransIssueCode = string.Empty;
			string CalcModeTransIssueCode01 = string.Empty;
			string CalcModeTransIssueCode02 = string.Empty;
			string CalcModeTransIssueCode07 = string.Empty;
			string CalcModeTransIssueCode10 = string.Empty;
			string CalcModeTransIssueCode11 = string.Empty;
			string SystemConstantModelVersionCode = string.Empty;
			string SystemConstantModelVersionCode01 = string.Empty;
			string SystemConstantModelVersionCode02 = string.Empty;
			string SystemConstantModelVersionCode03 = string.Empty;
			string SystemConstantModelVersionCode09 = string.Empty;
			string SystemConstantModelVersionCode12 = string.Empty;
			string SystemConstantModelVersionCode13 = string.Empty;
			string SystemConstantMaturityAgeCode = string.Empty;
			string SystemConstantMaturityAgeCode01 = string.Empty;
			string SystemConstantMaturityAgeCode04 = string.Empty;
			string SystemConstantMaturityAgeCode20 = string.Empty;
			string SystemConstantMaturityAgeCode34 = string.Empty;
			string SystemConstantMaturityAgeCode71 = string.Empty;
			string SystemConstantMaturityAgeCode100 = string.Empty;
			string CalcModeTransIssueCodeX = string.Empty;
			string CalcModeTransIssueCodeY = string.Empty;
			string SystemConstantModelVersionCodeX = string.Empty;
			string SystemConstantModelVersionCodeY = string.Empty;
			string SystemConstantModelVersionCodeZ = string.Empty;
			string SystemConstantMaturityAgeCodeX = string.Empty;
			string SystemConstantMaturityAgeCodeY = string.Empty;
			string SystemConstantMaturityAgeCodeZ = string.Empty;
			string ASC9451 = string.Empty;
			string ASC9452 = string.Empty;
			string ASC9453 = string.Empty;
			string SystemConstantSegmentStatusCode = string.Empty;
			string SystemConstantSegmentStatusCode131 = string.Empty;
			string SystemConstantSegmentStatusCode137 = string.Empty;
			string SystemConstantSegmentStatusCode520 = string.Empty;
			string SystemConstantSegmentStatusCode530 = string.Empty;
			string SystemConstantSegmentStatusCode700 = string.Empty;
			string SystemConstantSegmentStatusCode701 = string.Empty;
			string SystemConstantPolicyStatusCode = string.Empty;
			string SystemConstantPolicyStatusCode01 = string.Empty;
			string SystemConstantPolicyStatusCode02 = string.Empty;
			string SystemConstantPolicyStatusCode03 = string.Empty;
			string SystemConstantPremiumTypeCode = string.Empty;
			string SystemConstantPremiumTypeCode01 = string.Empty;
			string SystemConstantPremiumTypeCode02 = string.Empty;
			string SystemConstantPremiumTypeCode03 = string.Empty;
			string SystemConstantMECStatusCode = string.Empty;
			string SystemConstantMECStatusCode02 = string.Empty;
			string SystemConstantMECStatusCode03 = string.Empty;
			string SystemConstantMECStatusCode10 = string.Empty;
			string SystemConstantMECStatusCode12 = string.Empty;
			string SystemConstantMECStatusCode13 = string.Empty;
			string SystemConstantMECStatusCode21 = string.Empty;
			string SystemConstantMECStatusCode22 = string.Empty;
			string SystemConstantDBOptionCode = string.Empty;
			string SystemConstantDBOptionCode34 = string.Empty;
			string SystemConstantDBOptionCode75 = string.Empty;
			string SystemConstantDBOptionCode76 = string.Empty;
			string SystemConstantDBOptionCode77 = string.Empty;
			string SystemConstantDBOptionCode78 = string.Empty;
			string SystemConstantDBOptionCode08 = string.Empty;
			string SystemConstantDBOptionCode80 = string.Empty;
			int LNBStartIndex = 0;
			int LNBPartIndex = 0;
			int TBStartIndex = 0;
			int DynDataWsIllustrationYearKey = 0;
			int YearsToIllustrateKey = 0;
			System.Collections.Generic.Dictionary<string,object> SegmentsDataCollection = new System.Collections.Generic.Dictionary<string, object>();
			double ExemptTestNewFaceAmountUL = 0.0;
			double FaceAmountUL = 0.0;
			double delta = 0.0;
			double f7ChangeIncreased = 0.0;
			double f7ChangeDecreased = 0.0;
			System.Collections.Generic.List<string> SegmentsGUIDArrayBase = new System.Collections.Generic.List<string>();
			int BaseSegments = 0;
			int segmentExIdx = 0;
			string SegmentGUIDBase = string.Empty;
			string StatusCode = string.Empty;
			string SegmentStatus = string.Empty;
			string SegmentDB_Amt = string.Empty;
			double SegmentAmount = 0.0;
			double SegmentDB_Wgt = 0.0;
			double SegmentDB_Chg = 0.0;
			double newTransFaceAmount = 0.0;
		
		
			MaximumRate = AsHelper.ToDouble(999999999999L);
			
			MinPolicyReturnAge = AsHelper.ToInt(1);
			
			OnFactor = AsHelper.ToDouble(1f);
			
			OffFactor = AsHelper.ToDouble((int)0);
			
			ZeroAge = AsHelper.ToInt((int)0);
			
			ISFixedAge = AsHelper.ToInt((int)-1);
			
			ISFixedRate = AsHelper.ToDouble(-1f);
			
			ULSourceDB = System.Convert.ToString("CHECKED");
			
			ActivePassive = System.Convert.ToString("UNCHECKED");
			
			MECApplyToBaseSpecAmt = AsHelper.ToBool(true);
			
			Already7PayTested = AsHelper.ToBool(false);
			
			TestMethodCode = System.Convert.ToString("01");
			
			DefinitionOfConsiderationCode = System.Convert.ToString("00");
			
			ApplyDeductionsCode = AsHelper.ToInt((int)1);
			
			ProcessingOrderCode = AsHelper.ToInt((int)0);
			
			RPUQualification = System.Convert.ToString("NA");
			
			GOARecaptureRate = AsHelper.ToDouble(3.141592);
			
			AddRemoveSegmentCaseCode = AsHelper.ToInt((int)2);
			
			TestCode0 = System.Convert.ToString("01");
			
			TestCode1 = System.Convert.ToString("02");
			
			TestCode2 = System.Convert.ToString("01");
			
			TestCode7 = System.Convert.ToString("02");
			
			TestCode10 = System.Convert.ToString("01");
			
			TestCode20 = System.Convert.ToString("03");
			
			TestCode30 = System.Convert.ToString("01");
			
			TestCode1ATB = System.Convert.ToString("12");
			
			TestCode2ATB = System.Convert.ToString("T10");
			
			TestCode7ATB = System.Convert.ToString("T10RPB");
			
			TestCode10ATB = System.Convert.ToString("T15");
			
			TestCode10ATBRPB = System.Convert.ToString("T20");
			
			TestCode15ATB = System.Convert.ToString("T30");
			
			TestCode20ATB = System.Convert.ToString("01");
			
			TestCode30ATB = System.Convert.ToString("02");
			
			TestCode1RPB = System.Convert.ToString("03");
			
			TestCode2RPB = System.Convert.ToString("01");
			
			TestCode7RPB = System.Convert.ToString("03");
			
			TestCode10RPB2 = System.Convert.ToString("02");
			
			TestCode10RPBRPB = System.Convert.ToString("04");
			
			TestCode15RPB = System.Convert.ToString("37");
			
			TestCode20RPB = System.Convert.ToString("01");
			
			TestCode30RPB = System.Convert.ToString("35");
			
			TestCodeCVAT = System.Convert.ToString("20");
			
			CalcModeTransIssueCode = System.Convert.ToString("07");
			
			CalcModeTransIssueCode01 = System.Convert.ToString("00");
			
			CalcModeTransIssueCode02 = System.Convert.ToString("01");
			
			CalcModeTransIssueCode07 = System.Convert.ToString("02");
			
			CalcModeTransIssueCode10 = System.Convert.ToString("01");
			
			CalcModeTransIssueCode11 = System.Convert.ToString("02");
			
			SystemConstantModelVersionCode = System.Convert.ToString("00");
			
			SystemConstantModelVersionCode01 = System.Convert.ToString("11");
			
			SystemConstantModelVersionCode02 = System.Convert.ToString("10");
			
			SystemConstantModelVersionCode03 = System.Convert.ToString("79");
			
			SystemConstantModelVersionCode09 = System.Convert.ToString("01");
			
			SystemConstantModelVersionCode12 = System.Convert.ToString("04");
			
			SystemConstantModelVersionCode13 = System.Convert.ToString("71");
			
			SystemConstantMaturityAgeCode = System.Convert.ToString("34");
			
			SystemConstantMaturityAgeCode01 = System.Convert.ToString("01");
			
			SystemConstantMaturityAgeCode04 = System.Convert.ToString("02");
			
			SystemConstantMaturityAgeCode20 = System.Convert.ToString("03");
			
			SystemConstantMaturityAgeCode34 = System.Convert.ToString("04");
			
			SystemConstantMaturityAgeCode71 = System.Convert.ToString("01");
			
			SystemConstantMaturityAgeCode100 = System.Convert.ToString("02");
			
			CalcModeTransIssueCodeX = System.Convert.ToString("34");
			
			CalcModeTransIssueCodeY = System.Convert.ToString("300");
			
			SystemConstantModelVersionCodeX = System.Convert.ToString("341");
			
			SystemConstantModelVersionCodeY = System.Convert.ToString("301");
			
			SystemConstantModelVersionCodeZ = System.Convert.ToString("340");
			
			SystemConstantMaturityAgeCodeX = System.Convert.ToString("701");
			
			SystemConstantMaturityAgeCodeY = System.Convert.ToString("700");
			
			SystemConstantMaturityAgeCodeZ = System.Convert.ToString("3401");
			
			ASC9451 = System.Convert.ToString("3402");
			
			ASC9452 = System.Convert.ToString("3403");
			
			ASC9453 = System.Convert.ToString("131");
			
			SystemConstantSegmentStatusCode = System.Convert.ToString("137");
			
			SystemConstantSegmentStatusCode131 = System.Convert.ToString("520");
			
			SystemConstantSegmentStatusCode137 = System.Convert.ToString("530");
			
			SystemConstantSegmentStatusCode520 = System.Convert.ToString("700");
			
			SystemConstantSegmentStatusCode530 = System.Convert.ToString("701");
			
			SystemConstantSegmentStatusCode700 = System.Convert.ToString("01");
			
			SystemConstantSegmentStatusCode701 = System.Convert.ToString("02");
			
			SystemConstantPolicyStatusCode = System.Convert.ToString("01");
			
			SystemConstantPolicyStatusCode01 = System.Convert.ToString("02");
			
			SystemConstantPolicyStatusCode02 = System.Convert.ToString("03");
			
			SystemConstantPolicyStatusCode03 = System.Convert.ToString("01");
			
			SystemConstantPremiumTypeCode = System.Convert.ToString("02");
			
			SystemConstantPremiumTypeCode01 = System.Convert.ToString("01");
			
			SystemConstantPremiumTypeCode02 = System.Convert.ToString("02");
			
			SystemConstantPremiumTypeCode03 = System.Convert.ToString("03");
			
			SystemConstantMECStatusCode = System.Convert.ToString("04");
			
			SystemConstantMECStatusCode02 = System.Convert.ToString("05");
			
			SystemConstantMECStatusCode03 = System.Convert.ToString("01");
			
			SystemConstantMECStatusCode10 = System.Convert.ToString("02");
			
			SystemConstantMECStatusCode12 = System.Convert.ToString("03");
			
			SystemConstantMECStatusCode13 = System.Convert.ToString("04");
			
			SystemConstantMECStatusCode21 = System.Convert.ToString("22");
			
			SystemConstantMECStatusCode22 = System.Convert.ToString("34");
			
			SystemConstantDBOptionCode = System.Convert.ToString("75");
			
			SystemConstantDBOptionCode34 = System.Convert.ToString("76");
			
			SystemConstantDBOptionCode75 = System.Convert.ToString("77");
			
			SystemConstantDBOptionCode76 = System.Convert.ToString("78");
			
			SystemConstantDBOptionCode77 = System.Convert.ToString("08");
			
			SystemConstantDBOptionCode78 = System.Convert.ToString("80");
			
			SystemConstantDBOptionCode08 = System.Convert.ToString("01");
			
			SystemConstantDBOptionCode80 = System.Convert.ToString("02");
			
			LNBStartIndex = AsHelper.ToInt((int)3);
			
			LNBPartIndex = AsHelper.ToInt((int)1);
			
			TBStartIndex = AsHelper.ToInt((int)2);
			
			DynDataWsIllustrationYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
			
			YearsToIllustrateKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearsToIllustrateKey"));
			
			SegmentsDataCollection = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");

			    ExemptTestNewFaceAmountUL = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey")));
			
			FaceAmountUL =AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
			
			//variable to find the delta change
			delta = ExemptTestNewFaceAmountUL-FaceAmountUL;
			
			f7ChangeIncreased = AsHelper.MaxOf(OffFactor, delta);
			
			f7ChangeDecreased = ISFixedAge*AsHelper.MinOf(OffFactor, delta);
			
			SegmentsGUIDArrayBase = new System.Collections.Generic.List<string>(AsHelper.ToInt((int)0));
			//Get the order of the base segments and loop through them in that order
			//Base Segment ordered logic
			SegmentsGUIDArrayBase.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt((int)0)));
			
			SegmentsGUIDArrayBase = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");;
			
			BaseSegments = SegmentsGUIDArrayBase.Count;
			
			for (int segmentIdx = 0; segmentIdx < BaseSegments; ) {
				
				segmentExIdx = segmentIdx;
				
				SegmentGUIDBase = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsGUIDArrayBase, segmentExIdx));
				//Get the specific base segment from the collection using its GUID
				
				StatusCode = (System.Convert.ToString("SegmentStatusCode_") + System.Convert.ToString(SegmentGUIDBase));
				
				SegmentStatus = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, StatusCode));
				
				SegmentDB_Amt = System.Convert.ToString((System.Convert.ToString("SegmentAmount_") + System.Convert.ToString(SegmentGUIDBase)));
				
				if (SegmentStatus == SystemConstantMaturityAgeCode01)
				{
					SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentDB_Amt));
					
					SegmentDB_Wgt = AsHelper.ToDouble(AsHelper.Round((f7ChangeIncreased * SegmentAmount) / FaceAmountUL, (int)2));
					
					SegmentDB_Chg = AsHelper.ToDouble(AsHelper.Round((f7ChangeDecreased * SegmentAmount) / FaceAmountUL, (int)2));
					
					newTransFaceAmount = AsHelper.ToDouble(0f);
					
					ScenarioDataCollection = Function_ULIllustrationUpdateULLayers.Execute(illusCtx, ScenarioDataCollection,(SegmentDB_Wgt),(SegmentDB_Chg),SegmentGUIDBase,TestCode1, ref newTransFaceAmount);
					//Update the segment amount by its share of the face amount change
					SegmentAmount = AsHelper.ToDouble(AsHelper.Round(SegmentAmount + SegmentDB_Wgt - SegmentDB_Chg, (int)2));
					
					AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentDB_Amt, SegmentAmount);
				}
                segmentIdx++;
			}
			//Update the SegmentsDataCollection in the scenario
			AsHelper.CollectionSetValue(ScenarioDataCollection, "SegmentsDataCollectionKey", SegmentsDataCollection);
			
			AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULKey", ExemptTestNewFaceAmountUL);
			//update blended rates
			ScenarioDataCollection = Function_ULIllustrationUpdateNPRBlendedRates.Execute(illusCtx, ScenarioDataCollection);
			return ScenarioDataCollection;
		}
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    }
}
