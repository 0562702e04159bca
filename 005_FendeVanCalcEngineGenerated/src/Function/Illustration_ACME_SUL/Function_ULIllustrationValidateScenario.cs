/*
 * Runs end-of-run checks on an illustration's results. It reads totals, year arrays and segment
 * data by string key from the two dictionaries and writes derived flags and year markers back into
 * the output dictionary. Each check that holds passes a message code to
 * Function_ULIllustrationTriggerValidation.Execute and replaces the output dictionary with what
 * that call returns, so every later read, write and the final return go to the latest dictionary.
 * The checks run in a fixed order: withdrawal and loan year markers, an asset-commission flag,
 * deposit and segment messages, per-segment first-year cost limits, and two deposit-range
 * warnings.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.CalcEngine.Generated.Function;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;



    public static class Function_ULIllustrationValidateScenario {
    
      /// <summary>
      /// Resolved once from the Ninject kernel when the class is first used, and shared by every
      /// call. The kernel must already have an IAsHelper binding by then, or the type fails to
      /// initialize.
      /// </summary>
      private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
      
      /// <summary>
      /// Needs every key read below to be present and stored with the type it is cast to. A direct
      /// cast such as (List&lt;double?&gt;) throws InvalidCastException on any other type. Returns
      /// the last dictionary handed back by a validation call, or the input dictionary if no
      /// message fired.
      /// </summary>
      public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> OutputArraysCollection) {
        
    		
    		double ONE = 1d;
    		double ZERO = 0d;
    		double ZERO_d = 0d;
    		int ZERO_i = 0;
    		bool FLAG_TRUE = true;
    		bool FLAG_FALSE = false;
    		// This stored flag later decides only whether message N130 is raised.
    		bool FLAG_FALSE_ARRAY_COMBINE_FIRSTLASTYEAR_WD = AsHelper.ToBool((object)AsHelper.ItemAtIndex(OutputArraysCollection, "LapseFlagKey"));
    		int lastIllustratedYear = AsHelper.ToInt((object)AsHelper.ItemAtIndex(OutputArraysCollection, "LastIllustratedYearKey"));
    		double firstEffMaxDeposit = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(OutputArraysCollection, "FirstEffMaxDepositKey"));
    		// The three deposit figures are rounded to 2 decimals before any comparison, so the
    		// checks below compare cent-level amounts. The 1.05 threshold derived later is not
    		// rounded.
    		firstEffMaxDeposit = AsHelper.Round(firstEffMaxDeposit, 2);
    		double firstEffMinDeposit = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(OutputArraysCollection, "FirstEffMinDepositKey"));
    		firstEffMinDeposit = AsHelper.Round(firstEffMinDeposit, 2);
    		double firstYearPlannedDeposit = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(OutputArraysCollection, "FirstYearPlannedDepositKey"));
    		firstYearPlannedDeposit = AsHelper.Round(firstYearPlannedDeposit, 2);
    		// Each FACET_ list here is built empty and then left alone, while the list that is
    		// used is the one fetched from the dictionary on the next line. The one exception is
    		// the combined withdrawal-and-loan list, which is resized and filled further down.
    		List<double?> FACET_MonthlyServiceAccountArray_70 = new List<double?>(AsHelper.ToInt(ZERO_i));
    		FACET_MonthlyServiceAccountArray_70.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    		// Casting the stored object gives the caller's own list instance, so nothing is
    		// copied. Writes to these lists would show up in the caller's data, although this
    		// method only reads them.
    		List<double?> MonthlyServiceAccountArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyServiceAccountArrayKey");
    		List<double?> FACET_YearlyServiceAccountArray_70 = new List<double?>(AsHelper.ToInt(ZERO_i));
    		FACET_YearlyServiceAccountArray_70.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    		List<double?> YearlyServiceAccountArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountArrayKey");
    		List<double?> FACET_YearlyRequestedPreTaxWithdrawalsArray_36 = new List<double?>(AsHelper.ToInt(ZERO_i));
    		FACET_YearlyRequestedPreTaxWithdrawalsArray_36.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    		List<double?> YearlyRequestedPreTaxWithdrawalsArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxWithdrawalsArrayKey");
    		List<double?> FACET_YearlyRequestedPreTaxLoansArray_36 = new List<double?>(AsHelper.ToInt(ZERO_i));
    		FACET_YearlyRequestedPreTaxLoansArray_36.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    		List<double?> YearlyRequestedPreTaxLoansArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxLoansArrayKey");
    		List<double?> FACET_YearlyPreTaxWithdrawalsArray_36 = new List<double?>(AsHelper.ToInt(ZERO_i));
    		FACET_YearlyPreTaxWithdrawalsArray_36.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    		List<double?> YearlyPreTaxWithdrawalsArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTaxWithdrawalsArrayKey");
    		List<double?> FACET_YearlyLoansArray_36 = new List<double?>(AsHelper.ToInt(ZERO_i));
    		FACET_YearlyLoansArray_36.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    		List<double?> YearlyLoansArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyLoansArrayKey");
    		List<double?> FACET_AssetCommissionArray_70 = new List<double?>(AsHelper.ToInt(ZERO_i));
    		FACET_AssetCommissionArray_70.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    		List<double?> AssetCommissionArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "AssetCommissionArrayKey");
    		List<string> FACET_CovOptionsSegmentsGUIDArray_26 = new List<string>(AsHelper.ToInt(ZERO_i));
    		FACET_CovOptionsSegmentsGUIDArray_26.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(ZERO_i)));
    		List<string> CovOptionsSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "CovOptionsSegmentsGUIDArrayKey");
    		// Enumerable.Sum over double? skips null entries and returns 0 for an empty list,
    		// never null, so .Value does not throw here. Requested totals are summed so that they
    		// can be compared with the illustrated totals for message N127.
    		double AccessWdTotal = (double)YearlyRequestedPreTaxWithdrawalsArray.Sum().Value;
    		double WaiverAmountTotal = (double)YearlyPreTaxWithdrawalsArray.Sum().Value;
    		double AccessLoanTotal = (double)YearlyRequestedPreTaxLoansArray.Sum().Value;
    		double LoanAmountTotal = (double)YearlyLoansArray.Sum().Value;
    		double ContributionTransferInTotal = (double)MonthlyServiceAccountArray.Sum().Value;
    		double WithdrawalsPartialTotal = (double)YearlyServiceAccountArray.Sum().Value;
    		// Adds the monthly and yearly service-account totals. Any positive result raises N124.
    		double SumOfContributionAndTransfers = ContributionTransferInTotal + WithdrawalsPartialTotal;
    		bool flagWDLoanIllustrated = FLAG_FALSE;
    		int FirstYearPrimaryWDLoanIllustration = ZERO_i;
    		int LastYearPrimaryWDLoanIllustration = ZERO_i;
    		// The per-year scan runs only when illustrated withdrawals plus loans are positive.
    		// Otherwise the flag stays false and both year markers stay 0, and those values are
    		// still written out.
    		if (WaiverAmountTotal + LoanAmountTotal > ZERO) {
    			flagWDLoanIllustrated = FLAG_TRUE;
    			// Reuses the requested-withdrawal placeholder as scratch space. It is resized to
    			// the length GetMinLength reports for the two source lists, so the loop below
    			// reads only positions that exist in both.
    			AsHelper.Resize<double?>(ref FACET_YearlyRequestedPreTaxWithdrawalsArray_36, AsHelper.GetMinLength(new System.Collections.IList[] { YearlyPreTaxWithdrawalsArray, YearlyLoansArray }));
    			for (int inner = 0; inner < FACET_YearlyRequestedPreTaxWithdrawalsArray_36.Count; inner++) {
    				// Each year's combined amount is that year's withdrawal plus that year's loan.
    				// A null entry in either list throws at .Value.
    				FACET_YearlyRequestedPreTaxWithdrawalsArray_36[inner] = (double)YearlyPreTaxWithdrawalsArray[inner].Value + (double)YearlyLoansArray[inner].Value;
    			}
    			// Both year markers are 1-based, and 0 means no year was found. For example,
    			// combined amounts [0, 500, 0, 300] with lastIllustratedYear 4 give first year 2
    			// and last year 4.
    			for (int indxCalcTemp = 0; indxCalcTemp < lastIllustratedYear; indxCalcTemp++) {
    				int index = indxCalcTemp;
    				double singleArrayItem = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FACET_YearlyRequestedPreTaxWithdrawalsArray_36, index));
    				if (singleArrayItem > ZERO) {
    					LastYearPrimaryWDLoanIllustration = index + 1;
    					// Works as a "not yet set" test only because markers are 1-based: a hit at
    					// index 0 stores 1, never 0.
    					if (FirstYearPrimaryWDLoanIllustration == ZERO_i) {
    						FirstYearPrimaryWDLoanIllustration = index + 1;
    					}
    				}
    			}
    		}
    		// These three keys are written whether or not the scan ran.
    		AsHelper.CollectionSetValue(OutputArraysCollection, "FlagWDLoanIllustratedKey", flagWDLoanIllustrated);
    		AsHelper.CollectionSetValue(OutputArraysCollection, "WDLoanFirstYearPrimaryKey", FirstYearPrimaryWDLoanIllustration);
    		AsHelper.CollectionSetValue(OutputArraysCollection, "WDLoanLastYearPrimaryKey", LastYearPrimaryWDLoanIllustration);
    		bool flagWDIllustratedFirst20Years = FLAG_FALSE;
    		// Tests the first year of withdrawals and loans combined, not of withdrawals alone.
    		// The flag is set when the illustrated withdrawal total is positive and that first
    		// year is 20 or earlier.
    		if (WaiverAmountTotal > ZERO && !(FirstYearPrimaryWDLoanIllustration > 20)) {
    			flagWDIllustratedFirst20Years = FLAG_TRUE;
    		}
    		AsHelper.CollectionSetValue(OutputArraysCollection, "FlagWDIllustratedFirst20YearsKey", flagWDIllustratedFirst20Years);
    		bool FlagAssetCommissionFirst20Years = FLAG_FALSE;
    		// Scans at most the first 20 illustrated years. For example, lastIllustratedYear 35
    		// scans indexes 0 to 19, and lastIllustratedYear 8 scans indexes 0 to 7.
    		int limitTwo = AsHelper.MinOf(lastIllustratedYear, 20);
    		for (int indxCalcTemp = 0; indxCalcTemp < limitTwo; indxCalcTemp++) {
    			int index = indxCalcTemp;
    			double singleArrayItem = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)AssetCommissionArray, index));
    			// The threshold is 1, not 0. A commission of 0.50 does not set the flag, but 1.00
    			// in any scanned year sets it and ends the loop.
    			if (singleArrayItem >= ONE) {
    				FlagAssetCommissionFirst20Years = FLAG_TRUE;
    				break;
    			}
    		}
    		AsHelper.CollectionSetValue(OutputArraysCollection, "FlagAssetCommissionFirst20YearsKey", FlagAssetCommissionFirst20Years);
    		// The two segment-adjustment flags come from the segment dictionary, not the output
    		// dictionary. Each one raises its own message code on its own.
    		bool AdbSegmentAmountAdjusted = AsHelper.ToBool((object)AsHelper.ItemAtIndex(SegmentsDataCollection, "ADBSegmentAmountAdjustedKey"));
    		if (AdbSegmentAmountAdjusted == FLAG_TRUE) {
    			string singleMessage = "N32";
    			// The returned dictionary replaces the local reference. Later reads, the later
    			// writes such as FlagPartialN132Key, and the return value all use whichever
    			// dictionary came back last.
    			OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, singleMessage);
    		}
    		bool GibSegmentAmountAdjusted = AsHelper.ToBool((object)AsHelper.ItemAtIndex(SegmentsDataCollection, "GIBSegmentAmountAdjustedKey"));
    		if (GibSegmentAmountAdjusted == FLAG_TRUE) {
    			string singleMessage = "N33";
    			OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, singleMessage);
    		}
    		if (SumOfContributionAndTransfers > ZERO) {
    			string singleMessage = "N124";
    			OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, singleMessage);
    		}
    		// Fires when either illustrated total is smaller than its requested total. For
    		// example, requested withdrawals of 10000 against 8000 illustrated fire it even when
    		// loans match.
    		if (WaiverAmountTotal < AccessWdTotal || LoanAmountTotal < AccessLoanTotal) {
    			string singleMessage = "N127";
    			OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, singleMessage);
    		}
    		if (FLAG_FALSE_ARRAY_COMBINE_FIRSTLASTYEAR_WD == FLAG_TRUE) {
    			string singleMessage = "N130";
    			OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, singleMessage);
    		}
    		bool flagPartialN132Execute = FLAG_FALSE;
    		// Uses a strict comparison against 105% of the rounded minimum. With a minimum of
    		// 1000.00, a planned deposit of 1050.00 does not fire N132 but 1050.01 does.
    		double firstEffMinDeposit_health = 1.05 * firstEffMinDeposit;
    		if (firstYearPlannedDeposit > firstEffMinDeposit_health) {
    			flagPartialN132Execute = FLAG_TRUE;
    			string singleMessage = "N132";
    			OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, singleMessage);
    		}
    		// Written every time, so the key is false when N132 was not raised.
    		AsHelper.CollectionSetValue(OutputArraysCollection, "FlagPartialN132Key", flagPartialN132Execute);
    		bool FlagPrimary = FLAG_FALSE;
    		bool FlagSecondary = FLAG_FALSE;
    		bool FlagGrowthIndexNAV = FLAG_FALSE;
    		string primarySegmentGuid = string.Empty;
    		string secondarySegmentGuid = string.Empty;
    		string growthIndexSegmentGuid = string.Empty;
    		// Segments are scanned only when at least one year is illustrated. Otherwise all three
    		// flags stay false and the cost-limit checks below are skipped.
    		if (lastIllustratedYear > ZERO_i) {
    			int limitThree = CovOptionsSegmentsGUIDArray.Count;
    			for (int indxCalcTemp = 0; indxCalcTemp < limitThree; indxCalcTemp++) {
    				int pos = indxCalcTemp;
    				string singleArrayItem = System.Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)CovOptionsSegmentsGUIDArray, pos));
    				// The product code is stored under a key built from the segment's GUID, for
    				// example "SegmentProductCode_" followed by that GUID.
    				string stringBuilder = "SegmentProductCode_" + singleArrayItem;
    				string segmentProductCode = System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, stringBuilder));
    				// For a segment with product code "76", the position of its first owner in the
    				// client list decides the role. Position 0 marks the primary segment, position
    				// 1 the secondary, and any other result marks neither.
    				if (segmentProductCode == "76") {
    					string stringBuilder2 = "SegmentOwnersGUIDArray_" + singleArrayItem;
    					List<string> segmentOwnersGUIDArray = new List<string>(AsHelper.ToInt(ZERO_i));
    					segmentOwnersGUIDArray.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(ZERO_i)));
    					// The empty lists built just above are discarded. Both variables end up
    					// holding the lists stored in the segment dictionary.
    					segmentOwnersGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, stringBuilder2);
    					List<string> ClientsGUIDArray = new List<string>(AsHelper.ToInt(ZERO_i));
    					ClientsGUIDArray.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(ZERO_i)));
    					ClientsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey");
    					// Only the first owner is checked, so a segment with several owners is
    					// classed by the first one alone.
    					string singleArrayElement = System.Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)segmentOwnersGUIDArray, 0));
    					int SingleContext = AsHelper.ToInt(AsHelper.IndexOf((System.Collections.IList)ClientsGUIDArray, (object)singleArrayElement));
    					if (SingleContext == ZERO_i) {
    						FlagPrimary = FLAG_TRUE;
    						// When several matching segments map to the same position, the later
    						// one in the GUID list overwrites the stored GUID.
    						primarySegmentGuid = singleArrayItem;
    					}
    					if (SingleContext == 1) {
    						FlagSecondary = FLAG_TRUE;
    						secondarySegmentGuid = singleArrayItem;
    					}
    				}
    				// This is a separate if, not an else, so code "77" is tested for every segment
    				// as well. The last "77" segment found supplies the GUID.
    				if (segmentProductCode == "77") {
    					FlagGrowthIndexNAV = FLAG_TRUE;
    					growthIndexSegmentGuid = singleArrayItem;
    				}
    			}
    		}
    		// Every cost here is the first element, index 0, of its full-year array, so only the
    		// first year is tested. The base total adds the primary base, secondary base, GIB and
    		// BVPB arrays, and it is shared by both the primary and secondary checks.
    		if (FlagPrimary == FLAG_TRUE || FlagSecondary == FLAG_TRUE) {
    			List<double?> FACET_FullYearPrimaryBaseCOIArray_69 = new List<double?>(AsHelper.ToInt(ZERO_i));
    			FACET_FullYearPrimaryBaseCOIArray_69.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    			List<double?> FACET_FullYearSecondaryBaseCOIArray_80 = new List<double?>(AsHelper.ToInt(ZERO_i));
    			FACET_FullYearSecondaryBaseCOIArray_80.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    			List<double?> FACET_FullYearGIBCOIArray_32 = new List<double?>(AsHelper.ToInt(ZERO_i));
    			FACET_FullYearGIBCOIArray_32.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    			List<double?> FACET_FullYearBVPBCOIArray_43 = new List<double?>(AsHelper.ToInt(ZERO_i));
    			FACET_FullYearBVPBCOIArray_43.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    			List<double?> FullYearPrimaryBaseCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearPrimaryBaseCOIArrayKey");
    			List<double?> FullYearSecondaryBaseCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearSecondaryBaseCOIArrayKey");
    			List<double?> FullYearGIBCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearGIBCOIArrayKey");
    			List<double?> FullYearBVPBCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearBVPBCOIArrayKey");
    			double FACET_BaseCOIArray_79 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FullYearPrimaryBaseCOIArray, 0));
    			double FACET_BaseCOIArray_78 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FullYearSecondaryBaseCOIArray, 0));
    			double FACET_BaseCOIArray_77 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FullYearGIBCOIArray, 0));
    			double FACET_BaseCOIArray_76 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FullYearBVPBCOIArray, 0));
    			double FACET_BaseCOIArray_75 = FACET_BaseCOIArray_79 + FACET_BaseCOIArray_78 + FACET_BaseCOIArray_77 + FACET_BaseCOIArray_76;
    			List<double?> FACET_FullYearPolicyFeeArray_18 = new List<double?>(AsHelper.ToInt(ZERO_i));
    			FACET_FullYearPolicyFeeArray_18.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    			List<double?> YearlyFullYearPolicyFeeArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFullYearPolicyFeeArrayKey");
    			// The policy fee is also taken from year one and added to each person's total
    			// below.
    			double FACET_PolicyFeeArray_17 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)YearlyFullYearPolicyFeeArray, 0));
    			if (FlagPrimary == FLAG_TRUE) {
    				List<double?> FACET_FullYearPrimaryTermCOIArray_70 = new List<double?>(AsHelper.ToInt(ZERO_i));
    				FACET_FullYearPrimaryTermCOIArray_70.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    				List<double?> FACET_FullYearPrimaryAdditionalTermCOIArray_12 = new List<double?>(AsHelper.ToInt(ZERO_i));
    				FACET_FullYearPrimaryAdditionalTermCOIArray_12.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    				List<double?> FACET_FullYearPrimaryADBCOIArray_96 = new List<double?>(AsHelper.ToInt(ZERO_i));
    				FACET_FullYearPrimaryADBCOIArray_96.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    				List<double?> FACET_FullYearPrimaryTDWCOIArray_94 = new List<double?>(AsHelper.ToInt(ZERO_i));
    				FACET_FullYearPrimaryTDWCOIArray_94.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    				List<double?> FACET_FullYearPrimaryCTBCOIArray_89 = new List<double?>(AsHelper.ToInt(ZERO_i));
    				FACET_FullYearPrimaryCTBCOIArray_89.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    				List<double?> FullYearPrimaryTermCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearPrimaryTermCOIArrayKey");
    				List<double?> FullYearPrimaryAdditionalTermCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearPrimaryAdditionalTermCOIArrayKey");
    				List<double?> FullYearPrimaryADBCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearPrimaryADBCOIArrayKey");
    				List<double?> FullYearPrimaryTDWCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearPrimaryTDWCOIArrayKey");
    				List<double?> FullYearPrimaryCTBCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearPrimaryCTBCOIArrayKey");
    				double FACET_TermCOIArray_78 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FullYearPrimaryTermCOIArray, 0));
    				double FACET_AdditionalTermCOIArray_7 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FullYearPrimaryAdditionalTermCOIArray, 0));
    				double FACET_ADBCOIArray_23 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FullYearPrimaryADBCOIArray, 0));
    				double FACET_TDWCOIArray_36 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FullYearPrimaryTDWCOIArray, 0));
    				double FACET_CTBCOIArray_26 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FullYearPrimaryCTBCOIArray, 0));
    				// The primary total adds five rider arrays: term, additional term, ADB, TDW
    				// and CTB. For example, a base of 1200, riders of 300 and a fee of 60 give
    				// 1560, which exceeds a limit of 1500 and raises W102.
    				double FACET_COIArray_23 = FACET_TermCOIArray_78 + FACET_AdditionalTermCOIArray_7 + FACET_ADBCOIArray_23 + FACET_TDWCOIArray_36 + FACET_CTBCOIArray_26;
    				double TotalCost = FACET_BaseCOIArray_75 + FACET_COIArray_23 + FACET_PolicyFeeArray_17;
    				string stringBuilder3 = "ULSegmentCalculationRulesMap_" + primarySegmentGuid;
    				// Each segment's limit lives in its own rules map, keyed by
    				// "ULSegmentCalculationRulesMap_" plus the segment's GUID. The map must be
    				// stored as Dictionary<string, object> for the cast to succeed.
    				Dictionary<string, object> DBODefinitionMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, stringBuilder3);
    				double WaiverClientCostLimitFromMap = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(DBODefinitionMap, "WaiverClientCostLimitFromMap"));
    				// The comparison is strict, so a total exactly equal to the limit passes.
    				if (TotalCost > WaiverClientCostLimitFromMap) {
    					string singleMessage = "W102";
    					OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, singleMessage);
    				}
    			}
    			// Runs on its own after the primary check, so W102 can be raised twice when both
    			// people exceed their limits.
    			if (FlagSecondary == FLAG_TRUE) {
    				List<double?> FACET_FullYearSecondaryTermCOIArray_84 = new List<double?>(AsHelper.ToInt(ZERO_i));
    				FACET_FullYearSecondaryTermCOIArray_84.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    				List<double?> FACET_FullYearSecondaryAdditionalTermCOIArray_19 = new List<double?>(AsHelper.ToInt(ZERO_i));
    				FACET_FullYearSecondaryAdditionalTermCOIArray_19.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    				List<double?> FACET_FullYearSecondaryADBCOIArray_98 = new List<double?>(AsHelper.ToInt(ZERO_i));
    				FACET_FullYearSecondaryADBCOIArray_98.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    				List<double?> FACET_FullYearSecondaryTDWCOIArray_98 = new List<double?>(AsHelper.ToInt(ZERO_i));
    				FACET_FullYearSecondaryTDWCOIArray_98.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    				List<double?> FACET_FullYearSecondaryCTBCOIArray_93 = new List<double?>(AsHelper.ToInt(ZERO_i));
    				FACET_FullYearSecondaryCTBCOIArray_93.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    				List<double?> FullYearSecondaryTermCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearSecondaryTermCOIArrayKey");
    				List<double?> FullYearSecondaryAdditionalTermCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearSecondaryAdditionalTermCOIArrayKey");
    				List<double?> FullYearSecondaryADBCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearSecondaryADBCOIArrayKey");
    				List<double?> FullYearSecondaryTDWCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearSecondaryTDWCOIArrayKey");
    				List<double?> FullYearSecondaryCTBCOIArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearSecondaryCTBCOIArrayKey");
    				double FACET_TermCOIArray_83 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FullYearSecondaryTermCOIArray, 0));
    				double FACET_AdditionalTermCOIArray_12 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FullYearSecondaryAdditionalTermCOIArray, 0));
    				double FACET_ADBCOIArray_30 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FullYearSecondaryADBCOIArray, 0));
    				double FACET_TDWCOIArray_37 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FullYearSecondaryTDWCOIArray, 0));
    				double FACET_CTBCOIArray_25 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)FullYearSecondaryCTBCOIArray, 0));
    				double FACET_COIArray_27 = FACET_TermCOIArray_83 + FACET_AdditionalTermCOIArray_12 + FACET_ADBCOIArray_30 + FACET_TDWCOIArray_37 + FACET_CTBCOIArray_25;
    				// Uses the same shared base and policy fee as the primary check, but the
    				// secondary person's own five rider arrays.
    				double TotalCost = FACET_BaseCOIArray_75 + FACET_COIArray_27 + FACET_PolicyFeeArray_17;
    				string stringBuilder3 = "ULSegmentCalculationRulesMap_" + secondarySegmentGuid;
    				Dictionary<string, object> DBODefinitionMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, stringBuilder3);
    				double WaiverClientCostLimitFromMap = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(DBODefinitionMap, "WaiverClientCostLimitFromMap"));
    				if (TotalCost > WaiverClientCostLimitFromMap) {
    					string singleMessage = "W102";
    					OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, singleMessage);
    				}
    			}
    		}
    		// Growth-index segments are checked against first-year total policy cost taken from a
    		// single array, not a sum of charges.
    		if (FlagGrowthIndexNAV == FLAG_TRUE) {
    			List<double?> FACET_YearlyFullYearPolicyCostArray_10 = new List<double?>(AsHelper.ToInt(ZERO_i));
    			FACET_YearlyFullYearPolicyCostArray_10.AddRange(Enumerable.Repeat<double?>(ZERO_d, AsHelper.ToInt(ZERO_i)));
    			List<double?> YearlyFullYearPolicyCostArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFullYearPolicyCostArrayKey");
    			double FACET_TotalCost_16 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)YearlyFullYearPolicyCostArray, 0));
    			string stringBuilder3 = "ULSegmentCalculationRulesMap_" + growthIndexSegmentGuid;
    			Dictionary<string, object> DBODefinitionMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, stringBuilder3);
    			double WaiverClientCostLimitFromMap = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(DBODefinitionMap, "WaiverClientCostLimitFromMap"));
    			// The limit is read from the rules map of the growth-index segment, and W103 is
    			// raised when the cost strictly exceeds it.
    			if (FACET_TotalCost_16 > WaiverClientCostLimitFromMap) {
    				string singleMessage = "W103";
    				OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, singleMessage);
    			}
    		}
    		// Compares the two rounded amounts. A planned deposit even one cent below the minimum
    		// raises W117.
    		if (firstYearPlannedDeposit < firstEffMinDeposit) {
    			string singleMessage = "W117";
    			OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, singleMessage);
    		}
    		// Raised only when no year is illustrated and the maximum deposit is below the minimum
    		// deposit.
    		if (firstEffMaxDeposit < firstEffMinDeposit && lastIllustratedYear == ZERO_i) {
    			string singleMessage = "W157";
    			OutputArraysCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx, OutputArraysCollection, singleMessage);
    		}
      
        // May be a different instance from the dictionary passed in if a validation call returned
        // a new one, so callers should use this return value.
        return OutputArraysCollection;
      }
    }
}
