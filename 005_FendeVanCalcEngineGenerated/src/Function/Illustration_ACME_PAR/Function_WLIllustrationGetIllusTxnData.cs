/*
 * Turns the transactions of the current illustration request into illustration inputs: premium
 * frequency, solve type, specified premium, base COI rate, plus payment amounts and duration, a
 * max plus payment trigger array and per-year marginal tax rates. One loop walks the transactions
 * of the first illustration request on the policy. Each row must pass a condition-helper check and
 * match the request GUID, and is then handled according to its primary and secondary type codes.
 * The per-year lists combine trigger arrays from Function_CreateTriggerArray with transaction
 * amounts. After the loop every result is written back into the input dictionary, which is also
 * returned.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
using System; 
using System.Collections; 
using System.Collections.Generic; 
using System.Linq; 
using Ninject; 
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
public static class Function_WLIllustrationGetIllusTxnData {
/// <summary>
/// Resolved once from the Ninject kernel when the class is first used, then shared by every call.
/// </summary>
private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
public static Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection)
{
double Literal0DoubleValue = AsHelper.ToDouble(0);
int Literal0IntValue = AsHelper.ToInt(0);
string PolicyTransactionPrimaryType2 = "2";
string PolicyTransactionPrimaryType3 = "3";
string PolicyTransactionPrimaryType70 = "70";
string PolicyTransactionSecondaryType30 = "30";
string PolicyTransactionSecondaryType32 = "32";
string PolicyTransactionSecondaryType320 = "320";
string PolicyTransactionSecondaryType34 = "34";
string PolicyTransactionSecondaryType702 = "702";
string SolveType01 = "01";
string SolveType02 = "02";
string TriggerTypeKey12 = "12";
string TriggerFrequencyTypeKey01 = "01";
System.DateTime? IllusEffDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
string illusRequestGuid = System.Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationRequestGUIDKey"));
int yearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
// These defaults are what gets written when no matching transaction sets them: frequency "01",
// solve type "02" and zero amounts.
string premiumFrequency = "01";
string solveType = SolveType02;
double specifiedPremium = Literal0DoubleValue;
double specifiedBaseCOIRate = Literal0DoubleValue;
int plusPaymentDuration = Literal0IntValue;
// Each per-year list is created with yearsToIllustrate zeros, so index t exists for every
// illustrated year; a value of 0 gives empty lists.
System.Collections.Generic.List<double?> plusPaymenArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(yearsToIllustrate));
plusPaymenArray.AddRange(System.Linq.Enumerable.Repeat<double?>(Literal0DoubleValue, AsHelper.ToInt(yearsToIllustrate)));
System.Collections.Generic.List<int?> maxPlusPaymentTrigger = new System.Collections.Generic.List<int?>(AsHelper.ToInt(yearsToIllustrate));
maxPlusPaymentTrigger.AddRange(System.Linq.Enumerable.Repeat<int?>(Literal0IntValue, AsHelper.ToInt(yearsToIllustrate)));
System.Collections.Generic.List<double?> marginalTaxRateArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(yearsToIllustrate));
marginalTaxRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(Literal0DoubleValue, AsHelper.ToInt(yearsToIllustrate)));
// Only the first illustration request is read, and First() throws if the policy has none.
System.Collections.Generic.List<FendeVan.Engine.Library.Dcl.IllustrationTransactionDcl> illustrationTransactionDcl = illusCtx.Policy.IllustrationRequests.First().IllustrationTransactions;
for (var illustrationTransactionDRIndex = 0; illustrationTransactionDRIndex < illustrationTransactionDcl.Count; illustrationTransactionDRIndex++)
{
Dictionary<string, object> accessKeysIllustrationTransaction =new Dictionary<string, object>(){{"IllustrationRequestGUID", illusRequestGuid}};
// Rows that the condition helper rejects for this request GUID are skipped before any field is
// read.
if (NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IConditionHelper>().ConditionIsFalse(accessKeysIllustrationTransaction, illustrationTransactionDcl[illustrationTransactionDRIndex]))
{
continue;
}
var illustrationTransactionDCLRowItem = illustrationTransactionDcl[illustrationTransactionDRIndex];
string IllustrationRequestGUID = System.Convert.ToString(AsHelper.GetProperty(illustrationTransactionDCLRowItem, "IllustrationRequestGUID"));
// A second, direct GUID comparison; a row must pass both checks to contribute.
if (IllustrationRequestGUID == illusRequestGuid)
{
string primaryType = System.Convert.ToString(AsHelper.GetProperty(illustrationTransactionDCLRowItem, "PrimaryType"));
string secondaryType = System.Convert.ToString(AsHelper.GetProperty(illustrationTransactionDCLRowItem, "SecondaryType"));
double amount = AsHelper.ToDouble(AsHelper.GetProperty(illustrationTransactionDCLRowItem, "Amount"));
string transactionMode = System.Convert.ToString(AsHelper.GetProperty(illustrationTransactionDCLRowItem, "TransactionMode"));
//Marginal Tax Rate Array
if (primaryType == PolicyTransactionPrimaryType2)
{ 
// Primary type "2" adds this transaction's percent to each year where the trigger is set, e.g.
// trigger [0,1,1] with amount 0.25 adds [0,0.25,0.25]; several such rows add up.
double specificPercent = amount;
System.DateTime? startDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(illustrationTransactionDCLRowItem, "StartDate"));
System.DateTime? endDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(illustrationTransactionDCLRowItem, "EndDate"));
System.Collections.Generic.List<int?> triggerArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(yearsToIllustrate));
triggerArray.AddRange(System.Linq.Enumerable.Repeat<int?>(Literal0IntValue, AsHelper.ToInt(yearsToIllustrate)));

// triggerArray is passed by ref, so the callee may fill or replace the list.
Function_CreateTriggerArray.Execute(illusCtx, startDate, endDate, IllusEffDate, TriggerTypeKey12, yearsToIllustrate, TriggerFrequencyTypeKey01, ref triggerArray);
// Both lists are cut to the shorter length so index t is valid in each; the cut stays in place for
// any later type "2" rows.
AsHelper.Resize(ref marginalTaxRateArray, AsHelper.GetMinLength(new System.Collections.IList[] { marginalTaxRateArray, triggerArray }));
for(var t = 0; t < marginalTaxRateArray.Count; t++)
{
marginalTaxRateArray[t] = marginalTaxRateArray[t].Value + triggerArray[t].Value * specificPercent;

}
}
//Premium Frequency Key and Solve Key
if (primaryType == PolicyTransactionPrimaryType3)
{ 
// For secondary type "34" the frequency comes from TransactionMode and the solve type is "02"; for
// "30" the amount becomes the specified premium and the solve type is "01". The last matching row
// wins.
if (secondaryType == PolicyTransactionSecondaryType34)
{ 
premiumFrequency = transactionMode;
solveType = SolveType02;
}
if (secondaryType == PolicyTransactionSecondaryType30)
{ 
specifiedPremium = amount;
premiumFrequency = transactionMode;
solveType = SolveType01;
}
//Plus Payment Array
if (secondaryType == PolicyTransactionSecondaryType32)
{ 
double plusAmount = amount;
System.DateTime? startDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(illustrationTransactionDCLRowItem, "StartDate"));
System.DateTime? endDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(illustrationTransactionDCLRowItem, "EndDate"));
// Unlike the tax-rate branch, this starts as an empty list that the trigger function is left to
// fill.
System.Collections.Generic.List<int?> triggerArray = new System.Collections.Generic.List<int?>();
Function_CreateTriggerArray.Execute(illusCtx, startDate, endDate, IllusEffDate, TriggerTypeKey12, yearsToIllustrate, TriggerFrequencyTypeKey01, ref triggerArray);
// Both the "32" and "320" branches set this, so the later row of either kind decides the duration.
plusPaymentDuration = AsHelper.DurationOf(IllusEffDate, endDate);
// Because of the min-length resize, a shorter trigger array also shortens the stored plus payment
// array, e.g. 10 years against 5 triggers leaves 5 entries.
AsHelper.Resize(ref plusPaymenArray, AsHelper.GetMinLength(new System.Collections.IList[] { plusPaymenArray, triggerArray }));
for(var p = 0; p < plusPaymenArray.Count; p++)
{
plusPaymenArray[p] = plusPaymenArray[p].Value + triggerArray[p].Value * plusAmount;
}
}
//Max Plus Payment Trigger Array
if (secondaryType == PolicyTransactionSecondaryType320)
{ 
System.DateTime? startDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(illustrationTransactionDCLRowItem, "StartDate"));
System.DateTime? endDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(illustrationTransactionDCLRowItem, "EndDate"));
// Replaced rather than accumulated, so only the last "320" row's trigger array is kept.
maxPlusPaymentTrigger = new System.Collections.Generic.List<int?>();
Function_CreateTriggerArray.Execute(illusCtx, startDate, endDate, IllusEffDate, TriggerTypeKey12, yearsToIllustrate, TriggerFrequencyTypeKey01, ref maxPlusPaymentTrigger);
plusPaymentDuration = AsHelper.DurationOf(IllusEffDate, endDate);
    }
}
//Base COIRate
if (primaryType == PolicyTransactionPrimaryType70)
{ 
if (secondaryType == PolicyTransactionSecondaryType702)
{ 
// Primary "70" with secondary "702" sets the base COI rate; a later such row overwrites it.
specifiedBaseCOIRate = amount;
} 
} 
}
}
//Premium Frequency Key
AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PremiumFrequencyKey", premiumFrequency);

//Solve Key
AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SolveTypeKey", solveType);

//Specified Premium
AsHelper.CollectionSetValue(IllustrationInputDataCollection,"SpecifiedPremiumKey", specifiedPremium);

//Specified COIRate
AsHelper.CollectionSetValue(IllustrationInputDataCollection,"SpecifiedBaseCOIRateKey", specifiedBaseCOIRate);

//Plus Payment Array
AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PlusPaymentArrayKey", plusPaymenArray);

//Plus Payment Duration
AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PlusPaymentDurationKey", plusPaymentDuration);

//Max Plus Payment Trigger Array
AsHelper.CollectionSetValue(IllustrationInputDataCollection, "MaxPlusPaymentTriggerArrayKey", maxPlusPaymentTrigger);

//Marginal Tax Rate Array
AsHelper.CollectionSetValue(IllustrationInputDataCollection, "MarginalTaxRateArrayKey", marginalTaxRateArray);

// The same dictionary instance that was passed in is returned.
return IllustrationInputDataCollection;

}
}
}
