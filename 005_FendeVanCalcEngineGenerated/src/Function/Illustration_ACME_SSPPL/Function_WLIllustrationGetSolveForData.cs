/*
 * Prepares two caller-supplied dictionaries for a solve-for iteration and returns both under fixed
 * keys of a new dictionary. When the solve type is the amount code, a first pass over the segment
 * GUID list records the coverage amounts of the first two clients. A second pass over the policy's
 * own segments then writes min/max coverage bounds for banded segments and original amounts and
 * limits for adjustable segments. A separate check stores a COI duration when a cash-method switch
 * is set. Every call ends by resetting the loop flags, tolerance and empty trial arrays, whichever
 * branches ran.
 */
using System;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationGetSolveForData
    {
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used; every conversion,
		/// lookup and write in Execute goes through it.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// SolveForDataCollection and SegmentsDataCollection are written to directly by this
		/// method. Callers later read the bounds, limits, flags and arrays from these dictionaries,
		/// as well as from the returned wrapper.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, String PolicyGUID, Dictionary<string, object> SolveForDataCollection, Dictionary<string, object> SegmentsDataCollection)
		{
			// inline declarations
			double OnePrecisely = 0;
			double Zero = 0;
			int IntZero = 0;
			bool ValidFlag = false;
			bool InvalidFlag = false;
			int IntOne = 0;
			string NASwitchCode = "";
			string BandedProductCode = "";
			string AdjustableProductCodeA = "";
			string AdjustableProductCodeB = "";
			string CoverageProductCode = "";
			string AmountSolveTypeCode = "";
			string SolveCode = "";
			double JSegmentAmount = 0;
			string FOriginalSegmentAmount = "";
			List<string> SegmentsGUIDArray = new List<string>();
			int SegmentCount = 0;
			List<string> ClientsGUIDArray = new List<string>();
			double OwnerCovA = 0;
			double OwnerCovB = 0;
			double SegmentAmountLimit = 0;
			int I = 0;
			int J = 0;
			string SegmentGUID = "";
			string SegmentProdCodeKey = "";
			string SegmentProdCode = "";
			string SegmentOwnersGUIDArrayKey = "";
			List<string> SegmentOwnersGUIDArray = new List<string>();
			string OwnerGUID = "";
			int OwnerIndex = 0;
			string SegmentAmtKey = "";
			double SegmentAmt = 0;
			List<string> AdjustableSegmentsGUIDArray = new List<string>();
			List<SegmentDcl> PolicySegments = new List<SegmentDcl>();
			int SegmentIndex = 0;
			object FSegment = null;
			string FPolicyGUID = "";
			double FMinCoverageAmount = 0;
			double FMaxCoverageAmount = 0;
			string FBandShortName = "";
			Dictionary<string, object> ByProductCodeRulesMap = new Dictionary<string, object>();
			bool ApplyMaximumEnhancementAdjFlag = false;
			double MaximumEnhancementRatio = 0;
			double QuotientAdjusted = 0;
			double Remainder = 0;
			double QuotientAdjusted_2 = 0;
			double Remainder_2 = 0;
			string FSegmentKey = "";
			int COIDuration = 0;
			List<double?> LowerBoundTrialAmountArray = new List<double?>();
			List<double?> LowerBoundTrialResultArray = new List<double?>();
			List<double?> HigherBoundTrialAmountArray = new List<double?>();
			List<double?> HigherBoundTrialResultArray = new List<double?>();
			List<double?> TrialAmountArray = new List<double?>();
			List<double?> TrialResultArray = new List<double?>();
			Dictionary<string,object> AdjustedSegmentsCollection = new Dictionary<string, object>();

			// The constants are built once per call. Product and solve codes are compared as exact
			// strings, so "04" matches but "4" does not.
			OnePrecisely = AsHelper.ToDouble(1);
			Zero = AsHelper.ToDouble(0);
			IntZero = AsHelper.ToInt(0);
			ValidFlag = AsHelper.ToBool(true);
			InvalidFlag = AsHelper.ToBool(false);
			IntOne = AsHelper.ToInt(1);
			NASwitchCode = Convert.ToString("NA");
			BandedProductCode = Convert.ToString("04");
			AdjustableProductCodeA = Convert.ToString("34");
			AdjustableProductCodeB = Convert.ToString("75");
			CoverageProductCode = Convert.ToString("08");
			AmountSolveTypeCode = Convert.ToString("01");
			// Only the amount solve type ("01") computes owner coverage, band bounds and
			// adjustable-segment limits; any other code skips straight to the switch check.
			SolveCode = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "SolveTypeKey"));
			if (SolveCode == AmountSolveTypeCode)
			{
				SegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
				SegmentsGUIDArray.AddRange(Enumerable.Repeat<String>(null, AsHelper.ToInt(0)));
				// The empty list built above is replaced by the stored value. The cast requires
				// the dictionary entry to actually be a List<string>, or it throws
				// InvalidCastException.
				SegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "SegmentsGUIDArrayKey");
				SegmentCount = SegmentsGUIDArray.Count;
				ClientsGUIDArray = new List<string>(AsHelper.ToInt(0));
				ClientsGUIDArray.AddRange(Enumerable.Repeat<String>(null, AsHelper.ToInt(0)));
				ClientsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey");
				// Starting at zero means an owner with no coverage segment ("08") gives adjustable
				// segments a limit of 0.
				OwnerCovA = Zero;
				OwnerCovB = Zero;
				// Each segment's product code, owners and amount are read from keys suffixed with
				// its GUID. If two coverage segments resolve to the same owner position, the later
				// one in the list overwrites the earlier amount.
				for (I = 0; I < SegmentCount; I += 1)
				{
					J = I;
					SegmentGUID = Convert.ToString(AsHelper.ItemAtIndex((IList)SegmentsGUIDArray, J));
					SegmentProdCodeKey = "SegmentProductCode_" + SegmentGUID;
					SegmentProdCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProdCodeKey));
					if (SegmentProdCode == CoverageProductCode)
					{
						SegmentOwnersGUIDArrayKey = "SegmentOwnersGUIDArray_" + SegmentGUID;
						SegmentOwnersGUIDArray = new List<string>(AsHelper.ToInt(0));
						SegmentOwnersGUIDArray.AddRange(Enumerable.Repeat<String>(null, AsHelper.ToInt(0)));
						SegmentOwnersGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentOwnersGUIDArrayKey);
						// Only the first listed owner of a segment decides whose coverage the
						// amount counts toward.
						OwnerGUID = Convert.ToString(AsHelper.ItemAtIndex((IList)SegmentOwnersGUIDArray, 0));
						OwnerIndex = AsHelper.ToInt(AsHelper.IndexOf((IList)ClientsGUIDArray, OwnerGUID));
						SegmentAmtKey = "SegmentAmount_" + SegmentGUID;
						SegmentAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentAmtKey));
						// The owner's position in the client list picks the slot: position 0 fills
						// OwnerCovA, position 1 fills OwnerCovB, and any other position stores
						// nothing.
						if (OwnerIndex == IntZero)
						{
							OwnerCovA = SegmentAmt;
						}

						if (OwnerIndex == IntOne)
						{
							OwnerCovB = SegmentAmt;
						}
					}
				}

				AdjustableSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
				AdjustableSegmentsGUIDArray.AddRange(Enumerable.Repeat<String>(Convert.ToString("''"), AsHelper.ToInt(0)));
				// This second pass reads segment objects from the illustration context rather than
				// the dictionaries, and skips segments whose PolicyGUID differs from the one
				// passed in.
				PolicySegments = illusCtx.Policy.Segments;
				for (SegmentIndex = 0; SegmentIndex < PolicySegments.Count; SegmentIndex += 1)
				{
					FSegment = PolicySegments[SegmentIndex];
					FPolicyGUID = Convert.ToString(AsHelper.GetProperty(FSegment, "PolicyGUID"));
					if (FPolicyGUID == PolicyGUID)
					{
						SegmentProdCode = Convert.ToString(AsHelper.GetProperty(FSegment, "ProductCode"));
						// Each banded segment overwrites MinCovAmtKey and MaxCovAmtKey, so with
						// several banded segments only the last one's bounds survive.
						if (SegmentProdCode == BandedProductCode)
						{
							FMinCoverageAmount = AsHelper.ToDouble(AsHelper.GetProperty(FSegment, "MinCovAmt"));
							FMaxCoverageAmount = AsHelper.ToDouble(AsHelper.GetProperty(FSegment, "MaxCovAmt"));
							FBandShortName = Convert.ToString(AsHelper.GetProperty(FSegment, "SegmentShortName"));
							// The per-segment rules, looked up by short name, decide whether the
							// bounds are reduced by the maximum enhancement ratio.
							ByProductCodeRulesMap = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, FBandShortName);
							ApplyMaximumEnhancementAdjFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(ByProductCodeRulesMap, "ApplyMaximumEnhancementRatioFromMap"));
							if (ApplyMaximumEnhancementAdjFlag == ValidFlag)
							{
								MaximumEnhancementRatio = AsHelper.ToDouble(AsHelper.ItemAtIndex(ByProductCodeRulesMap, "MaximumEnhancementRatioFromMap"));
								// Divides each bound by (1 + ratio) and keeps the larger of the
								// rounded quotient and the bound minus the rounded enhancement.
								// Example with ratio 0.3: 100000/1.3 gives 76923, 76923*0.3 rounds
								// to 23077, and max(76923, 76923) is 76923. The same steps apply
								// to the maximum bound below.
								QuotientAdjusted = AsHelper.ToDouble(AsHelper.Round(FMinCoverageAmount / (OnePrecisely + MaximumEnhancementRatio), 0));
								Remainder = AsHelper.ToDouble(AsHelper.Round(QuotientAdjusted * MaximumEnhancementRatio, 0));
								FMinCoverageAmount = AsHelper.MaxOf(QuotientAdjusted, FMinCoverageAmount - Remainder);
								QuotientAdjusted_2 = AsHelper.ToDouble(AsHelper.Round(FMaxCoverageAmount / (OnePrecisely + MaximumEnhancementRatio), 0));
								Remainder_2 = AsHelper.ToDouble(AsHelper.Round(QuotientAdjusted_2 * MaximumEnhancementRatio, 0));
								FMaxCoverageAmount = AsHelper.MaxOf(QuotientAdjusted_2, FMaxCoverageAmount - Remainder_2);
							}

							// The bounds are written whether or not the ratio applied, so without
							// the rule the segment's raw MinCovAmt and MaxCovAmt are stored.
							AsHelper.CollectionSetValue(SolveForDataCollection, "MinCovAmtKey", FMinCoverageAmount);
							AsHelper.CollectionSetValue(SolveForDataCollection, "MaxCovAmtKey", FMaxCoverageAmount);
						}

						// SegmentProdCode here is the code read from this segment in this pass,
						// not the value left over from the first loop.
						if (SegmentProdCode == AdjustableProductCodeA || SegmentProdCode == AdjustableProductCodeB)
						{
							SegmentGUID = Convert.ToString(AsHelper.GetProperty(FSegment, "SegmentGUID"));
							AsHelper.AppendTo(ref AdjustableSegmentsGUIDArray, SegmentGUID);
							// The segment's current amount is saved under
							// OriginalSegmentAmount_<GUID> before any solving changes it.
							JSegmentAmount = AsHelper.ToDouble(AsHelper.GetProperty(FSegment, "SegmentAmount"));
							FOriginalSegmentAmount = "OriginalSegmentAmount_" + SegmentGUID;
							AsHelper.CollectionSetValue(SegmentsDataCollection, FOriginalSegmentAmount, JSegmentAmount);
							ClientsGUIDArray = new List<string>(AsHelper.ToInt(0));
							ClientsGUIDArray.AddRange(Enumerable.Repeat<String>(null, AsHelper.ToInt(0)));
							// The client list is read again for each adjustable segment; the
							// owner's position in it selects which coverage amount becomes the
							// limit.
							ClientsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey");
							SegmentOwnersGUIDArrayKey = "SegmentOwnersGUIDArray_" + SegmentGUID;
							SegmentOwnersGUIDArray = new List<string>(AsHelper.ToInt(0));
							SegmentOwnersGUIDArray.AddRange(Enumerable.Repeat<String>(null, AsHelper.ToInt(0)));
							SegmentOwnersGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentOwnersGUIDArrayKey);
							OwnerGUID = Convert.ToString(AsHelper.ItemAtIndex((IList)SegmentOwnersGUIDArray, 0));
							OwnerIndex = AsHelper.ToInt(AsHelper.IndexOf((IList)ClientsGUIDArray, OwnerGUID));
							// The limit is the first owner's coverage total from the first pass,
							// so a segment owned by the second client is capped by OwnerCovB.
							if (OwnerIndex == IntZero)
							{
								SegmentAmountLimit = OwnerCovA;
							}

							if (OwnerIndex == IntOne)
							{
								SegmentAmountLimit = OwnerCovB;
							}

							FSegmentKey = "SegmentAmountLimit_" + SegmentGUID;
							// Stored as SegmentAmountLimit_<GUID>, matching the suffix convention
							// of the other per-segment keys.
							AsHelper.CollectionSetValue(SegmentsDataCollection, FSegmentKey, SegmentAmountLimit);
						}
					}
				}

				// Stores the adjustable segment GUIDs, in the policy's segment order, so later
				// steps can iterate over just these segments.
				AsHelper.CollectionSetValue(SegmentsDataCollection, "AdjustableSegmentsGUIDArrayKey", AdjustableSegmentsGUIDArray);
				// The band rules are fetched by the banded product code itself, not by a segment
				// short name as in the per-segment lookups.
				ByProductCodeRulesMap = Function_WLIllustrationGetBandsRules.Execute(illusCtx, BandedProductCode);
				AsHelper.CollectionSetValue(SolveForDataCollection, "SegmentBandsRulesMapKey", ByProductCodeRulesMap);
				// Band and adjustment outcome flags start false for each new amount solve.
				AsHelper.CollectionSetValue(SolveForDataCollection, "BandCodeFoundKey", InvalidFlag);
				AsHelper.CollectionSetValue(SolveForDataCollection, "SolutionIsOutsideLimitsKey", InvalidFlag);
				AsHelper.CollectionSetValue(SolveForDataCollection, "ADBSegmentAmountAdjustedKey", InvalidFlag);
				AsHelper.CollectionSetValue(SolveForDataCollection, "GIBSegmentAmountAdjustedKey", InvalidFlag);
			}

			// SolveCode is reused here for the cash-method switch value, which is independent of
			// the solve type checked earlier.
			SolveCode = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "SwitchToCashMethodKey"));
			if (SolveCode != NASwitchCode)
			{
				// SegmentProdCodeKey is reused to hold the base segment's short name, which is
				// then passed to the segment rules lookup.
				SegmentProdCodeKey = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "BaseShortNameKey"));
				ByProductCodeRulesMap = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentProdCodeKey);
				// Only set when a switch method is present; otherwise any COIDurationKey already
				// in the collection is left as it was.
				COIDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(ByProductCodeRulesMap, "COIDurationFromMap"));
				AsHelper.CollectionSetValue(SolveForDataCollection, "COIDurationKey", COIDuration);
			}

			// From here on, every call resets the iteration state: tolerance 1,
			// exit/failed/bound/reject flags false, and the trial amount 0.
			AsHelper.CollectionSetValue(SolveForDataCollection, "QualaTroleranceKey", OnePrecisely);
			AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", InvalidFlag);
			AsHelper.CollectionSetValue(SolveForDataCollection, "FailedSolveFlagKey", InvalidFlag);
			AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", InvalidFlag);
			AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", InvalidFlag);
			AsHelper.CollectionSetValue(SolveForDataCollection, "RejectPlusPaymentFlagKey", InvalidFlag);
			// Each trial list is created empty, because Enumerable.Repeat with a count of 0 adds
			// no elements; the solve loop appends its trial amounts and results to these lists
			// later.
			LowerBoundTrialAmountArray = new List<double?>(AsHelper.ToInt(0));
			LowerBoundTrialAmountArray.AddRange(Enumerable.Repeat<Double?>(new Double?(Zero), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", LowerBoundTrialAmountArray);
			LowerBoundTrialResultArray = new List<double?>(AsHelper.ToInt(0));
			LowerBoundTrialResultArray.AddRange(Enumerable.Repeat<Double?>(new Double?(Zero), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialResultArrayKey", LowerBoundTrialResultArray);
			HigherBoundTrialAmountArray = new List<double?>(AsHelper.ToInt(0));
			HigherBoundTrialAmountArray.AddRange(Enumerable.Repeat<Double?>(new Double?(Zero), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", HigherBoundTrialAmountArray);
			HigherBoundTrialResultArray = new List<double?>(AsHelper.ToInt(0));
			HigherBoundTrialResultArray.AddRange(Enumerable.Repeat<Double?>(new Double?(Zero), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialResultArrayKey", HigherBoundTrialResultArray);
			AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountKey", Zero);
			TrialAmountArray = new List<double?>(AsHelper.ToInt(0));
			TrialAmountArray.AddRange(Enumerable.Repeat<Double?>(new Double?(Zero), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountArrayKey", TrialAmountArray);
			TrialResultArray = new List<double?>(AsHelper.ToInt(0));
			TrialResultArray.AddRange(Enumerable.Repeat<Double?>(new Double?(Zero), AsHelper.ToInt(0)));
			AsHelper.CollectionSetValue(SolveForDataCollection, "TrialResultArrayKey", TrialResultArray);
			// A fresh wrapper holds references to both input dictionaries under
			// SolveForDataCollectionKey and SegmentsDataCollectionKey.
			AdjustedSegmentsCollection = new Dictionary<string, object>();
			AsHelper.CollectionSetValue(AdjustedSegmentsCollection, "SolveForDataCollectionKey", SolveForDataCollection);
			AsHelper.CollectionSetValue(AdjustedSegmentsCollection, "SegmentsDataCollectionKey", SegmentsDataCollection);

			return AdjustedSegmentsCollection;
		}
    }
}
