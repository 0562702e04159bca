/*
 * Builds the NPR rate list for each projection year by walking the indexes from last to first.
 * Going backward means the running sums of later present-value benefits and cost-of-insurance
 * amounts are ready when each earlier year is computed. Years at or after a hold position get a
 * value from survival, the present-value factor, the interest rate and those sums. Years from the
 * illustration year up to the hold position scale the hold-position rate linearly, and earlier
 * years get zero. The list is returned through the ref parameter floored at zero, and the method
 * returns NA.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static class Function_ULIllustrationCalcNPRRateArray
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used and shared by every
		/// call.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		public static string Execute(
			IllustrationContext illusCtx,
		int IllustrationYear,
int NPRInterpolationDuration,
int NPRCalculationArraysLength,
Dictionary<string, object> NPRCalculationRulesMap,
List<double?> MortalityRateArray,
List<double?> SurvivalRateArray,
List<double?> PresentValueFactorArray,
List<double?> PresentValueBenefitArray,
List<double?> PresentValueCOIArray,
ref List<double?> NPRRateArray)
		{
		//---------------------------------------
		// Begin Flow Chart Logic
		//---------------------------------------
		double TOL = 0.0;
int CONTINUECALC = 0;
int MRIndex = 0;
double DoubleOne = 0;
double DoubleZero = 0;
int IntegerZero = 0;
int MinusOne = 0;
double Negative1 = 0;
string PassedCalc = string.Empty;
string UnCheckedCalc = string.Empty;
bool BoolTrue = false;
bool BoolFalse = false;
string June = string.Empty;
string DefaultRule = string.Empty;
int IntegerOne = 0;
int IntegerZero2 = 0;
string Done = string.Empty;
double Constant1 = 0;
int Integer3 = 0;
double Interest = 0;
int HoldPosition = 0;
double PresentValueBenefit = 0;
double PresentValueCOI = 0;
double NPRRate = 0;
double PresentValueBenefitValue = 0;
double PresentValueCOIValue = 0;
int PresentValueCOICountValue = 0;
double NPRCumulativeFV = 0;
double COICumulativeHold = 0;
int l_MRIndex = 0;
double l_PresentValueFacterValue = 0;
int ReverseIndex = 0;
double l_MortRate = 0;
double l_Surv = 0;
double l_PVFactor = 0;
TOL = AsHelper.ToDouble(999999999999); //d
CONTINUECALC = AsHelper.ToInt(1); //d
DoubleOne = AsHelper.ToDouble(1); //d
DoubleZero = AsHelper.ToDouble(0); //d
IntegerZero = AsHelper.ToInt(0); //d
MinusOne = AsHelper.ToInt(-1); //d
Negative1 = AsHelper.ToDouble(-1); //d
PassedCalc = string.Format("{0}", "CHECKED"); //d
UnCheckedCalc = string.Format("{0}", "UNCHECKED"); //d
BoolTrue = AsHelper.ToBool(true); //d
BoolFalse = AsHelper.ToBool(false); //d
June = string.Format("{0}", "01"); //d
DefaultRule = string.Format("{0}", "00"); //d
IntegerOne = AsHelper.ToInt(1); //d
IntegerZero2 = AsHelper.ToInt(0); //d
Done = string.Format("{0}", "NA"); //d
Constant1 = AsHelper.ToDouble(3.141592); //d
Integer3 = AsHelper.ToInt(2); //d
Interest = AsHelper.ToDouble(AsHelper.ItemAtIndex(NPRCalculationRulesMap, "InterestRateFromMap")); //P0002
// Example: illustration year 2 and interpolation duration 3 give a hold position of 4.
HoldPosition = NPRInterpolationDuration - IntegerOne + IllustrationYear; //P0003
NPRRate = DoubleZero; //P0004
NPRRateArray = new List<double?> (AsHelper.ToInt(NPRCalculationArraysLength));
NPRRateArray.AddRange(Enumerable.Repeat<double?>(new double? (DoubleZero), AsHelper.ToInt(NPRCalculationArraysLength)));
// Enumerable.Sum over nullable doubles skips nulls and returns 0 for an empty list; these totals
// form the benefit-to-COI ratio used in the formula.
PresentValueBenefitValue = AsHelper.ToDouble(PresentValueBenefitArray.Sum()); //d
PresentValueCOIValue = AsHelper.ToDouble(PresentValueCOIArray.Sum()); //d
PresentValueCOICountValue = AsHelper.ToInt(PresentValueCOIArray.Count); //P0008
NPRCumulativeFV = DoubleZero; //P0009
COICumulativeHold = DoubleZero; //P0010
// Example with length 10, year 2 and duration 3: index 9 gets 1000, indexes 8 to 5 use the
// formula, index 4 uses it and sets NPRRate, indexes 3 and 2 get 2/3 and 1/3 of NPRRate, and
// indexes 1 and 0 get 0.
for (l_MRIndex = 0; l_MRIndex < NPRCalculationArraysLength; l_MRIndex++) //I0012
{
	MRIndex = AsHelper.ToInt(l_MRIndex); //A0028
	ReverseIndex = AsHelper.ToInt(NPRCalculationArraysLength - MRIndex - 1); //A0034
	// The last index starts at 1000, but the interpolation and zero steps further down can still
	// overwrite it when the hold position or the illustration year reaches that far.
	if (MRIndex == IntegerZero) //0031
	{
		l_PresentValueFacterValue = AsHelper.ToDouble(1000); //A0032
	}
	if (MRIndex > IntegerZero && ReverseIndex >= HoldPosition) //I0015b
	{
		l_MortRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(MortalityRateArray, ReverseIndex)); //A0035
		// Survival is read one year later than mortality, so SurvivalRateArray needs an entry at
		// ReverseIndex + 1.
		l_Surv = AsHelper.ToDouble(AsHelper.ItemAtIndex(SurvivalRateArray, ReverseIndex + 1)); //A0036
		if (l_Surv == DoubleZero) //0038
		{
			l_PresentValueFacterValue = AsHelper.ToDouble(1000); //A0039
		}
		if (l_Surv > DoubleZero && l_MortRate < 999.99) //I0016c
		{
			l_PVFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex(PresentValueFactorArray, ReverseIndex)); //A0041
			// The running sums cover only years after ReverseIndex here, because the current year
			// is added at the end of the iteration; the COI sum is scaled by total present-value
			// benefit over total present-value COI.
			l_PresentValueFacterValue = AsHelper.Pow(DoubleOne + Interest, 0.5) / (l_Surv * l_PVFactor) * (NPRCumulativeFV - COICumulativeHold * (PresentValueBenefitValue / PresentValueCOIValue)); //A0042
		}
		// A mortality rate of exactly 999.99 takes this fixed value instead of the formula.
		if (l_MortRate == 999.99) //0044
		{
			l_PresentValueFacterValue = AsHelper.ToDouble(982.946041965445); //A0045
		}
		// NPRRate stays 0 unless this runs, so a hold position at or past the last index leaves
		// every interpolated year at 0.
		if (ReverseIndex == HoldPosition)
		{
			NPRRate = l_PresentValueFacterValue; //0047
		}
	}
	if (ReverseIndex <= HoldPosition && ReverseIndex >= IllustrationYear) //I0017
	{
		// At the hold position the factor is (D - 1 + Y + 1 - Y) / D = 1, so that year keeps its
		// own rate; NPRRate is double, so the division is not integer division.
		l_PresentValueFacterValue = NPRRate * (ReverseIndex + 1 - IllustrationYear) / NPRInterpolationDuration; //A0048
	}
	if (ReverseIndex < IllustrationYear) //0049
	{
		l_PresentValueFacterValue = AsHelper.ToDouble(DoubleZero); //A0050
	}
	NPRRateArray[ReverseIndex] = l_PresentValueFacterValue; //A0051
	PresentValueBenefit = AsHelper.ToDouble(AsHelper.ItemAtIndex(PresentValueBenefitArray, ReverseIndex)); //A0052
	NPRCumulativeFV += PresentValueBenefit; //A0053
	// COI values are added only while the index falls inside PresentValueCOIArray, which can be
	// shorter than the benefit array.
	if (ReverseIndex < PresentValueCOICountValue) //d0054a
	{
		PresentValueCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(PresentValueCOIArray, ReverseIndex)); //A0055
		COICumulativeHold += PresentValueCOI; //A0056
	}
}
AsHelper.Resize(ref NPRRateArray, AsHelper.GetMinLength(new IList[] { NPRRateArray })); //A0059
for (int i_0 = 0; i_0 < NPRRateArray.Count; i_0++) //A0060
{
	// Negative rates are raised to zero.
	NPRRateArray[i_0] = AsHelper.MaxOf(DoubleZero, (double)NPRRateArray[i_0]); //A0061
}
return Done;
		//---------------------------------------
		// End Flow Chart Logic
		//---------------------------------------
		}
	}
}
