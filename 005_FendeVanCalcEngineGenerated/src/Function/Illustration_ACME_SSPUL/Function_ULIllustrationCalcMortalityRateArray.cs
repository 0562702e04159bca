/*
 * Builds a mortality-rate list with one entry per projection year by looking up keys of the form
 * description_issueage_duration in a table dictionary. For the first 16 years it uses the passed
 * issue age with durations 1 to 16. After that the duration is held at 16, and the issue age rises
 * by one each year up to a cap of 99. The list is returned through the ref parameter, and the
 * method returns the text NA.
 */
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static class Function_ULIllustrationCalcMortalityRateArray
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used and shared by every
		/// call.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		public static string Execute(
			IllustrationContext illusCtx,
		string MortalityTableDescription,
int CalculationArraysLength,
int IssueAge,
Dictionary<string, object> MortalityTableCollection,
ref List<double?> MortalityRateArray)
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
int l_MRIndex = 0;
int A = 0;
string B = string.Empty;
double SMLMortRate = 0;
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
// The list is filled with zeros first so the loop can assign by index; a length of zero leaves it
// empty and the loop does not run.
MortalityRateArray = new List<double?> (AsHelper.ToInt(CalculationArraysLength));
MortalityRateArray.AddRange(Enumerable.Repeat<double?>(DoubleZero, AsHelper.ToInt(CalculationArraysLength)));
for (l_MRIndex = 0; l_MRIndex < CalculationArraysLength; l_MRIndex++) //I0002
{
	MRIndex = AsHelper.ToInt(l_MRIndex); //A0014
	A = AsHelper.ToInt(MRIndex + 1); //A0015
	if (A <= 16) //0017
	{
		// While the duration is at most 16, the key uses the issue age as it stands at that point
		// in the loop.
		B = MortalityTableDescription + "_" + AsHelper.ToText(IssueAge) + "_" + AsHelper.ToText(A); //A0018
	}
	// Example with IssueAge 40: indexes 0 to 15 read 40_1 to 40_16, index 16 reads 41_16, index 17
	// reads 42_16, and so on until 99_16 repeats. With IssueAge 105, index 0 lands here and reads
	// 99_16, indexes 1 to 15 read 99_2 to 99_16, and every later index reads 99_16.
	if (A > 16 || IssueAge > 99) //A0019a
	{
		// IssueAge is a by-value parameter changed in place, so each increase carries into the
		// next iteration.
		IssueAge = AsHelper.ToInt(AsHelper.MinOf(99, IssueAge + 1)); //A1001
		A = AsHelper.ToInt(16); //A1002
		if (IssueAge > 99) //D1011
		{
			A = AsHelper.ToInt(AsHelper.MinOf(16, 1 + IssueAge - 99)); //A1013
		}
		B = MortalityTableDescription + "_" + AsHelper.ToText(IssueAge) + "_" + AsHelper.ToText(A); //A0020
	}
	// Each entry is the value the table holds under the built key, converted to double.
	SMLMortRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(MortalityTableCollection, B)); //A0023
	MortalityRateArray[MRIndex] = SMLMortRate; //A0024
}
return Done;
		//---------------------------------------
		// End Flow Chart Logic
		//---------------------------------------
		}
	}
}
