/*
 * Computes, for every quick-compare slot, a total monthly and annual premium that adds two
 * segment-driven benefit charges to the slot's base premium, then writes those totals back into
 * the same slots. For each slot, segments with TypeCode "65" are processed first. They build the
 * TDB running totals and the already-in-TDB amounts. Segments with TypeCode "49" are processed
 * next and read those totals to size their own charge. All intermediate values live on
 * GeneratedContext, and 0/1 NotExceeded flags multiply into results so that exceeding
 * MaxOWMonthlyPremWaived or MaximumOWPremWaived zeroes the affected amounts.
 */
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
	{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using FendeVan.Engine.Library;
	using FendeVan.Engine;
	using FendeVan.Engine.Library.Helpers;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using FendeVan.Engine.Library.Interface;
    using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;

	/// <summary>
	/// Defines the <see cref="CopyBook_QuickCompareBenefits" />.
	/// </summary>
	public class CopyBook_QuickCompareBenefits : ICopybook
	{

        /// <summary>
        /// Expects QuickCompareTotalModalPremiumArray and QuickCompareTotalAnnualPremiumArray to
        /// hold at least NumberOfQuickCompares entries. Each entry is read as the slot's base
        /// premium and later replaced with the computed total, so running this twice on one context
        /// would take the first run's totals as base premiums.
        /// </summary>
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
			// The monthly fee is 9% of the annual PolicyFee and is computed once before the loop;
			// for example, a PolicyFee of 60 gives a PolicyMonthlyFee of 5.4.
			genCtx.PolicyMonthlyFee = (genCtx.PolicyFee * ((double)9 / (double)100));
			genCtx.QuickCompareResultsLoop_Indexer = 0;
			// The loop counter lives on the context and is copied to QuickCompareResultsLoopIndex,
			// which every slot access in the body uses.
			while(genCtx.QuickCompareResultsLoop_Indexer < genCtx.NumberOfQuickCompares) {
				genCtx.QuickCompareResultsLoopIndex = genCtx.QuickCompareResultsLoop_Indexer;
				genCtx.ThisQuickCompareBaseModalPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.QuickCompareTotalModalPremiumArray, genCtx.QuickCompareResultsLoopIndex));
				genCtx.ThisQuickCompareBaseAnnualPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.QuickCompareTotalAnnualPremiumArray, genCtx.QuickCompareResultsLoopIndex));
				// Only the first slot gets the RPB cost added to its base premiums. The annual sum
				// is rounded to two places here, while the modal sum stays unrounded until the
				// final totals.
				if((genCtx.QuickCompareResultsLoopIndex == 0)) {
					genCtx.QCRPBPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.CoverageRPBCostArray, 0));
					genCtx.QCRPBAnnualPremium = genCtx.CoverageRPBAnnualCost_QC;
					genCtx.QCRPBMonthlyPremium = genCtx.CoverageRPBMonthlyCost_QC;
					genCtx.ThisQuickCompareBaseModalPremium = (genCtx.ThisQuickCompareBaseModalPremium + genCtx.QCRPBMonthlyPremium);
					genCtx.ThisQuickCompareBaseAnnualPremium = ai.ToDouble(ai.Round((genCtx.ThisQuickCompareBaseAnnualPremium + genCtx.QCRPBAnnualPremium), 2));
				}
				// Running totals and all six NotExceeded flags are reset for each slot, so a limit
				// breach in one slot never carries into the next; a flag of 1 means within limit.
				genCtx.TotalTDBPremium_QCMonthly = ai.ToDouble(0);
				genCtx.TotalTDBPremium_QCAnnual = ai.ToDouble(0);
				genCtx.TotalTDBPremiumRounded_QCMonthly = ai.ToDouble(0);
				genCtx.TotalTDBPremiumRounded_QCAnnual = ai.ToDouble(0);
				genCtx.TotalBenefitsAlreadyInTDB_QCMonthly = ai.ToDouble(0);
				genCtx.TotalBenefitsAlreadyInTDB_QCAnnual = ai.ToDouble(0);
				genCtx.TotalPremium_QCMonthly_NotExceeded = ai.ToInt(1);
				genCtx.TotalPremium_QCAnnual_NotExceeded = ai.ToInt(1);
				genCtx.TDBPremiumPlusFee_QCMonthly_NotExceeded = ai.ToInt(1);
				genCtx.TDBPremiumPlusFee_QCAnnual_NotExceeded = ai.ToInt(1);
				genCtx.OWPremiumPlusFee_QCMonthly_NotExceeded = ai.ToInt(1);
				genCtx.OWPremiumPlusFee_QCAnnual_NotExceeded = ai.ToInt(1);
				// In the first segment pass, only segments whose TypeCode property reads "65"
				// contribute. Both passes walk illusCtx.Policy.Segments in list order.
				genCtx.SegmentTDBLoop_QC = illusCtx.Policy.Segments;
				genCtx.SegmentTDBLoop_QC_Indexer = 0;
				while(genCtx.SegmentTDBLoop_QC_Indexer < genCtx.SegmentTDBLoop_QC.Count) {
					genCtx.SegmentTDBLoop_QCObject = genCtx.SegmentTDBLoop_QC[genCtx.SegmentTDBLoop_QC_Indexer];
					genCtx.SegmentTDBLoop_QCIndex = genCtx.SegmentTDBLoop_QC_Indexer;
					genCtx.TypeCode = Convert.ToString(ai.GetProperty(genCtx.SegmentTDBLoop_QCObject, "TypeCode"));
					if((genCtx.TypeCode == "65")) {
						genCtx.SegmentIssueAge = ai.ToInt(ai.GetProperty(genCtx.SegmentTDBLoop_QCObject, "SegmentIssueAge"));
						genCtx.SegmentCovID = Convert.ToString(ai.GetProperty(genCtx.SegmentTDBLoop_QCObject, "CovID"));
						genCtx.SegmentPartyID = Convert.ToString(ai.GetProperty(genCtx.SegmentTDBLoop_QCObject, "PartyID"));
						// Waived-benefit amounts are looked up by the segment's PartyID, whereas
						// rates and ratings below are looked up by CovID.
						genCtx.TDBPremiumBenefits_QCMonthly = ai.ToDouble(ai.ItemAtIndex(genCtx.AllBenefitsTDBPremiumWaived_QCMonthly, genCtx.SegmentPartyID));
						genCtx.TDBPremiumBenefits_QCAnnual = ai.ToDouble(ai.ItemAtIndex(genCtx.AllBenefitsTDBPremiumWaived_QCAnnual, genCtx.SegmentPartyID));
						// These sums are subtracted again in the excess tests and final totals,
						// which offsets the same amounts that TotalTDBPremiumRounded adds in.
						genCtx.TotalBenefitsAlreadyInTDB_QCMonthly = (genCtx.TotalBenefitsAlreadyInTDB_QCMonthly + genCtx.TDBPremiumBenefits_QCMonthly);
						genCtx.TotalBenefitsAlreadyInTDB_QCAnnual = (genCtx.TotalBenefitsAlreadyInTDB_QCAnnual + genCtx.TDBPremiumBenefits_QCAnnual);
						genCtx.TDBPremium_QCMonthly = (genCtx.TDBPremiumBenefits_QCMonthly + genCtx.ThisQuickCompareBaseModalPremium);
						genCtx.TDBPremium_QCAnnual = (genCtx.TDBPremiumBenefits_QCAnnual + genCtx.ThisQuickCompareBaseAnnualPremium);
						// The premium counts only once SegmentIssueAge plus AnnualLoopIndex
						// reaches 18. For example, issue age 15 at index 2 gives 17 and an
						// effective premium of 0, while index 3 gives 18 and the full premium.
						if(((genCtx.SegmentIssueAge + genCtx.AnnualLoopIndex) >= 18)) {
							genCtx.EffectiveTDBPremium_QCMonthly = genCtx.TDBPremium_QCMonthly;
						} else {
							genCtx.EffectiveTDBPremium_QCMonthly = 0;
						}
						if(((genCtx.SegmentIssueAge + genCtx.AnnualLoopIndex) >= 18)) {
							genCtx.EffectiveTDBPremium_QCAnnual = genCtx.TDBPremium_QCAnnual;
						} else {
							genCtx.EffectiveTDBPremium_QCAnnual = 0;
						}
						// The fee is attached only to a positive effective premium, so an
						// age-gated segment carries neither premium nor fee.
						if((genCtx.EffectiveTDBPremium_QCMonthly > 0)) {
							genCtx.TDBPolicyFee_QCMonthly = genCtx.PolicyMonthlyFee;
						} else {
							genCtx.TDBPolicyFee_QCMonthly = 0;
						}
						if((genCtx.EffectiveTDBPremium_QCAnnual > 0)) {
							genCtx.TDBPolicyFee_QCAnnual = genCtx.PolicyFee;
						} else {
							genCtx.TDBPolicyFee_QCAnnual = 0;
						}
						genCtx.TDBPremiumPlusFee_QCMonthly = (genCtx.EffectiveTDBPremium_QCMonthly + genCtx.TDBPolicyFee_QCMonthly);
						// This flag only moves from 1 to 0: a breach sets it to 0, and otherwise
						// it keeps its value, so one breaching "65" segment zeroes it for every
						// later "65" segment in the slot. Monthly is tested against
						// MaxOWMonthlyPremWaived and annual against MaximumOWPremWaived.
						if(((genCtx.TDBPremiumPlusFee_QCMonthly <= genCtx.MaxOWMonthlyPremWaived) 
									== false)) {
							genCtx.TDBPremiumPlusFee_QCMonthly_NotExceeded = 0;
						} else {
							genCtx.TDBPremiumPlusFee_QCMonthly_NotExceeded = genCtx.TDBPremiumPlusFee_QCMonthly_NotExceeded;
						}
						genCtx.TDBPremiumPlusFee_QCAnnual = (genCtx.EffectiveTDBPremium_QCAnnual + genCtx.TDBPolicyFee_QCAnnual);
						if(((genCtx.TDBPremiumPlusFee_QCAnnual <= genCtx.MaximumOWPremWaived) 
									== false)) {
							genCtx.TDBPremiumPlusFee_QCAnnual_NotExceeded = 0;
						} else {
							genCtx.TDBPremiumPlusFee_QCAnnual_NotExceeded = genCtx.TDBPremiumPlusFee_QCAnnual_NotExceeded;
						}
						// The CovID entry of AllBenefitsRate is cast to List<double?>, so a
						// non-null entry of another type throws InvalidCastException here.
						// AnnualLoopIndex then selects the position in that rate list.
						genCtx.BenefitRateArray = ((System.Collections.Generic.List<Nullable<double>>)(ai.ItemAtIndex(genCtx.AllBenefitsRate, genCtx.SegmentCovID)));
						genCtx.BaseRate_QC = ai.ToDouble(ai.ItemAtIndex(genCtx.BenefitRateArray, genCtx.AnnualLoopIndex));
						// The rate applies per 100 of premium plus fee and is zeroed by the flag;
						// for example, rate 5 on 200.00 gives 10.00, or 0.00 once the flag is 0.
						genCtx.BaseUnratedPremium_QCMonthly = ai.ToDouble(ai.Round(((((genCtx.BaseRate_QC * genCtx.TDBPremiumPlusFee_QCMonthly) / (double)100) * genCtx.TDBPremiumPlusFee_QCMonthly_NotExceeded)), 2));
						genCtx.BaseUnratedPremium_QCAnnual = ai.ToDouble(ai.Round(((((genCtx.BaseRate_QC * genCtx.TDBPremiumPlusFee_QCAnnual) / (double)100) * genCtx.TDBPremiumPlusFee_QCAnnual_NotExceeded)), 2));
						genCtx.PermRating_QC = ai.ToDouble(ai.ItemAtIndex(genCtx.AllBenefitsPermRating, genCtx.SegmentCovID));
						// PermRating is a percentage, and only the part above 100 is added as an
						// extra charge. For example, PermRating 150 on an unrated 10.00 adds 5.00
						// for a benefit premium of 15.00, while 100 adds nothing.
						genCtx.BaseRatedPremium_QCMonthly = ai.ToDouble(ai.Round((genCtx.BaseUnratedPremium_QCMonthly * ((genCtx.PermRating_QC / (double)100) - 1)), 2));
						genCtx.BaseRatedPremium_QCAnnual = ai.ToDouble(ai.Round((genCtx.BaseUnratedPremium_QCAnnual * ((genCtx.PermRating_QC / (double)100) - 1)), 2));
						genCtx.BenefitMonthlyPremium_QC = ai.ToDouble(ai.Round((genCtx.BaseUnratedPremium_QCMonthly + genCtx.BaseRatedPremium_QCMonthly), 2));
						genCtx.BenefitAnnualPremium_QC = ai.ToDouble(ai.Round((genCtx.BaseUnratedPremium_QCAnnual + genCtx.BaseRatedPremium_QCAnnual), 2));
                        // The whole running total, not just this segment's share, is multiplied by
                        // the flag. Once the flag is 0, the accumulated TDB total drops to 0.00
                        // and stays there for the rest of the slot.
                        genCtx.TotalTDBPremiumRounded_QCMonthly = ai.ToDouble(ai.Round((((genCtx.TotalTDBPremiumRounded_QCMonthly + genCtx.TDBPremiumBenefits_QCMonthly) + genCtx.BenefitMonthlyPremium_QC) * genCtx.TDBPremiumPlusFee_QCMonthly_NotExceeded), 2));
                        genCtx.TotalTDBPremiumRounded_QCAnnual = ai.ToDouble(ai.Round((((genCtx.TotalTDBPremiumRounded_QCAnnual + genCtx.TDBPremiumBenefits_QCAnnual) + genCtx.BenefitAnnualPremium_QC) * genCtx.TDBPremiumPlusFee_QCAnnual_NotExceeded), 2));
						// The excess test rebuilds the slot's monthly total as it stands after
						// this segment, rounding base, TotalMonthlyBenefitPremium_QC and
						// already-in-TDB amounts to two places first.
						// TotalMonthlyBenefitPremium_QC is read from the context and not set in
						// this method.
						genCtx.BaseModalPremium_Rounded_ExcessTest = ai.ToDouble(ai.Round(genCtx.ThisQuickCompareBaseModalPremium, 2));
						genCtx.TotalMonthlyBenefitPremium_QC_Rounded_ExcessTest = ai.ToDouble(ai.Round(genCtx.TotalMonthlyBenefitPremium_QC, 2));
						genCtx.TotalBenefitsAlreadyInTDB_QCMonthly_Rounded_ExcessTest = ai.ToDouble(ai.Round(genCtx.TotalBenefitsAlreadyInTDB_QCMonthly, 2));
						genCtx.TotalModalPremium_ExcessTest = ai.ToDouble(ai.Round(((((genCtx.BaseModalPremium_Rounded_ExcessTest + genCtx.TotalMonthlyBenefitPremium_QC_Rounded_ExcessTest) - genCtx.TotalBenefitsAlreadyInTDB_QCMonthly_Rounded_ExcessTest) + genCtx.TotalTDBPremiumRounded_QCMonthly) + genCtx.PolicyMonthlyFee), 2));
						// The overall flag becomes 0 if this total exceeds the limit or was
						// already 0. Otherwise it copies the TDB flag, so it can also fall to 0
						// from the per-segment test alone.
						if((((genCtx.TotalModalPremium_ExcessTest <= genCtx.MaxOWMonthlyPremWaived) && (genCtx.TotalPremium_QCMonthly_NotExceeded == 1)) == false)) {
							genCtx.TotalPremium_QCMonthly_NotExceeded = 0;
						} else {
							genCtx.TotalPremium_QCMonthly_NotExceeded = genCtx.TDBPremiumPlusFee_QCMonthly_NotExceeded;
						}
						genCtx.BaseAnnualPremium_Rounded_ExcessTest = ai.ToDouble(ai.Round(genCtx.ThisQuickCompareBaseAnnualPremium, 2));
						genCtx.TotalAnnualBenefitPremium_QC_Rounded_ExcessTest = ai.ToDouble(ai.Round(genCtx.TotalAnnualBenefitPremium_QC, 2));
						genCtx.TotalBenefitsAlreadyInTDB_QCAnnual_Rounded_ExcessTest = ai.ToDouble(ai.Round(genCtx.TotalBenefitsAlreadyInTDB_QCAnnual, 2));
						genCtx.TotalAnnualPremium_ExcessTest = ai.ToDouble(ai.Round(((((genCtx.BaseAnnualPremium_Rounded_ExcessTest + genCtx.TotalAnnualBenefitPremium_QC_Rounded_ExcessTest) - genCtx.TotalBenefitsAlreadyInTDB_QCAnnual_Rounded_ExcessTest) + genCtx.TotalTDBPremiumRounded_QCAnnual) + genCtx.PolicyFee), 2));
						if((((genCtx.TotalAnnualPremium_ExcessTest <= genCtx.MaximumOWPremWaived) && (genCtx.TotalPremium_QCAnnual_NotExceeded == 1)) == false)) {
							genCtx.TotalPremium_QCAnnual_NotExceeded = 0;
						} else {
							genCtx.TotalPremium_QCAnnual_NotExceeded = genCtx.TDBPremiumPlusFee_QCAnnual_NotExceeded;
						}
					}
					genCtx.SegmentTDBLoop_QC_Indexer = genCtx.SegmentTDBLoop_QC_Indexer + 1;
				}
				// The second pass walks the same list for TypeCode "49". It must follow the first
				// pass because it reads TotalTDBPremiumRounded and TotalBenefitsAlreadyInTDB from
				// it.
				genCtx.SegmentOWLoop_QC = illusCtx.Policy.Segments;
				genCtx.SegmentOWLoop_QC_Indexer = 0;
				while(genCtx.SegmentOWLoop_QC_Indexer < genCtx.SegmentOWLoop_QC.Count) {
					genCtx.SegmentOWLoop_QCObject = genCtx.SegmentOWLoop_QC[genCtx.SegmentOWLoop_QC_Indexer];
					genCtx.SegmentOWLoop_QCIndex = genCtx.SegmentOWLoop_QC_Indexer;
					genCtx.TypeCode = Convert.ToString(ai.GetProperty(genCtx.SegmentOWLoop_QCObject, "TypeCode"));
					if((genCtx.TypeCode == "49")) {
						genCtx.SegmentIssueAge = ai.ToInt(ai.GetProperty(genCtx.SegmentOWLoop_QCObject, "SegmentIssueAge"));
						genCtx.SegmentCovID = Convert.ToString(ai.GetProperty(genCtx.SegmentOWLoop_QCObject, "CovID"));
						genCtx.SegmentPartyID = Convert.ToString(ai.GetProperty(genCtx.SegmentOWLoop_QCObject, "PartyID"));
						// The charge base is TotalOWPremium (read from the context) less the
						// already-in-TDB amounts, plus the rounded TDB total and the base premium;
						// for example, 50 − 20 + 30 + 100 gives 160.
						genCtx.OWPremium_QCMonthly = ((genCtx.TotalOWPremium_QCMonthly - genCtx.TotalBenefitsAlreadyInTDB_QCMonthly) + genCtx.TotalTDBPremiumRounded_QCMonthly) + genCtx.ThisQuickCompareBaseModalPremium;
						genCtx.OWPremium_QCAnnual = ((genCtx.TotalOWPremium_QCAnnual - genCtx.TotalBenefitsAlreadyInTDB_QCAnnual) + genCtx.TotalTDBPremiumRounded_QCAnnual) + genCtx.ThisQuickCompareBaseAnnualPremium;
						if(((genCtx.SegmentIssueAge + genCtx.AnnualLoopIndex) >= 18)) {
							genCtx.EffectiveOWPremium_QCMonthly = genCtx.OWPremium_QCMonthly;
						} else {
							genCtx.EffectiveOWPremium_QCMonthly = 0;
						}
						if(((genCtx.SegmentIssueAge + genCtx.AnnualLoopIndex) >= 18)) {
							genCtx.EffectiveOWPremium_QCAnnual = genCtx.OWPremium_QCAnnual;
						} else {
							genCtx.EffectiveOWPremium_QCAnnual = 0;
						}
						if((genCtx.EffectiveOWPremium_QCMonthly > 0)) {
							genCtx.OWPolicyFee_QCMonthly = genCtx.PolicyMonthlyFee;
						} else {
							genCtx.OWPolicyFee_QCMonthly = 0;
						}
						if((genCtx.EffectiveOWPremium_QCAnnual > 0)) {
							genCtx.OWPolicyFee_QCAnnual = genCtx.PolicyFee;
						} else {
							genCtx.OWPolicyFee_QCAnnual = 0;
						}
						genCtx.OWPremiumPlusFee_QCMonthly = (genCtx.EffectiveOWPremium_QCMonthly + genCtx.OWPolicyFee_QCMonthly);
						// Unlike the first pass, these flags are recomputed from scratch for each
						// "49" segment, so a later segment within its limit sets them back to 1.
						genCtx.OWPremiumPlusFee_QCMonthly_NotExceeded = (genCtx.OWPremiumPlusFee_QCMonthly <= genCtx.MaxOWMonthlyPremWaived) ? 1:0;
						genCtx.OWPremiumPlusFee_QCAnnual = (genCtx.EffectiveOWPremium_QCAnnual + genCtx.OWPolicyFee_QCAnnual);
						genCtx.OWPremiumPlusFee_QCAnnual_NotExceeded = (genCtx.OWPremiumPlusFee_QCAnnual <= genCtx.MaximumOWPremWaived) ? 1:0;
						genCtx.BenefitRateArray = ((System.Collections.Generic.List<Nullable<double>>)(ai.ItemAtIndex(genCtx.AllBenefitsRate, genCtx.SegmentCovID)));
						genCtx.BaseRate_QC = ai.ToDouble(ai.ItemAtIndex(genCtx.BenefitRateArray, genCtx.AnnualLoopIndex));
						// This uses the same per-100 rate as the first pass, but no PermRating
						// adjustment is applied here.
						genCtx.BenefitMonthlyPremium_QC = ai.ToDouble(ai.Round(((((genCtx.BaseRate_QC * genCtx.OWPremiumPlusFee_QCMonthly) / (double)100) * genCtx.OWPremiumPlusFee_QCMonthly_NotExceeded)), 2));
						genCtx.BenefitAnnualPremium_QC = ai.ToDouble(ai.Round(((((genCtx.BaseRate_QC * genCtx.OWPremiumPlusFee_QCAnnual) / (double)100) * genCtx.OWPremiumPlusFee_QCAnnual_NotExceeded)), 2));
						// The FinalTotalOWPremium values are assigned rather than accumulated, so
						// with several "49" segments they hold the last segment's charge.
						// Multiplying by the 0/1 flag again leaves an already-flagged premium
						// unchanged.
						genCtx.FinalTotalOWPremiumRounded_QCMonthly = ai.ToDouble(ai.Round(((genCtx.BenefitMonthlyPremium_QC * genCtx.OWPremiumPlusFee_QCMonthly_NotExceeded)), 2));
						genCtx.FinalTotalOWPremiumRounded_QCAnnual = ai.ToDouble(ai.Round(((genCtx.BenefitAnnualPremium_QC * genCtx.OWPremiumPlusFee_QCAnnual_NotExceeded)), 2));
						genCtx.FinalTotalOWPremium_QCMonthly = (genCtx.BenefitMonthlyPremium_QC * genCtx.OWPremiumPlusFee_QCMonthly_NotExceeded);
						genCtx.FinalTotalOWPremium_QCAnnual = (genCtx.BenefitAnnualPremium_QC * genCtx.OWPremiumPlusFee_QCAnnual_NotExceeded);
						genCtx.BaseModalPremium_Rounded_ExcessTest = ai.ToDouble(ai.Round(genCtx.ThisQuickCompareBaseModalPremium, 2));
						genCtx.TotalMonthlyBenefitPremium_QC_Rounded_ExcessTest = ai.ToDouble(ai.Round(genCtx.TotalMonthlyBenefitPremium_QC, 2));
						genCtx.TotalBenefitsAlreadyInTDB_QCMonthly_Rounded_ExcessTest = ai.ToDouble(ai.Round(genCtx.TotalBenefitsAlreadyInTDB_QCMonthly, 2));
						genCtx.TotalModalPremium_ExcessTest = ai.ToDouble(ai.Round(((((genCtx.BaseModalPremium_Rounded_ExcessTest + genCtx.TotalMonthlyBenefitPremium_QC_Rounded_ExcessTest) - genCtx.TotalBenefitsAlreadyInTDB_QCMonthly_Rounded_ExcessTest) + genCtx.TotalTDBPremiumRounded_QCMonthly) + genCtx.PolicyMonthlyFee), 2));
						// This is the first-pass test total plus this segment's final charge, so
						// the limit is checked against the complete monthly total.
						genCtx.TotalModalPremium_ExcessTest = ai.ToDouble(ai.Round((genCtx.TotalModalPremium_ExcessTest + genCtx.FinalTotalOWPremium_QCMonthly), 2));
						// As in the first pass, an overall flag of 0 stays 0; otherwise it takes
						// this segment's monthly flag.
						if((((genCtx.TotalModalPremium_ExcessTest <= genCtx.MaxOWMonthlyPremWaived) && (genCtx.TotalPremium_QCMonthly_NotExceeded == 1)) == false)) {
							genCtx.TotalPremium_QCMonthly_NotExceeded = 0;
						} else {
							genCtx.TotalPremium_QCMonthly_NotExceeded = genCtx.OWPremiumPlusFee_QCMonthly_NotExceeded;
						}
						genCtx.BaseAnnualPremium_Rounded_ExcessTest = ai.ToDouble(ai.Round(genCtx.ThisQuickCompareBaseAnnualPremium, 2));
						genCtx.TotalAnnualBenefitPremium_QC_Rounded_ExcessTest = ai.ToDouble(ai.Round(genCtx.TotalAnnualBenefitPremium_QC, 2));
						genCtx.TotalBenefitsAlreadyInTDB_QCAnnual_Rounded_ExcessTest = ai.ToDouble(ai.Round(genCtx.TotalBenefitsAlreadyInTDB_QCAnnual, 2));
						genCtx.TotalAnnualPremium_ExcessTest = ai.ToDouble(ai.Round(((((genCtx.BaseAnnualPremium_Rounded_ExcessTest + genCtx.TotalAnnualBenefitPremium_QC_Rounded_ExcessTest) - genCtx.TotalBenefitsAlreadyInTDB_QCAnnual_Rounded_ExcessTest) + genCtx.TotalTDBPremiumRounded_QCAnnual) + genCtx.PolicyFee), 2));
						genCtx.TotalAnnualPremium_ExcessTest = ai.ToDouble(ai.Round((genCtx.TotalAnnualPremium_ExcessTest + genCtx.FinalTotalOWPremium_QCAnnual), 2));
						if((((genCtx.TotalAnnualPremium_ExcessTest <= genCtx.MaximumOWPremWaived) && (genCtx.TotalPremium_QCAnnual_NotExceeded == 1)) == false)) {
							genCtx.TotalPremium_QCAnnual_NotExceeded = 0;
						} else {
							genCtx.TotalPremium_QCAnnual_NotExceeded = genCtx.OWPremiumPlusFee_QCAnnual_NotExceeded;
						}
					}
					genCtx.SegmentOWLoop_QC_Indexer = genCtx.SegmentOWLoop_QC_Indexer + 1;
				}
				// The final slot totals use the same components as the excess tests. The modal
				// total is multiplied by the overall flag without further rounding, whereas the
				// annual one is rounded once more after the multiply.
				genCtx.ThisQuickCompareBaseModalPremium_Rounded = ai.ToDouble(ai.Round(genCtx.ThisQuickCompareBaseModalPremium, 2));
				genCtx.TotalMonthlyBenefitPremium_QC_Rounded = ai.ToDouble(ai.Round(genCtx.TotalMonthlyBenefitPremium_QC, 2));
				genCtx.TotalBenefitsAlreadyInTDB_QCMonthly_Rounded = ai.ToDouble(ai.Round(genCtx.TotalBenefitsAlreadyInTDB_QCMonthly, 2));
				genCtx.ThisQuickCompareTotalModalPremium = ai.ToDouble(ai.Round(((((genCtx.ThisQuickCompareBaseModalPremium_Rounded + genCtx.TotalMonthlyBenefitPremium_QC_Rounded) - genCtx.TotalBenefitsAlreadyInTDB_QCMonthly_Rounded) + genCtx.TotalTDBPremiumRounded_QCMonthly) + genCtx.PolicyMonthlyFee), 2));
				genCtx.ThisQuickCompareTotalModalPremium = ai.ToDouble(ai.Round((genCtx.ThisQuickCompareTotalModalPremium + genCtx.FinalTotalOWPremium_QCMonthly), 2));
				// A slot whose overall flag ended at 0 reports a total of 0.
				genCtx.ThisQuickCompareTotalModalPremium = (genCtx.ThisQuickCompareTotalModalPremium * genCtx.TotalPremium_QCMonthly_NotExceeded);
				genCtx.ThisQuickCompareBaseAnnualPremium_Rounded = ai.ToDouble(ai.Round(genCtx.ThisQuickCompareBaseAnnualPremium, 2));
				genCtx.TotalAnnualBenefitPremium_QC_Rounded = ai.ToDouble(ai.Round(genCtx.TotalAnnualBenefitPremium_QC, 2));
				genCtx.TotalBenefitsAlreadyInTDB_QCAnnual_Rounded = ai.ToDouble(ai.Round(genCtx.TotalBenefitsAlreadyInTDB_QCAnnual, 2));
				genCtx.ThisQuickCompareTotalAnnualPremium = ai.ToDouble(ai.Round(((((genCtx.ThisQuickCompareBaseAnnualPremium_Rounded + genCtx.TotalAnnualBenefitPremium_QC_Rounded) + genCtx.PolicyFee) + genCtx.TotalTDBPremiumRounded_QCAnnual) - genCtx.TotalBenefitsAlreadyInTDB_QCAnnual_Rounded), 2));
				genCtx.ThisQuickCompareTotalAnnualPremium = ai.ToDouble(ai.Round((genCtx.ThisQuickCompareTotalAnnualPremium + genCtx.FinalTotalOWPremium_QCAnnual), 2));
				genCtx.ThisQuickCompareTotalAnnualPremium = ai.ToDouble(ai.Round((genCtx.ThisQuickCompareTotalAnnualPremium * genCtx.TotalPremium_QCAnnual_NotExceeded), 2));
				// These writes replace the base premiums read at the start of this slot.
				genCtx.QuickCompareTotalModalPremiumArray[genCtx.QuickCompareResultsLoopIndex] = (genCtx.ThisQuickCompareTotalModalPremium);
				genCtx.QuickCompareTotalAnnualPremiumArray[genCtx.QuickCompareResultsLoopIndex] = (genCtx.ThisQuickCompareTotalAnnualPremium);
				genCtx.QuickCompareResultsLoop_Indexer = genCtx.QuickCompareResultsLoop_Indexer + 1;
			}
		}

	}
}
