/*
 * Sets the net amount at risk for the current illustration month and stores it in the scenario
 * collection under NAARKey. The month selects the death benefit option code from the input arrays.
 * Codes 01 to 04 give face amount less fund value, floored at zero; code 05 gives the full face
 * amount; any other code leaves zero. The same scenario dictionary that came in is returned after
 * the write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static class Function_ULIllustrationCalcNetAmountAtRisk
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used and shared by every
		/// call.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Reads FundValueKey, FaceAmountULKey, InputArraysCollectionKey and IllustrationMonthKey
		/// from the scenario collection and writes only NAARKey.
		/// </summary>
		public static Dictionary<string, object> Execute(
			IllustrationContext illusCtx,
		Dictionary<string, object> ScenarioDataCollection)
		{
		//---------------------------------------
		// Begin Flow Chart Logic
		//---------------------------------------
		double TOL = 0.0;
int CONTINUECALC = 0;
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
string seq1 = string.Empty;
string seq2 = string.Empty;
string seq3 = string.Empty;
string seq4 = string.Empty;
string seq5 = string.Empty;
string seq6 = string.Empty;
string seq7 = string.Empty;
string seq8 = string.Empty;
string seq9 = string.Empty;
string seq10 = string.Empty;
string seq11 = string.Empty;
string seq12 = string.Empty;
string seq13 = string.Empty;
string seq14 = string.Empty;
string seq15 = string.Empty;
string seq16 = string.Empty;
string seq17 = string.Empty;
string seq18 = string.Empty;
string seq19 = string.Empty;
string seq20 = string.Empty;
string seq21 = string.Empty;
string seq22 = string.Empty;
string seq23 = string.Empty;
string seq24 = string.Empty;
string seq25 = string.Empty;
string seq26 = string.Empty;
string seq27 = string.Empty;
string seq28 = string.Empty;
string seq29 = string.Empty;
string seq30 = string.Empty;
string seq31 = string.Empty;
string seq32 = string.Empty;
string seq33 = string.Empty;
string seq34 = string.Empty;
string seq35 = string.Empty;
string seq36 = string.Empty;
string seq37 = string.Empty;
string seq38 = string.Empty;
string seq39 = string.Empty;
string seq40 = string.Empty;
string seq41 = string.Empty;
string seq42 = string.Empty;
string seq43 = string.Empty;
string seq44 = string.Empty;
string seq45 = string.Empty;
string seq46 = string.Empty;
string seq47 = string.Empty;
string seq48 = string.Empty;
string seq49 = string.Empty;
string seq50 = string.Empty;
string seq51 = string.Empty;
string seq52 = string.Empty;
string seq53 = string.Empty;
string seq54 = string.Empty;
string seq55 = string.Empty;
string seq56 = string.Empty;
string seq57 = string.Empty;
string seq58 = string.Empty;
string seq59 = string.Empty;
string seq60 = string.Empty;
string seq61 = string.Empty;
string seq62 = string.Empty;
string seq63 = string.Empty;
string seq64 = string.Empty;
string seq65 = string.Empty;
string seq66 = string.Empty;
string seq67 = string.Empty;
string seq68 = string.Empty;
string seq69 = string.Empty;
string seq70 = string.Empty;
string seq71 = string.Empty;
string seq72 = string.Empty;
string seq73 = string.Empty;
string seq74 = string.Empty;
string seq75 = string.Empty;
string seq76 = string.Empty;
string seq77 = string.Empty;
string seq78 = string.Empty;
string seq79 = string.Empty;
string seq80 = string.Empty;
string seq81 = string.Empty;
string seq82 = string.Empty;
string seq83 = string.Empty;
string seq84 = string.Empty;
string seq85 = string.Empty;
string seq86 = string.Empty;
int DisplayPolicyMonth = 0;
int RateDuration = 0;
int UWDraw2x = 0;
double FaceAmountValue = 0;
double FundValue = 0;
Dictionary<string, object> SegmentsDataCollectionValue = new Dictionary<string, object>();
double NetAmountAtRisk = 0;
Dictionary<string, object> InputArraysCollection = new Dictionary<string, object>();
List<string> DBArrayValue = new List<string>();
int IllusMonth = 0;
int IMValue = 0;
string DBValue = string.Empty;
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
seq1 = string.Format("{0}", "01"); //i0109
seq2 = string.Format("{0}", "02"); //i0110
seq3 = string.Format("{0}", "01"); //i0111
seq4 = string.Format("{0}", "02"); //i0112
seq5 = string.Format("{0}", "01"); //i0113
seq6 = string.Format("{0}", "03"); //i0114
seq7 = string.Format("{0}", "01"); //i0115
seq8 = string.Format("{0}", "12"); //i0116
seq9 = string.Format("{0}", "T10"); //i0117
seq10 = string.Format("{0}", "T10RPB"); //i0118
seq11 = string.Format("{0}", "T15"); //i0119
seq12 = string.Format("{0}", "T20"); //i0120
seq13 = string.Format("{0}", "T30"); //i0121
seq14 = string.Format("{0}", "01"); //i0122
seq15 = string.Format("{0}", "02"); //i0123
seq16 = string.Format("{0}", "03"); //i0124
seq17 = string.Format("{0}", "01"); //i0125
seq18 = string.Format("{0}", "03"); //i0126
seq19 = string.Format("{0}", "02"); //i0127
seq20 = string.Format("{0}", "04"); //i0128
seq21 = string.Format("{0}", "37"); //i0129
seq22 = string.Format("{0}", "01"); //i0130
seq23 = string.Format("{0}", "35"); //i0131
seq24 = string.Format("{0}", "20"); //i0132
seq25 = string.Format("{0}", "07"); //i0133
seq26 = string.Format("{0}", "00"); //i0134
seq27 = string.Format("{0}", "01"); //i0135
seq28 = string.Format("{0}", "02"); //i0136
seq29 = string.Format("{0}", "01"); //i0137
seq30 = string.Format("{0}", "02"); //i0138
seq31 = string.Format("{0}", "00"); //i0139
seq32 = string.Format("{0}", "11"); //i0140
seq33 = string.Format("{0}", "10"); //i0141
seq34 = string.Format("{0}", "79"); //i0142
seq35 = string.Format("{0}", "01"); //i0143
seq36 = string.Format("{0}", "04"); //i0144
seq37 = string.Format("{0}", "71"); //i0145
seq38 = string.Format("{0}", "34"); //i0146
seq39 = string.Format("{0}", "01"); //i0147
seq40 = string.Format("{0}", "02"); //i0148
seq41 = string.Format("{0}", "03"); //i0149
seq42 = string.Format("{0}", "04"); //i0150
seq43 = string.Format("{0}", "01"); //i0151
seq44 = string.Format("{0}", "02"); //i0152
seq45 = string.Format("{0}", "34"); //i0153
seq46 = string.Format("{0}", "300"); //i0154
seq47 = string.Format("{0}", "341"); //i0155
seq48 = string.Format("{0}", "301"); //i0156
seq49 = string.Format("{0}", "340"); //i0157
seq50 = string.Format("{0}", "701"); //i0158
seq51 = string.Format("{0}", "700"); //i0159
seq52 = string.Format("{0}", "3401"); //i0160
seq53 = string.Format("{0}", "3402"); //i0161
seq54 = string.Format("{0}", "3403"); //i0162
seq55 = string.Format("{0}", "131"); //i0163
seq56 = string.Format("{0}", "137"); //i0164
seq57 = string.Format("{0}", "520"); //i0165
seq58 = string.Format("{0}", "530"); //i0166
seq59 = string.Format("{0}", "700"); //i0167
seq60 = string.Format("{0}", "701"); //i0168
seq61 = string.Format("{0}", "01"); //i0169
seq62 = string.Format("{0}", "02"); //i0170
seq63 = string.Format("{0}", "01"); //i0171
seq64 = string.Format("{0}", "02"); //i0172
seq65 = string.Format("{0}", "03"); //i0173
seq66 = string.Format("{0}", "01"); //i0174
seq67 = string.Format("{0}", "02"); //i0175
// seq68 to seq72 hold 01 to 05, the codes the option value is tested against below; string == is
// an ordinal, case-sensitive match, so an option stored as 1 would not match 01.
seq68 = string.Format("{0}", "01"); //i0176
seq69 = string.Format("{0}", "02"); //i0177
seq70 = string.Format("{0}", "03"); //i0178
seq71 = string.Format("{0}", "04"); //i0179
seq72 = string.Format("{0}", "05"); //i0180
seq73 = string.Format("{0}", "01"); //i0181
seq74 = string.Format("{0}", "02"); //i0182
seq75 = string.Format("{0}", "03"); //i0183
seq76 = string.Format("{0}", "04"); //i0184
seq77 = string.Format("{0}", "22"); //i0185
seq78 = string.Format("{0}", "34"); //i0186
seq79 = string.Format("{0}", "75"); //i0187
seq80 = string.Format("{0}", "76"); //i0188
seq81 = string.Format("{0}", "77"); //i0189
seq82 = string.Format("{0}", "78"); //i0190
seq83 = string.Format("{0}", "08"); //i0191
seq84 = string.Format("{0}", "80"); //i0192
seq85 = string.Format("{0}", "01"); //i0193
seq86 = string.Format("{0}", "02"); //i0194
DisplayPolicyMonth = AsHelper.ToInt(3); //i0195
RateDuration = AsHelper.ToInt(1); //i0196
UWDraw2x = AsHelper.ToInt(2); //i0197
// Fund and face values are converted to double and are used only in the option tests below.
FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey")); //i0198
FaceAmountValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey")); //i0199
SegmentsDataCollectionValue = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey"); //i0200
// Zero stays the result for any option code not tested below.
NetAmountAtRisk = DoubleZero; //p0201
// The casts to Dictionary<string, object> and List<string> throw InvalidCastException if the
// stored object has a different type.
InputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey"); //i0202
DBArrayValue = new List<string> (AsHelper.ToInt(0));
DBArrayValue.AddRange(Enumerable.Repeat<string>(string.Format("{0}", ""), AsHelper.ToInt(0)));
DBArrayValue = (List<string>)AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey"); //i0203
IllusMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey")); //i0204
// The month is one-based, so month 1 selects the option entry at index 0 and month 13 selects
// index 12.
IMValue = AsHelper.ToInt(IllusMonth - 1); //i0205
// Convert.ToString turns a null entry into an empty string, which matches no code and leaves the
// amount at zero.
DBValue = Convert.ToString(AsHelper.ItemAtIndex(DBArrayValue, IMValue)); //i0206
// Example: face 100000 and fund 30000 with option 02 give 70000; a fund of 120000 gives 0 because
// of the floor.
if (DBValue == seq69 || DBValue == seq68 || DBValue == seq70 || DBValue == seq71) //d0207a
{
	NetAmountAtRisk = AsHelper.MaxOf(DoubleZero, FaceAmountValue - FundValue); //p0208
}
// Option 05 uses the face amount with no fund deduction, so face 100000 gives 100000 whatever the
// fund is.
if (DBValue == seq72) //d0211
{
	NetAmountAtRisk = FaceAmountValue; //p0212
}
// The value is written into the dictionary that was passed in, so the caller's collection already
// holds it before the return.
AsHelper.CollectionSetValue(ScenarioDataCollection, "NAARKey", NetAmountAtRisk); //p0214
return ScenarioDataCollection;
		//---------------------------------------
		// End Flow Chart Logic
		//---------------------------------------
		}
	}
}
