/*
 * Prepares per-year mortality, survival, discount and COI-based arrays for one insured, then has
 * Function_ULIllustrationCalcNPRRateArray fill NPRRateArray with net premium reserve rates. The
 * COI, duration and active-trigger inputs are cloned, then padded out to 116 minus issue age
 * entries. Mortality rates are built from the illustration year onward, scaled by MortalityFactor,
 * turned into survival rates, and then shifted so that index 0 is the first policy year. The
 * results come back only through the ref NPRRateArray; the returned string is the fixed "NA"
 * value.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static class Function_ULIllustrationGetNPRRateArray
	{
	
		private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>((Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel());
		
		public static string Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, int IllustrationYear, int YearsToIllustrate, int IssueAge, int MaximumPaidUpAgeForNPR, double MortalityFactor, System.Collections.Generic.Dictionary<string, object> NPRCalculationRulesMap, System.Collections.Generic.Dictionary<string, object> ProductCalculationRulesMap, System.Collections.Generic.Dictionary<string, object> MortalityTableCollection, System.Collections.Generic.List<System.Nullable<int>> YearDurationYearlyArray, System.Collections.Generic.List<System.Nullable<int>> ActiveTriggerArray, System.Collections.Generic.List<System.Nullable<double>> COIRateArray, ref System.Collections.Generic.List<System.Nullable<double>> NPRRateArray)
		{
			
			string strnullvalue = System.Convert.ToString("NA");
			string strreturnstatus = "";
			string strcurrentmortalitydescription = System.Convert.ToString(AsHelper.ItemAtIndex(NPRCalculationRulesMap, "MortalityTableDescriptionFromMap"));
			// This is the projection horizon in policy years. Example: issue age 40 gives 76
			// years, up to age 116.
			int maxageminusissueage = 116 - IssueAge;
			double curr_interestrate = AsHelper.ToDouble(AsHelper.ItemAtIndex(NPRCalculationRulesMap, "InterestRateFromMap"));
			
			// Deep clone arrays before modifying to ensure original remains unchanged
			System.Collections.Generic.List<System.Nullable<double>> tempCOIRateArray = AsHelper.DeepClone(COIRateArray);
			
			//Append when durations are missing.
			int coiratearraycnt = COIRateArray.Count;
			
			System.Collections.Generic.List<System.Nullable<int>> yeardurationsforsolvingmortality = AsHelper.DeepClone(YearDurationYearlyArray);
			int yeardurationsforsolvingmortalitycnt = yeardurationsforsolvingmortality.Count;
			
			// Deep clone arrays before modifying to ensure original remains unchanged
			System.Collections.Generic.List<System.Nullable<int>> activetriggerarray = AsHelper.DeepClone(ActiveTriggerArray);
			
			int activetriggerarraycnt = activetriggerarray.Count;
			
			// When the Exists result for value 0 converts to 1, padded trigger entries start at 0
			// instead of 1.
			int activetriggerbasedon = AsHelper.ToInt(AsHelper.Exists(ActiveTriggerArray, 0));
			int statustolookfor = 1;
			if (activetriggerbasedon == 1) { statustolookfor = 0; }
			// This is enough iterations to pad the shortest of the three arrays up to
			// maxageminusissueage entries. Arrays already that long or longer receive nothing.
			int maxreq = AsHelper.MaxOf(0, maxageminusissueage - AsHelper.MinOf(coiratearraycnt, AsHelper.MinOf(yeardurationsforsolvingmortalitycnt, activetriggerarraycnt)));
			for (int intCtr = 0 ; intCtr < maxreq ; intCtr++) {
				int intdurctr = intCtr;
				int intcurrentplusendyear = intdurctr + 1;
				// Each array is padded only while its original count plus the step stays within
				// the horizon. Example: with 76 years and 30 COI rates, 46 zeros are appended.
				if (!((AsHelper.ToInt(coiratearraycnt) + AsHelper.ToInt(intcurrentplusendyear)) > AsHelper.ToInt(maxageminusissueage))) {
					tempCOIRateArray.Add(AsHelper.ToDouble(0));
				}
				if (!((AsHelper.ToInt(yeardurationsforsolvingmortalitycnt) + AsHelper.ToInt(intcurrentplusendyear)) > AsHelper.ToInt(maxageminusissueage))) {
					// Padded durations continue from YearsToIllustrate, not from the array's own
					// last value. Example: YearsToIllustrate 30 appends 31, 32, 33 and so on.
					yeardurationsforsolvingmortality.Add(AsHelper.ToInt(YearsToIllustrate) + AsHelper.ToInt(intcurrentplusendyear));
				}
				if (!((AsHelper.ToInt(activetriggerarraycnt) + AsHelper.ToInt(intcurrentplusendyear)) > AsHelper.ToInt(maxageminusissueage))) {
					// Once the attained age reaches MaximumPaidUpAgeForNPR, the status switches to
					// 0 and stays 0 for every later padded entry. Example: issue age 40, 30
					// existing triggers and a paid-up age of 100 give zeros from the 30th appended
					// entry on.
					if (!((AsHelper.ToInt(IssueAge) + AsHelper.ToInt(activetriggerarraycnt) + AsHelper.ToInt(intcurrentplusendyear)) < AsHelper.ToInt(MaximumPaidUpAgeForNPR))) {
						statustolookfor = 0;
					}
					activetriggerarray.Add(statustolookfor);
				}
			}
			
			// COI for years already elapsed is zeroed. The padded array must hold at least
			// IllustrationYear entries.
			for (int IntCounter = 0 ; IntCounter < IllustrationYear ; IntCounter++) {
				int IntForCounter = IntCounter;
				tempCOIRateArray[IntForCounter] = AsHelper.ToDouble(0);
			}
			int annuitynumberofyears = AsHelper.ToInt(AsHelper.ToInt(maxageminusissueage) - AsHelper.ToInt(IllustrationYear));
			
			System.Collections.Generic.List<System.Nullable<double>> qxarray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(annuitynumberofyears)); qxarray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(AsHelper.ToDouble(0), AsHelper.ToInt(annuitynumberofyears)));
			// Rates are produced only for the years remaining after IllustrationYear.
			strreturnstatus = Function_ULIllustrationCalcMortalityRateArray.Execute(illusCtx,strcurrentmortalitydescription, annuitynumberofyears, IssueAge, MortalityTableCollection, ref qxarray);
			if (AsHelper.ToDouble(MortalityFactor) > AsHelper.ToDouble(1)) {
				System.Collections.Generic.List<System.Nullable<double>> temparray = AsHelper.DeepClone(qxarray);
				AsHelper.Resize<System.Nullable<double>>(ref qxarray, AsHelper.GetMinLength(qxarray, temparray));
				for (int IntCounter1 = 0 ; IntCounter1 < (qxarray.Count) ; IntCounter1++) {
					int intorigctr = IntCounter1;
					// Scaled rates are capped at 999.99 but never drop below the unscaled rate.
					// Example: factor 1.5 turns 0.01 into 0.015, but an original rate of 1000
					// stays 1000 because the max with the copy restores it.
					qxarray[intorigctr] = AsHelper.ToDouble(AsHelper.MaxOf(AsHelper.MinOf(AsHelper.ToDouble(999.99), AsHelper.ToDouble(MortalityFactor) * AsHelper.ToDouble(qxarray[intorigctr])), AsHelper.ToDouble(temparray[intorigctr])));
				}
			}
			// A factor below 1 scales down with the same cap, and a factor of exactly 1 leaves the
			// rates unchanged.
			if (AsHelper.ToDouble(MortalityFactor) < AsHelper.ToDouble(1)) {
				AsHelper.Resize<System.Nullable<double>>(ref qxarray, AsHelper.GetMinLength(qxarray));
				for (int IntCounter2 = 0 ; IntCounter2 < (qxarray.Count) ; IntCounter2++) {
					int intorigctr1 = IntCounter2;
					qxarray[intorigctr1] = AsHelper.ToDouble(AsHelper.MinOf(AsHelper.ToDouble(999.99), AsHelper.ToDouble(MortalityFactor) * AsHelper.ToDouble(qxarray[intorigctr1])));
				}
			}
			
			int annuitysurvivalnumberofyears = annuitynumberofyears;
			
			System.Collections.Generic.List<System.Nullable<double>> pxarray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(annuitysurvivalnumberofyears)); pxarray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(AsHelper.ToDouble(0), AsHelper.ToInt(annuitysurvivalnumberofyears)));
			strreturnstatus = Function_ULIllustrationCalcSurvivalRateArray.Execute(illusCtx,annuitysurvivalnumberofyears, qxarray, ref pxarray);
			
			//Reset qxarray and pxarray index
			for (int IntCounter3 = 0 ; IntCounter3 < IllustrationYear ; IntCounter3++) {
				int IntForCounter1 = IntCounter3;
				// Each pass puts a leading entry in front of both arrays, qx 0 and px 1, so after
				// IllustrationYear passes their indices line up with policy years from issue, like
				// the COI and trigger arrays.
				qxarray = AsHelper.DeepClone(qxarray);
				AsHelper.InsertItemAt(qxarray, 0, AsHelper.ToDouble(0));
				pxarray = AsHelper.DeepClone(pxarray);
				AsHelper.InsertItemAt(pxarray, 0, AsHelper.ToDouble(1));
			}
			
			int cnt_qx = qxarray.Count;
			int cnt_tsirateparray = tempCOIRateArray.Count;
			for (int IntCounter = 0 ; IntCounter < cnt_qx ; IntCounter++) {
				int IntForCounter = IntCounter;
				if (!((AsHelper.ToInt(IntForCounter) > AsHelper.ToInt(0)))) {
					continue;
				}
				double curr_qx = AsHelper.ToDouble(AsHelper.ItemAtIndex(qxarray, AsHelper.ToInt(IntForCounter) - AsHelper.ToInt(1)));
				// COI is removed for any year that follows a year whose mortality rate reached the
				// 999.99 cap. Index 0 is skipped because it has no prior year.
				if ((AsHelper.ToDouble(curr_qx) >= AsHelper.ToDouble(999.99) && AsHelper.ToInt(IntForCounter) < AsHelper.ToInt(cnt_tsirateparray))) {
					tempCOIRateArray[IntForCounter] = AsHelper.ToDouble(0);
				}
			}
			
			System.Collections.Generic.List<System.Nullable<double>> currentinterestdiscountfactorarray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0)); currentinterestdiscountfactorarray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(AsHelper.ToDouble(0), AsHelper.ToInt(0)));
			AsHelper.Resize<System.Nullable<double>>(ref currentinterestdiscountfactorarray, AsHelper.GetMinLength(yeardurationsforsolvingmortality)); for (int IntCounter4 = 0 ; IntCounter4 < (currentinterestdiscountfactorarray.Count) ; IntCounter4++) {
				int currdurctr = IntCounter4;
				// Each discount factor is 1/(1+i)^(duration − IllustrationYear). Example: i =
				// 0.04, duration 5 and IllustrationYear 2 give 1/1.04³ ≈ 0.889.
				currentinterestdiscountfactorarray[currdurctr] = AsHelper.ToDouble(1 / AsHelper.Pow(AsHelper.ToDouble(1) + AsHelper.ToDouble(curr_interestrate), AsHelper.ToInt(yeardurationsforsolvingmortality[currdurctr]) - AsHelper.ToInt(IllustrationYear)));
			}
			
			System.Collections.Generic.List<System.Nullable<double>> lifecontingentarray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0)); lifecontingentarray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(AsHelper.ToDouble(0), AsHelper.ToInt(0)));
			AsHelper.Resize<System.Nullable<double>>(ref lifecontingentarray, AsHelper.GetMinLength(pxarray, qxarray, currentinterestdiscountfactorarray, activetriggerarray)); for (int IntCounter5 = 0 ; IntCounter5 < (lifecontingentarray.Count) ; IntCounter5++) {
				int intlcctr = IntCounter5;
				// Each element is px·qx·v·trigger, over the shortest of the four arrays, so a
				// trigger of 0 removes that year from the sum.
				lifecontingentarray[intlcctr] = AsHelper.ToDouble(AsHelper.ToDouble(pxarray[intlcctr]) * AsHelper.ToDouble(qxarray[intlcctr]) * AsHelper.ToDouble(currentinterestdiscountfactorarray[intlcctr]) * AsHelper.ToDouble(activetriggerarray[intlcctr]));
			}
			
			System.Collections.Generic.List<System.Nullable<double>> currentNPRRateArrayForSolve = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0)); currentNPRRateArrayForSolve.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(AsHelper.ToDouble(0), AsHelper.ToInt(0)));
			AsHelper.Resize<System.Nullable<double>>(ref currentNPRRateArrayForSolve, AsHelper.GetMinLength(tempCOIRateArray, pxarray, currentinterestdiscountfactorarray)); for (int IntCounter6 = 0 ; IntCounter6 < (currentNPRRateArrayForSolve.Count) ; IntCounter6++) {
				int intnprctr = IntCounter6;
				// Each element is COI·px·v, with years zeroed earlier contributing nothing.
				currentNPRRateArrayForSolve[intnprctr] = AsHelper.ToDouble(AsHelper.ToDouble(tempCOIRateArray[intnprctr]) * AsHelper.ToDouble(pxarray[intnprctr]) * AsHelper.ToDouble(currentinterestdiscountfactorarray[intnprctr]));
			}
			int intilustratedduration = AsHelper.ToInt(AsHelper.ItemAtIndex(NPRCalculationRulesMap, "InterpolationDurationFromMap"));
			// The interpolation duration is shortened so that issue age plus duration never
			// exceeds 100. Example: issue age 85 with a mapped duration of 20 becomes 15.
			if (AsHelper.ToInt(IssueAge) > (AsHelper.ToInt(100) - AsHelper.ToInt(intilustratedduration))) {
				intilustratedduration = AsHelper.ToInt(AsHelper.ToInt(100) - AsHelper.ToInt(IssueAge));
			}
			// Initialize NPRRateArray with proper size defaulted to 0
			NPRRateArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(maxageminusissueage)); NPRRateArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(AsHelper.ToDouble(0), AsHelper.ToInt(maxageminusissueage)));
			//Rate Table Preparation - End
			strreturnstatus = Function_ULIllustrationCalcNPRRateArray.Execute(illusCtx,IllustrationYear, intilustratedduration, maxageminusissueage, NPRCalculationRulesMap, qxarray, pxarray, currentinterestdiscountfactorarray, lifecontingentarray, currentNPRRateArrayForSolve, ref NPRRateArray);
			// Only the fixed "NA" text is returned; the computed rates reach the caller through
			// NPRRateArray, which was replaced with a new zero-filled list of horizon length
			// before the call above.
			return strnullvalue;
		}
	}
}
