/*
 * Computes weighted-average rates for three groups of entries (FUND, TERM and UL) held in one
 * shared dictionary, and writes each result back into that same dictionary. For each group an
 * active flag decides whether any work is done. When the flag is 1 and the group's FA list is
 * non-empty, the current and restart rate lists are read, and each result is first seeded from
 * element 0 of its rate list. When the FA entries sum above zero, that seed is replaced by
 * sum(FA[i]*rate[i]) divided by sum(FA). The groups run one after another and share only the
 * dictionary and the static helper, and every completed call writes all six result keys, with 0
 * for an inactive group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
/// <summary>
/// Stateless apart from the helper below, so calls for different dictionaries do not affect each
/// other.
/// </summary>
public static class Function_ULIllustrationGetETPBlendedRates
{
/// <summary>
/// Resolved once from the Ninject kernel when the class is first used. If no IAsHelper binding can
/// be resolved, the exception surfaces as a TypeInitializationException on the first call.
/// </summary>
private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
/// <summary>
/// Mutates and returns the same dictionary instance passed in, so callers holding the original
/// reference see the six new keys.
/// </summary>
public static Dictionary<string,  object> Execute(IllustrationContext illusCtx, Dictionary<string,  object> ETPsDataCollection)
{
// Each active flag must equal exactly 1 to enable its group; any other converted value leaves that
// group's results at 0.
int varValueOne = 0;
varValueOne = AsHelper.ToInt(1);
// These stay 0 and are still written when the FUND group is inactive or its FA list is empty.
double blendedRate = 0;
double restartBlendedRate = 0;
// The flag is converted with ToInt, so its stored type only has to be something ToInt accepts.
int value_ETPsDataCollection_ETP_FUND_ActiveKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ETPsDataCollection,"ETP_FUND_ActiveKey"));
if (value_ETPsDataCollection_ETP_FUND_ActiveKey == varValueOne)
{
List<double?> value_ETPsDataCollection_ETP_FUND_FA_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_FUND_FA_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}
// A direct cast, so the stored value must be a List<double?>; any other type throws
// InvalidCastException here.
value_ETPsDataCollection_ETP_FUND_FA_ArrayKey = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection,"ETP_FUND_FA_ArrayKey");
// An empty FA list skips the whole calculation, leaving both FUND results at 0 rather than reading
// the rate lists.
int ArrayCount = value_ETPsDataCollection_ETP_FUND_FA_ArrayKey.Count;
if (ArrayCount > 0)
{
List<double?> value_ETPsDataCollection_ETP_FUND_Fund_Rate_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_FUND_Fund_Rate_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}
// The current and restart rate lists are read separately and may differ in length from the FA list
// and from each other.
value_ETPsDataCollection_ETP_FUND_Fund_Rate_ArrayKey = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection,"ETP_FUND_Rate_ArrayKey");
List<double?> value_ETPsDataCollection_ETP_FUND_Fund_Rate_Restart_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_FUND_Fund_Rate_Restart_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}
value_ETPsDataCollection_ETP_FUND_Fund_Rate_Restart_ArrayKey = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection,"ETP_FUND_Rate_Restart_ArrayKey");
double ATbFA = 0;
double Denominator = 0;

 // Element 0 becomes the fallback result, used as-is when the FA entries do not sum above zero.
 blendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(value_ETPsDataCollection_ETP_FUND_Fund_Rate_ArrayKey,0));
 restartBlendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(value_ETPsDataCollection_ETP_FUND_Fund_Rate_Restart_ArrayKey,0));
  // Enumerable.Sum over nullable doubles skips null entries, so nulls count as nothing in the
  // denominator.
  ATbFA = Convert.ToDouble(Enumerable.Sum(value_ETPsDataCollection_ETP_FUND_FA_ArrayKey));
 // Guards the division below: an FA sum of zero or less keeps the element-0 fallback instead of
 // producing infinity or NaN.
 if (ATbFA > 0)
 {
List<double?> value_ETPsDataCollection_ETP_FUND_Product_Rate_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_FUND_Product_Rate_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}

    // The product list is sized from the FA list and the rate list via GetMinLength, so the loop
    // below only pairs indexes present in the lists it is given.
    AsHelper.Resize<double?>(ref value_ETPsDataCollection_ETP_FUND_Product_Rate_ArrayKey, AsHelper.GetMinLength(value_ETPsDataCollection_ETP_FUND_FA_ArrayKey,value_ETPsDataCollection_ETP_FUND_Fund_Rate_ArrayKey));
 // Unlike the Sum above, the (double) casts here throw InvalidOperationException if an FA or rate
 // entry at a paired index is null.
 for (int value_ETPsDataCollection_ETP_FUND_Product_Rate_ArrayKey_Index = 0 ; value_ETPsDataCollection_ETP_FUND_Product_Rate_ArrayKey_Index < value_ETPsDataCollection_ETP_FUND_Product_Rate_ArrayKey.Count; value_ETPsDataCollection_ETP_FUND_Product_Rate_ArrayKey_Index++)
 {
value_ETPsDataCollection_ETP_FUND_Product_Rate_ArrayKey[value_ETPsDataCollection_ETP_FUND_Product_Rate_ArrayKey_Index] = ((double)value_ETPsDataCollection_ETP_FUND_FA_ArrayKey[value_ETPsDataCollection_ETP_FUND_Product_Rate_ArrayKey_Index]*(double)value_ETPsDataCollection_ETP_FUND_Fund_Rate_ArrayKey[value_ETPsDataCollection_ETP_FUND_Product_Rate_ArrayKey_Index]);
 }
// Despite its name, this holds the numerator: the sum of FA[i]*rate[i].
Denominator = Convert.ToDouble(Enumerable.Sum(value_ETPsDataCollection_ETP_FUND_Product_Rate_ArrayKey));
 // Example: FA [100, 300] and rate [0.04, 0.06] give products [4, 18], so 22 / 400 = 0.055. The
 // divisor is the sum of all FA entries, including any beyond the paired length.
 blendedRate = (Denominator/ATbFA);
List<double?> value_ETPsDataCollection_ETP_FUND_Product_Restart_Rate_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_FUND_Product_Restart_Rate_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}

    // Same pairing as above, but against the restart rate list, which can yield a different paired
    // length.
    AsHelper.Resize<double?>(ref value_ETPsDataCollection_ETP_FUND_Product_Restart_Rate_ArrayKey, AsHelper.GetMinLength(value_ETPsDataCollection_ETP_FUND_FA_ArrayKey,value_ETPsDataCollection_ETP_FUND_Fund_Rate_Restart_ArrayKey));
 for (int value_ETPsDataCollection_ETP_FUND_Product_Restart_Rate_ArrayKey_Index = 0 ; value_ETPsDataCollection_ETP_FUND_Product_Restart_Rate_ArrayKey_Index < value_ETPsDataCollection_ETP_FUND_Product_Restart_Rate_ArrayKey.Count; value_ETPsDataCollection_ETP_FUND_Product_Restart_Rate_ArrayKey_Index++)
 {
value_ETPsDataCollection_ETP_FUND_Product_Restart_Rate_ArrayKey[value_ETPsDataCollection_ETP_FUND_Product_Restart_Rate_ArrayKey_Index] = ((double)value_ETPsDataCollection_ETP_FUND_FA_ArrayKey[value_ETPsDataCollection_ETP_FUND_Product_Restart_Rate_ArrayKey_Index]*(double)value_ETPsDataCollection_ETP_FUND_Fund_Rate_Restart_ArrayKey[value_ETPsDataCollection_ETP_FUND_Product_Restart_Rate_ArrayKey_Index]);
 }
Denominator = Convert.ToDouble(Enumerable.Sum(value_ETPsDataCollection_ETP_FUND_Product_Restart_Rate_ArrayKey));
 // Reuses the FA sum as divisor, so both FUND results are weighted by the same FA amounts.
 restartBlendedRate = (Denominator/ATbFA);
 }
}
}
// Written unconditionally, overwriting any earlier value under this key.
AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Blended_RateKey", blendedRate);
AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_RESTART_Blended_RateKey", restartBlendedRate);
double TermBlendedRate = 0;
double TermRestartBlendedRate = 0;
// The TERM group repeats the FUND steps with its own keys and is independent of the FUND outcome.
int value_ETPsDataCollection_ETP_TERM_ActiveKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ETPsDataCollection,"ETP_TERM_ActiveKey"));
if (value_ETPsDataCollection_ETP_TERM_ActiveKey == varValueOne)
{
List<double?> value_ETPsDataCollection_ETP_TERM_FA_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_TERM_FA_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}
// Must also be a List<double?>, or the cast throws.
value_ETPsDataCollection_ETP_TERM_FA_ArrayKey = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection,"ETP_TERM_FA_ArrayKey");
int value_ETPsDataCollection_ETP_TERM_FA_ArrayKey_Count = value_ETPsDataCollection_ETP_TERM_FA_ArrayKey.Count;
// An empty TERM FA list leaves both TERM results at 0.
if (value_ETPsDataCollection_ETP_TERM_FA_ArrayKey_Count > 0)
{
List<double?> value_ETPsDataCollection_ETP_TERM_Term_Rate_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_TERM_Term_Rate_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}
value_ETPsDataCollection_ETP_TERM_Term_Rate_ArrayKey = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection,"ETP_TERM_Rate_ArrayKey");
List<double?> value_ETPsDataCollection_ETP_TERM_Term_Rate_Restart_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_TERM_Term_Rate_Restart_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}
value_ETPsDataCollection_ETP_TERM_Term_Rate_Restart_ArrayKey = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection,"ETP_TERM_Rate_Restart_ArrayKey");
double valueATbvalue_ETPsDataCollection_ETP_TERM_FA_ArrayKey = 0;
double valueATbpValue = 0;

 // Element-0 fallbacks, used when the TERM FA entries do not sum above zero.
 TermBlendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(value_ETPsDataCollection_ETP_TERM_Term_Rate_ArrayKey,0));
 TermRestartBlendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(value_ETPsDataCollection_ETP_TERM_Term_Rate_Restart_ArrayKey,0));
  valueATbvalue_ETPsDataCollection_ETP_TERM_FA_ArrayKey = Convert.ToDouble(Enumerable.Sum(value_ETPsDataCollection_ETP_TERM_FA_ArrayKey));
 // Protects the two divisions below from a zero or negative denominator.
 if (valueATbvalue_ETPsDataCollection_ETP_TERM_FA_ArrayKey > 0)
 {
List<double?> value_ETPsDataCollection_ETP_TERM_Product_Rate_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_TERM_Product_Rate_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}

    // Paired length comes from the TERM FA and TERM rate lists; null entries within it make the
    // casts in the loop throw.
    AsHelper.Resize<double?>(ref value_ETPsDataCollection_ETP_TERM_Product_Rate_ArrayKey, AsHelper.GetMinLength(value_ETPsDataCollection_ETP_TERM_FA_ArrayKey,value_ETPsDataCollection_ETP_TERM_Term_Rate_ArrayKey));
 for (int value_ETPsDataCollection_ETP_TERM_Product_Rate_ArrayKey_Index = 0 ; value_ETPsDataCollection_ETP_TERM_Product_Rate_ArrayKey_Index < value_ETPsDataCollection_ETP_TERM_Product_Rate_ArrayKey.Count; value_ETPsDataCollection_ETP_TERM_Product_Rate_ArrayKey_Index++)
 {
value_ETPsDataCollection_ETP_TERM_Product_Rate_ArrayKey[value_ETPsDataCollection_ETP_TERM_Product_Rate_ArrayKey_Index] = ((double)value_ETPsDataCollection_ETP_TERM_FA_ArrayKey[value_ETPsDataCollection_ETP_TERM_Product_Rate_ArrayKey_Index]*(double)value_ETPsDataCollection_ETP_TERM_Term_Rate_ArrayKey[value_ETPsDataCollection_ETP_TERM_Product_Rate_ArrayKey_Index]);
 }
valueATbpValue = Convert.ToDouble(Enumerable.Sum(value_ETPsDataCollection_ETP_TERM_Product_Rate_ArrayKey));
 // Example: FA [50, 150] and rate [0.02, 0.04] give (1 + 6) / 200 = 0.035.
 TermBlendedRate = (valueATbpValue/valueATbvalue_ETPsDataCollection_ETP_TERM_FA_ArrayKey);
List<double?> value_ETPsDataCollection_ETP_TERM_Product_Restart_Rate_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_TERM_Product_Restart_Rate_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}

    // The restart products pair the same FA list with the TERM restart rate list.
    AsHelper.Resize<double?>(ref value_ETPsDataCollection_ETP_TERM_Product_Restart_Rate_ArrayKey, AsHelper.GetMinLength(value_ETPsDataCollection_ETP_TERM_FA_ArrayKey,value_ETPsDataCollection_ETP_TERM_Term_Rate_Restart_ArrayKey));
 for (int value_ETPsDataCollection_ETP_TERM_Product_Restart_Rate_ArrayKey_Index = 0 ; value_ETPsDataCollection_ETP_TERM_Product_Restart_Rate_ArrayKey_Index < value_ETPsDataCollection_ETP_TERM_Product_Restart_Rate_ArrayKey.Count; value_ETPsDataCollection_ETP_TERM_Product_Restart_Rate_ArrayKey_Index++)
 {
value_ETPsDataCollection_ETP_TERM_Product_Restart_Rate_ArrayKey[value_ETPsDataCollection_ETP_TERM_Product_Restart_Rate_ArrayKey_Index] = ((double)value_ETPsDataCollection_ETP_TERM_FA_ArrayKey[value_ETPsDataCollection_ETP_TERM_Product_Restart_Rate_ArrayKey_Index]*(double)value_ETPsDataCollection_ETP_TERM_Term_Rate_Restart_ArrayKey[value_ETPsDataCollection_ETP_TERM_Product_Restart_Rate_ArrayKey_Index]);
 }
valueATbpValue = Convert.ToDouble(Enumerable.Sum(value_ETPsDataCollection_ETP_TERM_Product_Restart_Rate_ArrayKey));
 // Divides by the same TERM FA sum used for the current rate.
 TermRestartBlendedRate = (valueATbpValue/valueATbvalue_ETPsDataCollection_ETP_TERM_FA_ArrayKey);
 }
}
}
// Both TERM keys are written even when the group is inactive, with 0 in that case.
AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Blended_RateKey", TermBlendedRate);
AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_RESTART_Blended_RateKey", TermRestartBlendedRate);
double UniversalLifeBlendedRate = 0;
double UniversalLifeRestartBlendedRate = 0;
// The UL group follows the same steps with its own keys and is independent of the two groups
// before it.
int value_ETPsDataCollection_ETP_UL_ActiveKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ETPsDataCollection,"ETP_UL_ActiveKey"));
if (value_ETPsDataCollection_ETP_UL_ActiveKey == varValueOne)
{
List<double?> value_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}
// Requires a List<double?> under this key, or the cast throws.
value_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection,"ETP_UL_FA_ArrayKey");
int value_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey_Count = value_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey.Count;
// An empty UL FA list leaves both UL results at 0.
if (value_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey_Count > 0)
{
List<double?> value_ETPsDataCollection_ETP_UL_Fund_Rate_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_UL_Fund_Rate_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}
value_ETPsDataCollection_ETP_UL_Fund_Rate_ArrayKey = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection,"ETP_UL_Rate_ArrayKey");
List<double?> value_ETPsDataCollection_ETP_UL_Fund_Rate_Restart_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_UL_Fund_Rate_Restart_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}
value_ETPsDataCollection_ETP_UL_Fund_Rate_Restart_ArrayKey = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection,"ETP_UL_Rate_Restart_ArrayKey");
double valueATbvalue_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey = 0;
double valueATbPv = 0;

 // Fallbacks taken from element 0 of each UL rate list.
 UniversalLifeBlendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(value_ETPsDataCollection_ETP_UL_Fund_Rate_ArrayKey,0));
 UniversalLifeRestartBlendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(value_ETPsDataCollection_ETP_UL_Fund_Rate_Restart_ArrayKey,0));
  valueATbvalue_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey = Convert.ToDouble(Enumerable.Sum(value_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey));
 // Only a positive UL FA sum replaces the fallbacks with weighted averages.
 if (valueATbvalue_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey > 0)
 {
List<double?> value_ETPsDataCollection_ETP_UL_Product_Rate_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_UL_Product_Rate_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}

    // Products cover the paired length of the UL FA and UL rate lists.
    AsHelper.Resize<double?>(ref value_ETPsDataCollection_ETP_UL_Product_Rate_ArrayKey, AsHelper.GetMinLength(value_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey,value_ETPsDataCollection_ETP_UL_Fund_Rate_ArrayKey));
 for (int value_ETPsDataCollection_ETP_UL_Product_Rate_ArrayKey_Index = 0 ; value_ETPsDataCollection_ETP_UL_Product_Rate_ArrayKey_Index < value_ETPsDataCollection_ETP_UL_Product_Rate_ArrayKey.Count; value_ETPsDataCollection_ETP_UL_Product_Rate_ArrayKey_Index++)
 {
value_ETPsDataCollection_ETP_UL_Product_Rate_ArrayKey[value_ETPsDataCollection_ETP_UL_Product_Rate_ArrayKey_Index] = ((double)value_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey[value_ETPsDataCollection_ETP_UL_Product_Rate_ArrayKey_Index]*(double)value_ETPsDataCollection_ETP_UL_Fund_Rate_ArrayKey[value_ETPsDataCollection_ETP_UL_Product_Rate_ArrayKey_Index]);
 }
valueATbPv = Convert.ToDouble(Enumerable.Sum(value_ETPsDataCollection_ETP_UL_Product_Rate_ArrayKey));
 // Example: FA [200] and rate [0.05] give 10 / 200 = 0.05, the same as the single rate.
 UniversalLifeBlendedRate = (valueATbPv/valueATbvalue_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey);
List<double?> value_ETPsDataCollection_ETP_UL_Product_Restart_Rate_ArrayKey = new List<double?>(AsHelper.ToInt(0));
{
 value_ETPsDataCollection_ETP_UL_Product_Restart_Rate_ArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0.0d),AsHelper.ToInt(0)));
}

    // Restart products pair the UL FA list with the UL restart rate list.
    AsHelper.Resize<double?>(ref value_ETPsDataCollection_ETP_UL_Product_Restart_Rate_ArrayKey, AsHelper.GetMinLength(value_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey,value_ETPsDataCollection_ETP_UL_Fund_Rate_Restart_ArrayKey));
 for (int value_ETPsDataCollection_ETP_UL_Product_Restart_Rate_ArrayKey_Index = 0 ; value_ETPsDataCollection_ETP_UL_Product_Restart_Rate_ArrayKey_Index < value_ETPsDataCollection_ETP_UL_Product_Restart_Rate_ArrayKey.Count; value_ETPsDataCollection_ETP_UL_Product_Restart_Rate_ArrayKey_Index++)
 {
value_ETPsDataCollection_ETP_UL_Product_Restart_Rate_ArrayKey[value_ETPsDataCollection_ETP_UL_Product_Restart_Rate_ArrayKey_Index] = ((double)value_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey[value_ETPsDataCollection_ETP_UL_Product_Restart_Rate_ArrayKey_Index]*(double)value_ETPsDataCollection_ETP_UL_Fund_Rate_Restart_ArrayKey[value_ETPsDataCollection_ETP_UL_Product_Restart_Rate_ArrayKey_Index]);
 }
valueATbPv = Convert.ToDouble(Enumerable.Sum(value_ETPsDataCollection_ETP_UL_Product_Restart_Rate_ArrayKey));
 // The UL FA sum is again the divisor, shared with the current UL rate.
 UniversalLifeRestartBlendedRate = (valueATbPv/valueATbvalue_ETPsDataCollection_ETP_UL_UL_FA_ArrayKey);
 }
}
}
// Both UL keys are written regardless of the active flag.
AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Blended_RateKey", UniversalLifeBlendedRate);
AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_RESTART_Blended_RateKey", UniversalLifeRestartBlendedRate);

// The dictionary that was passed in, now holding all six blended-rate keys.
return ETPsDataCollection;

}
}
}
