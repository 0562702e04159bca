/*
 * Computes one illustration step's indexing of a universal life face amount. It derives a
 * death-benefit indexing percentage from the current death-benefit option and caps the indexed
 * face at an enhancement-factor multiple of the issue face. When that percentage is non-zero, it
 * applies it to each active base segment through layer updates. All inputs and results travel
 * through ScenarioDataCollection and the segment, input-array and product-rules dictionaries
 * nested in it, read and written by string key through AsHelper.
 * Function_ULIllustrationCalcPolicyNCPI runs first to supply an NCPI figure,
 * Function_ULIllustrationUpdateULLayers applies each segment's change, and
 * Function_ULIllustrationUpdateNPRBlendedRates runs last, after the new face amount is stored.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	//Function_ULIllustrationIndexFaceAmount

    #region Externals Using Statements
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using Ninject;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    #endregion

	/// <summary>
	/// Holds no mutable state of its own; everything Execute reads or changes lives in the
	/// dictionaries passed to it or reachable from them.
	/// </summary>
	public static class Function_ULIllustrationIndexFaceAmount
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, then shared by every
		/// call; if the kernel cannot supply IAsHelper, the type initializer throws and no call to
		/// Execute can succeed.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		//#Function_ULIllustrationIndexFaceAmount

		
		public static System.Collections.Generic.Dictionary<string, object> Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection, System.Collections.Generic.Dictionary<string, object> OutputArraysCollection)
		{
			// Fixed codes and numbers for the logic below; option and status codes are compared
			// with ordinal string equality, so a stored option of "2" or " 02" matches none of the
			// branches that test "02".
			double High_NumberKey_ = AsHelper.ToDouble( 999999999999L );
			int One_WholeNumberKey_ = AsHelper.ToInt( 1 );
			double One_NumberKey_ = AsHelper.ToDouble( 1 );
			double Zero_NumberKey_ = AsHelper.ToDouble( 0 );
			int Zero_WholeNumberKey_ = AsHelper.ToInt( 0 );
			int NegOne_WholeNumberKey_ = AsHelper.ToInt( -1 );
			double NegOne_NumberKey_ = AsHelper.ToDouble( -1d );
			string CheckedKey = System.Convert.ToString( "CHECKED" );
			string UnCheckedKey = System.Convert.ToString( "UNCHECKED" );
			bool TrueKey = AsHelper.ToBool( true );
			bool FalseKey = AsHelper.ToBool( false );
			string ManuallyScaleULKey = System.Convert.ToString( "01" );
			string IndexedToScaleULKey = System.Convert.ToString( "00" );
			int DontBumpProductionKey = AsHelper.ToInt( 1 );
			int DoBumpProductionKey = AsHelper.ToInt( 0 );
			string NAKey = System.Convert.ToString( "NA" );
			double PiKey = AsHelper.ToDouble( 3.141592 );
			int TwoKey = AsHelper.ToInt( 2 );
			// Passed as the last argument to Function_ULIllustrationUpdateULLayers: "01" on a
			// segment's first layer update, "02" on the follow-up update (option "02"'s
			// exempt-layer share, or the second pass of a reduction).
			string NoFurtherExchangeKey = System.Convert.ToString( "01" );
			string CouldPerformFurtherExchangeKey = System.Convert.ToString( "02" );
			string LifeBeginingKey = System.Convert.ToString( "01" );
			string OtherExchangeKey = System.Convert.ToString( "02" );
			string PolicyExchangeExchangedInKey = System.Convert.ToString( "01" );
			string PolicyExchangeExchangedInRPBKey = System.Convert.ToString( "03" );
			string PolicyTermTypeKey = System.Convert.ToString( "01" );
			string MonthsPerYearKey = System.Convert.ToString( "12" );
			string Policy10Key = System.Convert.ToString( "T10" );
			string Policy10RPBKey = System.Convert.ToString( "T10RPB" );
			string Policy15Key = System.Convert.ToString( "T15" );
			string Policy20Key = System.Convert.ToString( "T20" );
			string Policy30Key = System.Convert.ToString( "T30" );
			string ExchangeOptionOneKey = System.Convert.ToString( "01" );
			string ExchangeOptionTwoKey = System.Convert.ToString( "02" );
			string ExchangeOptionThreeKey = System.Convert.ToString( "03" );
			string DeathBenefitOptionKey = System.Convert.ToString( "01" );
			string NAPolicyExchangeKey = System.Convert.ToString( "03" );
			string AvailablePUAKey = System.Convert.ToString( "02" );
			string NoPremiumOutlayType = System.Convert.ToString( "04" );
			string RPBType = System.Convert.ToString( "37" );
			string AvailablePUAType = System.Convert.ToString( "01" );
			string ULType = System.Convert.ToString( "35" );
			string GP = System.Convert.ToString( "20" );
			string TrenrPIBType = System.Convert.ToString( "07" );
			string NormalPayType = System.Convert.ToString( "00" );
			string PayType = System.Convert.ToString( "01" );
			string AddPremiumsKey = System.Convert.ToString( "02" );
			string NormalGP59PayType = System.Convert.ToString( "01" );
			string PremPayPrepaidGP59Type = System.Convert.ToString( "02" );
			string NPREntry = System.Convert.ToString( "00" );
			string TrenrLevel009Class = System.Convert.ToString( "11" );
			string WoCVALevel009Class = System.Convert.ToString( "10" );
			string ConversionTransactionType = System.Convert.ToString( "79" );
			string Q7702AQualified = System.Convert.ToString( "01" );
			string Q7702ANonMec = System.Convert.ToString( "04" );
			string No7702AMET = System.Convert.ToString( "71" );
			string SCE = System.Convert.ToString( "34" );
			// Only segments whose status equals "01" or "04" take part in the layer sums and the
			// indexing; any other status is skipped and adds nothing to the new face total.
			string SegmentStatusCode01Key = System.Convert.ToString( "01" );
			string SegmentStatusCode02Key = System.Convert.ToString( "02" );
			string SegmentStatusCode03Key = System.Convert.ToString( "03" );
			string SegmentStatusCode04Key = System.Convert.ToString( "04" );
			string onIlliCloseKey = System.Convert.ToString( "01" );
			string AttainedAgeKey = System.Convert.ToString( "02" );
			string Seg = System.Convert.ToString( "34" );
			string EntityCoverageSegmentType = System.Convert.ToString( "300" );
			string EntityCoverageExemptLayerType = System.Convert.ToString( "341" );
			string EntityCoverageIndexedLayerType = System.Convert.ToString( "301" );
			string EntityRightToAddKey = System.Convert.ToString( "340" );
			string EntityTermIndexedLayerKey = System.Convert.ToString( "701" );
			string EntityTermSuffixKey = System.Convert.ToString( "700" );
			string LayerEffectiveTransactionKey = System.Convert.ToString( "3401" );
			string LayerIncreaseTransactionKey = System.Convert.ToString( "3402" );
			string LayerDecreaseTransactionKey = System.Convert.ToString( "3403" );
			string ULAPKey = System.Convert.ToString( "131" );
			string ULLAPKey = System.Convert.ToString( "137" );
			string PROSFCorridorKey = System.Convert.ToString( "520" );
			string PROSFOptionAGuarateedCorridorKey = System.Convert.ToString( "530" );
			string TermSuffixKey = System.Convert.ToString( "700" );
			string TermIndexedLayerKey = System.Convert.ToString( "701" );
			string ToELMIHoriKey = System.Convert.ToString( "01" );
			string ToELMIElectKey = System.Convert.ToString( "02" );
			string StandardKey = System.Convert.ToString( "01" );
			string ELMISuffixTypeKey = System.Convert.ToString( "02" );
			string ELMIOtherSuffixTypeKey = System.Convert.ToString( "03" );
			string TermAsContractElementKey = System.Convert.ToString( "01" );
			string TermAsImpliedInKernelKey = System.Convert.ToString( "02" );
			string OptionLevelKey = System.Convert.ToString( "01" );
			// Option "02" takes its percentage straight from the DeathBenefitIndexedPctArrayKey
			// input array, and a positive value is split into two layer updates per segment.
			string DividendOptionKey = System.Convert.ToString( "02" );
			// Option "03" builds its percentage from this year's fund deposit plus the prior
			// year's suck-in amount, divided by the current face.
			string DivFundOptionKey = System.Convert.ToString( "03" );
			// Option "04" gets its final percentage from UncappedFaceAmountULKey once the segment
			// totals are known.
			string OptionAIndexedKey = System.Convert.ToString( "04" );
			string OptionALevelNetAmtAtRiskKey = System.Convert.ToString( "05" );
			string No7702Key = System.Convert.ToString( "01" );
			string Q7702Key = System.Convert.ToString( "02" );
			string Q7702CVATKey = System.Convert.ToString( "03" );
			string Q7702GPTKey = System.Convert.ToString( "04" );
			string ULRider = System.Convert.ToString( "22" );
			string Level_009_SegmentClassKey = System.Convert.ToString( "34" );
			string Level_02F_SegmentClassKey = System.Convert.ToString( "75" );
			string Level_02B_SegmentClassKey = System.Convert.ToString( "76" );
			string Level_02D_SegmentClassKey = System.Convert.ToString( "77" );
			string ULE_SegmentClassKey = System.Convert.ToString( "78" );
			string AVExpenseLoadClass = System.Convert.ToString( "08" );
			string UWGrossSegmentDataKey = System.Convert.ToString( "80" );
			string MorbidityTableType = System.Convert.ToString( "01" );
			string MortalityTableType = System.Convert.ToString( "02" );
			int ZeroWholeKey = AsHelper.ToInt( 3 );
			int _1Key = AsHelper.ToInt( 1 );
			int _2Key = AsHelper.ToInt( 2 );
			// CALCULATION SCALAR VARIABLE INITIALIZATIONS
            double FaceAmountULKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
            int IllustrationYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            // The nested collections are cast directly, so a value of any other type throws
            // InvalidCastException here.
            Dictionary<string, object> SegmentsDataCollectionKey = (Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            Dictionary<string, object> InputArraysCollectionKey = (Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            Dictionary<string, object> ULProductCalculationRulesMapKey = (Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
            int IllustrationMonthKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            // Input arrays are read at IllustrationMonthKey - 1, so month 1 reads index 0; the
            // lagged output arrays further down are indexed by IllustrationYearKey instead.
            int YearDiffKey = IllustrationMonthKey - 1;
            // ARRAY INITIALIZATIONS
            List<string> DeathBenefitOptionArrayKey = new List<string>(AsHelper.ToInt(0));
            DeathBenefitOptionArrayKey.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
            // INPUT ARRAYS
            DeathBenefitOptionArrayKey = (List<string>)AsHelper.ItemAtIndex(InputArraysCollectionKey, "DeathBenefitOptionArrayKey");
            // The current option code drives every branch below.
            string DeathBenefitOptionKeyCurrent = System.Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionArrayKey, YearDiffKey));
            // NCPIKey and PolicyNCPIKey are saved before the NCPI call so both entries can be put
            // back afterwards; of that call's results, only the NCPIKey it leaves behind is kept,
            // as PolicyNCPIKeyReset.
            double NCPIKeyCurrent = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NCPIKey"));
            double PolicyNCPIKeyCurrent = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyNCPIKey"));
            // The returned dictionary replaces the local reference, so every later read and write
            // goes to whatever dictionary the NCPI function hands back.
            ScenarioDataCollection = Function_ULIllustrationCalcPolicyNCPI.Execute(illusCtx, YearDiffKey, ScenarioDataCollection);
            double PolicyNCPIKeyReset = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NCPIKey"));
            // Restoring both keys means later steps see them unchanged by the NCPI call; any other
            // key that call wrote stays as written.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NCPIKey", NCPIKeyCurrent);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyNCPIKey", PolicyNCPIKeyCurrent);
            double PrelimACB2KeyCurrent = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACB2Key"));
            // PrelimACB3Key is PrelimACB2Key less the recalculated NCPI, e.g. 12000 - 2000 =
            // 10000; it is stored for later steps and, floored at 0, adds to the uncapped face
            // below.
            double PrelimACB3Key = PrelimACB2KeyCurrent - PolicyNCPIKeyReset;
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACB3Key", PrelimACB3Key);
            // Options other than "02", "03" and "04" start from 0, which the cap below can still
            // turn negative: option "01" with face 100000 and ULELMIKey 90000 gives 90000 / 100000
            // - 1 = -0.1.
            double DeathBenefitIndexedPctKey = Zero_NumberKey_;
            if (DeathBenefitOptionKeyCurrent == DividendOptionKey) {
                List<double?> DeathBenefitIndexedPctArrayKey = new List<double?>(AsHelper.ToInt(0));
                DeathBenefitIndexedPctArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                DeathBenefitIndexedPctArrayKey = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollectionKey, "DeathBenefitIndexedPctArrayKey");
                DeathBenefitIndexedPctKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(DeathBenefitIndexedPctArrayKey, YearDiffKey));
            }
            if (DeathBenefitOptionKeyCurrent == DivFundOptionKey) {
                double YearlyFundValueDepositKeyCurrent = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyFundValueDepositKey"));
                double YearlySuckInKeyLagged = Zero_NumberKey_;
                // In the first illustration year the lagged suck-in stays 0; from year 2 on it
                // reads index IllustrationYearKey - 2, so year 2 reads index 0.
                if (IllustrationYearKey > One_WholeNumberKey_) {
                    List<double?> YearlySuckInArrayKey = new List<double?>(AsHelper.ToInt(0));
                    YearlySuckInArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    YearlySuckInArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlySuckInArrayKey");
                    YearlySuckInKeyLagged = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlySuckInArrayKey, IllustrationYearKey - 2));
                }
                // E.g. deposit 3000 plus lagged suck-in 2000 over face 100000 gives 0.05; with
                // double division a face of 0 yields an infinite or NaN percentage rather than an
                // exception.
                DeathBenefitIndexedPctKey = (YearlyFundValueDepositKeyCurrent + YearlySuckInKeyLagged) / FaceAmountULKey;
            }
            if (DeathBenefitOptionKeyCurrent == OptionAIndexedKey) {
                double OptionACorridorNetAmtAtRiskKeyLagged = Zero_NumberKey_;
                if (IllustrationYearKey > One_WholeNumberKey_) {
                    List<double?> YearlyPrelimACB3ArrayKey = new List<double?>(AsHelper.ToInt(0));
                    YearlyPrelimACB3ArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    YearlyPrelimACB3ArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPrelimACB3ArrayKey");
                    OptionACorridorNetAmtAtRiskKeyLagged = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyPrelimACB3ArrayKey, IllustrationYearKey - 2));
                }
                DeathBenefitIndexedPctKey = (PrelimACB3Key - OptionACorridorNetAmtAtRiskKeyLagged) / FaceAmountULKey;
            }
            // ULELMIKey caps the indexed face: EnhancementFactorFromMap times the issue total
            // face, e.g. 1.5 × 100000 = 150000.
            double EnhancementFactorKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMapKey, "EnhancementFactorFromMap"));
            double IssueTotalFaceAmountULKeyCurrent = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollectionKey, "IssueTotalFaceAmountULKey"));
            double ULELMIKey = EnhancementFactorKey * IssueTotalFaceAmountULKeyCurrent;
            double ExemptLayersFaceAmountKey = Zero_NumberKey_;
            double IndexedLayersFaceAmountKey = Zero_NumberKey_;
            List<string> BaseSegmentsGUIDArrayKey = new List<string>(AsHelper.ToInt(0));
            BaseSegmentsGUIDArrayKey.AddRange(Enumerable.Repeat(System.Convert.ToString(""), AsHelper.ToInt(0)));
            BaseSegmentsGUIDArrayKey = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollectionKey, "BaseSegmentsGUIDArrayKey");
            // The GUID list fixes the order and length of both segment loops; nLoopCnt is taken
            // once here and reused by the second loop.
            long nLoopCnt = BaseSegmentsGUIDArrayKey.Count;
            for (int iSegmentLoopIdx = 0; iSegmentLoopIdx < nLoopCnt; iSegmentLoopIdx++) {
                int nIdx = iSegmentLoopIdx;
                string SegmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex(BaseSegmentsGUIDArrayKey, nIdx));
                // Per-segment values sit in SegmentsDataCollectionKey under a prefix joined to the
                // segment GUID, e.g. "SegmentStatusCode_" followed by the GUID.
                string SegmentStatusCodeSegmentGUID = "SegmentStatusCode_" + SegmentGUID;
                string SegmentStatusCodeKey = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollectionKey, SegmentStatusCodeSegmentGUID));
                if (SegmentStatusCodeKey == SegmentStatusCode01Key || SegmentStatusCodeKey == SegmentStatusCode04Key) {
                    string IndexedLayersFaceAmountArraySegmentGUID = "IndexedLayersFaceAmountArray_" + SegmentGUID;
                    List<double?> IndexedLayersFaceAmountArrayKey = new List<double?>(AsHelper.ToInt(0));
                    IndexedLayersFaceAmountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    IndexedLayersFaceAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollectionKey, IndexedLayersFaceAmountArraySegmentGUID);
                    // Sum over double? skips null entries, so an empty or all-null array adds 0; a
                    // null list makes Sum throw ArgumentNullException.
                    double IndexedLayersFaceAmountArraySumKey = (double)System.Linq.Enumerable.Sum(IndexedLayersFaceAmountArrayKey);
                    IndexedLayersFaceAmountKey = IndexedLayersFaceAmountKey + IndexedLayersFaceAmountArraySumKey;
                    string ExemptLayersFaceAmountArraySegmentGUID = "ExemptLayersFaceAmountArray_" + SegmentGUID;
                    List<double?> ExemptLayersFaceAmountArrayKey = new List<double?>(AsHelper.ToInt(0));
                    ExemptLayersFaceAmountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                    ExemptLayersFaceAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollectionKey, ExemptLayersFaceAmountArraySegmentGUID);
                    double ExemptLayersFaceAmountArraySumKey = (double)System.Linq.Enumerable.Sum(ExemptLayersFaceAmountArrayKey);
                    ExemptLayersFaceAmountKey = ExemptLayersFaceAmountKey + ExemptLayersFaceAmountArraySumKey;
                }
            }
            // Uncapped face is issue total face plus the active segments' exempt layers plus
            // PrelimACB3Key floored at 0, e.g. 100000 + 20000 + max(0, 10000) = 130000.
            double UncappedFaceAmountULKeyCalc = IssueTotalFaceAmountULKeyCurrent + ExemptLayersFaceAmountKey + AsHelper.MaxOf(0d, PrelimACB3Key);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "UncappedFaceAmountULKey", UncappedFaceAmountULKeyCalc);
            if (DeathBenefitOptionKeyCurrent == OptionAIndexedKey) {
                // E.g. ULELMIKey 150000, uncapped 130000 and face 120000 give 130000 / 120000 - 1
                // ≈ 0.0833; if ULELMIKey were 110000 the result would be about -0.0833, a
                // reduction.
                DeathBenefitIndexedPctKey = (AsHelper.MinOf(ULELMIKey, UncappedFaceAmountULKeyCalc) / FaceAmountULKey) - 1d;
            }
            if (DeathBenefitOptionKeyCurrent != OptionAIndexedKey) {
                // Caps the face implied by the starting percentage at ULELMIKey, e.g. face 100000,
                // percentage 0.6 and ULELMIKey 150000 give min(150000, 160000) / 100000 - 1 = 0.5.
                DeathBenefitIndexedPctKey = (AsHelper.MinOf(ULELMIKey, FaceAmountULKey * (1d + DeathBenefitIndexedPctKey)) / FaceAmountULKey) - 1d;
            }
            // Stored before the zero test, so the percentage, PrelimACB3Key and
            // UncappedFaceAmountULKey are written even when no layer changes.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "DeathBenefitIndexedPctKey", DeathBenefitIndexedPctKey);
            // Exact floating-point comparison; at exactly 0, the face amount, segment amounts and
            // blended rates are left as they were.
            if (!(DeathBenefitIndexedPctKey == Zero_NumberKey_)) {
                double FaceAmountULNewKey = Zero_NumberKey_;
                double SegmentNewFaceAmountKey = 0d;
                for (int iSegmentLoopIdx = 0; iSegmentLoopIdx < nLoopCnt; iSegmentLoopIdx++) {
                    int nIdx = iSegmentLoopIdx;
                    string SegmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex(BaseSegmentsGUIDArrayKey, nIdx));
                    string SegmentStatusCodeSegmentGUID = "SegmentStatusCode_" + SegmentGUID;
                    string SegmentStatusCodeKey = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollectionKey, SegmentStatusCodeSegmentGUID));
                    if (SegmentStatusCodeKey == SegmentStatusCode01Key || SegmentStatusCodeKey == SegmentStatusCode04Key) {
                        string IssueFaceAmountSegmentGUID = "IssueFaceAmount_" + SegmentGUID;
                        // Each segment's own issue face, indexed layers and exempt layers are
                        // indexed separately, each rounded to cents.
                        double IssueFaceAmountKeyCurrent = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollectionKey, IssueFaceAmountSegmentGUID));
                        string IndexedLayersFaceAmountArraySegmentGUID = "IndexedLayersFaceAmountArray_" + SegmentGUID;
                        List<double?> IndexedLayersFaceAmountArrayKey = new List<double?>(AsHelper.ToInt(0));
                        IndexedLayersFaceAmountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                        IndexedLayersFaceAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollectionKey, IndexedLayersFaceAmountArraySegmentGUID);
                        // These sums are read before this segment's UpdateULLayers calls, so the
                        // new segment face is built from the layers as they stood plus the amounts
                        // applied here.
                        double IndexedLayersFaceAmountArraySumKey = (double)System.Linq.Enumerable.Sum(IndexedLayersFaceAmountArrayKey);
                        string ExemptLayersFaceAmountArraySegmentGUID = "ExemptLayersFaceAmountArray_" + SegmentGUID;
                        List<double?> ExemptLayersFaceAmountArrayKey = new List<double?>(AsHelper.ToInt(0));
                        ExemptLayersFaceAmountArrayKey.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
                        ExemptLayersFaceAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollectionKey, ExemptLayersFaceAmountArraySegmentGUID);
                        double ExemptLayersFaceAmountArraySumKey = (double)System.Linq.Enumerable.Sum(ExemptLayersFaceAmountArrayKey);
                        // For a positive percentage, options other than "02", "03" and "04" apply
                        // nothing, so their new segment face equals the current total.
                        if (DeathBenefitIndexedPctKey > Zero_NumberKey_) {
                            double IndexedApplyByMode = Zero_NumberKey_;
                            double IndexedApplyNewULInForce = Zero_NumberKey_;
                            if (DeathBenefitOptionKeyCurrent == DividendOptionKey) {
                                // Option "02" first indexes issue face plus indexed layers only,
                                // e.g. (100000 + 10000) × 1.05 = 115500, an increase of 5500.
                                double BeforeExchangePIBKey = AsHelper.ToDouble(AsHelper.Round((IssueFaceAmountKeyCurrent + IndexedLayersFaceAmountArraySumKey) * (1d + DeathBenefitIndexedPctKey), 2));
                                IndexedApplyByMode = BeforeExchangePIBKey - IssueFaceAmountKeyCurrent - IndexedLayersFaceAmountArraySumKey;
                                double IndexedTemp1 = Zero_NumberKey_;
                                // The increase is the third argument with a zero fourth argument
                                // and code "01".
                                ScenarioDataCollection = Function_ULIllustrationUpdateULLayers.Execute(illusCtx, ScenarioDataCollection, IndexedApplyByMode, Zero_NumberKey_, SegmentGUID, NoFurtherExchangeKey, ref IndexedTemp1);
                                double AfterExchangePIBKey = AsHelper.ToDouble(AsHelper.Round((IssueFaceAmountKeyCurrent + IndexedLayersFaceAmountArraySumKey + ExemptLayersFaceAmountArraySumKey) * (1d + DeathBenefitIndexedPctKey), 2));
                                // The exempt layers' share is the whole-segment indexed amount
                                // less everything already applied, e.g. 130000 × 1.05 = 136500,
                                // minus 130000, minus 5500 = 1000.
                                IndexedApplyNewULInForce = AfterExchangePIBKey - (IssueFaceAmountKeyCurrent + IndexedLayersFaceAmountArraySumKey + ExemptLayersFaceAmountArraySumKey) - IndexedApplyByMode;
                                double IndexedTemp2 = Zero_NumberKey_;
                                // The exempt share goes in as a separate update with code "02".
                                ScenarioDataCollection = Function_ULIllustrationUpdateULLayers.Execute(illusCtx, ScenarioDataCollection, IndexedApplyNewULInForce, Zero_NumberKey_, SegmentGUID, CouldPerformFurtherExchangeKey, ref IndexedTemp2);
                            }
                            if (DeathBenefitOptionKeyCurrent == OptionAIndexedKey || DeathBenefitOptionKeyCurrent == DivFundOptionKey) {
                                // Options "03" and "04" index the whole segment in one step, e.g.
                                // (100000 + 10000 + 20000) × 1.05 = 136500, an increase of 6500.
                                double AfterExchangePIBKey = AsHelper.ToDouble(AsHelper.Round((IssueFaceAmountKeyCurrent + IndexedLayersFaceAmountArraySumKey + ExemptLayersFaceAmountArraySumKey) * (1d + DeathBenefitIndexedPctKey), 2));
                                IndexedApplyByMode = AfterExchangePIBKey - (IssueFaceAmountKeyCurrent + IndexedLayersFaceAmountArraySumKey + ExemptLayersFaceAmountArraySumKey);
                                double IndexedTemp1 = Zero_NumberKey_;
                                ScenarioDataCollection = Function_ULIllustrationUpdateULLayers.Execute(illusCtx, ScenarioDataCollection, IndexedApplyByMode, Zero_NumberKey_, SegmentGUID, NoFurtherExchangeKey, ref IndexedTemp1);
                                // No second increase here, so the segment total below counts only
                                // IndexedApplyByMode.
                                IndexedApplyNewULInForce = Zero_NumberKey_;
                            }
                            // New segment face is the prior amounts plus both increases, e.g.
                            // 130000 + 5500 + 1000 = 136500 in the option "02" example.
                            SegmentNewFaceAmountKey = IssueFaceAmountKeyCurrent + IndexedLayersFaceAmountArraySumKey + IndexedApplyByMode + ExemptLayersFaceAmountArraySumKey + IndexedApplyNewULInForce;
                        }
                        if (DeathBenefitIndexedPctKey < Zero_NumberKey_) {
                            // A negative percentage reduces the whole segment, e.g. 130000 × 0.9 =
                            // 117000, giving a reduction of 13000 computed on the next line.
                            double AfterExchangePIBKey = AsHelper.ToDouble(AsHelper.Round((IssueFaceAmountKeyCurrent + IndexedLayersFaceAmountArraySumKey + ExemptLayersFaceAmountArraySumKey) * (1d + DeathBenefitIndexedPctKey), 2));
                            double IndexedApplyByMode = IssueFaceAmountKeyCurrent + IndexedLayersFaceAmountArraySumKey + ExemptLayersFaceAmountArraySumKey - AfterExchangePIBKey;
                            double ResultReducablePremiumKey = Zero_NumberKey_;
                            // The reduction is the fourth argument with a zero increase;
                            // ResultReducablePremiumKey receives a remaining amount through ref.
                            ScenarioDataCollection = Function_ULIllustrationUpdateULLayers.Execute(illusCtx, ScenarioDataCollection, Zero_NumberKey_, IndexedApplyByMode, SegmentGUID, NoFurtherExchangeKey, ref ResultReducablePremiumKey);
                            // A positive remainder goes through a second pass with code "02"; the
                            // same variable is passed by ref, so that call may replace its value.
                            if (ResultReducablePremiumKey > Zero_NumberKey_) {
                                ScenarioDataCollection = Function_ULIllustrationUpdateULLayers.Execute(illusCtx, ScenarioDataCollection, Zero_NumberKey_, ResultReducablePremiumKey, SegmentGUID, CouldPerformFurtherExchangeKey, ref ResultReducablePremiumKey);
                            }
                            // Equals the rounded AfterExchangePIBKey, e.g. 130000 - 13000 =
                            // 117000.
                            SegmentNewFaceAmountKey = IssueFaceAmountKeyCurrent + IndexedLayersFaceAmountArraySumKey + ExemptLayersFaceAmountArraySumKey - IndexedApplyByMode;
                        }
                        string SegmentAmountSegmentGUID = "SegmentAmount_" + SegmentGUID;
                        // Each active segment's new face is written back under "SegmentAmount_"
                        // plus its GUID.
                        AsHelper.CollectionSetValue(SegmentsDataCollectionKey, SegmentAmountSegmentGUID, SegmentNewFaceAmountKey);
                        // The new total counts only active segments, so a segment of any other
                        // status is left out of FaceAmountULKey after this step.
                        FaceAmountULNewKey = FaceAmountULNewKey + SegmentNewFaceAmountKey;
                    }
                }
                // Change is measured against the face at entry, e.g. 136500 - 120000 = 16500.
                double FaceAmountULIndexedChangeKeyValue = FaceAmountULNewKey - FaceAmountULKey;
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULIndexedChangeKey", FaceAmountULIndexedChangeKeyValue);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULKey", FaceAmountULNewKey);
                // Runs only after FaceAmountULKey and FaceAmountULIndexedChangeKey are stored; its
                // returned dictionary becomes the one handed back.
                ScenarioDataCollection = Function_ULIllustrationUpdateNPRBlendedRates.Execute(illusCtx, ScenarioDataCollection);
            }
            // Returns the dictionary last handed back by the called functions, carrying every key
            // written during this step.
            return ScenarioDataCollection;
		}
		
	}
}
