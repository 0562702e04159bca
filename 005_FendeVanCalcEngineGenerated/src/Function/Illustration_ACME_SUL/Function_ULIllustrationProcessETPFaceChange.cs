namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;
    using System;
    using System.Collections.Generic;
    
	/// <summary>
	/// Adjusts the layered face amounts at a year boundary. A net decrease is taken from the newest
	/// UL layers first. A net increase either tops up the first layer or adds a new one. Term
	/// segments that mature this month reduce the first term layer.
	/// </summary>
	public static class Function_ULIllustrationProcessETPFaceChange
	{
		private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	
	    /// <summary>
	    /// Changes the dictionaries found in ScenarioDataCollection in place and returns the same
	    /// scenario dictionary.
	    /// </summary>
	    public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection, System.Collections.Generic.Dictionary<string, object> OutputArraysCollection)
		{
			var IllustrationMonthKey = default(Int32); // Natural
			var IllustrationYearKey = default(Int32); // Natural
			var LargeNumberValue = default(Double); // Natural
			var IntegerOne = default(Int32); // Natural
			var NumberOne = default(Double); // Natural
			var NumberZero = default(Double); // Natural
			var ZeroIndexValue = default(Int32); // Natural
			var NegativeOneIndexValue = default(Int32); // Natural
			var NumberNegativeOne = default(Double); // Natural
			var CheckedValue = default(String); // Natural
			var UncheckedField = default(String); // Natural
			var BooleanTrue = default(Boolean); // Natural
			var BooleanFalse = default(Boolean); // Natural
			var TwoDigitString1 = default(String); // Natural
			var TwoDigitString0 = default(String); // Natural
			var NumberOneIntValue = default(Int32); // Natural
			var ZeroIntValue = default(Int32); // Natural
			var StringNA = default(String); // Natural
			var ConstantPIValue = default(Double); // Natural
			var IntegerTwo = default(Int32); // Natural
			var MainInsuredRateCGTableMortality = default(String); // Natural
			var MainInsuredRateCOITableMortality = default(String); // Natural
			var OtherInsuredRateCGTableMortality = default(String); // Natural
			var OtherInsuredRateCOITableMortality = default(String); // Natural
			var MainInsuredRateCOITableMortalityImpairedAge0To15 = default(String); // Natural
			var MainInsuredRateCOITableMortalityImpairedAge16To30 = default(String); // Natural
			var MainInsuredRateCOITableMortalityImpairedAge31To45 = default(String); // Natural
			var MainInsuredRateCOITableMortalityImpairedAge46To60 = default(String); // Natural
			var MainInsuredRateCOITableMortalityImpairedAge61To75 = default(String); // Natural
			var MainInsuredRateCGTableInterestRateBand = default(String); // Natural
			var MainInsuredRateCOITableInterestRateBand = default(String); // Natural
			var OtherInsuredRate2CGTableInterestRateBand = default(String); // Natural
			var OtherInsuredRate2COITableInterestRateBand = default(String); // Natural
			var MainInsuredRateCGCOITableInterestRateBand = default(String); // Natural
			var ScheduledPremiumMode = default(String); // Natural
			var PlannedSinglePremiumMode = default(String); // Natural
			var AdditionalPremiumMode = default(String); // Natural
			var DistributionOptionPlan = default(String); // Natural
			var DistributionList = default(String); // Natural
			var DistributionLumpSum = default(String); // Natural
			var RiderModeType = default(String); // Natural
			var FAMode = default(String); // Natural
			var AMDLMode = default(String); // Natural
			var MainInsuredWOPMode = default(String); // Natural
			var ChildWOPMode = default(String); // Natural
			var OtherInsuredWOPMode = default(String); // Natural
			var MainInsuredCritIllMode = default(String); // Natural
			var OtherInsuredCritIllMode = default(String); // Natural
			var CriticalIllnessOption1 = default(String); // Natural
			var CriticalIllnessOption2 = default(String); // Natural
			var CriticalIllnessOptionMode = default(String); // Natural
			var FirstOutcomeIndicator = default(String); // Natural
			var LastOutcomeIndicator = default(String); // Natural
			var None = default(String); // Natural
			var NoValue = default(String); // Natural
			var NullValue = default(String); // Natural
			var Automatic = default(String); // Natural
			var Continue = default(String); // Natural
			var Mode1 = default(String); // Natural
			var Mode2 = default(String); // Natural
			var Mode3 = default(String); // Natural
			var Mode4 = default(String); // Natural
			var ApmMode1 = default(String); // Natural
			var ApmMode2 = default(String); // Natural
			var DefaultCalcType = default(String); // Natural
			var TableSetID = default(String); // Natural
			var TermRateBand = default(String); // Natural
			var ProductExhibitID = default(String); // Natural
			var TableCode340 = default(String); // Natural
			var TableCode701 = default(String); // Natural
			var TableCode700 = default(String); // Natural
			var TableCode3401 = default(String); // Natural
			var TableCode3402 = default(String); // Natural
			var TableCode3403 = default(String); // Natural
			var TableCode131 = default(String); // Natural
			var TableCode137 = default(String); // Natural
			var TableCode520 = default(String); // Natural
			var TableCode530 = default(String); // Natural
			var SecondTableCode700 = default(String); // Natural
			var SecondTableCode701 = default(String); // Natural
			var Set1Code01 = default(String); // Natural
			var Set1Code02 = default(String); // Natural
			var Set2Code01 = default(String); // Natural
			var Set2Code02 = default(String); // Natural
			var Set2Code03 = default(String); // Natural
			var Set3Code01 = default(String); // Natural
			var Set3Code02 = default(String); // Natural
			var DeathBenefitOptionCode1 = default(String); // Natural
			var DeathBenefitOptionCode2 = default(String); // Natural
			var DeathBenefitOptionCode3 = default(String); // Natural
			var DeathBenefitOptionCode4 = default(String); // Natural
			var DeathBenefitOptionCode5 = default(String); // Natural
			var Set4Code01 = default(String); // Natural
			var Set4Code02 = default(String); // Natural
			var Set4Code03 = default(String); // Natural
			var Set4Code04 = default(String); // Natural
			var StatusCode22 = default(String); // Natural
			var StatusCode34 = default(String); // Natural
			var StatusCode75 = default(String); // Natural
			var StatusCode76 = default(String); // Natural
			var StatusCode77 = default(String); // Natural
			var StatusCode78 = default(String); // Natural
			var StatusCode08 = default(String); // Natural
			var StatusCode80 = default(String); // Natural
			var Set5Code01 = default(String); // Natural
			var Set5Code02 = default(String); // Natural
			var Constant0 = default(Int32); // Natural
			var Constant1 = default(Int32); // Natural
			var Constant2 = default(Int32); // Natural
			var SegmentCollection = default(Dictionary<string, object>); // Natural
			var ETPsCollection = default(Dictionary<string, object>); // Natural
			var BOYETPsCollection = default(Dictionary<string, object>); // Natural
			var InputArraysCollection = default(Dictionary<string, object>); // Natural
			var FaceAmountULIndexedChange = default(Double); // Natural
			var FaceAmountULWithdrawalChange = default(Double); // Natural
			var FaceAmountULChange = default(Double); // Natural
			var MaxFAULChange = default(Double); // Natural
			var MinFAULChange = default(Double); // Natural
			var LocalFundValue = default(Double); // Natural
			var YearlyFundValueArr = default(List<Nullable<Double>>); // Natural
			var BOY_FaceAmountUL = default(Double); // Natural
			var BOY_ETP_UL_FA = default(Double); // Natural
			var BOY_ETP_TERM_FA = default(Double); // Natural
			var ETP_UL_FADecrease = default(Double); // Natural
			var BOY_UL_FA_CR = default(Double); // Natural
			var ETPCount = default(Int32); // Natural
			var IndexToBeUsed = default(Int32); // Natural
			var AvailETP_UL_FA = default(Double); // Natural
			var AppliedDecrease = default(Double); // Natural
			var DeathBenefitOptionArr = default(List<String>); // Natural
			var CurrentDeathBenefitOption = default(String); // Natural
			var ETP_UL_FAIncrease = default(Double); // Natural
			var LocalFARestoreAmount = default(Double); // Natural
			var NewETP_UL_FA = default(Double); // Natural
			var FirstETP_UL_FA = default(Double); // Natural
			var ETP_UL_FA = default(List<Nullable<Double>>); // Natural
			var ETP_UL_Duration = default(List<Nullable<Int32>>); // Natural
			var ETP_UL_Rate = default(List<Nullable<Double>>); // Natural
			var ETP_UL_RateRestart = default(List<Nullable<Double>>); // Natural
			var AvailETP_UL_Duration = default(Int32); // Natural
			var AvailETP_UL_IA = default(Int32); // Natural
			var InitialETPFADurationIA_UL = default(Int32); // Natural
			var ETP_UL_IA = default(List<Nullable<Int32>>); // Natural
			var TermCoverageChange = default(Double); // Natural
			var MaturityTriggerArrCollection = default(List<String>); // Natural
			var SegmentCount = default(Int32); // Natural
			var SegmentGUID = default(String); // Natural
			var MaturityTriggerKey = default(String); // Natural
			var SegmentMaturityTriggerArr = default(List<Nullable<Int32>>); // Natural
			var MaturityTrigger = default(Int32); // Natural
			var SegmentAmountKey = default(String); // Natural
			var SegmentAmount = default(Double); // Natural
			var ETP_TERM_FADecrease = default(Double); // Natural
			var FirstETP_TERM_FA = default(Double); // Natural
			var AvailETP_TERM_FA = default(List<Nullable<Double>>); // Natural
			// Both keys must already be set in the scenario data. The month key is used later as
			// an index after subtracting 12.
			IllustrationMonthKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, (String)@"IllustrationMonthKey")); // MISSING DOC
			IllustrationYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, (String)@"IllustrationYearKey")); // MISSING DOC
			LargeNumberValue = AsHelper.ToDouble(999999999999); // MISSING DOC
			IntegerOne = AsHelper.ToInt(1); // MISSING DOC
			NumberOne = AsHelper.ToDouble(1); // MISSING DOC
			NumberZero = AsHelper.ToDouble(0); // MISSING DOC
			ZeroIndexValue = AsHelper.ToInt(0); // MISSING DOC
			NegativeOneIndexValue = AsHelper.ToInt(-1); // MISSING DOC
			NumberNegativeOne = AsHelper.ToDouble(-1d); // MISSING DOC
			CheckedValue = Convert.ToString("CHECKED"); // MISSING DOC
			UncheckedField = Convert.ToString("UNCHECKED"); // MISSING DOC
			BooleanTrue = AsHelper.ToBool(true); // MISSING DOC
			BooleanFalse = AsHelper.ToBool(false); // MISSING DOC
			TwoDigitString1 = Convert.ToString("01"); // MISSING DOC
			TwoDigitString0 = Convert.ToString("00"); // MISSING DOC
			NumberOneIntValue = AsHelper.ToInt(1); // MISSING DOC
			ZeroIntValue = AsHelper.ToInt(0); // MISSING DOC
			StringNA = Convert.ToString("NA"); // MISSING DOC
			ConstantPIValue = AsHelper.ToDouble(3.141592); // MISSING DOC
			IntegerTwo = AsHelper.ToInt(2); // MISSING DOC
			MainInsuredRateCGTableMortality = Convert.ToString("01"); // MISSING DOC
			MainInsuredRateCOITableMortality = Convert.ToString("02"); // MISSING DOC
			OtherInsuredRateCGTableMortality = Convert.ToString("01"); // MISSING DOC
			OtherInsuredRateCOITableMortality = Convert.ToString("02"); // MISSING DOC
			MainInsuredRateCOITableMortalityImpairedAge0To15 = Convert.ToString("01"); // MISSING DOC
			MainInsuredRateCOITableMortalityImpairedAge16To30 = Convert.ToString("03"); // MISSING DOC
			MainInsuredRateCOITableMortalityImpairedAge31To45 = Convert.ToString("01"); // MISSING DOC
			MainInsuredRateCOITableMortalityImpairedAge46To60 = Convert.ToString("12"); // MISSING DOC
			MainInsuredRateCOITableMortalityImpairedAge61To75 = Convert.ToString("T10"); // MISSING DOC
			MainInsuredRateCGTableInterestRateBand = Convert.ToString("T10RPB"); // MISSING DOC
			MainInsuredRateCOITableInterestRateBand = Convert.ToString("T15"); // MISSING DOC
			OtherInsuredRate2CGTableInterestRateBand = Convert.ToString("T20"); // MISSING DOC
			OtherInsuredRate2COITableInterestRateBand = Convert.ToString("T30"); // MISSING DOC
			MainInsuredRateCGCOITableInterestRateBand = Convert.ToString("01"); // MISSING DOC
			ScheduledPremiumMode = Convert.ToString("02"); // MISSING DOC
			PlannedSinglePremiumMode = Convert.ToString("03"); // MISSING DOC
			AdditionalPremiumMode = Convert.ToString("01"); // MISSING DOC
			DistributionOptionPlan = Convert.ToString("03"); // MISSING DOC
			DistributionList = Convert.ToString("02"); // MISSING DOC
			DistributionLumpSum = Convert.ToString("04"); // MISSING DOC
			RiderModeType = Convert.ToString("37"); // MISSING DOC
			FAMode = Convert.ToString("01"); // MISSING DOC
			AMDLMode = Convert.ToString("35"); // MISSING DOC
			MainInsuredWOPMode = Convert.ToString("20"); // MISSING DOC
			ChildWOPMode = Convert.ToString("07"); // MISSING DOC
			OtherInsuredWOPMode = Convert.ToString("00"); // MISSING DOC
			MainInsuredCritIllMode = Convert.ToString("01"); // MISSING DOC
			OtherInsuredCritIllMode = Convert.ToString("02"); // MISSING DOC
			CriticalIllnessOption1 = Convert.ToString("01"); // MISSING DOC
			CriticalIllnessOption2 = Convert.ToString("02"); // MISSING DOC
			CriticalIllnessOptionMode = Convert.ToString("00"); // MISSING DOC
			FirstOutcomeIndicator = Convert.ToString("11"); // MISSING DOC
			LastOutcomeIndicator = Convert.ToString("10"); // MISSING DOC
			None = Convert.ToString("79"); // MISSING DOC
			NoValue = Convert.ToString("01"); // MISSING DOC
			NullValue = Convert.ToString("04"); // MISSING DOC
			Automatic = Convert.ToString("71"); // MISSING DOC
			Continue = Convert.ToString("34"); // MISSING DOC
			Mode1 = Convert.ToString("01"); // MISSING DOC
			Mode2 = Convert.ToString("02"); // MISSING DOC
			Mode3 = Convert.ToString("03"); // MISSING DOC
			Mode4 = Convert.ToString("04"); // MISSING DOC
			ApmMode1 = Convert.ToString("01"); // MISSING DOC
			ApmMode2 = Convert.ToString("02"); // MISSING DOC
			DefaultCalcType = Convert.ToString("34"); // MISSING DOC
			TableSetID = Convert.ToString("300"); // MISSING DOC
			TermRateBand = Convert.ToString("341"); // MISSING DOC
			ProductExhibitID = Convert.ToString("301"); // MISSING DOC
			TableCode340 = Convert.ToString("340"); // MISSING DOC
			TableCode701 = Convert.ToString("701"); // MISSING DOC
			TableCode700 = Convert.ToString("700"); // MISSING DOC
			TableCode3401 = Convert.ToString("3401"); // MISSING DOC
			TableCode3402 = Convert.ToString("3402"); // MISSING DOC
			TableCode3403 = Convert.ToString("3403"); // MISSING DOC
			TableCode131 = Convert.ToString("131"); // MISSING DOC
			TableCode137 = Convert.ToString("137"); // MISSING DOC
			TableCode520 = Convert.ToString("520"); // MISSING DOC
			TableCode530 = Convert.ToString("530"); // MISSING DOC
			SecondTableCode700 = Convert.ToString("700"); // MISSING DOC
			SecondTableCode701 = Convert.ToString("701"); // MISSING DOC
			Set1Code01 = Convert.ToString("01"); // MISSING DOC
			Set1Code02 = Convert.ToString("02"); // MISSING DOC
			Set2Code01 = Convert.ToString("01"); // MISSING DOC
			Set2Code02 = Convert.ToString("02"); // MISSING DOC
			Set2Code03 = Convert.ToString("03"); // MISSING DOC
			Set3Code01 = Convert.ToString("01"); // MISSING DOC
			Set3Code02 = Convert.ToString("02"); // MISSING DOC
			DeathBenefitOptionCode1 = Convert.ToString("01"); // MISSING DOC
			DeathBenefitOptionCode2 = Convert.ToString("02"); // MISSING DOC
			DeathBenefitOptionCode3 = Convert.ToString("03"); // MISSING DOC
			DeathBenefitOptionCode4 = Convert.ToString("04"); // MISSING DOC
			DeathBenefitOptionCode5 = Convert.ToString("05"); // MISSING DOC
			Set4Code01 = Convert.ToString("01"); // MISSING DOC
			Set4Code02 = Convert.ToString("02"); // MISSING DOC
			Set4Code03 = Convert.ToString("03"); // MISSING DOC
			Set4Code04 = Convert.ToString("04"); // MISSING DOC
			StatusCode22 = Convert.ToString("22"); // MISSING DOC
			StatusCode34 = Convert.ToString("34"); // MISSING DOC
			StatusCode75 = Convert.ToString("75"); // MISSING DOC
			StatusCode76 = Convert.ToString("76"); // MISSING DOC
			StatusCode77 = Convert.ToString("77"); // MISSING DOC
			StatusCode78 = Convert.ToString("78"); // MISSING DOC
			StatusCode08 = Convert.ToString("08"); // MISSING DOC
			StatusCode80 = Convert.ToString("80"); // MISSING DOC
			Set5Code01 = Convert.ToString("01"); // MISSING DOC
			Set5Code02 = Convert.ToString("02"); // MISSING DOC
			// Constant0 is set to 3, not 0. Don't rely on the name.
			Constant0 = AsHelper.ToInt(3); // MISSING DOC
			Constant1 = AsHelper.ToInt(1); // MISSING DOC
			Constant2 = AsHelper.ToInt(2); // MISSING DOC
			SegmentCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, (String)@"SegmentsDataCollectionKey"); // MISSING DOC
			ETPsCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, (String)@"ETPsDataCollectionKey"); // MISSING DOC
			BOYETPsCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, (String)@"BOYETPsDataCollectionKey"); // MISSING DOC
			InputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, (String)@"InputArraysCollectionKey"); // MISSING DOC
			FaceAmountULIndexedChange = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, (String)@"FaceAmountULIndexedChangeKey")); // MISSING DOC
			FaceAmountULWithdrawalChange = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, (String)@"FaceAmountULWithdrawalChangeKey")); // MISSING DOC
			// Net UL face change for the year: indexed increase minus the withdrawal reduction. It
			// can be negative.
			FaceAmountULChange = FaceAmountULIndexedChange - FaceAmountULWithdrawalChange; // MISSING DOC
			// The net change is split into two non-negative parts, and at most one of them is
			// nonzero. For example, a change of -5000 gives Max 0 and Min 5000, while +3000 gives
			// Max 3000 and Min 0.
			MaxFAULChange = AsHelper.MaxOf(NumberZero, FaceAmountULChange); // MISSING DOC
			// Multiplying by -1 turns a negative net change into a positive decrease amount. A
			// zero or positive change gives 0.
			MinFAULChange = NegativeOneIndexValue * AsHelper.MinOf(NumberZero, FaceAmountULChange); // MISSING DOC
			LocalFundValue = NumberZero; // MISSING DOC
			// In year 1 there is no prior year, so the fund value floor stays 0. From year 2 on,
			// it is the previous year's fund value (index year-2, because the array is
			// zero-based).
			if ( IllustrationYearKey > 1 )
			{
				YearlyFundValueArr = (List<Nullable<Double>>)AsHelper.ItemAtIndex(OutputArraysCollection, (String)@"YearlyFundValueArrayKey"); // MISSING DOC
				LocalFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyFundValueArr, IllustrationYearKey - 2)); // MISSING DOC
			}
			BOY_FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsCollection, (String)@"BOY_FaceAmountULKey")); // MISSING DOC
			BOY_ETP_UL_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsCollection, (String)@"BOY_ETP_UL_FAKey")); // MISSING DOC
			BOY_ETP_TERM_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsCollection, (String)@"BOY_ETP_TERM_FAKey")); // MISSING DOC
			if ( MinFAULChange > NumberZero )
			{
				// Cuts the UL layers down to the larger of the reduced face and the fund value, so
				// the face never drops below the fund. For example, BOY layers 100000, face
				// 100000, decrease 30000, fund 80000 gives a decrease of 20000. Rounded to cents.
				ETP_UL_FADecrease = AsHelper.ToDouble(AsHelper.Round(BOY_ETP_UL_FA - AsHelper.MaxOf(BOY_FaceAmountUL - MinFAULChange, LocalFundValue), 2)); // MISSING DOC
				if ( ETP_UL_FADecrease > NumberZero )
				{
					ETP_UL_FA = (List<Nullable<Double>>)AsHelper.ItemAtIndex(ETPsCollection, (String)@"ETP_UL_FA_ArrayKey"); // MISSING DOC
					ETP_UL_Duration = (List<Nullable<Int32>>)AsHelper.ItemAtIndex(ETPsCollection, (String)@"ETP_UL_Duration_ArrayKey"); // MISSING DOC
					ETP_UL_Rate = (List<Nullable<Double>>)AsHelper.ItemAtIndex(ETPsCollection, (String)@"ETP_UL_Rate_ArrayKey"); // MISSING DOC
					ETP_UL_RateRestart = (List<Nullable<Double>>)AsHelper.ItemAtIndex(ETPsCollection, (String)@"ETP_UL_Rate_Restart_ArrayKey"); // MISSING DOC
					ETP_UL_IA = (List<Nullable<Int32>>)AsHelper.ItemAtIndex(ETPsCollection, (String)@"ETP_UL_IssueAge_ArrayKey"); // MISSING DOC
					// Running remainder of the decrease still to be taken from the layers.
					BOY_UL_FA_CR = ETP_UL_FADecrease; // MISSING DOC
					ETPCount = ETP_UL_FA.Count; // MISSING DOC
					// Walks the layers from last to first, so the newest layers are reduced or
					// removed before older ones.
					for( var i = 0 ; i < ETPCount ; i += 1 )
					{
						IndexToBeUsed = ETPCount - 1 - i; // MISSING DOC
						AvailETP_UL_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETP_UL_FA, IndexToBeUsed)); // MISSING DOC
						// A layer that the remaining decrease fully covers is removed from all
						// five parallel arrays at the same index, which keeps them aligned. The
						// arrays are cloned first, so the lists the collection still holds are not
						// changed in place.
						if ( BOY_UL_FA_CR >= AvailETP_UL_FA )
						{
							AppliedDecrease = AvailETP_UL_FA; // MISSING DOC
							// The loop goes downward, so removing this index does not shift the
							// indexes still to be visited.
							ETP_UL_FA = AsHelper.DeepClone<Nullable<Double>>(ETP_UL_FA);
							AsHelper.RemoveItems<Nullable<Double>>(ETP_UL_FA, new List<Int32>() { IndexToBeUsed });
							ETP_UL_Duration = AsHelper.DeepClone<Nullable<Int32>>(ETP_UL_Duration);
							AsHelper.RemoveItems<Nullable<Int32>>(ETP_UL_Duration, new List<Int32>() { IndexToBeUsed });
							ETP_UL_Rate = AsHelper.DeepClone<Nullable<Double>>(ETP_UL_Rate);
							AsHelper.RemoveItems<Nullable<Double>>(ETP_UL_Rate, new List<Int32>() { IndexToBeUsed });
							ETP_UL_RateRestart = AsHelper.DeepClone<Nullable<Double>>(ETP_UL_RateRestart);
							AsHelper.RemoveItems<Nullable<Double>>(ETP_UL_RateRestart, new List<Int32>() { IndexToBeUsed });
							ETP_UL_IA = AsHelper.DeepClone<Nullable<Int32>>(ETP_UL_IA);
							AsHelper.RemoveItems<Nullable<Int32>>(ETP_UL_IA, new List<Int32>() { IndexToBeUsed });
						}
						// This runs after the removal branch but tests the original
						// AvailETP_UL_FA. The remainder was not reduced in between, so at most one
						// of the two branches applies on each pass.
						if ( BOY_UL_FA_CR < AvailETP_UL_FA )
						{
							AvailETP_UL_FA = AvailETP_UL_FA - BOY_UL_FA_CR; // MISSING DOC
							AppliedDecrease = BOY_UL_FA_CR; // MISSING DOC
							// A partial cut changes only the face array in place. Duration, rate
							// and issue age keep their values for this layer.
							ETP_UL_FA[IndexToBeUsed] = AvailETP_UL_FA; // MISSING DOC
						}
						BOY_UL_FA_CR = BOY_UL_FA_CR - AppliedDecrease; // MISSING DOC
						// Stops once the decrease is used up. The comparison is exact on doubles,
						// so a tiny leftover lets the loop run on to older layers.
						if ( BOY_UL_FA_CR == NumberZero )
						{
							break;
						}
					}
					// Writes all five arrays back, because the removal branch may have replaced
					// them with clones.
					AsHelper.CollectionSetValue(ETPsCollection, (String)@"ETP_UL_FA_ArrayKey", ETP_UL_FA); // MISSING DOC
					AsHelper.CollectionSetValue(ETPsCollection, (String)@"ETP_UL_Duration_ArrayKey", ETP_UL_Duration); // MISSING DOC
					AsHelper.CollectionSetValue(ETPsCollection, (String)@"ETP_UL_Rate_ArrayKey", ETP_UL_Rate); // MISSING DOC
					AsHelper.CollectionSetValue(ETPsCollection, (String)@"ETP_UL_Rate_Restart_ArrayKey", ETP_UL_RateRestart); // MISSING DOC
					AsHelper.CollectionSetValue(ETPsCollection, (String)@"ETP_UL_IssueAge_ArrayKey", ETP_UL_IA); // MISSING DOC
				}
			}
			if ( MaxFAULChange > NumberZero )
			{
				// Reads the month again. The value is the same as the one read at the start.
				IllustrationMonthKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, (String)@"IllustrationMonthKey")); // MISSING DOC
				DeathBenefitOptionArr = (List<String>)AsHelper.ItemAtIndex(InputArraysCollection, (String)@"DeathBenefitOptionArrayKey"); // MISSING DOC
				// Reads the death benefit option at month minus 12. The month key must be at least
				// 12 here, or the index goes negative.
				CurrentDeathBenefitOption = Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionArr, IllustrationMonthKey - 12)); // MISSING DOC
				ETP_UL_FAIncrease = NumberZero; // MISSING DOC
				// Under option code 05 the whole positive change is added. Under any other option
				// the new face is floored at the fund value, and the increase is measured against
				// the current UL layers.
				if ( CurrentDeathBenefitOption == DeathBenefitOptionCode5 )
				{
					ETP_UL_FAIncrease = AsHelper.ToDouble(AsHelper.Round(MaxFAULChange, 2)); // MISSING DOC
				}
				if ( CurrentDeathBenefitOption != DeathBenefitOptionCode5 )
				{
					// Example: face 100000, change 10000, fund 120000, BOY layers 100000. The
					// increase is max(110000, 120000) - 100000 = 20000.
					ETP_UL_FAIncrease = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(BOY_FaceAmountUL + MaxFAULChange, LocalFundValue) - BOY_ETP_UL_FA, 2)); // MISSING DOC
				}
				if ( ETP_UL_FAIncrease > NumberZero )
				{
					// Part of the increase, capped at 8% of the combined UL and term layers at the
					// start of the year, is added to the first layer. For example, with layers
					// 100000 + 50000 and an increase of 20000, the cap is 12000, so 12000 goes to
					// layer 0 and 8000 becomes a new layer.
					LocalFARestoreAmount = AsHelper.ToDouble(AsHelper.Round(AsHelper.MinOf(0.08 * (BOY_ETP_UL_FA + BOY_ETP_TERM_FA), ETP_UL_FAIncrease), 2)); // MISSING DOC
					NewETP_UL_FA = AsHelper.ToDouble(AsHelper.Round(ETP_UL_FAIncrease - LocalFARestoreAmount, 2)); // MISSING DOC
					if ( LocalFARestoreAmount > NumberZero )
					{
						// Assumes at least one UL layer exists. Index 0 must be present.
						ETP_UL_FA = (List<Nullable<Double>>)AsHelper.ItemAtIndex(ETPsCollection, (String)@"ETP_UL_FA_ArrayKey"); // MISSING DOC
						FirstETP_UL_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETP_UL_FA, ZeroIndexValue)); // MISSING DOC
						FirstETP_UL_FA = FirstETP_UL_FA + LocalFARestoreAmount; // MISSING DOC
						ETP_UL_FA[ZeroIndexValue] = FirstETP_UL_FA; // MISSING DOC
						AsHelper.CollectionSetValue(ETPsCollection, (String)@"ETP_UL_FA_ArrayKey", ETP_UL_FA); // MISSING DOC
					}
					// Any remainder beyond the restore amount starts a new layer at the end of the
					// list, with duration 0 and zero rates. All five arrays are extended, so the
					// parallel arrays stay the same length.
					if ( NewETP_UL_FA > NumberZero )
					{
						ETP_UL_FA = (List<Nullable<Double>>)AsHelper.ItemAtIndex(ETPsCollection, (String)@"ETP_UL_FA_ArrayKey"); // MISSING DOC
						ETP_UL_FA.Add(NewETP_UL_FA);
						AsHelper.CollectionSetValue(ETPsCollection, (String)@"ETP_UL_FA_ArrayKey", ETP_UL_FA); // MISSING DOC
						ETP_UL_Duration = (List<Nullable<Int32>>)AsHelper.ItemAtIndex(ETPsCollection, (String)@"ETP_UL_Duration_ArrayKey"); // MISSING DOC
						ETP_UL_Duration.Add(ZeroIndexValue);
						AsHelper.CollectionSetValue(ETPsCollection, (String)@"ETP_UL_Duration_ArrayKey", ETP_UL_Duration); // MISSING DOC
						ETP_UL_Rate = (List<Nullable<Double>>)AsHelper.ItemAtIndex(ETPsCollection, (String)@"ETP_UL_Rate_ArrayKey"); // MISSING DOC
						ETP_UL_Rate.Add(NumberZero);
						AsHelper.CollectionSetValue(ETPsCollection, (String)@"ETP_UL_Rate_ArrayKey", ETP_UL_Rate); // MISSING DOC
						ETP_UL_RateRestart = (List<Nullable<Double>>)AsHelper.ItemAtIndex(ETPsCollection, (String)@"ETP_UL_Rate_Restart_ArrayKey"); // MISSING DOC
						ETP_UL_RateRestart.Add(NumberZero);
						AsHelper.CollectionSetValue(ETPsCollection, (String)@"ETP_UL_Rate_Restart_ArrayKey", ETP_UL_RateRestart); // MISSING DOC
						ETP_UL_IA = (List<Nullable<Int32>>)AsHelper.ItemAtIndex(ETPsCollection, (String)@"ETP_UL_IssueAge_ArrayKey"); // MISSING DOC
						// The new layer's issue age is the first layer's issue age plus the first
						// layer's duration. Both are read after the duration 0 was appended, but
						// index 0 still refers to the original first layer.
						AvailETP_UL_Duration = AsHelper.ToInt(AsHelper.ItemAtIndex(ETP_UL_Duration, ZeroIndexValue)); // MISSING DOC
						AvailETP_UL_IA = AsHelper.ToInt(AsHelper.ItemAtIndex(ETP_UL_IA, ZeroIndexValue)); // MISSING DOC
						InitialETPFADurationIA_UL = AvailETP_UL_IA + AvailETP_UL_Duration; // MISSING DOC
						ETP_UL_IA.Add(InitialETPFADurationIA_UL); // MISSING DOC
						AsHelper.CollectionSetValue(ETPsCollection, (String)@"ETP_UL_IssueAge_ArrayKey", ETP_UL_IA); // MISSING DOC
					}
				}
			}
			TermCoverageChange = NumberZero; // MISSING DOC
			// Each main-insured term segment is identified by a GUID. Its maturity flags and
			// amount are stored under keys built from that GUID.
			MaturityTriggerArrCollection = (List<String>)AsHelper.ItemAtIndex(SegmentCollection, (String)@"MainInsuredTermSegmentsGUIDArrayKey"); // MISSING DOC
			SegmentCount = MaturityTriggerArrCollection.Count; // MISSING DOC
			if ( SegmentCount > ZeroIndexValue )
			{
				for ( var iteratr = 0 ; iteratr < SegmentCount ; iteratr += 1 )
				{
					SegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(MaturityTriggerArrCollection, iteratr)); // MISSING DOC
					MaturityTriggerKey = "SegmentMaturityTriggerArray_" + SegmentGUID; // MISSING DOC
					SegmentMaturityTriggerArr = (List<Nullable<Int32>>)AsHelper.ItemAtIndex(SegmentCollection, (String)MaturityTriggerKey); // MISSING DOC
					// A flag of 1 at month minus 12 means the segment matures now, and its full
					// amount is subtracted from the term change.
					MaturityTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentMaturityTriggerArr, IllustrationMonthKey - 12)); // MISSING DOC
					if ( MaturityTrigger == NumberOneIntValue )
					{
						SegmentAmountKey = "SegmentAmount_" + SegmentGUID; // MISSING DOC
						SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentCollection, (String)SegmentAmountKey)); // MISSING DOC
						TermCoverageChange = TermCoverageChange - SegmentAmount; // MISSING DOC
					}
				}
				// The term change is written only when there is at least one segment. With no
				// segments, the key keeps whatever value it had before.
				AsHelper.CollectionSetValue(ScenarioDataCollection, (String)@"FaceAmountTermChangeKey", TermCoverageChange); // MISSING DOC
				// Turns the negative term change into a positive decrease. It is taken entirely
				// from the first term layer, which requires index 0 to exist.
				ETP_TERM_FADecrease = NegativeOneIndexValue * AsHelper.MinOf(NumberZero, TermCoverageChange); // MISSING DOC
				if ( ETP_TERM_FADecrease > NumberZero )
				{
					AvailETP_TERM_FA = (List<Nullable<Double>>)AsHelper.ItemAtIndex(ETPsCollection, (String)@"ETP_TERM_FA_ArrayKey"); // MISSING DOC
					FirstETP_TERM_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(AvailETP_TERM_FA, ZeroIndexValue)); // MISSING DOC
					FirstETP_TERM_FA = FirstETP_TERM_FA - ETP_TERM_FADecrease; // MISSING DOC
					AvailETP_TERM_FA[ZeroIndexValue] = FirstETP_TERM_FA; // MISSING DOC
					AsHelper.CollectionSetValue(ETPsCollection, (String)@"ETP_TERM_FA_ArrayKey", AvailETP_TERM_FA); // MISSING DOC
				}
			}
			// Runs even when there are no segments. In that case the decrease written here is the
			// variable's default of 0.
			AsHelper.CollectionSetValue(ETPsCollection, (String)@"ETP_TERM_FA_DECREASEKey", ETP_TERM_FADecrease); // MISSING DOC
			// Stores ETPsCollection back under its key. Its arrays have already been updated
			// above.
			AsHelper.CollectionSetValue(ScenarioDataCollection, (String)@"ETPsDataCollectionKey", ETPsCollection); // MISSING DOC
			return ScenarioDataCollection;
		}
	}
}
