/*
 * Rolls a scenario's running values over to a new period by mutating the scenario dictionary in
 * place through AsHelper. First, for four amounts (surrender charge, guaranteed cash value,
 * pre-tax CSV, guaranteed CSV), it copies the current value into a "previous" or "last year" key
 * and then zeroes it. Next it resets a long run of deposit, charge, withdrawal, loan, tax,
 * transfer, interest and face-change keys, mostly to double 0. Last, it opens the nested segments
 * dictionary, walks its base and coverage-option GUID lists to reset per-segment keys, and stores
 * that dictionary back. Each copy into a previous key must run before the same key is zeroed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Collections;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
/// <summary>
/// Holds no state of its own except the shared helper, so concurrent calls only contend on the
/// dictionaries they are given.
/// </summary>
public static class Function_ULIllustrationInitBOYRunningValues
{
/// <summary>
/// Resolved once from the Ninject kernel when the class is first used, then shared by every call;
/// all conversions and dictionary reads and writes below go through it.
/// </summary>
static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
/// <summary>
/// Updates ScenarioDataCollection in place and returns that same instance. It requires
/// SegmentsDataCollectionKey to hold a Dictionary&lt;string,object&gt;, and that dictionary to hold
/// List&lt;string&gt; values under BaseSegmentsGUIDArrayKey and CovOptionsSegmentsGUIDArrayKey. Any
/// other type makes the casts below throw InvalidCastException, and a null list makes the Count
/// read throw.
/// </summary>
public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection)
{
// Only a few of these locals feed the writes below: atrisk_0 supplies an int 0,
// defaultEEWCIndicator supplies false, and defaultSS supplies the string "00". The temp locals
// carry carried-over values, list data and built keys.
double maxNAARValue = 0;
int defaultYear = 0;
double singleMemberRateClass = 0;
double defaultMemberDBO = 0;
int atrisk_0 = 0;
int outOfRange_0 = 0;
double defaultAge = 0;
string defaultNevercall = "";
string defaultEmptyString = "";
Boolean defaultMemberID = false;
Boolean defaultEEWCIndicator = false;
string defaultTotalTax = "";
string defaultSS = "";
int base0Indx1Offset = 0;
int base0Indx0Offset = 0;
string defaultApplyAllocationHMORiders1 = "";
double defaultPMPM = 0;
int defaultInforceYear = 0;
double tempTotalCust_0 = 0;
double tempTotalShr_0 = 0;
double tempCstAmtPlusCstPctEmp_0 = 0;
double tempPEPY_0 = 0;
Dictionary<string,object> SegmentsDataCollection = new Dictionary<string, object>();
List<string> tempCoiArrayIn_0 = new List<string>();
int tempArrayLen_0 = 0;
int tempIndexer_0 = 0;
string tempArrayGUID_0 = "";
string tempKey_0 = "";
string tempKey1_0 = "";
string tempKey2_0 = "";
string tempKey3_0 = "";
int tempIndexer_1 = 0;
// 999999999999 is below 2^53, so the conversion to double is exact.
maxNAARValue = AsHelper.ToDouble(999999999999L);
defaultYear = AsHelper.ToInt(1);
singleMemberRateClass = AsHelper.ToDouble(1);
defaultMemberDBO = AsHelper.ToDouble(0);
atrisk_0 = AsHelper.ToInt(0);
outOfRange_0 = AsHelper.ToInt(-1);
defaultAge = AsHelper.ToDouble(-1d);
defaultNevercall = Convert.ToString("CHECKED");
defaultEmptyString = Convert.ToString("UNCHECKED");
defaultMemberID = AsHelper.ToBool(true);
defaultEEWCIndicator = AsHelper.ToBool(false);
defaultTotalTax = Convert.ToString("01");
defaultSS = Convert.ToString("00");
base0Indx1Offset = AsHelper.ToInt(1);
base0Indx0Offset = AsHelper.ToInt(0);
defaultApplyAllocationHMORiders1 = Convert.ToString("NA");
defaultPMPM = AsHelper.ToDouble(3.141592);
defaultInforceYear = AsHelper.ToInt(2);
// Stored as a boxed int 0 rather than a double, unlike most of the reset keys, so readers see a
// different runtime type here.
AsHelper.CollectionSetValue(ScenarioDataCollection, "DeathBenefitIndexedPctKey", ((object)atrisk_0));
// Read before SurrenderChargeKey is zeroed; swapping the next two writes would always carry 0
// forward. For example, a stored 1250.5 becomes PreviousSurrenderChargeKey = 1250.5 and
// SurrenderChargeKey = 0.0.
tempTotalCust_0 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "SurrenderChargeKey"));
AsHelper.CollectionSetValue(ScenarioDataCollection, "PreviousSurrenderChargeKey", ((object)tempTotalCust_0));
AsHelper.CollectionSetValue(ScenarioDataCollection, "SurrenderChargeKey", ((object)AsHelper.ToDouble(0)));
// Same carry-then-zero pattern for the guaranteed cash value.
tempTotalShr_0 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCashValueKey"));
AsHelper.CollectionSetValue(ScenarioDataCollection, "PreviousGuaranteedCashValueKey", ((object)tempTotalShr_0));
AsHelper.CollectionSetValue(ScenarioDataCollection, "GuaranteedCashValueKey", ((object)AsHelper.ToDouble(0)));
// RemainingYearsInForceKey gets an int 0, like DeathBenefitIndexedPctKey, not a double.
AsHelper.CollectionSetValue(ScenarioDataCollection, "RemainingYearsInForceKey", ((object)atrisk_0));
AsHelper.CollectionSetValue(ScenarioDataCollection, "NAARKey", ((object)AsHelper.ToDouble(0)));
// Both redated keys get the boolean false, so readers expecting a number will see a bool here.
AsHelper.CollectionSetValue(ScenarioDataCollection, "RedatedETPsFlagKey", ((object)defaultEEWCIndicator));
AsHelper.CollectionSetValue(ScenarioDataCollection, "RedatedETPsKey", ((object)defaultEEWCIndicator));
// The per-period and yearly deposit accumulators start again at 0.0, so amounts added during the
// period start from zero instead of from last period's totals.
AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalDepositKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "PlannedDepositKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueDepositKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountDepositKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyTotalDepositKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyPlannedDepositKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyFundValueDepositKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyServiceAccountDepositKey", ((object)AsHelper.ToDouble(0)));
// Full-year fee, cost, COI and flat-extra totals, plus the taxed charges and the max/min deposit
// limits, are cleared and recomputed for the new period.
AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearPolicyFeeKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearPolicyCostKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearBenefitCOIKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearTermCOIKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "FullYearFlatExtraKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyChargesWithTaxKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "MaxDepositKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyMaxDepositKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "MonthlyMaxDepositKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "RemainingMaxDepositKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyMinDepositKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "MonthlyMinDepositKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "NPRBlendedRateULKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "NPRBlendedRateTermKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountTermKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "FundNPRRateKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "InvestmentBonusKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACBKey", ((object)AsHelper.ToDouble(0)));
// Withdrawal amounts, their taxable parts, impact and tax are cleared together, so no part of a
// prior withdrawal carries into this period.
AsHelper.CollectionSetValue(ScenarioDataCollection, "AvailableWithdrawalKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "RequestedPreTaxWithdrawalKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTaxWithdrawalKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxWithdrawalKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueWithdrawalKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountWithdrawalKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableWithdrawalKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "WithdrawalImpactKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnWithdrawalKey", ((object)AsHelper.ToDouble(0)));
// Loan amounts and their tax breakdown are reset the same way as the withdrawals above.
AsHelper.CollectionSetValue(ScenarioDataCollection, "AvailableLoanKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "RequestedPreTaxLoanKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "LoanKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableLoanKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "LoanImpactKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxLoanKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnLoanKey", ((object)AsHelper.ToDouble(0)));
// Dump-out and non-exempt amounts, with their taxable and impact parts, are cleared before the new
// period's tests.
AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTestDumpOutKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxablePreTestDumpOutKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTestDumpOutImpactKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "NonExemptAmountKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableNonExemptAmountKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "NonExemptAmountImpactKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "SuckInKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "NCPIKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyCDAKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "AccumulationFundValueKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyDeathBenefitKey", ((object)AsHelper.ToDouble(0)));
// The current pre-tax CSV is kept as LastYearPreTaxCSVKey before it is zeroed, so any comparison
// with last period's value reads that key.
tempCstAmtPlusCstPctEmp_0 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTaxCSVKey"));
AsHelper.CollectionSetValue(ScenarioDataCollection, "LastYearPreTaxCSVKey", ((object)tempCstAmtPlusCstPctEmp_0));
AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTaxCSVKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableCSVKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnCSVKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "CSVIncreaseKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxCSVKey", ((object)AsHelper.ToDouble(0)));
// Guaranteed CSV follows the same order: the value is copied to PreviousGuaranteedCSVKey first,
// then set to 0.0.
tempPEPY_0 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
AsHelper.CollectionSetValue(ScenarioDataCollection, "PreviousGuaranteedCSVKey", ((object)tempPEPY_0));
AsHelper.CollectionSetValue(ScenarioDataCollection, "GuaranteedCSVKey", ((object)AsHelper.ToDouble(0)));
// Service-account transfer amounts and their tax parts are reset to 0.0.
AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferToServiceAccountKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableServiceAccountTransferKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnServiceAccountTransferKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxServiceAccountTransferKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferFromServiceAccountKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnServiceAccountKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "RPUFaceAmountKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferToServiceAccountKey", ((object)AsHelper.ToDouble(0)));
// Interest earned by the fund value and the service account, both periodic and yearly, is cleared.
AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueInterestEarnedKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyFundValueInterestEarnedKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountInterestEarnedKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyServiceAccountInterestEarnedKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPremiumTaxKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "PremiumTaxKey", ((object)AsHelper.ToDouble(0)));
// Face-amount change keys start at 0.0, so only changes made in the new period are recorded.
AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULIndexedChangeKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULWithdrawalChangeKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULChangeKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountTermChangeKey", ((object)AsHelper.ToDouble(0)));
AsHelper.CollectionSetValue(ScenarioDataCollection, "NumYrsFullYearPolicyCostKey", ((object)AsHelper.ToDouble(0)));
// The per-segment values live in this nested dictionary, keyed by segment GUID, not in the
// scenario dictionary itself.
SegmentsDataCollection = (Dictionary<string,object>)((Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey"));
// The list starts empty (capacity 0, zero items added) and is then replaced by the list stored
// under BaseSegmentsGUIDArrayKey. The loop reads that stored list directly.
tempCoiArrayIn_0 = new List<String>(AsHelper.ToInt(0));
tempCoiArrayIn_0.AddRange(Enumerable.Repeat<String>(Convert.ToString(""), AsHelper.ToInt(0)));
tempCoiArrayIn_0 = (List<String>)((List<String>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey"));
// Length is taken once before the loop; the body never changes the list, so the bound holds. An
// empty list skips the loop.
tempArrayLen_0 = tempCoiArrayIn_0.Count;
for (tempIndexer_1 = 0; tempIndexer_1 < tempArrayLen_0; tempIndexer_1++)
{
  tempIndexer_0 = tempIndexer_1;
  // Each GUID is turned into a string and used as a key suffix. For GUID "abc", the writes target
  // "FullYearSegmentCOI_abc", "SegmentCOI_abc", "ExemptLayerAlreadyIssuedThisYear_abc" and
  // "IndexedLayerAlreadyIssuedThisYear_abc".
  tempArrayGUID_0 = Convert.ToString(AsHelper.ItemAtIndex((IList)tempCoiArrayIn_0, tempIndexer_0));
  tempKey_0 = "FullYearSegmentCOI_" + tempArrayGUID_0;
  AsHelper.CollectionSetValue(SegmentsDataCollection, tempKey_0, ((object)AsHelper.ToDouble(0)));
  tempKey1_0 = "SegmentCOI_" + tempArrayGUID_0;
  AsHelper.CollectionSetValue(SegmentsDataCollection, tempKey1_0, ((object)AsHelper.ToDouble(0)));
  tempKey2_0 = "ExemptLayerAlreadyIssuedThisYear_" + tempArrayGUID_0;
  // Both layer markers are set to the string "00", not to a bool. A GUID listed twice just
  // rewrites the same keys with the same values.
  AsHelper.CollectionSetValue(SegmentsDataCollection, tempKey2_0, ((object)defaultSS));
  tempKey3_0 = "IndexedLayerAlreadyIssuedThisYear_" + tempArrayGUID_0;
  AsHelper.CollectionSetValue(SegmentsDataCollection, tempKey3_0, ((object)defaultSS));
}
// Coverage-option segments get only the two COI resets and no layer markers. A GUID in both lists
// keeps the markers set by the base loop.
tempCoiArrayIn_0 = new List<String>(AsHelper.ToInt(0));
tempCoiArrayIn_0.AddRange(Enumerable.Repeat<String>(Convert.ToString(""), AsHelper.ToInt(0)));
tempCoiArrayIn_0 = (List<String>)((List<String>)AsHelper.ItemAtIndex(SegmentsDataCollection, "CovOptionsSegmentsGUIDArrayKey"));
tempArrayLen_0 = tempCoiArrayIn_0.Count;
for (tempIndexer_1 = 0; tempIndexer_1 < tempArrayLen_0; tempIndexer_1++)
{
  tempIndexer_0 = tempIndexer_1;
  tempArrayGUID_0 = Convert.ToString(AsHelper.ItemAtIndex((IList)tempCoiArrayIn_0, tempIndexer_0));
  tempKey_0 = "FullYearSegmentCOI_" + tempArrayGUID_0;
  AsHelper.CollectionSetValue(SegmentsDataCollection, tempKey_0, ((object)AsHelper.ToDouble(0)));
  tempKey1_0 = "SegmentCOI_" + tempArrayGUID_0;
  AsHelper.CollectionSetValue(SegmentsDataCollection, tempKey1_0, ((object)AsHelper.ToDouble(0)));
}
// Stores the segments dictionary back under its key, so the scenario holds the instance the two
// loops updated.
AsHelper.CollectionSetValue(ScenarioDataCollection, "SegmentsDataCollectionKey", ((object)SegmentsDataCollection));
// Returns the caller's dictionary itself, not a copy, so the caller's reference already reflects
// every reset above.
return ScenarioDataCollection;
}
}
}
