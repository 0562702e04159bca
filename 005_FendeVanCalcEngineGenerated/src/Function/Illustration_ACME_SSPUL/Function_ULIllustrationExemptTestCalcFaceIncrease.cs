/*
 * Adjusts the exempt-test face amount and fund value when the service account deposit, net of
 * premium tax, exceeds the gap between the exempt-test fund value and the current fund value.
 * Nothing happens when the current month's tax exempt strategy is "01". Otherwise Execute
 * temporarily adds the deposit to "FundValueKey" and reruns
 * Function_ULIllustrationRunExemptTestCalculation, plus
 * Function_ULIllustrationRunExemptTest250PercentTest unless ETPs are redated, all on the shared
 * ScenarioDataCollection. It keeps the better of the before and after results and spreads the face
 * increase over base segments with status "01". Finally it restores both fund value entries and
 * stores the new face and fund value.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
   
	/// <summary>
    /// The Exempt Test Calculation with Face Amount Increase
	/// </summary>
	public static class Function_ULIllustrationExemptTestCalcFaceIncrease
	{
		
		/// <summary>
		/// Resolved once from the Ninject kernel at first use of the class, and shared by all
		/// calls.
		/// </summary>
		private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel());
		
		/// <summary>Executes the specified quote executation and context.</summary>
		/// <param name = "illusCtx">The Illustration Context Object.</param>
		/// <param name="ScenarioDataCollection">The Scenario Data Collection object.</param>
		/// <param name="OutputArraysCollection">The Output Arrays Collection object.</param>
		/// <returns>The updated Scenario Data Collection.</returns>
		public static System.Collections.Generic.Dictionary<System.String, System.Object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<System.String, System.Object> ScenarioDataCollection, System.Collections.Generic.Dictionary<System.String, System.Object> OutputArraysCollection)
		{
			// Fixed values for comparisons. Option codes are compared as text, so each name
			// holding "01" matches the same input. LNumber1Key, the two boolean keys and the "01"
			// codes are the values the logic below relies on.
			double LV99999999Key =  AsHelper.ToDouble(999999999999l);
			int LInt1Key =  AsHelper.ToInt(1);
			double LNumber1Key =  AsHelper.ToDouble(1.000000d);
			double LNumber0Key =  AsHelper.ToDouble(0.000000d);
			int LInt0Key =  AsHelper.ToInt(0);
			int LIntN1Key =  AsHelper.ToInt(-1);
			double LNumberNegative1Key =  AsHelper.ToDouble(-1.000000d);
			string LOptionCHECKEDKey = System.Convert.ToString("CHECKED");
			string LOptionUNCHECKEDKey = System.Convert.ToString("UNCHECKED");
			bool LBoolTrueKey =  AsHelper.ToBool(true);
			bool LBoolFalseKey =  AsHelper.ToBool(false);
			string LOption01Key = System.Convert.ToString("01");
			string LOption00Key = System.Convert.ToString("00");
			int LInt1YearKey =  AsHelper.ToInt(1);
			int LInt0Month1Key =  AsHelper.ToInt(0);
			string LOptionNAKey = System.Convert.ToString("NA");
			double LNumberPiKey =  AsHelper.ToDouble(3.141592);
			int LInt2Key =  AsHelper.ToInt(2);
			string LOption01MortalityChargesKey = System.Convert.ToString("01");
			string LOption02MortalityRatesKey = System.Convert.ToString("02");
			string LOption01SexMaleKey = System.Convert.ToString("01");
			string LOption02SexFemaleKey = System.Convert.ToString("02");
			string LOption01RiskClassByLifeKey = System.Convert.ToString("01");
			string LOption03RiskClassByProductKey = System.Convert.ToString("03");
			string LOption01SmokerStatusByLifeKey = System.Convert.ToString("01");
			string LOption12SmokerStatusByProductKey = System.Convert.ToString("12");
			string LOptionT10Key = System.Convert.ToString("T10");
			string LOptionT10RPBKey = System.Convert.ToString("T10RPB");
			string LOptionT15Key = System.Convert.ToString("T15");
			string LOptionT20Key = System.Convert.ToString("T20");
			string LOptionT30Key = System.Convert.ToString("T30");
			string LOption01ETPKey = System.Convert.ToString("01");
			string LOption02ETPKey = System.Convert.ToString("02");
			string LOption03ETPKey = System.Convert.ToString("03");
			string LOption01BySegmentKey = System.Convert.ToString("01");
			string LOption03BySpecifiedAmountKey = System.Convert.ToString("03");
			string LOption02RegularETPKey = System.Convert.ToString("02");
			string LOption04DynamicSankofReconcilingETPKey = System.Convert.ToString("04");
			string LOption37DynamicAKEMatch10PayKey = System.Convert.ToString("37");
			string LOption01ScenarioTypeKey = System.Convert.ToString("01");
			string LOption35DMOAtIssueETPKey = System.Convert.ToString("35");
			string LOption20ACCIssuesDocumentedKey = System.Convert.ToString("20");
			string LOption07ETPEvaluationCalendarMonthsKey = System.Convert.ToString("07");
			string LOption00NoKey = System.Convert.ToString("00");
			string LOption01PolicyVersion1Key = System.Convert.ToString("01");
			string LOption02PolicyVersion2Key = System.Convert.ToString("02");
			string LOption01IllustrationModeForceMinimumKey = System.Convert.ToString("01");
			string LOption02IllustrationModeIllustrateCurrentKey = System.Convert.ToString("02");
			string LOption00ETPMNLYKey = System.Convert.ToString("00");
			string LOption11COIMortalityRateTableBasedonSmokerClass4KeepFlatKey = System.Convert.ToString("11");
			string LOption10COIMortalityRateTableBasedonRiskClass2PreferredNonSmokerKey = System.Convert.ToString("10");
			string LOption79ScaleKey = System.Convert.ToString("79");
			string LOption01RecreateAtPortfolioLevelKey = System.Convert.ToString("01");
			string LOption04RecreateAtLifeLevelKey = System.Convert.ToString("04");
			string LOption71MonthofDurationAtIssueKey = System.Convert.ToString("71");
			string LOption34ETStrategyIndicatorKey = System.Convert.ToString("34");
			string LOption01SeparateFundsDesignationKey = System.Convert.ToString("01");
			string LOption02CompositeFundsDesignationKey = System.Convert.ToString("02");
			string LOption03ReinsuranceFundsDesignationKey = System.Convert.ToString("03");
			string LOption04PremiumDepositFundDesignationKey = System.Convert.ToString("04");
			string LOption01ETCalculationRuleKey = System.Convert.ToString("01");
			string LOption02AlwaysRunDefintiveETCalculationKey = System.Convert.ToString("02");
			string LOption34ETPIndicatorKey = System.Convert.ToString("34");
			string LOption300CurrentSalesLoadByProductKey = System.Convert.ToString("300");
			string LOption341CurrentTEFRALoadByProductKey = System.Convert.ToString("341");
			string LOption301MaximumFirstYearSalesLoadByProductKey = System.Convert.ToString("301");
			string LOption340MaximumTEFRALoadByProductKey = System.Convert.ToString("340");
			string LOption701MaximumSalesRenewalLoadByProductKey = System.Convert.ToString("701");
			string LOption700CurrentSalesRenewalLoadByProductKey = System.Convert.ToString("700");
			string LOption3401MaximumTEFRALoadByBaseComponentKey = System.Convert.ToString("3401");
			string LOption3402MaximumTEFRALoadByRiderComponentKey = System.Convert.ToString("3402");
			string LOption3403MaximumTEFRALoadByScheduleKey = System.Convert.ToString("3403");
			string LOption131PremiumTaxRateKey = System.Convert.ToString("131");
			string LOption137CurrentDACTAXForSaleRenewalExpenseKey = System.Convert.ToString("137");
			string LOption520SCOLoadByProductKey = System.Convert.ToString("520");
			string LOption530AdministrationFeeByProductKey = System.Convert.ToString("530");
			string LOption700ETPLevel1Key = System.Convert.ToString("700");
			string LOption701ETPLevel2Key = System.Convert.ToString("701");
			string LOption01ETPEvaluationNumberOnlySpecifiedOncePerIllustrationKey = System.Convert.ToString("01");
			string LOption02ETPEvaluationNumberIncrementsEachTimeETPEvaluatedKey = System.Convert.ToString("02");
			string LOption01STOPRecalcAndBackoutKey = System.Convert.ToString("01");
			string LOption02STOPRecalcOnlyKey = System.Convert.ToString("02");
			string LOption03ETPLEVELAsToleranceKey = System.Convert.ToString("03");
			string LOption01DefaultColaKey = System.Convert.ToString("01");
			string LOption02DefaultFaceAmountKey = System.Convert.ToString("02");
			string LOption01PolicyLevelKey = System.Convert.ToString("01");
			string LOption02BaseComponentKey = System.Convert.ToString("02");
			string LOption03RiderSpecificLevelKey = System.Convert.ToString("03");
			string LOption04CombinedLevelIncludesBaseRidersKey = System.Convert.ToString("04");
			string LOption05FlatLevelNoBaseRidersKey = System.Convert.ToString("05");
			string LOption01CurrentKey = System.Convert.ToString("01");
			string LOption02MaximumKey = System.Convert.ToString("02");
			string LOption03CurrentAsFirstYearRenewalKey = System.Convert.ToString("03");
			string LOption04MaximumAsFirstYearRenewalKey = System.Convert.ToString("04");
			string LOption22IssueKey = System.Convert.ToString("22");
			string LOption34id34Key = System.Convert.ToString("34");
			string LOption75id75Key = System.Convert.ToString("75");
			string LOption76id76Key = System.Convert.ToString("76");
			string LOption77id77Key = System.Convert.ToString("77");
			string LOption78id78Key = System.Convert.ToString("78");
			string LOption08id08Key = System.Convert.ToString("08");
			string LOption80id80Key = System.Convert.ToString("80");
			string LOption01VendorQuoteFunctionalAreaKey = System.Convert.ToString("01");
			string LOption02ETPTrackerFunctionalAreaKey = System.Convert.ToString("02");
			int LModeArrayIndexKey =  AsHelper.ToInt(3);
			int LYearArrayIndexKey =  AsHelper.ToInt(1);
			int LMonthArrayIndexKey =  AsHelper.ToInt(2);
			System.Collections.Generic.Dictionary<System.String, System.Object> InputArraysCollectionKey = (System.Collections.Generic.Dictionary<System.String, System.Object>)AsHelper.ItemAtIndex(ScenarioDataCollection,"InputArraysCollectionKey");
			int IllustrationYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
			int IllustrationMonthKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
			// The month is turned into a zero-based index for the strategy array: month 1 reads
			// index 0 and month 12 reads index 11.
			int LMonthIndexKey = IllustrationMonthKey - 1;
			// Decides, once the rerun starts, whether the 250 percent test also runs.
			bool RedatedETPsKey = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "RedatedETPsKey"));
			System.Collections.Generic.List<System.String> TaxExemptStrategyArrayKey0 = new System.Collections.Generic.List<System.String>(AsHelper.ToInt(0));
			TaxExemptStrategyArrayKey0.AddRange(System.Linq.Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
			System.Collections.Generic.List<System.String> TaxExemptStrategyArrayKey = (System.Collections.Generic.List<System.String>)AsHelper.ItemAtIndex(InputArraysCollectionKey, "TaxExemptStrategyArrayKey");
			// The strategy for this month alone controls whether anything below happens.
			string TaxExemptStrategyKey = System.Convert.ToString(AsHelper.ItemAtIndex(TaxExemptStrategyArrayKey,LMonthIndexKey));
			// Strategy "01" leaves the collection untouched, and it is returned as received.
			if(TaxExemptStrategyKey != LOption01STOPRecalcAndBackoutKey)
			{
				double ExemptTestNewFundValueKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey"));
				// Kept so that "FundValueKey" can be put back at the end, after it has been
				// temporarily raised for the rerun.
				double FundValueKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
				double AccumulationFundValueKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
				double ServiceAccountKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
				double PremiumTaxRateKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey"));
				// Gap between the exempt-test new fund value and the value read from
				// "FundValueKey".
				double ExemptDifferenceKey = ExemptTestNewFundValueKey - AccumulationFundValueKey;
				// Service account deposit net of premium tax; for example, 1,000 at a 0.02 rate
				// gives 980.
				double Return_IncreaseKey = ServiceAccountKey * (LNumber1Key - PremiumTaxRateKey);
				// The rerun happens only when the gap is below the net deposit. Example: a new
				// fund value of 50,500 against a fund value of 50,000 gives 500, which is below
				// 980, so the block runs. A gap of 980 or more skips it, and nothing changes.
				if(ExemptDifferenceKey < Return_IncreaseKey)
				{
					// Snapshot of the exempt-test results before the rerun, used afterwards to
					// keep the better outcome.
					double TempFVKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey"));
					double TempFaceAmountKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey"));
					// Fund value with the net deposit added (50,000 + 980 = 50,980 in the
					// example). It is written to "FundValueKey" so the exempt-test functions
					// called next run with it, and the original is written back at the end.
					double PremiumFundValueKey = AccumulationFundValueKey + ServiceAccountKey * (LNumber1Key - PremiumTaxRateKey);
					AsHelper.CollectionSetValue(ScenarioDataCollection,"FundValueKey",PremiumFundValueKey);
					// Read before the reruns and written back at the end, so this entry ends as it
					// was before the reruns.
					double ExemptTestNewAccumulationFundValueKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "AccumulationFundValueKey"));
					// The returned collection replaces ScenarioDataCollection, and every read
					// below comes from it. When the 250 percent test runs, it works on the
					// calculation's output.
					ScenarioDataCollection = Function_ULIllustrationRunExemptTestCalculation.Execute(illusCtx, LBoolFalseKey, ScenarioDataCollection);
					// Redated ETPs skip the 250 percent test; the exempt-test calculation still
					// runs either way.
					if(RedatedETPsKey == LBoolFalseKey)
					{
						ScenarioDataCollection = Function_ULIllustrationRunExemptTest250PercentTest.Execute(illusCtx, LBoolTrueKey, ScenarioDataCollection, OutputArraysCollection);
					}
					ExemptTestNewFundValueKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey"));
					double ExemptTestNewFaceAmountULKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey"));
					// If the rerun lowered the exempt-test fund value, the earlier face amount is
					// restored as well. Example: a rerun value of 50,200 against a snapshot of
					// 50,500 brings back the snapshot face.
					if(ExemptTestNewFundValueKey < TempFVKey)
					{
						ExemptTestNewFaceAmountULKey = TempFaceAmountKey;
					}
					// The stored fund value is the higher of the rerun result and the value from
					// before the rerun, matching the face amount chosen above.
					ExemptTestNewFundValueKey = System.Math.Max(ExemptTestNewFundValueKey, TempFVKey);
					// Both results are rounded to cents before the face increase is derived from
					// them.
					ExemptTestNewFundValueKey =  AsHelper.ToDouble(AsHelper.Round(ExemptTestNewFundValueKey,2));
					ExemptTestNewFaceAmountULKey =  AsHelper.ToDouble(AsHelper.Round(ExemptTestNewFaceAmountULKey,2));
					double FaceAmountULKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
					// Running total that starts at the current face and grows by each qualifying
					// segment's share. This total, not the exempt-test face, is what gets stored.
					double TempNewFaceAmtKey = FaceAmountULKey;
					// Increase to spread over the segments; for example, an exempt-test face of
					// 210,000 minus a current face of 200,000 gives 10,000. It is zero or negative
					// if the exempt-test face is not above the current face.
					double FaceAmountIncreaseKey =  AsHelper.ToDouble(AsHelper.Round(ExemptTestNewFaceAmountULKey - FaceAmountULKey,2));
					System.Collections.Generic.Dictionary<System.String, System.Object> SegmentsDataCollectionKey = (System.Collections.Generic.Dictionary<System.String, System.Object>)AsHelper.ItemAtIndex(ScenarioDataCollection,"SegmentsDataCollectionKey");
					System.Collections.Generic.List<System.String> BaseSegmentsGUIDArrayKey0 = new System.Collections.Generic.List<System.String>(AsHelper.ToInt(0));
					BaseSegmentsGUIDArrayKey0.AddRange(System.Linq.Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
					System.Collections.Generic.List<System.String> BaseSegmentsGUIDArrayKey = (System.Collections.Generic.List<System.String>)AsHelper.ItemAtIndex(SegmentsDataCollectionKey, "BaseSegmentsGUIDArrayKey");
					// The count is taken once, and the loop visits each base segment GUID in list
					// order.
					int BaseSegmentsGUIDArrayCountKey = BaseSegmentsGUIDArrayKey.Count;
					int K = LInt0Key;
					// Segment data is looked up under keys built from each GUID,
					// "SegmentStatusCode_" + GUID and "SegmentAmount_" + GUID.
					for (; K < BaseSegmentsGUIDArrayCountKey; K++)
					{
						int LBaseSegementGUIDIndexKey = K;
						string LBaseSegmentGUIDKey = System.Convert.ToString(AsHelper.ItemAtIndex(BaseSegmentsGUIDArrayKey,LBaseSegementGUIDIndexKey));
						string SegmentStatusCodeKey = "SegmentStatusCode_" + LBaseSegmentGUIDKey;
						string StatusCodeKey = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollectionKey, SegmentStatusCodeKey));
						// Only segments with status "01" receive a share. The stored face equals
						// the exempt-test face only when the amounts of those segments add up to
						// FaceAmountULKey, apart from rounding.
						if(StatusCodeKey == LOption01SeparateFundsDesignationKey)
						{
							string SegmentAmountKey = "SegmentAmount_" + LBaseSegmentGUIDKey;
							double BaseAmtKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollectionKey, SegmentAmountKey));
							// Share in proportion to the segment's amount, rounded to 6 places and
							// then to 2. An increase of 10,000 with a 50,000 segment of a 200,000
							// face gives 2,500. A zero FaceAmountULKey makes this double division
							// yield infinity or NaN instead of throwing.
							double DeathBenefitGuarAmtKey = AsHelper.ToDouble(AsHelper.Round(FaceAmountIncreaseKey * BaseAmtKey / FaceAmountULKey,6));
							DeathBenefitGuarAmtKey =  AsHelper.ToDouble(AsHelper.Round(DeathBenefitGuarAmtKey,2));
							// Each share is added and the total is re-rounded to cents, so 200,000
							// becomes 202,500 after the segment in the example.
							TempNewFaceAmtKey = AsHelper.ToDouble(AsHelper.Round(TempNewFaceAmtKey + DeathBenefitGuarAmtKey,2));
						}
					}
					// Restores the fund value from before the temporary deposit and the
					// accumulation value from before the reruns, so those two entries end as they
					// were before the reruns.
					AsHelper.CollectionSetValue(ScenarioDataCollection,"FundValueKey",FundValueKey);
					AsHelper.CollectionSetValue(ScenarioDataCollection,"AccumulationFundValueKey",ExemptTestNewAccumulationFundValueKey);
					// The face stored here is the segment-built total, not the exempt-test face
					// read back from the rerun.
					AsHelper.CollectionSetValue(ScenarioDataCollection,"ExemptTestNewFaceAmountULKey",TempNewFaceAmtKey);
					AsHelper.CollectionSetValue(ScenarioDataCollection,"ExemptTestNewFundValueKey",ExemptTestNewFundValueKey);
				}
			}
			// Returns the collection produced by the reruns when they ran, and otherwise the one
			// passed in.
			return ScenarioDataCollection;
		}
	}
}
