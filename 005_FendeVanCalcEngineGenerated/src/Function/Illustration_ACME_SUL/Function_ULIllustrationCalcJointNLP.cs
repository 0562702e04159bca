/*
 * Computes one joint-life ratio for a segment from the mortality data of its roles. For each role
 * it reads a mortality table, optionally rescales it, builds a survival array through
 * Function_ULIllustrationCalcSurvivalRateArray, derives mortality as one minus survival, and
 * stores both arrays back into RolesDataCollection. When the segment has more than one role, the
 * first two roles' arrays are combined by a formula chosen by the base lives type key. The
 * combined curve feeds a cumulative discounted death cost and a cumulative discounted survival
 * sum. The result is the first divided by the second, and it is 0 when there is a single role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;








using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;








namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_ULIllustrationCalcJointNLP
	{
		/*-A*-*-InstanceMembers-*/
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/*-E*-*-InstanceMembers-*/
		public static double Execute(IllustrationContext illusCtx, System.Collections.Generic.List<string> SegmentRolesGUIDArray, System.Collections.Generic.Dictionary<string,object> RolesDataCollection, System.Collections.Generic.Dictionary<string,object> SegmentsDataCollection, double InterestRate, string SegmentGUID, int MortalityArrayLength, string MortalityTableMultiplierTrigger)
		{
			// The constants 1 and 0 are reused below as the first duration, a survival of one, a
			// start index and an index offset, so changing either one changes several steps at
			// once.
			int EndOfFirstPeriod = AsHelper.ToInt(1);
			double MortalityArraySum = AsHelper.ToDouble(0);
			int CumulativeArrayStart = AsHelper.ToInt(0);
			string UnknownTrigger = Convert.ToString("CHECKED");
			int FirstElement = AsHelper.ToInt(1);
			int SecondElement = AsHelper.ToInt(0);
			// The three key strings are compared with BaseLivesTypeKey below; any other value
			// skips every combining branch.
			string ProductKeyUD = Convert.ToString("04");
			string ProductKeyUJ = Convert.ToString("03");
			string ProductKeyUK = Convert.ToString("02");
			// Per-segment values are found by prefixing the segment GUID, so
			// SegmentsDataCollection must already hold the rules map and the effective issue age
			// under these exact keys.
			string SegmentGUIDMapKey = "ULSegmentCalculationRulesMap_" + SegmentGUID;
			Dictionary<string, object> MapDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentGUIDMapKey);
			string COIStructureVar = Convert.ToString(AsHelper.ItemAtIndex(MapDataCollection,
				"COIStructureFromMap"));
			string BaseSegmentType = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection,
				"BaseLivesTypeKey"));
			var BaseIssueAgeVarKey = "EffIssueAge_" + SegmentGUID;
			int BaseIssueAgeVar = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, BaseIssueAgeVarKey));
			var NumberOfSegmentRoles = SegmentRolesGUIDArray.Count;
			// Each pass writes RoleSurvivalProbability_ and RoleMortalityProbability_ entries for
			// one role, and the joint branch below reads them back, so this loop must finish
			// first.
			for (int NumberOfSegmentRolesCounter = 0; NumberOfSegmentRolesCounter < NumberOfSegmentRoles; NumberOfSegmentRolesCounter++)
			{
				var SegmentRoleCounter = NumberOfSegmentRolesCounter;
				var SegmentRoleGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray,
					SegmentRoleCounter));
				string RoleBaseIssueAgeKey = "RoleIssueAge_" + SegmentRoleGUID;
				int RoleBaseIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, RoleBaseIssueAgeKey));
				string RoleMortalityTableKey1 = "RoleMortalityRate_" + SegmentRoleGUID;
				System.Collections.Generic.List<double?> MortalityTable = (System.Collections.Generic.List<double?>) AsHelper.ItemAtIndex(RolesDataCollection, RoleMortalityTableKey1);
				string RolePermTableRatingKey = "RolePermTableRating_" + SegmentRoleGUID;
				double RolePermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RolePermTableRatingKey));
				// Only the exact string CHECKED turns on the rating, and the comparison is
				// case-sensitive.
				if (MortalityTableMultiplierTrigger == UnknownTrigger)
				{
					AsHelper.Resize(ref MortalityTable, AsHelper.GetMinLength(MortalityTable));
					for (int MTArrayCounter = 0; MTArrayCounter < MortalityTable.Count; MTArrayCounter++)
					{
						// Each rate is multiplied by the role's table rating and passed to MinOf
						// together with 1000, the same scale as the 1000 factor in the death cost
						// below.
						MortalityTable[MTArrayCounter] = AsHelper.MinOf(1000, RolePermTableRating * MortalityTable[MTArrayCounter].Value);
					}
				}
				// The array is pre-filled with MortalityArrayLength zeros and passed by ref, so
				// the survival routine can fill it in place or replace it; whatever it leaves is
				// what gets stored.
				System.Collections.Generic.List<double?> RoleSurvivalProbArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(MortalityArrayLength)); RoleSurvivalProbArray.AddRange(
					Enumerable.Repeat(new double?(SecondElement), AsHelper.ToInt(MortalityArrayLength)));

				var results1 = Function_ULIllustrationCalcSurvivalRateArray.Execute(illusCtx, MortalityArrayLength, MortalityTable, ref RoleSurvivalProbArray);
				string RoleSurvivalProbKey = "RoleSurvivalProbability_" + SegmentRoleGUID;
				AsHelper.CollectionSetValue(RolesDataCollection, RoleSurvivalProbKey, RoleSurvivalProbArray);
				System.Collections.Generic.List<double?> RoleMortalityProbArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0)); RoleMortalityProbArray.AddRange(
					Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
				AsHelper.Resize(ref RoleMortalityProbArray, AsHelper.GetMinLength(RoleSurvivalProbArray));
				for (int MPArrayCounter = 0; MPArrayCounter < RoleMortalityProbArray.Count; MPArrayCounter++)
				{
					// Mortality at each index is the complement of survival at that index, so 0.97
					// survival gives 0.03.
					RoleMortalityProbArray[MPArrayCounter] = 1 - RoleSurvivalProbArray[MPArrayCounter].Value;
				}
				string RoleMortalityProbKey = "RoleMortalityProbability_" + SegmentRoleGUID;
				AsHelper.CollectionSetValue(RolesDataCollection, RoleMortalityProbKey, RoleMortalityProbArray);
			}
			double EPResult = 0;
			// Only segments with two or more roles reach the joint calculation; any roles after
			// the second are processed above but are not used here.
			if (NumberOfSegmentRoles > EndOfFirstPeriod)
			{
				System.Collections.Generic.List<double?> Role1MortalityProbArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0)); Role1MortalityProbArray.AddRange(
					Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
				System.Collections.Generic.List<double?> Role2MortalityProbArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0)); Role2MortalityProbArray.AddRange(
					Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
				System.Collections.Generic.List<double?> Role1SurvivalProbArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0)); Role1SurvivalProbArray.AddRange(
					Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
				System.Collections.Generic.List<double?> Role2SurvivalProbArray = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0)); Role2SurvivalProbArray.AddRange(
					Enumerable.Repeat(new double?(0), AsHelper.ToInt(0)));
				var Role1GUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, 0));
				var Role2GUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, 1));
				var Role1MortalityProbArrayKey = "RoleMortalityProbability_" + Role1GUID;
				Role1MortalityProbArray = (System.Collections.Generic.List<double?>) AsHelper.ItemAtIndex(RolesDataCollection, Role1MortalityProbArrayKey);
				var Role2MortalityProbArrayKey = "RoleMortalityProbability_" + Role2GUID;
				Role2MortalityProbArray = (System.Collections.Generic.List<double?>) AsHelper.ItemAtIndex(RolesDataCollection, Role2MortalityProbArrayKey);
				var Role1SurvivalProbArrayKey = "RoleSurvivalProbability_" + Role1GUID;
				Role1SurvivalProbArray = (System.Collections.Generic.List<double?>) AsHelper.ItemAtIndex(RolesDataCollection, Role1SurvivalProbArrayKey);
				var Role2SurvivalProbArrayKey = "RoleSurvivalProbability_" + Role2GUID;
				Role2SurvivalProbArray = (System.Collections.Generic.List<double?>) AsHelper.ItemAtIndex(RolesDataCollection, Role2SurvivalProbArrayKey);
				// The joint survival array starts at one for each duration and is cut to the
				// shortest of itself and the two mortality arrays before any formula is applied.
				var SurvivalProbArray = new List<double?>(AsHelper.ToInt(MortalityArrayLength)); 
				SurvivalProbArray.AddRange(
					Enumerable.Repeat<double?>(FirstElement, AsHelper.ToInt(MortalityArrayLength)));
				var SurvivalProbArray2 = new List<double?>();
				if (BaseSegmentType == ProductKeyUK)
				{
					AsHelper.Resize(ref SurvivalProbArray, AsHelper.GetMinLength(SurvivalProbArray, Role1MortalityProbArray, Role2MortalityProbArray));
					for (int jarray = 0; jarray < SurvivalProbArray.Count; jarray++)
					{
						// With q1 0.01 and q2 0.02 this gives 1 - 0.0002 = 0.9998.
						SurvivalProbArray[jarray] = SurvivalProbArray[jarray].Value - Role1MortalityProbArray[jarray].Value * Role2MortalityProbArray[jarray].Value;
					}
				}
				if (BaseSegmentType == ProductKeyUJ)
				{
					AsHelper.Resize(ref SurvivalProbArray, AsHelper.GetMinLength(SurvivalProbArray, Role1MortalityProbArray, Role2MortalityProbArray));
					for (int jarray = 0; jarray < SurvivalProbArray.Count; jarray++)
					{
						// Because every entry still starts at one, this equals (1 - q1)(1 - q2);
						// with q1 0.01 and q2 0.02 it gives 0.99 × 0.98 = 0.9702.
						SurvivalProbArray[jarray] = (SurvivalProbArray[jarray].Value - Role1MortalityProbArray[jarray].Value) * 
						(SurvivalProbArray[jarray].Value - Role2MortalityProbArray[jarray].Value);                            
					}
				}
				// This key builds both curves: SurvivalProbArray by the subtraction formula, used
				// for the death cost, and SurvivalProbArray2 by the product formula, used for the
				// discounted sum.
				if (BaseSegmentType == ProductKeyUD)
				{
					AsHelper.Resize(ref SurvivalProbArray, AsHelper.GetMinLength(SurvivalProbArray, Role1MortalityProbArray, Role2MortalityProbArray));
					for (int jarray = 0; jarray < SurvivalProbArray.Count; jarray++)
					{
						SurvivalProbArray[jarray] = SurvivalProbArray[jarray].Value - Role1MortalityProbArray[jarray].Value * Role2MortalityProbArray[jarray].Value;
					}
					SurvivalProbArray2 = new List<double?>(AsHelper.ToInt(MortalityArrayLength)); SurvivalProbArray2.AddRange(
						Enumerable.Repeat<double?>(FirstElement, AsHelper.ToInt(MortalityArrayLength)));
					AsHelper.Resize(ref SurvivalProbArray2, AsHelper.GetMinLength(SurvivalProbArray2, Role1MortalityProbArray, Role2MortalityProbArray));
					for (int jarray = 0; jarray < SurvivalProbArray2.Count; jarray++)
					{
						SurvivalProbArray2[jarray] = (SurvivalProbArray2[jarray].Value - Role1MortalityProbArray[jarray].Value) * (SurvivalProbArray2[jarray].Value - Role2MortalityProbArray[jarray].Value);
					}
				}
				var results2 = new List<double?>(AsHelper.ToInt(0)); results2.AddRange(
					Enumerable.Repeat(new double?(0d), AsHelper.ToInt(0)));
				// results2 gets one entry per duration. Entry 0 is 0 and entry t is 1 -
				// S[t]/S[t-1]; survival 0.98 followed by 0.95 gives about 0.0306.
				var mortIterator = 0;
                for (; mortIterator < MortalityArrayLength; mortIterator++)
                {
                    var iterator = mortIterator;
                    if (iterator == CumulativeArrayStart)
                    {
                        MortalityArraySum = SecondElement;
                        results2.Add(MortalityArraySum);
                    }
                    if (iterator > CumulativeArrayStart)
                    {
                        var previousAvgLifeProb = AsHelper.ToDouble(AsHelper.ItemAtIndex(SurvivalProbArray, iterator - FirstElement));
                        var currentAvgLifeProb = AsHelper.ToDouble(AsHelper.ItemAtIndex(SurvivalProbArray, iterator));
                        // A zero current survival maps straight to 1, which also stops a zero
                        // previous value from producing NaN through 0/0.
                        MortalityArraySum = currentAvgLifeProb == SecondElement ? FirstElement : (1 - currentAvgLifeProb / previousAvgLifeProb);
                        results2.Add(MortalityArraySum);
                    }
                }

                // Durations run 1 to MortalityArrayLength and set the discount exponents below.
                var DurationList = new List<int?>(AsHelper.ToInt(0)); DurationList.AddRange(
					Enumerable.Repeat<int?>(0, AsHelper.ToInt(0)));
				var dlIterator = 0;
                for (; dlIterator < MortalityArrayLength; dlIterator++)
                {
                    var iterator = dlIterator;
                    DurationList.Add(iterator + FirstElement);
                }

                var ONEYRAnnualDiscountArray = new List<double?>(AsHelper.ToInt(0)); ONEYRAnnualDiscountArray.AddRange(
					Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
				AsHelper.Resize(ref ONEYRAnnualDiscountArray, AsHelper.GetMinLength(DurationList));
				for (int yrdaarray = 0; yrdaarray < ONEYRAnnualDiscountArray.Count; yrdaarray++)
				{
					// The factor is 1/(1+i)^(duration-1), so the first year is undiscounted. At i
					// = 0.04, duration 2 gives about 0.9615.
					ONEYRAnnualDiscountArray[yrdaarray] = 1 / AsHelper.Pow(1 + InterestRate, DurationList[yrdaarray].Value - 1);
				}
				var TotalDeath = new List<double?>(AsHelper.ToInt(0)); TotalDeath.AddRange(
					Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
				double ArrayPlaceHolder = AsHelper.ToDouble(0);
				// dummyvar1 is one less than the count of results2, which is MortalityArrayLength
				// - 1 after the loop above.
				int dummyvar1 = results2.Count;
				dummyvar1--;
				var iteratorcounter = 0;
				// TotalDeath[t] is the running sum of 1000 × discount[t] × survival[t] × rate[t+1]
				// / (1+i). The rate looks one index ahead, and the last duration uses a rate of 1.
				for (; iteratorcounter < MortalityArrayLength; iteratorcounter++)
				{
					var iterator = iteratorcounter;
					// These unbraced ifs each govern only the assignment that follows after the
					// blank line; the two conditions are complementary.
					if (iterator < dummyvar1)

					MortalityArraySum = AsHelper.ToDouble(results2.ElementAt(iterator + FirstElement));
					if (iterator >= dummyvar1)

					MortalityArraySum = AsHelper.ToDouble(FirstElement);
					double OldArrayPlaceHolder = ArrayPlaceHolder;
					var annualdiscarrayvalue = AsHelper.ToDouble(ONEYRAnnualDiscountArray.ElementAt(iterator));
					var survivalprobarrayvalue = AsHelper.ToDouble(AsHelper.ItemAtIndex(SurvivalProbArray, iterator));
					ArrayPlaceHolder = 1000 * annualdiscarrayvalue * survivalprobarrayvalue * MortalityArraySum / (1 + InterestRate);
					ArrayPlaceHolder = OldArrayPlaceHolder + ArrayPlaceHolder;
					TotalDeath.Add(ArrayPlaceHolder);
				}

				var OneYRTermDiscountArray = new List<double?>(AsHelper.ToInt(0)); OneYRTermDiscountArray.AddRange(
					Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
				ArrayPlaceHolder = SecondElement;
				// AdjustedLength stays 0 for any COIStructureFromMap value not listed here. YRT100
				// at issue age 45 gives 55, while the LP values are fixed periods.
				int AdjustedLength = 0;
				// The non-short-circuit | is harmless here, since both operands are plain string
				// comparisons.
				if (COIStructureVar == "YRT100" | COIStructureVar == "LVL")
				

				AdjustedLength = 100 - BaseIssueAgeVar;
				if (COIStructureVar == "YRT85")
				

				AdjustedLength = 85 - BaseIssueAgeVar;
				if (COIStructureVar == "YRT70")
				

				AdjustedLength = 70 - BaseIssueAgeVar;
				if (COIStructureVar == "LP20")
				

				AdjustedLength = AsHelper.ToInt(20);
				if (COIStructureVar == "LP15")
				

				AdjustedLength = AsHelper.ToInt(15);
				if (COIStructureVar == "LP10")
				

				AdjustedLength = AsHelper.ToInt(10);
				if (BaseSegmentType == ProductKeyUK | BaseSegmentType == ProductKeyUJ)
				{
					// This builds the running sum of discount × joint survival for AdjustedLength
					// entries. Past the end of the mortality arrays, the last total is repeated.
					for (int iteratorvar = 0; iteratorvar < AdjustedLength; iteratorvar++)
					{
						int counter = iteratorvar;
						if (counter < MortalityArrayLength)
						{
							double OldArrayPlaceHolder = ArrayPlaceHolder;
							ArrayPlaceHolder = AsHelper.ToDouble(AsHelper.ItemAtIndex(SurvivalProbArray, counter));
							MortalityArraySum = ONEYRAnnualDiscountArray.ElementAt(counter).Value;
							ArrayPlaceHolder = OldArrayPlaceHolder + MortalityArraySum * ArrayPlaceHolder;
							OneYRTermDiscountArray.Add(ArrayPlaceHolder);
						}
						if (counter >= MortalityArrayLength)
						{
							double OldArrayPlaceHolder = ArrayPlaceHolder;
							ArrayPlaceHolder = OldArrayPlaceHolder;
							OneYRTermDiscountArray.Add(ArrayPlaceHolder);
						}
					}

				}
				// This key uses the product-formula curve and stops adding at dummyvar1, so its
				// last real duration is left out of the sum.
				if (BaseSegmentType == ProductKeyUD)
				{
					for (int iteratorvar = 0; iteratorvar < AdjustedLength; iteratorvar++)
					{
						int counter = iteratorvar;
						if (counter < dummyvar1)
						{
							double OldArrayPlaceHolder = ArrayPlaceHolder;
							ArrayPlaceHolder = AsHelper.ToDouble(AsHelper.ItemAtIndex(SurvivalProbArray2, counter));
							MortalityArraySum = ONEYRAnnualDiscountArray.ElementAt(counter).Value;
							ArrayPlaceHolder = OldArrayPlaceHolder + MortalityArraySum * ArrayPlaceHolder;
							OneYRTermDiscountArray.Add(ArrayPlaceHolder);
						}
						if (counter >= dummyvar1)
						{
							double OldArrayPlaceHolder = ArrayPlaceHolder;
							ArrayPlaceHolder = OldArrayPlaceHolder;
							OneYRTermDiscountArray.Add(ArrayPlaceHolder);
						}
					}

				}
				// The numerator is the cumulative death cost at the duration where age reaches
				// 100. This expects MortalityArrayLength to be at least 100 minus the issue age.
				int LastMortalityArrayDuration = 100 - BaseIssueAgeVar;
				double OneYearTermToLastMortalityDuration = AsHelper.ToDouble(AsHelper.ItemAtIndex(TotalDeath, LastMortalityArrayDuration - FirstElement));
				// The denominator is the cumulative discounted survival at AdjustedLength. If
				// neither branch above ran, or AdjustedLength is 0, there is no entry at this
				// index.
				double OneYearTermFor100 = AsHelper.ToDouble(AsHelper.ItemAtIndex(OneYRTermDiscountArray, AdjustedLength - FirstElement));
				// For example, a death cost of 250 over a discounted sum of 12.5 gives 20 per unit
				// of the denominator.
				EPResult = OneYearTermToLastMortalityDuration / OneYearTermFor100;
			}
			return EPResult;
		}
	}
}
