/*
 * Solves premiums for each candidate base segment and gathers the results into summary and
 * per-year arrays, which it stores in the premium collection. For each entry in the base-segment
 * list that is not "NA", it writes that segment's rules, a COI trigger array and policy fee arrays
 * into the segment and premium collections. It then calls Function_CIIIllustrationCalcTotalPremium
 * and reads back the total and ROPC premium arrays that call produced. The segment and premium
 * collections are shared and overwritten on each pass, so after the loop they still hold the last
 * non-"NA" segment's values next to the new QC arrays. A value of -1 marks a slot with no premium:
 * a skipped segment, a zero ROPC trigger or a premium over a limit.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Exceptions;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
	public static class Function_CIIIllustrationSolvePremium
	{
		/// <summary>
		/// The helper is resolved once from the Ninject kernel when the class is first used, and
		/// every call to Execute shares it.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		//auto generated function: CIIIllustrationSolvePremium
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> PremiumsDataCollection)
		{
			// Frequency codes are compared with the PremiumFrequencyKey value; any other code
			// leaves the QC1 to QC3 per-year arrays at their -1 fill.
			string varPayModeAnnual = Convert.ToString("01");
			string varPayModeMonthly = Convert.ToString("12");
			// This factor turns the short-term policy fee into the monthly fee; a fee of 100 gives
			// 9.
			double varTriggerTotalMonthlyPolicyFees = AsHelper.ToDouble((object)0.09);
			// These premium limits are checked against a segment's first-year total only when its
			// TDB or OWB trigger equals varBaseInstOffsetShortName, which is 1.
			double varTDBPremiumLimit = AsHelper.ToDouble((object)50000);
			double varOWBPremiumLimit = AsHelper.ToDouble((object)50000);
			int varBaseInstOffsetShortName = AsHelper.ToInt((object)1);
			double varNoOffset = AsHelper.ToDouble((object)0d);
			// Index 0 has two uses: it picks the first element of each premium array returned by
			// the total-premium call, and it selects the segment that fills the QC1 arrays.
			int varSegIndex = AsHelper.ToInt((object)0);
			// The sentinel -1 is written wherever a segment has no premium to report.
			double varROPCTrigger = AsHelper.ToDouble((object)(-1d));
			string stringNA = Convert.ToString("NA");
			string varFrequencyKey = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey"));
			int varYearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));

			List<string> sArrROPCBaseSegmentQCArray = new List<string>();
			List<int?> sArrROPCTriggerQCArray = new List<int?>();

			// The loop count comes from the base-segment list alone; the trigger list is read at
			// the same positions.
			sArrROPCBaseSegmentQCArray = (List<string>)AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseSegmentQCArrayKey");
			sArrROPCTriggerQCArray = (List<int?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPCTriggerQCArrayKey");

			int varmaxSegmentSize = sArrROPCBaseSegmentQCArray.Count;
			int TDBTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "TDBTriggerKey"));
			int OWBTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "OWBTriggerKey"));

			List<string> arrValidationMessageReportIDSegments = new List<string>();

			// Warnings are appended to the list taken from the collection and stored back under
			// the same key at the end.
			arrValidationMessageReportIDSegments = (List<string>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ValidationMessageReportIDArrayKey");

			// These arrays hold one slot per base segment, filled with 0 here and then set on
			// every pass: to -1 for "NA" entries, or to the values read for that segment.
			List<double?> arrQCMonthlyTotalPremium = new List<double?>(AsHelper.ToInt(varmaxSegmentSize));
			arrQCMonthlyTotalPremium.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(varmaxSegmentSize)));

			List<double?> arrQCYearlyTotalPremium = new List<double?>(AsHelper.ToInt(varmaxSegmentSize));
			arrQCYearlyTotalPremium.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(varmaxSegmentSize)));

			List<double?> arrQCMonthlyROPCPremium = new List<double?>(AsHelper.ToInt(varmaxSegmentSize));
			arrQCMonthlyROPCPremium.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(varmaxSegmentSize)));

			List<double?> arrQCYearlyROPCPremium = new List<double?>(AsHelper.ToInt(varmaxSegmentSize));
			arrQCYearlyROPCPremium.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(varmaxSegmentSize)));

			// These per-year arrays belong to the first three segments and are prefilled with -1
			// at YearsToIllustrate length. Each is replaced only when segment 0, 1 or 2 is
			// processed under annual or monthly frequency, and it then takes the length of the
			// copied premium array.
			List<double?> arrQC1TotalPremium = new List<double?>(AsHelper.ToInt(varYearsToIllustrate));
			arrQC1TotalPremium.AddRange(Enumerable.Repeat(new double?(varROPCTrigger), AsHelper.ToInt(varYearsToIllustrate)));

			List<double?> arrQC2TotalPremium = new List<double?>(AsHelper.ToInt(varYearsToIllustrate));
			arrQC2TotalPremium.AddRange(Enumerable.Repeat(new double?(varROPCTrigger), AsHelper.ToInt(varYearsToIllustrate)));

			List<double?> arrQC3TotalPremium = new List<double?>(AsHelper.ToInt(varYearsToIllustrate));
			arrQC3TotalPremium.AddRange(Enumerable.Repeat(new double?(varROPCTrigger), AsHelper.ToInt(varYearsToIllustrate)));

			List<double?> arrQC1ROPCPremium = new List<double?>(AsHelper.ToInt(varYearsToIllustrate));
			arrQC1ROPCPremium.AddRange(Enumerable.Repeat(new double?(varROPCTrigger), AsHelper.ToInt(varYearsToIllustrate)));

			List<double?> arrQC2ROPCPremium = new List<double?>(AsHelper.ToInt(varYearsToIllustrate));
			arrQC2ROPCPremium.AddRange(Enumerable.Repeat(new double?(varROPCTrigger), AsHelper.ToInt(varYearsToIllustrate)));

			List<double?> arrQC3ROPCPremium = new List<double?>(AsHelper.ToInt(varYearsToIllustrate));
			arrQC3ROPCPremium.AddRange(Enumerable.Repeat(new double?(varROPCTrigger), AsHelper.ToInt(varYearsToIllustrate)));


			int idx = AsHelper.ToInt(0);

			while (idx < varmaxSegmentSize)
			{
				int varCOUNT = idx;
				string varBaseSegmentQC = Convert.ToString(AsHelper.ItemAtIndex(sArrROPCBaseSegmentQCArray, varCOUNT));
				int varROPCTriggerQC = AsHelper.ToInt(AsHelper.ItemAtIndex(sArrROPCTriggerQCArray, varCOUNT));
				// An "NA" entry gets -1 in all four summary slots and skips the premium
				// calculation.
				if (varBaseSegmentQC == stringNA)
				{
					arrQCMonthlyTotalPremium[varCOUNT] = varROPCTrigger;
					arrQCYearlyTotalPremium[varCOUNT] = varROPCTrigger;
					arrQCMonthlyROPCPremium[varCOUNT] = varROPCTrigger;
					arrQCYearlyROPCPremium[varCOUNT] = varROPCTrigger;

				}
				if (varBaseSegmentQC != stringNA)
				{
					// The segment's ROPC trigger is written into both collections before the rules
					// lookup and the total-premium call, so those calls receive this segment's
					// value.
					AsHelper.CollectionSetValue(SegmentsDataCollection, "ROPCTriggerKey", varROPCTriggerQC);
					AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPCTriggerKey", varROPCTriggerQC);


					Dictionary<string, object> returnValue_Function_CIIIllustrationGetSegmentsRules = Function_CIIIllustrationGetSegmentsRules.Execute(illusCtx,
						varBaseSegmentQC);

					var varBaseCOIType = Convert.ToString(AsHelper.ItemAtIndex(returnValue_Function_CIIIllustrationGetSegmentsRules, "COITypeFromMap"));
					var varBaseCOIDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(returnValue_Function_CIIIllustrationGetSegmentsRules, "COIDurationFromMap"));
					var varSegType = Convert.ToString(AsHelper.ItemAtIndex(returnValue_Function_CIIIllustrationGetSegmentsRules, "BaseTypeFromMap"));
					var varBaseSegmentMaturityAge = AsHelper.ToInt(AsHelper.ItemAtIndex(returnValue_Function_CIIIllustrationGetSegmentsRules, "BASE_CII_MATURITY_AGEFromMap"));
					var varSegRateDescription = Convert.ToString(AsHelper.ItemAtIndex(returnValue_Function_CIIIllustrationGetSegmentsRules, "RateDescriptionFromMap"));

					// These writes put this segment's rules into the shared segment collection,
					// replacing the previous pass's values, before the COI trigger array and total
					// premium are computed.
					AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseSegmentShortNameKey", varBaseSegmentQC);
					AsHelper.CollectionSetValue(SegmentsDataCollection, "BASE_CII_MATURITY_AGEKey", varBaseSegmentMaturityAge);
					AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseCOITypeKey", varBaseCOIType);
					AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseCOIDurationKey", varBaseCOIDuration);
					AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseTypeKey", varSegType);
					AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseRateDescriptionKey", varSegRateDescription);

					// Issue age is read from the segment collection rather than from the rules
					// lookup.
					var insAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffIssueAgeKey"));

					// The limit is the smaller of the years left to maturity and the COI duration;
					// maturity age 75, issue age 40 and duration 20 give min(35, 20) = 20.
					var temp1 = varBaseSegmentMaturityAge - insAge;
					var lowestlimit = AsHelper.MinOf(temp1, varBaseCOIDuration);

					List<int?> cs_COI = new List<int?>(AsHelper.ToInt(varYearsToIllustrate));
					cs_COI.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(varYearsToIllustrate)));


					// This call fills cs_COI in place through ref, using the years to illustrate
					// and that limit; the returned int is not read.
					int checkVar2 = Function_CIIIllustrationGetCOITriggerArray.Execute(illusCtx, varYearsToIllustrate, lowestlimit, ref cs_COI);
					AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseCOITriggerArrayKey", cs_COI);


					var varShortTermPolicyFees = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "PolicyFeeKey"));
					List<double?> arrPolicyFee = new List<double?>(AsHelper.ToInt(varYearsToIllustrate));
					arrPolicyFee.AddRange(Enumerable.Repeat(new double?(varNoOffset), AsHelper.ToInt(varYearsToIllustrate)));

					List<double?> arrMonthlyPolicyFee = new List<double?>(AsHelper.ToInt(varYearsToIllustrate));
					arrMonthlyPolicyFee.AddRange(Enumerable.Repeat(new double?(varNoOffset), AsHelper.ToInt(varYearsToIllustrate)));


					// Each year's fee is the fee times that year's COI trigger entry; a fee of 100
					// with cs_COI [1, 1, 0] gives [100, 100, 0] and a monthly array of [9, 9, 0].
					var monthlyPolicyFees = varShortTermPolicyFees * varTriggerTotalMonthlyPolicyFees;

					// The fee array is resized from YearsToIllustrate to the length GetMinLength
					// reports for cs_COI, and the loop runs over that resized count.
					AsHelper.Resize(ref arrPolicyFee, AsHelper.GetMinLength(cs_COI));
					int arrPolicyFee_idx = 0;
					while (arrPolicyFee_idx < arrPolicyFee.Count)
					{
						arrPolicyFee[arrPolicyFee_idx] = (double?)(varShortTermPolicyFees * cs_COI[arrPolicyFee_idx]);
						arrPolicyFee_idx++;
					}

					AsHelper.Resize(ref arrMonthlyPolicyFee, AsHelper.GetMinLength(cs_COI));
					int arrMonthlyPolicyFee_idx = 0;
					while (arrMonthlyPolicyFee_idx < arrMonthlyPolicyFee.Count)
					{
						arrMonthlyPolicyFee[arrMonthlyPolicyFee_idx] = (double?)(monthlyPolicyFees * cs_COI[arrMonthlyPolicyFee_idx]);
						arrMonthlyPolicyFee_idx++;
					}

					// The fee arrays are stored before the total-premium call, so the collection
					// that call receives holds this segment's fees.
					AsHelper.CollectionSetValue(PremiumsDataCollection, "PolicyFeeArrayKey", arrPolicyFee);
					AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPolicyFeeArrayKey", arrMonthlyPolicyFee);
					AsHelper.CollectionSetValue(PremiumsDataCollection, "PolicyFeeKey", varShortTermPolicyFees);


					// The returned collection replaces PremiumsDataCollection, so later reads, the
					// final stores and the return all use that dictionary.
					PremiumsDataCollection = Function_CIIIllustrationCalcTotalPremium.Execute(illusCtx,
						IllustrationInputDataCollection, SegmentsDataCollection, RolesDataCollection, PremiumsDataCollection);

					List<double?> arrTotalPremium = new List<double?>();
					arrTotalPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");

					List<double?> arrMonthlyTotalPremium = new List<double?>();
					arrMonthlyTotalPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey");

					List<double?> arrROPCPremium = new List<double?>();
					arrROPCPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPCPremiumArrayKey");

					List<double?> arrMonthlyROPCPremium = new List<double?>();
					arrMonthlyROPCPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyROPCPremiumArrayKey");

					// Only the first element (varSegIndex 0) of each returned array feeds the
					// summary slots.
					double varMyMonthlyTotalPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(arrMonthlyTotalPremium, varSegIndex));
					double varMyYearlyTotalPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(arrTotalPremium, varSegIndex));
					// varMyYearlyROPCPremium is read from the monthly ROPC array and
					// varMyMonthlyROPCPremium from the ROPC array. The assignments below store
					// them crosswise, so QCMonthlyROPC receives the monthly array's first element
					// and QCYearlyROPC receives the ROPC array's first element.
					double varMyYearlyROPCPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(arrMonthlyROPCPremium, varSegIndex));
					double varMyMonthlyROPCPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(arrROPCPremium, varSegIndex));

					// A trigger of 0 sets both ROPC summary values to -1, while the totals keep
					// their computed values.
					if (varROPCTriggerQC == varNoOffset)
					{
						varMyYearlyROPCPremium = varROPCTrigger;
						varMyMonthlyROPCPremium = varROPCTrigger;
					}

					// && binds within each parenthesized pair, so the test is (total over the TDB
					// limit and TDB trigger 1) or (total over the OWB limit and OWB trigger 1).
					// For example, a yearly total of 60000 with TDBTrigger 1 sets all four values
					// to -1 and records the warning code.
					if ((varMyYearlyTotalPremium > varTDBPremiumLimit) && (TDBTrigger == varBaseInstOffsetShortName) || ((varMyYearlyTotalPremium > varOWBPremiumLimit) && (OWBTrigger == varBaseInstOffsetShortName)))
					{
						varMyYearlyROPCPremium = varROPCTrigger;
						varMyMonthlyROPCPremium = varROPCTrigger;
						varMyMonthlyTotalPremium = varROPCTrigger;
						varMyYearlyTotalPremium = varROPCTrigger;
						string varReportMessage = Convert.ToString("W101W103");
						// The code is appended once for each segment that fails the check, so
						// several failing segments add the same code more than once.
						AsHelper.AppendTo(ref arrValidationMessageReportIDSegments, varReportMessage);

					}

					arrQCMonthlyTotalPremium[varCOUNT] = varMyMonthlyTotalPremium;
					arrQCYearlyTotalPremium[varCOUNT] = varMyYearlyTotalPremium;
					arrQCMonthlyROPCPremium[varCOUNT] = varMyYearlyROPCPremium;
					arrQCYearlyROPCPremium[varCOUNT] = varMyMonthlyROPCPremium;

					// Under annual frequency, the full annual total and ROPC arrays of segments 0,
					// 1 and 2 are copied into QC1, QC2 and QC3; later segments feed only the
					// summary slots.
					if (varFrequencyKey == varPayModeAnnual)
					{
						if (varCOUNT == varSegIndex)
						{

							// Resizing to the length GetMinLength reports for the source sets how
							// many elements the copy loop takes.
							AsHelper.Resize(ref arrQC1TotalPremium, AsHelper.GetMinLength(arrTotalPremium));
							int arrQC1TotalPremium_idx = 0;
							while (arrQC1TotalPremium_idx < arrQC1TotalPremium.Count)
							{
								arrQC1TotalPremium[arrQC1TotalPremium_idx] = (double?)arrTotalPremium[arrQC1TotalPremium_idx];
								arrQC1TotalPremium_idx++;
							}

							AsHelper.Resize(ref arrQC1ROPCPremium, AsHelper.GetMinLength(arrROPCPremium));
							int arrQC1ROPCPremium_idx = 0;
							while (arrQC1ROPCPremium_idx < arrQC1ROPCPremium.Count)
							{
								arrQC1ROPCPremium[arrQC1ROPCPremium_idx] = (double?)arrROPCPremium[arrQC1ROPCPremium_idx];
								arrQC1ROPCPremium_idx++;
							}

						}


						if (varCOUNT == 1)
						{

							AsHelper.Resize(ref arrQC2TotalPremium, AsHelper.GetMinLength(arrTotalPremium));
							int arrQC2TotalPremium_idx = 0;
							while (arrQC2TotalPremium_idx < arrQC2TotalPremium.Count)
							{
								arrQC2TotalPremium[arrQC2TotalPremium_idx] = (double?)arrTotalPremium[arrQC2TotalPremium_idx];
								arrQC2TotalPremium_idx++;
							}

							AsHelper.Resize(ref arrQC2ROPCPremium, AsHelper.GetMinLength(arrROPCPremium));
							int arrQC2ROPCPremium_idx = 0;
							while (arrQC2ROPCPremium_idx < arrQC2ROPCPremium.Count)
							{
								arrQC2ROPCPremium[arrQC2ROPCPremium_idx] = (double?)arrROPCPremium[arrQC2ROPCPremium_idx];
								arrQC2ROPCPremium_idx++;
							}

						}


						if (varCOUNT == 2)
						{

							AsHelper.Resize(ref arrQC3TotalPremium, AsHelper.GetMinLength(arrTotalPremium));
							int arrQC3TotalPremium_idx = 0;
							while (arrQC3TotalPremium_idx < arrQC3TotalPremium.Count)
							{
								arrQC3TotalPremium[arrQC3TotalPremium_idx] = (double?)arrTotalPremium[arrQC3TotalPremium_idx];
								arrQC3TotalPremium_idx++;
							}

							AsHelper.Resize(ref arrQC3ROPCPremium, AsHelper.GetMinLength(arrROPCPremium));
							int arrQC3ROPCPremium_idx = 0;
							while (arrQC3ROPCPremium_idx < arrQC3ROPCPremium.Count)
							{
								arrQC3ROPCPremium[arrQC3ROPCPremium_idx] = (double?)arrROPCPremium[arrQC3ROPCPremium_idx];
								arrQC3ROPCPremium_idx++;
							}

						}

					}


					// Monthly frequency copies the monthly total and monthly ROPC arrays instead,
					// into the same QC1 to QC3 slots.
					if (varFrequencyKey == varPayModeMonthly)
					{
						if (varCOUNT == varSegIndex)
						{

							AsHelper.Resize(ref arrQC1TotalPremium, AsHelper.GetMinLength(arrMonthlyTotalPremium));
							int arrQC1TotalPremium_idx = 0;
							while (arrQC1TotalPremium_idx < arrQC1TotalPremium.Count)
							{
								arrQC1TotalPremium[arrQC1TotalPremium_idx] = (double?)arrMonthlyTotalPremium[arrQC1TotalPremium_idx];
								arrQC1TotalPremium_idx++;
							}

							AsHelper.Resize(ref arrQC1ROPCPremium, AsHelper.GetMinLength(arrMonthlyROPCPremium));
							int arrQC1ROPCPremium_idx = 0;
							while (arrQC1ROPCPremium_idx < arrQC1ROPCPremium.Count)
							{
								arrQC1ROPCPremium[arrQC1ROPCPremium_idx] = (double?)arrMonthlyROPCPremium[arrQC1ROPCPremium_idx];
								arrQC1ROPCPremium_idx++;
							}

						}


						if (varCOUNT == 1)
						{

							AsHelper.Resize(ref arrQC2TotalPremium, AsHelper.GetMinLength(arrMonthlyTotalPremium));
							int arrQC2TotalPremium_idx = 0;
							while (arrQC2TotalPremium_idx < arrQC2TotalPremium.Count)
							{
								arrQC2TotalPremium[arrQC2TotalPremium_idx] = (double?)arrMonthlyTotalPremium[arrQC2TotalPremium_idx];
								arrQC2TotalPremium_idx++;
							}

							AsHelper.Resize(ref arrQC2ROPCPremium, AsHelper.GetMinLength(arrMonthlyROPCPremium));
							int arrQC2ROPCPremium_idx = 0;
							while (arrQC2ROPCPremium_idx < arrQC2ROPCPremium.Count)
							{
								arrQC2ROPCPremium[arrQC2ROPCPremium_idx] = (double?)arrMonthlyROPCPremium[arrQC2ROPCPremium_idx];
								arrQC2ROPCPremium_idx++;
							}

						}


						if (varCOUNT == 2)
						{

							AsHelper.Resize(ref arrQC3TotalPremium, AsHelper.GetMinLength(arrMonthlyTotalPremium));
							int arrQC3TotalPremium_idx = 0;
							while (arrQC3TotalPremium_idx < arrQC3TotalPremium.Count)
							{
								arrQC3TotalPremium[arrQC3TotalPremium_idx] = (double?)arrMonthlyTotalPremium[arrQC3TotalPremium_idx];
								arrQC3TotalPremium_idx++;
							}

							AsHelper.Resize(ref arrQC3ROPCPremium, AsHelper.GetMinLength(arrMonthlyROPCPremium));
							int arrQC3ROPCPremium_idx = 0;
							while (arrQC3ROPCPremium_idx < arrQC3ROPCPremium.Count)
							{
								arrQC3ROPCPremium[arrQC3ROPCPremium_idx] = (double?)arrMonthlyROPCPremium[arrQC3ROPCPremium_idx];
								arrQC3ROPCPremium_idx++;
							}

						}

					}


				}
				idx++;
			}

			// All results are stored into the collection returned by the last total-premium call,
			// or into the caller's collection if every entry was "NA".
			AsHelper.CollectionSetValue(PremiumsDataCollection, "QCMonthlyTotalPremiumArrayKey", arrQCMonthlyTotalPremium);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "QCYearlyTotalPremiumArrayKey", arrQCYearlyTotalPremium);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "QCMonthlyROPCPremiumArrayKey", arrQCMonthlyROPCPremium);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "QCYearlyROPCPremiumArrayKey", arrQCYearlyROPCPremium);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "QC1_TotalPremiumArrayKey", arrQC1TotalPremium);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "QC1_ROPCPremiumArrayKey", arrQC1ROPCPremium);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "QC2_TotalPremiumArrayKey", arrQC2TotalPremium);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "QC2_ROPCPremiumArrayKey", arrQC2ROPCPremium);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "QC3_TotalPremiumArrayKey", arrQC3TotalPremium);
			AsHelper.CollectionSetValue(PremiumsDataCollection, "QC3_ROPCPremiumArrayKey", arrQC3ROPCPremium);
			// Any "W101W103" entries added in the loop are written back here with the list read at
			// the start.
			AsHelper.CollectionSetValue(PremiumsDataCollection, "ValidationMessageReportIDArrayKey", arrValidationMessageReportIDSegments);


			return PremiumsDataCollection;

		}

	}
}
