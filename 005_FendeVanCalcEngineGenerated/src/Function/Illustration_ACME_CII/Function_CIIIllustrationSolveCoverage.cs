/*
 * Searches for the base coverage amount whose first-year premium matches the specified premium,
 * then builds the death benefit schedule and premium warnings in PremiumsDataCollection. Each
 * candidate amount is written to BaseAmountKey in SegmentsDataCollection and priced by
 * Function_CIIIllustrationCalcTotalPremium, whose returned dictionary replaces
 * PremiumsDataCollection, so later steps read the arrays left by the last call. A scan over fixed
 * amounts, from the maximum down to the minimum, either settles the amount or brackets it, and a
 * bisection on whole amounts refines any bracket. Validation message IDs are read at the start,
 * appended to, and written back at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Infrastructure.Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
	public static class Function_CIIIllustrationSolveCoverage
	{
		public static System.Collections.Generic.Dictionary<string, object> Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> IllustrationInputDataCollection, System.Collections.Generic.Dictionary<string, object> SegmentsDataCollection, System.Collections.Generic.Dictionary<string, object> RolesDataCollection, System.Collections.Generic.Dictionary<string, object> PremiumsDataCollection)
		{
			string annualFrequency = string.Empty;
			string monthlyFrequency = string.Empty;
			double tdbPremiumLimit = 0;
			double owbPremiumLimit = 0;
			double adultAmount50K = 0;
			double adultAmount100K = 0;
			double adultAmount250K = 0;
			double adultAmount500K = 0;
			double juvenileAmount50K = 0;
			double juvenileAmount100K = 0;
			int adultAmountCount = 0;
			int juvenileAmountCount = 0;
			int yes = 0;
			double zeroAmount = 0;
			int no = 0;
			int yearsToIllustrate = 0;
			string premiumFrequency = string.Empty;
			double specifiedPremium = 0;
			double minCoverageAmount = 0;
			double maxCoverageAmount = 0;
			int policyIsAdult = 0;
			int solved = 0;
			int executingTrialSolve = 0;
			double tolerance = 0;
			System.Collections.Generic.List<System.String> validationMessageIds = new System.Collections.Generic.List<System.String>();
			int amountCount = 0;
			System.Collections.Generic.List<System.Nullable<System.Double>> trialAmounts = new System.Collections.Generic.List<System.Nullable<System.Double>>();
			double premium = 0;
			double upperAmount = 0;
			double lowerAmount = 0;
			double coverageAmount = 0;
			System.Collections.Generic.List<System.Nullable<System.Double>> totalPremiums = new System.Collections.Generic.List<System.Nullable<System.Double>>();
			System.Collections.Generic.List<System.Nullable<System.Double>> monthlyTotalPremiums = new System.Collections.Generic.List<System.Nullable<System.Double>>();
			int amountIndex = 0;
			int amountNumber = 0;
			string messageId = string.Empty;
			double premiumDifference = 0;
			int issueAge = 0;
			int maturityAge = 0;
			int yearIndex = 0;
			int attainedAge = 0;
			System.Collections.Generic.List<System.Nullable<System.Double>> deathBenefits = new System.Collections.Generic.List<System.Nullable<System.Double>>();
			System.Collections.Generic.List<System.Nullable<System.Double>> tdbPremiums = new System.Collections.Generic.List<System.Nullable<System.Double>>();
			double tdbPremium = 0;
			System.Collections.Generic.List<System.Nullable<System.Double>> owbPremiums = new System.Collections.Generic.List<System.Nullable<System.Double>>();
			double owbPremium = 0;
			int trialLoop = 0;
			int bisectionLoop = 0;
			int yearLoop = 0;
			// These codes are compared with PremiumFrequencyKey to choose whether the annual or
			// the monthly total premium array supplies the year-0 premium.
			annualFrequency = Convert.ToString("01");
			monthlyFrequency = Convert.ToString("12");
			tdbPremiumLimit = AsHelper.ToDouble(50000);
			owbPremiumLimit = AsHelper.ToDouble(50000);
			adultAmount50K = AsHelper.ToDouble(50000);
			adultAmount100K = AsHelper.ToDouble(100000);
			adultAmount250K = AsHelper.ToDouble(250000);
			adultAmount500K = AsHelper.ToDouble(500000);
			juvenileAmount50K = AsHelper.ToDouble(50000);
			juvenileAmount100K = AsHelper.ToDouble(100000);
			// These counts must equal the number of slots filled in the adult and juvenile trial
			// lists below.
			adultAmountCount = AsHelper.ToInt(6);
			juvenileAmountCount = AsHelper.ToInt(4);
			yes = AsHelper.ToInt(1);
			zeroAmount = AsHelper.ToDouble(0);
			no = AsHelper.ToInt(0);
			yearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
			premiumFrequency = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey"));
			specifiedPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SpecifiedPremiumKey"));
			minCoverageAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "MinCovAmtKey"));
			maxCoverageAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "MaxCovAmtKey"));
			policyIsAdult = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "POLICY_IS_ADULTKey"));
			solved = no;
			executingTrialSolve = no;
			// A premium within 0.01 of the specified premium counts as a match.
			tolerance = 0.01;
			validationMessageIds = ((System.Collections.Generic.List<System.String>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "ValidationMessageIDArrayKey"));
			// Trial amounts run from largest to smallest, starting at MaxCovAmtKey and ending at
			// MinCovAmtKey, so premiums are expected to fall as the index rises. Adults try six
			// amounts and all other policies try four; the two blocks are complementary, so
			// exactly one list is built.
			if (policyIsAdult == yes)
			{
				amountCount = adultAmountCount;
				trialAmounts = new System.Collections.Generic.List<System.Nullable<System.Double>>(AsHelper.ToInt(amountCount));
				trialAmounts.AddRange(Enumerable.Repeat<System.Nullable<System.Double>>(new System.Nullable<System.Double>(zeroAmount), AsHelper.ToInt(amountCount)));
				trialAmounts[0] = maxCoverageAmount;
				trialAmounts[1] = adultAmount500K;
				trialAmounts[2] = adultAmount250K;
				trialAmounts[3] = adultAmount100K;
				trialAmounts[4] = adultAmount50K;
				trialAmounts[5] = minCoverageAmount;
			}
			if (!(policyIsAdult == yes))
			{
				amountCount = juvenileAmountCount;
				trialAmounts = new System.Collections.Generic.List<System.Nullable<System.Double>>(AsHelper.ToInt(amountCount));
				trialAmounts.AddRange(Enumerable.Repeat<System.Nullable<System.Double>>(new System.Nullable<System.Double>(0), AsHelper.ToInt(amountCount)));
				trialAmounts[0] = maxCoverageAmount;
				trialAmounts[1] = juvenileAmount100K;
				trialAmounts[2] = juvenileAmount50K;
				trialAmounts[3] = minCoverageAmount;
			}
			premium = zeroAmount;
			upperAmount = zeroAmount;
			lowerAmount = zeroAmount;
			coverageAmount = zeroAmount;
			totalPremiums = new System.Collections.Generic.List<System.Nullable<System.Double>>(AsHelper.ToInt(yearsToIllustrate));
			totalPremiums.AddRange(Enumerable.Repeat<System.Nullable<System.Double>>(new System.Nullable<System.Double>(0), AsHelper.ToInt(yearsToIllustrate)));
			monthlyTotalPremiums = new System.Collections.Generic.List<System.Nullable<System.Double>>(AsHelper.ToInt(yearsToIllustrate));
			monthlyTotalPremiums.AddRange(Enumerable.Repeat<System.Nullable<System.Double>>(new System.Nullable<System.Double>(0), AsHelper.ToInt(yearsToIllustrate)));
			trialLoop = 0;
			// The scan stops at the first amount that matches, at the first amount cheaper than
			// the specified premium, or at the last amount. If the amount at index 0 is already
			// cheaper, even the maximum costs less than requested, so the maximum is kept and N08
			// is recorded. A cheaper amount later in the list brackets the answer between that
			// amount and the previous, dearer one.
			while (trialLoop < amountCount)
			{
				amountIndex = trialLoop;
				// This is a one-based position, compared with amountCount to detect the final
				// (minimum) amount.
				amountNumber = amountIndex + yes;
				coverageAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(trialAmounts, amountIndex));
				AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseAmountKey", coverageAmount);
				// The year-0 entry of the chosen frequency's array becomes the premium; if the
				// frequency matches neither code, premium keeps its previous value.
				PremiumsDataCollection = Function_CIIIllustrationCalcTotalPremium.Execute(illusCtx, IllustrationInputDataCollection, SegmentsDataCollection, RolesDataCollection, PremiumsDataCollection);
				if (premiumFrequency == annualFrequency)
				{
					totalPremiums = (System.Collections.Generic.List<System.Nullable<System.Double>>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");
					premium = AsHelper.ToDouble(AsHelper.ItemAtIndex(totalPremiums, 0));
				}
				if (premiumFrequency == monthlyFrequency)
				{
					monthlyTotalPremiums = (System.Collections.Generic.List<System.Nullable<System.Double>>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey");
					premium = AsHelper.ToDouble(AsHelper.ItemAtIndex(monthlyTotalPremiums, 0));
				}
				if (specifiedPremium > premium)
				{
					if (amountIndex == no)
					{
						solved = yes;
						messageId = Convert.ToString("N08");
						AsHelper.AppendTo(ref validationMessageIds, messageId);
						break;
					}
					// Example: an adult policy with a specified premium of 900, premiums above 900
					// at the maximum, 500000 and 250000, and a premium of 700 at 100000. Lower
					// becomes 100000 and upper becomes 250000.
					if (amountIndex > no)
					{
						lowerAmount = coverageAmount;
						upperAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(trialAmounts, amountIndex - yes));
					}
					break;
				}
				// The premium is still dearer than requested at the minimum amount, so the minimum
				// is kept and N08 is recorded.
				if (specifiedPremium < premium && amountNumber == amountCount)
				{
					solved = yes;
					messageId = Convert.ToString("N08");
					AsHelper.AppendTo(ref validationMessageIds, messageId);
					break;
				}
				premiumDifference = AsHelper.AbsOf(specifiedPremium - premium);
				if (premiumDifference < tolerance)
				{
					solved = yes;
					break;
				}
				trialLoop++;
			}
			// This branch is reached when the scan broke on a bracket with upper and lower set.
			// ExecutingTrialSolveKey is set to 1 before the repeated pricing and is not cleared
			// here.
			if (solved == no)
			{
				executingTrialSolve = yes;
				AsHelper.CollectionSetValue(PremiumsDataCollection, "ExecutingTrialSolveKey", executingTrialSolve);
				premium = zeroAmount;
				// Midpoints are rounded to whole amounts; continuing the example, the first
				// bisection trial is 175000.
				coverageAmount = AsHelper.ToDouble(AsHelper.Round(0.5 * (upperAmount + lowerAmount), 0));
				bisectionLoop = 0;
				// The loop prices at most 100 amounts. A match needs the premium within tolerance
				// and not above the specified premium, so a premium 0.005 over the target still
				// lowers upper. If every pass fails, coverageAmount leaves the loop holding the
				// last midpoint computed.
				while (bisectionLoop < 100)
				{
					AsHelper.CollectionSetValue(SegmentsDataCollection, "BaseAmountKey", coverageAmount);
					PremiumsDataCollection = Function_CIIIllustrationCalcTotalPremium.Execute(illusCtx, IllustrationInputDataCollection, SegmentsDataCollection, RolesDataCollection, PremiumsDataCollection);
					if (premiumFrequency == annualFrequency)
					{
						totalPremiums = (System.Collections.Generic.List<System.Nullable<System.Double>>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");
						premium = AsHelper.ToDouble(AsHelper.ItemAtIndex(totalPremiums, 0));
					}
					if (premiumFrequency == monthlyFrequency)
					{
						monthlyTotalPremiums = (System.Collections.Generic.List<System.Nullable<System.Double>>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyTotalPremiumArrayKey");
						premium = AsHelper.ToDouble(AsHelper.ItemAtIndex(monthlyTotalPremiums, 0));
					}
					premiumDifference = AsHelper.AbsOf(specifiedPremium - premium);
					if (premiumDifference < tolerance && premium <= specifiedPremium)
					{
						solved = yes;
						break;
					}
					// A cheaper premium raises the floor, a dearer one lowers the ceiling, and the
					// next trial is the rounded midpoint. For example, if 175000 costs 1100
					// against 900, upper becomes 175000 and the next trial is 137500.
					if (specifiedPremium > premium)
					{
						lowerAmount = coverageAmount;
						coverageAmount = AsHelper.ToDouble(AsHelper.Round(0.5 * (upperAmount + lowerAmount), 0));
					}
					if (specifiedPremium < premium)
					{
						upperAmount = coverageAmount;
						coverageAmount = AsHelper.ToDouble(AsHelper.Round(0.5 * (upperAmount + lowerAmount), 0));
					}
					bisectionLoop++;
				}
			}
			// The death benefit is the solved amount in each year while the attained age (issue
			// age plus year index) is below the maturity age, and zero from maturity on. With
			// issue age 40 and maturity age 75, indexes 0 to 34 carry the amount and index 35
			// onward is zero.
			issueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffIssueAgeKey"));
			maturityAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BASE_CII_MATURITY_AGEKey"));
			deathBenefits = new System.Collections.Generic.List<System.Nullable<System.Double>>(AsHelper.ToInt(yearsToIllustrate));
			deathBenefits.AddRange(Enumerable.Repeat<System.Nullable<System.Double>>(new System.Nullable<System.Double>(0), AsHelper.ToInt(yearsToIllustrate)));
			yearLoop = 0;
			while (yearLoop < yearsToIllustrate)
			{
				yearIndex = yearLoop;
				attainedAge = yearIndex + issueAge;
				deathBenefits[yearIndex] = coverageAmount;
				if (!(attainedAge < maturityAge))
				{
					deathBenefits[yearIndex] = zeroAmount;
				}
				yearLoop++;
			}
			AsHelper.CollectionSetValue(PremiumsDataCollection, "DeathBenefitArrayKey", deathBenefits);
			// TDB and OWB premiums come from the last pricing call. Only year 0 is checked against
			// the 50000 limits, adding W101 and W103 respectively.
			tdbPremiums = (System.Collections.Generic.List<System.Nullable<System.Double>>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TDBPremiumArrayKey");
			tdbPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(tdbPremiums, no));
			if (tdbPremium > tdbPremiumLimit)
			{
				messageId = Convert.ToString("W101");
				AsHelper.AppendTo(ref validationMessageIds, messageId);
			}
			owbPremiums = (System.Collections.Generic.List<System.Nullable<System.Double>>)AsHelper.ItemAtIndex(PremiumsDataCollection, "OWBPremiumArrayKey");
			owbPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(owbPremiums, no));
			if (owbPremium > owbPremiumLimit)
			{
				messageId = Convert.ToString("W103");
				AsHelper.AppendTo(ref validationMessageIds, messageId);
			}
			// The list is stored back under the key it was read from, so the appended IDs land in
			// the collection.
			AsHelper.CollectionSetValue(PremiumsDataCollection, "ValidationMessageIDArrayKey", validationMessageIds);
			return PremiumsDataCollection;
		}
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is initialised, and shared by every
		/// call.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>();
	}
}
