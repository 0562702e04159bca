using System;
using System.Collections.Generic;
using System.Linq;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

// COMPILER GENERATED FUNCTION, DO NOT MODIFY
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
public static class Function_ULIllustrationUpdateULExemptLayers
{
private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection)
    {
        // Variable Declaration
        double DecimalZero;
        int IntZero;
        int IntNegativeOne;
        string AccountTypeDivRPB;
        string LookupCategoryCalculationBasedOnRule;
        
        // Variable Declaration
        int IntPolicyYear;
        
		int IntYearsToIllustrateKey;        
		Dictionary<string, object> SegmentsDataCollection;
        
        double ExemptTestNewFaceAmountULKey;            
        double FaceAmountULKey;
        
        DecimalZero = Convert.ToDouble(AsHelper.ToInt(0));
        IntZero = AsHelper.ToInt(AsHelper.ToInt(0));
        IntNegativeOne = AsHelper.ToInt(AsHelper.ToInt(-1));
        AccountTypeDivRPB = Convert.ToString("02");
        LookupCategoryCalculationBasedOnRule = Convert.ToString("01");
        
        IntPolicyYear = AsHelper.ToInt( AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey") );
        IntYearsToIllustrateKey = AsHelper.ToInt( AsHelper.ItemAtIndex(ScenarioDataCollection, "YearsToIllustrateKey") );
        
        SegmentsDataCollection = ( AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey") as Dictionary<string,object>);  
        
        ExemptTestNewFaceAmountULKey = AsHelper.ToDouble( AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey") );  
        FaceAmountULKey =  AsHelper.ToDouble( AsHelper.ItemAtIndex(ScenarioDataCollection,"FaceAmountULKey") ) ;  
		
		// Local variables for Report Name: AdjustLayersFunc
		
		double exemptTestDifference;
		double exemptTestADD;        
		double exemptTestDEC;
		
        List<string> SegmentsListArrayGUID ;
		int SegmentsListArraySize ;
		int IntSegmentCount;
		
		String sSegmentsStatusCodeKey;
		String sSegmentsAmountKey;
		
		String SegmentsGUID;
		
		String SegmentStatusCode1;
		
		Double TargetTotalProratedSegment;
		
		
		Double TargetProportionOfUnreportedLayers;
		Double PercentAdjustment;
		
		Double UpdatedSegmentAmount;
		
		// Split the change of the face amount into an increase and a decrease part
		exemptTestDifference = ExemptTestNewFaceAmountULKey - FaceAmountULKey;
		// Only one of exemptTestADD and exemptTestDEC is nonzero, and both are never negative. For
		// example, a difference of -5000 gives ADD 0 and DEC 5000.
		exemptTestADD = AsHelper.MaxOf(DecimalZero, exemptTestDifference);
		exemptTestDEC = IntNegativeOne * AsHelper.MinOf(DecimalZero, exemptTestDifference);
		
        // Sequence #: 1 , Name: For each segment in the segments list (BaseSegments) located in the system data collection (SystemData) 
		//For each segment in the segments list (BaseSegments) located in the system data collection (SystemData)
		
		// Access segments list located in the system data collection (SystemData)
		SegmentsListArrayGUID =  ( AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey") as List<string>);
		
		
		
		// If BaseSegmentsGUIDArrayKey is missing, the "as" cast gives null and this line throws.
		SegmentsListArraySize = SegmentsListArrayGUID.Count; // Find the size of the array
		
		// Iterate through the list
		for(IntSegmentCount = IntZero ; IntSegmentCount < SegmentsListArraySize ; IntSegmentCount++)
		{
			// For each segment in the list
			// Use the GUID as the index to retrieve the associated segment for the list
			//Access element in the array located within a data collection
			
			SegmentsGUID =  Convert.ToString(
				AsHelper.ItemAtIndex(SegmentsListArrayGUID, IntSegmentCount)
				);
			
			//Segment Status key/index
			//Build the key/index with GUID from the array
			
			sSegmentsStatusCodeKey = "SegmentStatusCode_" + SegmentsGUID;
			
			// Read the segment status code
			SegmentStatusCode1 = Convert.ToString(
				AsHelper.ItemAtIndex(SegmentsDataCollection, sSegmentsStatusCodeKey)
				);
			// Execute only for those segments that are 'Unreported' to the exempt test
			
			if(SegmentStatusCode1 == LookupCategoryCalculationBasedOnRule)
			{
				// Update Segments amount
				
				sSegmentsAmountKey =  "SegmentAmount_" + SegmentsGUID ;

				UpdatedSegmentAmount = AsHelper.ToDouble(
						AsHelper.ItemAtIndex(SegmentsDataCollection, sSegmentsAmountKey)
						);

				// Proportion of segment 
				TargetProportionOfUnreportedLayers = AsHelper.ToDouble( AsHelper.Round( (exemptTestADD * UpdatedSegmentAmount)/FaceAmountULKey,2) );	


				// Adustment based on target proportions
				TargetTotalProratedSegment = AsHelper.ToDouble( AsHelper.Round( (exemptTestDEC * UpdatedSegmentAmount)/FaceAmountULKey,2) );	

				// This is reset for each layer before the ref call, so no value carries over from
				// the previous layer.
				PercentAdjustment = AsHelper.ToDouble(0.00);
				
					
				// Layer balances are updated before the segment amount below is overwritten, and
				// they are passed the share amounts, not the new total.
				ScenarioDataCollection = Function_ULIllustrationUpdateULLayers.Execute(illusCtx,ScenarioDataCollection, TargetProportionOfUnreportedLayers, TargetTotalProratedSegment, SegmentsGUID,AccountTypeDivRPB,
				
					ref PercentAdjustment);
				
				
				// Each layer moves by its own rounded share of the change. For example, with face
				// 100000, a new face of 110000 and a layer of 25000, the increase is 2500 and the
				// layer becomes 27500. Shares are rounded to 2 places per layer, so their total
				// can differ from the face change by a few cents.
				UpdatedSegmentAmount = AsHelper.ToDouble( AsHelper.Round(UpdatedSegmentAmount + TargetProportionOfUnreportedLayers - TargetTotalProratedSegment,2));

				AsHelper.CollectionSetValue( SegmentsDataCollection , sSegmentsAmountKey, UpdatedSegmentAmount );
				
			}
			
		}
		
		// Written back so the scenario carries the adjusted segment amounts, even though the same
		// dictionary was changed in place.
		AsHelper.CollectionSetValue( ScenarioDataCollection , "SegmentsDataCollectionKey", SegmentsDataCollection );		
		// * Modification of exempt test. Is necessary once the layers has been adjusted ON BenefitInForce_FinalCheckInforce
	    // Leave exempt test the same, because will need to compared with future ExermptUL Test 
	    // We need to update products balances, to be able to calculate RP8 values at line 17b, because includes RPB and NPR low balance.

		AsHelper.CollectionSetValue( ScenarioDataCollection , "FaceAmountULKey", ExemptTestNewFaceAmountULKey );				

		// Blended rates are recalculated last, so they see both the new layer amounts and the new
		// face amount.
		ScenarioDataCollection = Function_ULIllustrationUpdateNPRBlendedRates.Execute( illusCtx, ScenarioDataCollection );
		
		return ScenarioDataCollection;
    }
}
}
