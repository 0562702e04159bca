/*
 * Recomputes the universal life face amount for one illustration month by turning that month's
 * death benefit option into a rate of change, limiting it, and spreading the change over
 * qualifying base segments. Execute first gets a policy NCPI from
 * Function_ULIllustrationCalcPolicyNCPI while putting the scenario's own NCPI entries back, and
 * derives PrelimACB3 from it. It then picks a rate from the option "02", "03" or "04" inputs and
 * limits it by EnhancementFactor times the issue face amount. A non-zero rate is applied segment
 * by segment through Function_ULIllustrationUpdateULLayers. The new face amount, its change and
 * each segment amount are written back to the shared collections before
 * Function_ULIllustrationUpdateNPRBlendedRates runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
 
using FendeVan.Engine.Library.Infrastructure.Ninject;
 
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{	
	/// <summary>
	/// Holds no state of its own; every value it works with is read from and written to the
	/// dictionaries passed in, through the shared AsHelper instance.
	/// </summary>
	public static class Function_ULIllustrationIndexFaceAmount
	{	
		/// <summary>
		/// Callers must use the returned dictionary, because ScenarioDataCollection is replaced by
		/// whatever each called Execute returns. SegmentsDataCollection and InputArraysCollection
		/// are read from inside it, and SegmentsDataCollection is also written to, so changes there
		/// are visible to anyone holding the same dictionaries.
		/// </summary>
		public static Dictionary<string,object> Execute( IllustrationContext illusCtx,  Dictionary<string,object>ScenarioDataCollection,  Dictionary<string,object>OutputArraysCollection )
		{
			// Named codes used below: the option codes "02", "03" and "04" are compared with
			// DeathBenefitOption, "01" and "04" are segment status codes, and "01" and "02" name
			// the account passed to the layer update.
			double US=AsHelper.ToDouble((Object)999999999999L );
			int One=AsHelper.ToInt(1 );
			double onedbl=AsHelper.ToDouble((Object)1);
			double zerodbl=AsHelper.ToDouble((Object)0);
			int zero=AsHelper.ToInt(0 );
			int negone=AsHelper.ToInt(-1 );
			double negonedbl=AsHelper.ToDouble((Object)(-1));
			String Status_CHECK=System.Convert.ToString("CHECKED" );
			String Status_UNCHECK=System.Convert.ToString("UNCHECKED" );
			Boolean TRUEB=AsHelper.ToBool(true );
			Boolean FALSEB=AsHelper.ToBool(false );
			String constantStringMonth01=System.Convert.ToString("01" );
			String constantStringMonth00=System.Convert.ToString("00" );
			int One1=AsHelper.ToInt(1 );
			int Zero0=AsHelper.ToInt(0 );
			String constantStringNA=System.Convert.ToString("NA" );
			double pi=AsHelper.ToDouble((Object)3.141592);
			int two=AsHelper.ToInt(2 );
			String constantStringULAccount=System.Convert.ToString("01" );
			String constantStringFixedAccount=System.Convert.ToString("02" );
			String constantStringAcctType01=System.Convert.ToString("01" );
			String constantStringAcctType02=System.Convert.ToString("02" );
			String constantStringIndexed01=System.Convert.ToString("01" );
			String constantStringIndexedExempt01=System.Convert.ToString("03" );
			String constantStringCoisegment=System.Convert.ToString("01" );
			String constantStringCoisegment12=System.Convert.ToString("12" );
			String constantStringT10=System.Convert.ToString("T10" );
			String constantStringT10RPB=System.Convert.ToString("T10RPB" );
			String constantStringT15=System.Convert.ToString("T15" );
			String constantStringT20=System.Convert.ToString("T20" );
			String constantStringT30=System.Convert.ToString("T30" );
			String constantStringBase=System.Convert.ToString("01" );
			String constantStringSupplemental=System.Convert.ToString("02" );
			String constantStringRider=System.Convert.ToString("03" );
			String constantStringCustom1=System.Convert.ToString("01" );
			String constantStringIU=System.Convert.ToString("03" );
			String constantStringIULiteRider=System.Convert.ToString("02" );
			String constantStringIUEx=System.Convert.ToString("04" );
			String constantStringAccelBen=System.Convert.ToString("37" );
			String constantStringUL=System.Convert.ToString("01" );
			String constantStringTerm=System.Convert.ToString("35" );
			String constantStringChildRider=System.Convert.ToString("20" );
			String constantStringPUA=System.Convert.ToString("07" );
			String constantStringaccountDeposit=System.Convert.ToString("00" );
			String constantStringbTaxTestFailedOption=System.Convert.ToString("01" );
			String constantStringbTaxTestFailedFAChange=System.Convert.ToString("02" );
			String constantStringTaxTestOption01=System.Convert.ToString("01" );
			String constantStringTaxTestOption02=System.Convert.ToString("02" );
			String constantStringGUL=System.Convert.ToString("00" );
			String constantStringLoanBalance=System.Convert.ToString("11" );
			String constantStringLoanCredit=System.Convert.ToString("10" );
			String constantStringMECGain=System.Convert.ToString("79" );
			String constantStringIllType=System.Convert.ToString("01" );
			String constantStringDBOPrec=System.Convert.ToString("04" );
			String constantStringSegType71=System.Convert.ToString("71" );
			String constantStringSegType34=System.Convert.ToString("34" );
			String constantStringCashValueIULO=System.Convert.ToString("01" );
			String constantStringCashValueIUE=System.Convert.ToString("02" );
			String constantStringFreePartialSurrenderFee=System.Convert.ToString("03" );
			String constantStringPartialSurrenderFee=System.Convert.ToString("04" );
			String constantStringLayer01=System.Convert.ToString("01" );
			String constantStringLayer02=System.Convert.ToString("02" );
			String constantString257=System.Convert.ToString("34" );
			String constantStringCustom257RTSegmentA=System.Convert.ToString("300" );
			String constantStringCustom257DBSegmentA=System.Convert.ToString("341" );
			String constantStringCustom257RTNDBSegmentB=System.Convert.ToString("301" );
			String constantStringCustom257DBNRTSegmentB=System.Convert.ToString("340" );
			String constantStringSegType71A=System.Convert.ToString("701" );
			String constantStringSegType71B=System.Convert.ToString("700" );
			String constantStringCustom257Segment3A=System.Convert.ToString("3401" );
			String constantStringCustom257Segment3B=System.Convert.ToString("3402" );
			String constantStringCustom257Segment3C=System.Convert.ToString("3403" );
			String constantStringSalaryContinuance=System.Convert.ToString("131" );
			String constantStringDeficit=System.Convert.ToString("137" );
			String constantStringFundA=System.Convert.ToString("520" );
			String constantStringFundB=System.Convert.ToString("530" );
			String constantStringSegmentValue71=System.Convert.ToString("700" );
			String constantStringSegmentValue71R=System.Convert.ToString("701" );
			String constantString3forXevent=System.Convert.ToString("01" );
			String constantString4forRecalcEPBDeath=System.Convert.ToString("02" );
			String constantString1forMinimumCorridor=System.Convert.ToString("01" );
			String constantString2forFARequest=System.Convert.ToString("02" );
			String constantString3forOption=System.Convert.ToString("03" );
			String constantStringOption01=System.Convert.ToString("01" );
			String constantStringOption02=System.Convert.ToString("02" );
			String constantString1forGPT=System.Convert.ToString("01" );
			String constantString2forMEC7PayTest=System.Convert.ToString("02" );
			String constantString3forAuditTest=System.Convert.ToString("03" );
			String constantString4forSC416=System.Convert.ToString("04" );
			String constantString5forSC217=System.Convert.ToString("05" );
			String constantString1forIncreaseToMECAmount=System.Convert.ToString("01" );
			String constantString2forIncreaseToMinFA=System.Convert.ToString("02" );
			String constantString3forIncreaseToCorridor=System.Convert.ToString("03" );
			String constantString4forRecalcEPB=System.Convert.ToString("04" );
			String constantString22=System.Convert.ToString("22" );
			String constantString34=System.Convert.ToString("34" );
			String constantString75=System.Convert.ToString("75" );
			String constantString76=System.Convert.ToString("76" );
			String constantString77=System.Convert.ToString("77" );
			String constantString78=System.Convert.ToString("78" );
			String constantStringChecked=System.Convert.ToString("08" );
			String constantStringRed=System.Convert.ToString("80" );
			String constantStringIndexed=System.Convert.ToString("01" );
			String constantStringFixed=System.Convert.ToString("02" );
			int const41=AsHelper.ToInt(3 );
			int const42=AsHelper.ToInt(1 );
			int const43=AsHelper.ToInt(2 );
			 
			// Current UL face amount at entry. It is the divisor for every rate and the baseline
			// for the change written at the end. With a zero value the double divisions give
			// infinity or NaN rather than throwing.
			double FaceAmountKey=AsHelper.ToDouble(((Object)AsHelper.ItemAtIndex(ScenarioDataCollection,"FaceAmountULKey" )) );
			 
			int illustrationCurrentYear=AsHelper.ToInt(((Object)AsHelper.ItemAtIndex(ScenarioDataCollection,"IllustrationYearKey" )) );
			 
			Dictionary<string,object> SegmentsDataCollection = (Dictionary<string,object>)((Object)AsHelper.ItemAtIndex(ScenarioDataCollection,"SegmentsDataCollectionKey" ));
			 
			Dictionary<string,object> InputArraysCollection = (Dictionary<string,object>)((Object)AsHelper.ItemAtIndex(ScenarioDataCollection,"InputArraysCollectionKey" ));
			 
			Dictionary<string,object> ULProductCalculationRulesMap = (Dictionary<string,object>)((Object)AsHelper.ItemAtIndex(ScenarioDataCollection,"ULProductCalculationRulesMapKey" ));
			 
			// The month counter is 1-based while the input arrays are 0-based, so month 1 reads
			// index 0 and month 12 reads index 11.
			int illustrationMonthCounter=AsHelper.ToInt(((Object)AsHelper.ItemAtIndex(ScenarioDataCollection,"IllustrationMonthKey" )) );
			int illustrationArrayCounter=illustrationMonthCounter - 1 ;
			List<String> DeathBenefitOptionArray = new List<String>(AsHelper.ToInt(0));
			DeathBenefitOptionArray.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
			DeathBenefitOptionArray = (List<String>)((Object)AsHelper.ItemAtIndex(InputArraysCollection,"DeathBenefitOptionArrayKey" ));
			 
			// The option code for this month selects which rate branch below runs. A code other
			// than "02", "03" or "04" leaves the starting rate at zero.
			String DeathBenefitOption=System.Convert.ToString(((Object)AsHelper.ItemAtIndex(DeathBenefitOptionArray,illustrationArrayCounter )) );
			 
			// Saved before the NCPI call so both entries can be put back afterwards.
			double previousNCPI=AsHelper.ToDouble(((Object)AsHelper.ItemAtIndex(ScenarioDataCollection,"NCPIKey" )) );
			 
			double previousPolicyNCPI=AsHelper.ToDouble(((Object)AsHelper.ItemAtIndex(ScenarioDataCollection,"PolicyNCPIKey" )) );
			// The NCPI result is read from the returned collection, then both keys are restored to
			// the saved values. Later steps therefore see the policy NCPI only through PrelimACB3,
			// not through NCPIKey or PolicyNCPIKey.
			ScenarioDataCollection=(Dictionary<string, object>)Function_ULIllustrationCalcPolicyNCPI.Execute(illusCtx ,illustrationArrayCounter ,ScenarioDataCollection );
			 
			double policyNCPI=AsHelper.ToDouble(((Object)AsHelper.ItemAtIndex(ScenarioDataCollection,"NCPIKey" )) );
			AsHelper.CollectionSetValue( ScenarioDataCollection ,"NCPIKey" ,previousNCPI );
			AsHelper.CollectionSetValue( ScenarioDataCollection ,"PolicyNCPIKey" ,previousPolicyNCPI );
			 
			double PrelimACB2=AsHelper.ToDouble(((Object)AsHelper.ItemAtIndex(ScenarioDataCollection,"PrelimACB2Key" )) );
			 
			// For example, a PrelimACB2 of 5000 with a policy NCPI of 1200 gives 3800. It is
			// stored so the yearly PrelimACB3 array and the uncapped face amount below can use it.
			double PrelimACB3=PrelimACB2 - policyNCPI;
			AsHelper.CollectionSetValue( ScenarioDataCollection ,"PrelimACB3Key" ,PrelimACB3 );
			// Requested rate of change, as a fraction of FaceAmountKey. For example, 0.05 means
			// grow the face by 5 percent.
			double requestIndex=zerodbl;
			// Option "02" takes the rate directly from the per-month DeathBenefitIndexedPct input.
			if ( DeathBenefitOption==constantString2forMEC7PayTest ) {
				List<Nullable<Double>> DeathBenefitIndexedPctArray = new List<Nullable<Double>>(AsHelper.ToInt(0));
				DeathBenefitIndexedPctArray.AddRange(Enumerable.Repeat((Nullable<Double>)new Nullable<Double>(0.0 ), AsHelper.ToInt(0)));
				DeathBenefitIndexedPctArray = (List<Nullable<Double>>)((Object)AsHelper.ItemAtIndex(InputArraysCollection,"DeathBenefitIndexedPctArrayKey" ));
				 
				double DeathBenefitIndexedPct=AsHelper.ToDouble(((Object)AsHelper.ItemAtIndex(DeathBenefitIndexedPctArray,illustrationArrayCounter )) );
				requestIndex=DeathBenefitIndexedPct;
			}
			// Option "03" sets the rate to (yearly fund value deposit plus last year's suck-in)
			// divided by the current face. For example, (2000 + 1000) / 100000 gives 0.03.
			if ( DeathBenefitOption==constantString3forAuditTest ) {
				double YearlyFundValueDeposit=AsHelper.ToDouble(((Object)AsHelper.ItemAtIndex(ScenarioDataCollection,"YearlyFundValueDepositKey" )) );
				 
				double prevYearlySuckIn=zerodbl;
				// Illustration years are 1-based and the yearly output arrays are 0-based, so the
				// prior year sits at year minus 2. Year 3 reads index 1. In year 1 there is no
				// prior entry and zero is used.
				if ( illustrationCurrentYear > One ) {
					List<Nullable<Double>> YearlySuckInArray = new List<Nullable<Double>>(AsHelper.ToInt(0));
					YearlySuckInArray.AddRange(Enumerable.Repeat((Nullable<Double>)new Nullable<Double>(0.0 ), AsHelper.ToInt(0)));
					YearlySuckInArray = (List<Nullable<Double>>)((Object)AsHelper.ItemAtIndex(OutputArraysCollection,"YearlySuckInArrayKey" ));
					 
					prevYearlySuckIn = AsHelper.ToDouble(((Object)AsHelper.ItemAtIndex(YearlySuckInArray,illustrationCurrentYear - 2 )) );
				}
				requestIndex=(YearlyFundValueDeposit+prevYearlySuckIn)/FaceAmountKey;
			}
			// Option "04" works from the growth of PrelimACB3 over the prior year's stored value,
			// read with the same year minus 2 indexing as above.
			if ( DeathBenefitOption==constantString4forSC416 ) {
				double prevYearlyPrelimACB3=zerodbl;
				if ( illustrationCurrentYear > One ) {
					List<Nullable<Double>> YearlyPrelimACB3Array = new List<Nullable<Double>>(AsHelper.ToInt(0));
					YearlyPrelimACB3Array.AddRange(Enumerable.Repeat((Nullable<Double>)new Nullable<Double>(0.0 ), AsHelper.ToInt(0)));
					YearlyPrelimACB3Array = (List<Nullable<Double>>)((Object)AsHelper.ItemAtIndex(OutputArraysCollection,"YearlyPrelimACB3ArrayKey" ));
					 
					prevYearlyPrelimACB3=AsHelper.ToDouble((Object)AsHelper.ItemAtIndex(YearlyPrelimACB3Array,illustrationCurrentYear - 2 ));
				}
				double NetDeathBenefitCV=PrelimACB3 - prevYearlyPrelimACB3;
				requestIndex=NetDeathBenefitCV/FaceAmountKey;
			}
			 
			double EnhancementFactor=AsHelper.ToDouble(((Object)AsHelper.ItemAtIndex(ULProductCalculationRulesMap,"EnhancementFactorFromMap" )) );
			 
			double TotalFAAtIssue=AsHelper.ToDouble(((Object)AsHelper.ItemAtIndex(SegmentsDataCollection,"IssueTotalFaceAmountULKey" )) );
			 
			// Upper bound on the face amount. For example, a factor of 1.5 on an issue total of
			// 100000 allows at most 150000.
			double indexedFaceAmt=EnhancementFactor*TotalFAAtIssue;
			double indexBearingAmount=zerodbl;
			double exemptFAAmount=zerodbl;
			List<String> baseSegmentsGUIDArray = new List<String>(AsHelper.ToInt(0));
			baseSegmentsGUIDArray.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
			baseSegmentsGUIDArray = (List<String>)((Object)AsHelper.ItemAtIndex(SegmentsDataCollection,"BaseSegmentsGUIDArrayKey" ));
			int numOfTotalSegments=baseSegmentsGUIDArray.Count;
			// First pass, only for segments with status "01" or "04". It totals their indexed and
			// exempt layer amounts. Sum over nullable doubles skips null entries and returns zero
			// for an empty list, so .Value does not fail on those.
			for (int loopForCalc=AsHelper.ToInt(0 );loopForCalc < numOfTotalSegments ;loopForCalc++ ) {
				int SegIndex=loopForCalc;
				String SegGUIDforCalc=System.Convert.ToString((Object)AsHelper.ItemAtIndex(baseSegmentsGUIDArray,SegIndex ));
				String SegStatusInCalcKeyName=System.Convert.ToString("SegmentStatusCode_" ) + SegGUIDforCalc;
				String SegStatusInCalc=System.Convert.ToString((Object)AsHelper.ItemAtIndex(SegmentsDataCollection,SegStatusInCalcKeyName ));
				if ( SegStatusInCalc==constantStringCashValueIULO || SegStatusInCalc==constantStringPartialSurrenderFee ) {
					String IndexFALayerArrayKeyName=System.Convert.ToString("IndexedLayersFaceAmountArray_" ) + SegGUIDforCalc;
					List<Nullable<Double>> SegmentIndexedFALayerArray = new List<Nullable<Double>>(AsHelper.ToInt(0));
					SegmentIndexedFALayerArray.AddRange(Enumerable.Repeat((Nullable<Double>)new Nullable<Double>(0.0 ), AsHelper.ToInt(0)));
					SegmentIndexedFALayerArray = (List<Nullable<Double>>)((Object)AsHelper.ItemAtIndex(SegmentsDataCollection,IndexFALayerArrayKeyName ));
					double IndexedFALayerAmount=(double)SegmentIndexedFALayerArray.Sum ().Value;
					indexBearingAmount+=IndexedFALayerAmount;
					String ExemptFALayerArrayKeyName=System.Convert.ToString("ExemptLayersFaceAmountArray_" ) + SegGUIDforCalc;
					List<Nullable<Double>> SegmentExemptFALayerArray = new List<Nullable<Double>>(AsHelper.ToInt(0));
					SegmentExemptFALayerArray.AddRange(Enumerable.Repeat((Nullable<Double>)new Nullable<Double>(0.0 ), AsHelper.ToInt(0)));
					SegmentExemptFALayerArray = (List<Nullable<Double>>)((Object)AsHelper.ItemAtIndex(SegmentsDataCollection,ExemptFALayerArrayKeyName ));
					double ExemptFALayerAmount=(double)SegmentExemptFALayerArray.Sum ().Value;
					exemptFAAmount+=ExemptFALayerAmount;
				}
			}
			// A negative PrelimACB3 adds nothing. For example, 100000 issue plus 5000 exempt plus
			// max(0, 3800) gives 108800.
			double UncappedFaceAmount=TotalFAAtIssue+exemptFAAmount+AsHelper.MaxOf(zerodbl,PrelimACB3 );
			AsHelper.CollectionSetValue( ScenarioDataCollection ,"UncappedFaceAmountULKey" ,UncappedFaceAmount );
			if ( DeathBenefitOption==constantString4forSC416 ) {
				// For option "04" the rate is set here from the lower of the cap and the uncapped
				// amount, replacing the earlier ratio. With a cap of 150000, an uncapped amount of
				// 108800 and a face of 100000, the rate is 0.088.
				requestIndex=AsHelper.MinOf(indexedFaceAmt,UncappedFaceAmount)/FaceAmountKey - 1;
			}
			if ( DeathBenefitOption!=constantString4forSC416 ) {
				// Limits the requested face by the cap. With a face of 120000 and a rate of 0.05
				// the request is 126000; a cap of 150000 keeps 0.05, while a cap of 124000 gives
				// about 0.0333. When no option branch ran, the rate is 0 if the face is within the
				// cap and negative if it is above it, so this branch can only shrink the face.
				requestIndex=AsHelper.MinOf(indexedFaceAmt,FaceAmountKey * ( 1 + requestIndex ))/FaceAmountKey - 1;
			}
			// Stored even when zero, so later steps see this month's final rate.
			AsHelper.CollectionSetValue( ScenarioDataCollection ,"DeathBenefitIndexedPctKey" ,requestIndex );
			// A zero rate leaves the segments, FaceAmountULKey and the blended rates untouched.
			if ( requestIndex!=zerodbl ) {
				double totalUpdatedFA=zerodbl;
				double updatedSegmentFA=zerodbl;
				// Second pass over the same status filter. Layer sums are read before this
				// segment's update, and the new segment amount is built from those pre-update sums
				// plus the computed changes.
				for (int loopForCalc=AsHelper.ToInt(0 );loopForCalc < numOfTotalSegments ;loopForCalc++ ) {
					int SegIndex=loopForCalc;
					String SegGUIDforCalc=System.Convert.ToString((Object)AsHelper.ItemAtIndex(baseSegmentsGUIDArray,SegIndex ));
					String SegStatusInCalcKeyName=System.Convert.ToString("SegmentStatusCode_" ) + SegGUIDforCalc;
					String SegStatusInCalc=System.Convert.ToString((Object)AsHelper.ItemAtIndex(SegmentsDataCollection,SegStatusInCalcKeyName ));
					if ( SegStatusInCalc==constantStringCashValueIULO || SegStatusInCalc==constantStringPartialSurrenderFee ) {
						String CoisegmentIssueFAKeyName=System.Convert.ToString("IssueFaceAmount_" ) + SegGUIDforCalc;
						double fixedFaceAmount=AsHelper.ToDouble(((Object)AsHelper.ItemAtIndex(SegmentsDataCollection,CoisegmentIssueFAKeyName )) );
						String IndexFALayerArrayKeyName=System.Convert.ToString("IndexedLayersFaceAmountArray_" ) + SegGUIDforCalc;
						List<Nullable<Double>> SegmentIndexedFALayerArray = new List<Nullable<Double>>(AsHelper.ToInt(0));
						SegmentIndexedFALayerArray.AddRange(Enumerable.Repeat((Nullable<Double>)new Nullable<Double>(0.0 ), AsHelper.ToInt(0)));
						SegmentIndexedFALayerArray = (List<Nullable<Double>>)((Object)AsHelper.ItemAtIndex(SegmentsDataCollection,IndexFALayerArrayKeyName ));
						Double indexedLayerAmount=(double)SegmentIndexedFALayerArray.Sum ().Value;
						String ExemptFALayerArrayKeyName=System.Convert.ToString("ExemptLayersFaceAmountArray_" ) + SegGUIDforCalc;
						List<Nullable<Double>> SegmentExemptFALayerArray = new List<Nullable<Double>>(AsHelper.ToInt(0));
						SegmentExemptFALayerArray.AddRange(Enumerable.Repeat((Nullable<Double>)new Nullable<Double>(0.0 ), AsHelper.ToInt(0)));
						SegmentExemptFALayerArray = (List<Nullable<Double>>)((Object)AsHelper.ItemAtIndex(SegmentsDataCollection,ExemptFALayerArrayKeyName ));
						Double exemptLayerAmount=(double)SegmentExemptFALayerArray.Sum ().Value;
						// A positive rate comes only from the option branches, because otherwise
						// the cap step cannot raise it above zero.
						if ( requestIndex > zerodbl ) {
							double updateIndexedLayerAmount=zerodbl;
							double updateExemptLayerAmount=zerodbl;
							if ( DeathBenefitOption==constantString2forMEC7PayTest ) {
								// Option "02" grows the issue-plus-indexed part on the UL account
								// "01". It then grows the exempt part on the fixed account "02" by
								// whatever the rounded total still needs. With fixed 100000,
								// indexed 10000, exempt 5000 and a rate of 0.05, the UL increase
								// is 115500 - 110000 = 5500. The exempt increase is 120750 -
								// 115000 - 5500 = 250.
								double newFA=AsHelper.ToDouble((Object)AsHelper.Round((fixedFaceAmount + indexedLayerAmount) * ( 1 + requestIndex ),2 ));
								updateIndexedLayerAmount=newFA - fixedFaceAmount - indexedLayerAmount;
								double rejectAddDec=zerodbl;
								// The increase is passed in the first amount slot and zero in the
								// second. The decrease path below uses the opposite order.
								ScenarioDataCollection=(Dictionary<string, object>)Function_ULIllustrationUpdateULLayers.Execute(illusCtx ,ScenarioDataCollection ,updateIndexedLayerAmount ,zerodbl ,SegGUIDforCalc ,constantStringULAccount , ref rejectAddDec);
								double newExemptFA=AsHelper.ToDouble((Object)AsHelper.Round((fixedFaceAmount + indexedLayerAmount + exemptLayerAmount) * ( 1 + requestIndex ),2 ));
								updateExemptLayerAmount=newExemptFA - ( fixedFaceAmount + indexedLayerAmount + exemptLayerAmount ) - updateIndexedLayerAmount;
								double rejectDec=zerodbl;
								ScenarioDataCollection=(Dictionary<string, object>)Function_ULIllustrationUpdateULLayers.Execute(illusCtx ,ScenarioDataCollection ,updateExemptLayerAmount ,zerodbl ,SegGUIDforCalc ,constantStringFixedAccount , ref rejectDec);
							}
							// Options "03" and "04" put the whole rounded increase on the UL
							// account "01" and leave exempt layers unchanged. With the same
							// figures the increase is 120750 - 115000 = 5750.
							if ( DeathBenefitOption==constantString4forSC416 || DeathBenefitOption==constantString3forAuditTest ) {
								double newFA=AsHelper.ToDouble((Object)AsHelper.Round((fixedFaceAmount + indexedLayerAmount + exemptLayerAmount) * ( 1 + requestIndex ),2 ));
								updateIndexedLayerAmount=newFA - ( fixedFaceAmount + indexedLayerAmount + exemptLayerAmount );
								double rejectDec=zerodbl;
								ScenarioDataCollection=(Dictionary<string, object>)Function_ULIllustrationUpdateULLayers.Execute(illusCtx ,ScenarioDataCollection ,updateIndexedLayerAmount ,zerodbl ,SegGUIDforCalc ,constantStringULAccount , ref rejectDec);
								updateExemptLayerAmount=zerodbl;
							}
							// The segment total after growth, for example 115000 + 5500 + 250 =
							// 120750 for option "02".
							updatedSegmentFA=fixedFaceAmount + indexedLayerAmount + updateIndexedLayerAmount + exemptLayerAmount + updateExemptLayerAmount;
						}
						// A negative rate cuts the segment's whole amount. For example, a rate of
						// -0.02 on 115000 gives 112700, a decrease of 2300 requested on the UL
						// account "01".
						if ( requestIndex < zerodbl ) {
							double newFA=AsHelper.ToDouble((Object)AsHelper.Round((fixedFaceAmount + indexedLayerAmount + exemptLayerAmount) * ( 1 + requestIndex ),2 ));
							double decScOnALayer=fixedFaceAmount + indexedLayerAmount + exemptLayerAmount - newFA;
							double decScOnAnExemptLayer=zerodbl;
							ScenarioDataCollection=(Dictionary<string, object>)Function_ULIllustrationUpdateULLayers.Execute(illusCtx ,ScenarioDataCollection ,zerodbl ,decScOnALayer ,SegGUIDforCalc ,constantStringULAccount , ref decScOnAnExemptLayer);
							// If the first call leaves a positive value in the ref argument, that
							// amount is requested as a decrease on the fixed account "02", with
							// the same variable passed by ref again.
							if ( decScOnAnExemptLayer > zerodbl ) {
								ScenarioDataCollection=(Dictionary<string, object>)Function_ULIllustrationUpdateULLayers.Execute(illusCtx ,ScenarioDataCollection ,zerodbl ,decScOnAnExemptLayer ,SegGUIDforCalc ,constantStringFixedAccount , ref decScOnAnExemptLayer);
							}
							// Uses the full requested decrease, even when part of it was passed on
							// to the fixed account call.
							updatedSegmentFA=fixedFaceAmount + indexedLayerAmount + exemptLayerAmount - decScOnALayer;
						}
						String updatedSegmentFAKeyName=System.Convert.ToString("SegmentAmount_" ) + SegGUIDforCalc;
						// Each qualifying segment's new amount is written under its own GUID key.
						// Segments with other statuses keep their existing entries.
						AsHelper.CollectionSetValue( SegmentsDataCollection ,updatedSegmentFAKeyName ,updatedSegmentFA );
						totalUpdatedFA+=updatedSegmentFA;
					}
				}
				// The change is measured from the face read at entry. The new total includes only
				// status "01" and "04" segments.
				double ULIndexedChange=totalUpdatedFA - FaceAmountKey;
				AsHelper.CollectionSetValue( ScenarioDataCollection ,"FaceAmountULIndexedChangeKey" ,ULIndexedChange );
				AsHelper.CollectionSetValue( ScenarioDataCollection ,"FaceAmountULKey" ,totalUpdatedFA );
				// Runs only after FaceAmountULKey and the segment amounts are updated, so it sees
				// this month's new face amounts.
				ScenarioDataCollection=(Dictionary<string, object>)Function_ULIllustrationUpdateNPRBlendedRates.Execute(illusCtx ,ScenarioDataCollection );
			}
			return ScenarioDataCollection;
		}

		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used. Every helper call in
		/// Execute goes through this one instance.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	}
}
