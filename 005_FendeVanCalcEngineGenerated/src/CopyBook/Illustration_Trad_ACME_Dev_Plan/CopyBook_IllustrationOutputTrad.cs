/*
 * Takes the results left in the shared GeneratedContext after one illustration scenario and copies
 * them into report fields. Every call first reads the issue age from the policy, sets the True,
 * False and NA constants, and records the last policy year reached. ScenarioCounter then picks one
 * branch. Scenario 1 saves the client flags and the per-year arrays into matching Scenario1_*
 * fields. Scenarios 2 to 6 each read up to five report-year premiums from
 * TotalModalPolicyPremiumArray into QC1 to QC5 arrays. Those premiums can then be overwritten with
 * NA by waiver-flag and age-85 rules. Because every value comes from genCtx, the scenario's
 * calculations must have filled its arrays and flags before this runs.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Interface;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    /// <summary>
    /// Has no fields of its own. All input comes from illusCtx.Policy and genCtx, and all output
    /// goes back into genCtx, so the same instance can be used for every scenario.
    /// </summary>
    public class CopyBook_IllustrationOutputTrad : ICopybook
    {
        /// <summary>
        /// The blocks for ScenarioCounter values 1 to 6 are separate ifs that test the same value,
        /// so at most one runs per call. Any other counter value gets only the common setup that
        /// comes before them.
        /// </summary>
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            // The helper is fetched from the Ninject kernel helper on each call. It does every
            // conversion, indexed read and clone below.
            IAsHelper asHelper = NinjectKernelHelper.GetAsHelper();
// IssueAge is re-read from the policy field "IssueAge" on every call and converted to int. The
// age-85 limits in scenarios 2 to 6 depend on it, so it must be set before those branches run.
genCtx.IssueAge = asHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "IssueAge"));
genCtx.True = asHelper.ToInt(1);
genCtx.False = asHelper.ToInt(0);
// NA is the double 0. In the QC arrays a real zero premium is written as -1 instead, which keeps
// the two cases apart in the output.
genCtx.NA = asHelper.ToDouble(0);
// Stores one more than AnnualLoopIndex. For example, an AnnualLoopIndex of 9 gives a
// LastPolicyYearCalculated of 10.
genCtx.LastPolicyYearCalculated = genCtx.AnnualLoopIndex + 1;
// Scenario 1 saves its results into Scenario1_* fields. The six client TDB-exceeded flags are
// assigned directly. Every array goes through asHelper.DeepClone instead of a plain reference
// assignment. Adding a new Scenario1 output means adding one more line of the same form here.
if(genCtx.ScenarioCounter == 1) {
genCtx.Scenario1_Client1_FlagTDBExceeded = genCtx.Client1_FlagTDBExceeded;
genCtx.Scenario1_Client2_FlagTDBExceeded = genCtx.Client2_FlagTDBExceeded;
genCtx.Scenario1_Client3_FlagTDBExceeded = genCtx.Client3_FlagTDBExceeded;
genCtx.Scenario1_Client4_FlagTDBExceeded = genCtx.Client4_FlagTDBExceeded;
genCtx.Scenario1_Client5_FlagTDBExceeded = genCtx.Client5_FlagTDBExceeded;
genCtx.Scenario1_Client6_FlagTDBExceeded = genCtx.Client6_FlagTDBExceeded;
// The names of source and target differ here: ScenarioInformatoryMessagesArray is saved as
// Scenario1_InformatoryMessagesArray, so a search on one name will not find the other.
genCtx.Scenario1_InformatoryMessagesArray = asHelper.DeepClone(genCtx.ScenarioInformatoryMessagesArray);
genCtx.Scenario1_PolicyYearArray = asHelper.DeepClone(genCtx.PolicyYearArray);
genCtx.Scenario1_AgeOfInsuredArray = asHelper.DeepClone(genCtx.AgeOfInsuredArray);
genCtx.Scenario1_TotalPolicyDeathBenefitArray = asHelper.DeepClone(genCtx.TotalPolicyDeathBenefitArray);
genCtx.Scenario1_TotalModalInsurancePremiumArray = asHelper.DeepClone(genCtx.TotalModalInsurancePremiumArray);
genCtx.Scenario1_TotalModalBenefitPremiumArray = asHelper.DeepClone(genCtx.TotalModalBenefitPremiumArray);
genCtx.Scenario1_ModalPolicyFeeArray = asHelper.DeepClone(genCtx.ModalPolicyFeeArray);
genCtx.Scenario1_TotalModalPolicyPremiumArray = asHelper.DeepClone(genCtx.TotalModalPolicyPremiumArray);
genCtx.Scenario1_FullYearInsuranceCostArray = asHelper.DeepClone(genCtx.FullYearInsuranceCostArray);
genCtx.Scenario1_FullYearBenefitCostArray = asHelper.DeepClone(genCtx.FullYearBenefitCostArray);
genCtx.Scenario1_FullYearPolicyFeeArray = asHelper.DeepClone(genCtx.FullYearPolicyFeeArray);
genCtx.Scenario1_FullYearPolicyCostArray = asHelper.DeepClone(genCtx.FullYearPolicyCostArray);
// The names differ here as well: CumulativeNCPIAmountArray is saved as
// Scenario1_TotalCumulativeNCPIAmountArray.
genCtx.Scenario1_TotalCumulativeNCPIAmountArray = asHelper.DeepClone(genCtx.CumulativeNCPIAmountArray);
genCtx.Scenario1_TotalYearlyNCPIAmountArray = asHelper.DeepClone(genCtx.TotalYearlyNCPIAmountArray);
genCtx.Scenario1_AdjustedCostBasisArray = asHelper.DeepClone(genCtx.AdjustedCostBasisArray);
genCtx.Scenario1_CapitalDividendAccountCreditArray = asHelper.DeepClone(genCtx.CapitalDividendAccountCreditArray);
// The commission arrays follow, one per commission kind, ending with the total.
genCtx.Scenario1_PolicyFeeCommissionArray = asHelper.DeepClone(genCtx.PolicyFeeCommissionArray);
genCtx.Scenario1_TotalBaseUnratedCommissionArray = asHelper.DeepClone(genCtx.TotalBaseUnratedCommissionArray);
genCtx.Scenario1_TotalBaseRatedCommissionArray = asHelper.DeepClone(genCtx.TotalBaseRatedCommissionArray);
genCtx.Scenario1_TotalBaseFlatExtraCommissionArray = asHelper.DeepClone(genCtx.TotalBaseFlatExtraCommissionArray);
genCtx.Scenario1_TotalBenefitCommissionArray = asHelper.DeepClone(genCtx.TotalBenefitCommissionArray);
genCtx.Scenario1_TotalCommissionArray = asHelper.DeepClone(genCtx.TotalCommissionArray);
// The owner waiver and PPB rider premium arrays come first. Then come five rider premium arrays
// (ADB, TDB, GIB, BVP, CTB) for each of clients 1 to 6, in client order.
genCtx.Scenario1_OwnerWaiverModalPremiumArray = asHelper.DeepClone(genCtx.OwnerWaiverModalPremiumArray);
genCtx.Scenario1_PPB_ModalPremiumArray = asHelper.DeepClone(genCtx.PPB_ModalPremiumArray);
genCtx.Scenario1_Client1_ADB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client1_ADB_ModalPremiumArray);
genCtx.Scenario1_Client1_TDB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client1_TDB_ModalPremiumArray);
genCtx.Scenario1_Client1_GIB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client1_GIB_ModalPremiumArray);
genCtx.Scenario1_Client1_BVP_ModalPremiumArray = asHelper.DeepClone(genCtx.Client1_BVP_ModalPremiumArray);
genCtx.Scenario1_Client1_CTB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client1_CTB_ModalPremiumArray);
genCtx.Scenario1_Client2_ADB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client2_ADB_ModalPremiumArray);
genCtx.Scenario1_Client2_TDB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client2_TDB_ModalPremiumArray);
genCtx.Scenario1_Client2_GIB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client2_GIB_ModalPremiumArray);
genCtx.Scenario1_Client2_BVP_ModalPremiumArray = asHelper.DeepClone(genCtx.Client2_BVP_ModalPremiumArray);
genCtx.Scenario1_Client2_CTB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client2_CTB_ModalPremiumArray);
genCtx.Scenario1_Client3_ADB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client3_ADB_ModalPremiumArray);
genCtx.Scenario1_Client3_TDB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client3_TDB_ModalPremiumArray);
genCtx.Scenario1_Client3_GIB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client3_GIB_ModalPremiumArray);
genCtx.Scenario1_Client3_BVP_ModalPremiumArray = asHelper.DeepClone(genCtx.Client3_BVP_ModalPremiumArray);
genCtx.Scenario1_Client3_CTB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client3_CTB_ModalPremiumArray);
genCtx.Scenario1_Client4_ADB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client4_ADB_ModalPremiumArray);
genCtx.Scenario1_Client4_TDB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client4_TDB_ModalPremiumArray);
genCtx.Scenario1_Client4_GIB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client4_GIB_ModalPremiumArray);
genCtx.Scenario1_Client4_BVP_ModalPremiumArray = asHelper.DeepClone(genCtx.Client4_BVP_ModalPremiumArray);
genCtx.Scenario1_Client4_CTB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client4_CTB_ModalPremiumArray);
genCtx.Scenario1_Client5_ADB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client5_ADB_ModalPremiumArray);
genCtx.Scenario1_Client5_TDB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client5_TDB_ModalPremiumArray);
genCtx.Scenario1_Client5_GIB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client5_GIB_ModalPremiumArray);
genCtx.Scenario1_Client5_BVP_ModalPremiumArray = asHelper.DeepClone(genCtx.Client5_BVP_ModalPremiumArray);
genCtx.Scenario1_Client5_CTB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client5_CTB_ModalPremiumArray);
genCtx.Scenario1_Client6_ADB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client6_ADB_ModalPremiumArray);
genCtx.Scenario1_Client6_TDB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client6_TDB_ModalPremiumArray);
genCtx.Scenario1_Client6_GIB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client6_GIB_ModalPremiumArray);
genCtx.Scenario1_Client6_BVP_ModalPremiumArray = asHelper.DeepClone(genCtx.Client6_BVP_ModalPremiumArray);
genCtx.Scenario1_Client6_CTB_ModalPremiumArray = asHelper.DeepClone(genCtx.Client6_CTB_ModalPremiumArray);
// For each of coverages 1 to 15, three arrays are saved in this order: death benefit, modal
// premium, and modal premium without RPB.
genCtx.Scenario1_Coverage1DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage1DeathBenefitArray);
genCtx.Scenario1_Coverage1ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage1ModalPremiumArray);
genCtx.Scenario1_Coverage1ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage1ModalPremiumWithoutRPBArray);
genCtx.Scenario1_Coverage2DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage2DeathBenefitArray);
genCtx.Scenario1_Coverage2ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage2ModalPremiumArray);
genCtx.Scenario1_Coverage2ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage2ModalPremiumWithoutRPBArray);
genCtx.Scenario1_Coverage3DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage3DeathBenefitArray);
genCtx.Scenario1_Coverage3ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage3ModalPremiumArray);
genCtx.Scenario1_Coverage3ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage3ModalPremiumWithoutRPBArray);
genCtx.Scenario1_Coverage4DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage4DeathBenefitArray);
genCtx.Scenario1_Coverage4ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage4ModalPremiumArray);
genCtx.Scenario1_Coverage4ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage4ModalPremiumWithoutRPBArray);
genCtx.Scenario1_Coverage5DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage5DeathBenefitArray);
genCtx.Scenario1_Coverage5ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage5ModalPremiumArray);
genCtx.Scenario1_Coverage5ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage5ModalPremiumWithoutRPBArray);
genCtx.Scenario1_Coverage6DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage6DeathBenefitArray);
genCtx.Scenario1_Coverage6ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage6ModalPremiumArray);
genCtx.Scenario1_Coverage6ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage6ModalPremiumWithoutRPBArray);
genCtx.Scenario1_Coverage7DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage7DeathBenefitArray);
genCtx.Scenario1_Coverage7ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage7ModalPremiumArray);
genCtx.Scenario1_Coverage7ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage7ModalPremiumWithoutRPBArray);
genCtx.Scenario1_Coverage8DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage8DeathBenefitArray);
genCtx.Scenario1_Coverage8ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage8ModalPremiumArray);
genCtx.Scenario1_Coverage8ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage8ModalPremiumWithoutRPBArray);
genCtx.Scenario1_Coverage9DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage9DeathBenefitArray);
genCtx.Scenario1_Coverage9ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage9ModalPremiumArray);
genCtx.Scenario1_Coverage9ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage9ModalPremiumWithoutRPBArray);
genCtx.Scenario1_Coverage10DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage10DeathBenefitArray);
genCtx.Scenario1_Coverage10ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage10ModalPremiumArray);
genCtx.Scenario1_Coverage10ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage10ModalPremiumWithoutRPBArray);
genCtx.Scenario1_Coverage11DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage11DeathBenefitArray);
genCtx.Scenario1_Coverage11ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage11ModalPremiumArray);
genCtx.Scenario1_Coverage11ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage11ModalPremiumWithoutRPBArray);
genCtx.Scenario1_Coverage12DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage12DeathBenefitArray);
genCtx.Scenario1_Coverage12ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage12ModalPremiumArray);
genCtx.Scenario1_Coverage12ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage12ModalPremiumWithoutRPBArray);
genCtx.Scenario1_Coverage13DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage13DeathBenefitArray);
genCtx.Scenario1_Coverage13ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage13ModalPremiumArray);
genCtx.Scenario1_Coverage13ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage13ModalPremiumWithoutRPBArray);
genCtx.Scenario1_Coverage14DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage14DeathBenefitArray);
genCtx.Scenario1_Coverage14ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage14ModalPremiumArray);
genCtx.Scenario1_Coverage14ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage14ModalPremiumWithoutRPBArray);
genCtx.Scenario1_Coverage15DeathBenefitArray = asHelper.DeepClone(genCtx.Coverage15DeathBenefitArray);
genCtx.Scenario1_Coverage15ModalPremiumArray = asHelper.DeepClone(genCtx.Coverage15ModalPremiumArray);
genCtx.Scenario1_Coverage15ModalPremiumWithoutRPBArray = asHelper.DeepClone(genCtx.Coverage15ModalPremiumWithoutRPBArray);
// The IRR-on-death array is the last Scenario1 snapshot.
genCtx.Scenario1_TotalIRRonDeathArray = asHelper.DeepClone(genCtx.TotalIRRonDeathArray);
}
// Scenario 2 fills QC1_PremiumForYearsToDisplay. Scenarios 3, 4, 5 and 6 use the same pattern for
// QC2, QC3, QC4 and QC5. Slots are filled only when both waiver-exceeded flags are 0. The second
// if, further down, then forces all five slots to NA when a flag is 1 or the term runs past age
// 85.
if(genCtx.ScenarioCounter == 2) {
if(genCtx.Flag_TDBWaiverPremiumExceeded == 0 && genCtx.Flag_OwnerWaiverPremiumExceeded == 0) {
// PremValue is a scratch field on genCtx that each slot reuses. Each slot reads the premium at the
// report-year index held in QC_YrNToDisplayInReport.
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr1ToDisplayInReport));
// A zero premium is stored as -1, so it is not mistaken for NA's 0.
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
// Report years 1 and 2 are written without any bounds check. Only years 3 to 5 are limited below.
genCtx.QC1_PremiumForYearsToDisplay[0] = genCtx.PremValue;
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr2ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC1_PremiumForYearsToDisplay[1] = genCtx.PremValue;
// Year 3 is written only if its index is below both IllusYears and 85 minus IssueAge. For example,
// with IssueAge 70, IllusYears 30 and QC_Yr3ToDisplayInReport 20, the first test passes (20 < 30)
// but the second fails (20 < 15 is false). Slot 2 is then not written and keeps whatever it held
// before.
if (genCtx.QC_Yr3ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr3ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr3ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC1_PremiumForYearsToDisplay[2] = genCtx.PremValue;
}
// Year 4 uses the same two bounds. With IssueAge 60 the age limit is 25, so an index of 24 is
// written and an index of 25 is skipped.
if (genCtx.QC_Yr4ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr4ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr4ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC1_PremiumForYearsToDisplay[3] = genCtx.PremValue;
}
// Year 5 uses the same two bounds.
if (genCtx.QC_Yr5ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr5ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr5ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC1_PremiumForYearsToDisplay[4] = genCtx.PremValue;
}
}
// This test runs after the fill, so its NA values replace any premiums just written. For example,
// IssueAge 60 and TermLength 30 give 90, which is more than 85, so all five slots become NA even
// when both flags are 0. When a flag is 1 the fill was skipped, and this block alone sets the
// slots.
if((genCtx.Flag_TDBWaiverPremiumExceeded == 1 || genCtx.Flag_OwnerWaiverPremiumExceeded == 1) || (genCtx.IssueAge + genCtx.TermLength) > 85) {
// All five slots are set, including slots 2 to 4 that the age bounds may have left unwritten.
genCtx.QC1_PremiumForYearsToDisplay[0] = genCtx.NA;
genCtx.QC1_PremiumForYearsToDisplay[1] = genCtx.NA;
genCtx.QC1_PremiumForYearsToDisplay[2] = genCtx.NA;
genCtx.QC1_PremiumForYearsToDisplay[3] = genCtx.NA;
genCtx.QC1_PremiumForYearsToDisplay[4] = genCtx.NA;
}
}
// Scenario 3 fills QC2_PremiumForYearsToDisplay with the same reads, zero-to-minus-one mapping and
// bounds as scenario 2.
if(genCtx.ScenarioCounter == 3) {
if(genCtx.Flag_TDBWaiverPremiumExceeded == 0 && genCtx.Flag_OwnerWaiverPremiumExceeded == 0) {
// The index values are the same QC_Yr1 to QC_Yr5 fields used in every QC scenario. Only the target
// array changes from one scenario to the next.
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr1ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC2_PremiumForYearsToDisplay[0] = genCtx.PremValue;
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr2ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC2_PremiumForYearsToDisplay[1] = genCtx.PremValue;
// Years 3 to 5 are capped by IllusYears and by 85 minus IssueAge, as in scenario 2.
if (genCtx.QC_Yr3ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr3ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr3ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC2_PremiumForYearsToDisplay[2] = genCtx.PremValue;
}
if (genCtx.QC_Yr4ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr4ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr4ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC2_PremiumForYearsToDisplay[3] = genCtx.PremValue;
}
if (genCtx.QC_Yr5ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr5ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr5ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC2_PremiumForYearsToDisplay[4] = genCtx.PremValue;
}
}
                // HeadOfficeFlag is read from the policy field "HeadOffice" only inside this
                // scenario 3 branch. In any other scenario it keeps its earlier value.
                genCtx.HeadOfficeFlag = asHelper.ToInt(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "HeadOffice"));
// QC2 has one more NA case that the other QC arrays lack: an issue age over 65 together with a
// HeadOfficeFlag of 0. For example, with IssueAge 66, TermLength 10 (76 is not over 85) and both
// flags 0, all five slots become NA when HeadOfficeFlag is 0. They keep their premiums when it is
// 1. An IssueAge of exactly 65 does not trigger this rule.
if(((genCtx.Flag_TDBWaiverPremiumExceeded == 1 || genCtx.Flag_OwnerWaiverPremiumExceeded == 1) || (genCtx.IssueAge + genCtx.TermLength) > 85) || (genCtx.IssueAge > 65 && genCtx.HeadOfficeFlag == 0)) {
genCtx.QC2_PremiumForYearsToDisplay[0] = genCtx.NA;
genCtx.QC2_PremiumForYearsToDisplay[1] = genCtx.NA;
genCtx.QC2_PremiumForYearsToDisplay[2] = genCtx.NA;
genCtx.QC2_PremiumForYearsToDisplay[3] = genCtx.NA;
genCtx.QC2_PremiumForYearsToDisplay[4] = genCtx.NA;
}
}
// Scenario 4 fills QC3_PremiumForYearsToDisplay with the same steps as scenario 2.
if(genCtx.ScenarioCounter == 4) {
if(genCtx.Flag_TDBWaiverPremiumExceeded == 0 && genCtx.Flag_OwnerWaiverPremiumExceeded == 0) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr1ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC3_PremiumForYearsToDisplay[0] = genCtx.PremValue;
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr2ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC3_PremiumForYearsToDisplay[1] = genCtx.PremValue;
// The year 3 to 5 bounds are the same as in scenario 2.
if (genCtx.QC_Yr3ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr3ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr3ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC3_PremiumForYearsToDisplay[2] = genCtx.PremValue;
}
if (genCtx.QC_Yr4ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr4ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr4ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC3_PremiumForYearsToDisplay[3] = genCtx.PremValue;
}
if (genCtx.QC_Yr5ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr5ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr5ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC3_PremiumForYearsToDisplay[4] = genCtx.PremValue;
}
}
// The NA rule is the same as for QC1, with no head-office test.
if((genCtx.Flag_TDBWaiverPremiumExceeded == 1 || genCtx.Flag_OwnerWaiverPremiumExceeded == 1) || (genCtx.IssueAge + genCtx.TermLength) > 85) {
genCtx.QC3_PremiumForYearsToDisplay[0] = genCtx.NA;
genCtx.QC3_PremiumForYearsToDisplay[1] = genCtx.NA;
genCtx.QC3_PremiumForYearsToDisplay[2] = genCtx.NA;
genCtx.QC3_PremiumForYearsToDisplay[3] = genCtx.NA;
genCtx.QC3_PremiumForYearsToDisplay[4] = genCtx.NA;
}
}
// Scenario 5 fills QC4_PremiumForYearsToDisplay with the same steps as scenario 2.
if(genCtx.ScenarioCounter == 5) {
if(genCtx.Flag_TDBWaiverPremiumExceeded == 0 && genCtx.Flag_OwnerWaiverPremiumExceeded == 0) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr1ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC4_PremiumForYearsToDisplay[0] = genCtx.PremValue;
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr2ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC4_PremiumForYearsToDisplay[1] = genCtx.PremValue;
// The year 3 to 5 bounds are the same as in scenario 2.
if (genCtx.QC_Yr3ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr3ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr3ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC4_PremiumForYearsToDisplay[2] = genCtx.PremValue;
}
if (genCtx.QC_Yr4ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr4ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr4ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC4_PremiumForYearsToDisplay[3] = genCtx.PremValue;
}
if (genCtx.QC_Yr5ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr5ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr5ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC4_PremiumForYearsToDisplay[4] = genCtx.PremValue;
}
}
// The NA rule is the same as for QC1, with no head-office test.
if((genCtx.Flag_TDBWaiverPremiumExceeded == 1 || genCtx.Flag_OwnerWaiverPremiumExceeded == 1) || (genCtx.IssueAge + genCtx.TermLength) > 85) {
genCtx.QC4_PremiumForYearsToDisplay[0] = genCtx.NA;
genCtx.QC4_PremiumForYearsToDisplay[1] = genCtx.NA;
genCtx.QC4_PremiumForYearsToDisplay[2] = genCtx.NA;
genCtx.QC4_PremiumForYearsToDisplay[3] = genCtx.NA;
genCtx.QC4_PremiumForYearsToDisplay[4] = genCtx.NA;
}
}
// Scenario 6 fills QC5_PremiumForYearsToDisplay with the same steps as scenario 2. It is the last
// scenario value this method handles.
if(genCtx.ScenarioCounter == 6) {
if(genCtx.Flag_TDBWaiverPremiumExceeded == 0 && genCtx.Flag_OwnerWaiverPremiumExceeded == 0) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr1ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC5_PremiumForYearsToDisplay[0] = genCtx.PremValue;
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr2ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC5_PremiumForYearsToDisplay[1] = genCtx.PremValue;
// The year 3 to 5 bounds are the same as in scenario 2.
if (genCtx.QC_Yr3ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr3ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr3ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC5_PremiumForYearsToDisplay[2] = genCtx.PremValue;
}
if (genCtx.QC_Yr4ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr4ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr4ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC5_PremiumForYearsToDisplay[3] = genCtx.PremValue;
}
if (genCtx.QC_Yr5ToDisplayInReport < genCtx.IllusYears && genCtx.QC_Yr5ToDisplayInReport < (85 - genCtx.IssueAge)) {
genCtx.PremValue = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.TotalModalPolicyPremiumArray, genCtx.QC_Yr5ToDisplayInReport));
genCtx.PremValue = genCtx.PremValue == 0 ? -1 : genCtx.PremValue;
genCtx.QC5_PremiumForYearsToDisplay[4] = genCtx.PremValue;
}
}
// The NA rule is the same as for QC1, with no head-office test. Because it runs last, it overrides
// any premium written into QC5 above.
if((genCtx.Flag_TDBWaiverPremiumExceeded == 1 || genCtx.Flag_OwnerWaiverPremiumExceeded == 1) || (genCtx.IssueAge + genCtx.TermLength) > 85) {
genCtx.QC5_PremiumForYearsToDisplay[0] = genCtx.NA;
genCtx.QC5_PremiumForYearsToDisplay[1] = genCtx.NA;
genCtx.QC5_PremiumForYearsToDisplay[2] = genCtx.NA;
genCtx.QC5_PremiumForYearsToDisplay[3] = genCtx.NA;
genCtx.QC5_PremiumForYearsToDisplay[4] = genCtx.NA;
}
}
} // end of method
} // end of class
} // end of namespace
