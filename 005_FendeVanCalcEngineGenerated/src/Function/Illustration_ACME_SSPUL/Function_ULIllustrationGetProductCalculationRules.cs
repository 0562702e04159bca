/*
 * Builds a map of calculation-rule settings for one product, selected by its short name. Execute
 * starts every product setting as an empty string. When the name matches one of two products, it
 * replaces them with that product's fixed text values. It then writes each setting into a new
 * dictionary through the shared AsHelper, under keys ending in "FromMap". Six mixed-juvenile
 * entries are written the same way whatever name is passed.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL {
	public static class Function_ULIllustrationGetProductCalculationRules {
		/// <summary>
		/// Resolved from the Ninject kernel once, when the class is first used, and shared by every
		/// call to Execute.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Each call returns a fresh dictionary. The short name is compared with ==, which is
		/// ordinal and case sensitive, so "slf_sul", null or any other name matches neither branch
		/// and gets the empty defaults.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx,string ProductShortName) {
			Dictionary<string, object> result;
			result = new Dictionary<string, object>();
			string annualizeFactor;
			string applySurrenderCharges;
			string calculateInvestmentBonus;
			string effectiveDate;
			string terminationDate;
			string enhancementFactor;
			string juvenileAttainedAgeLimit;
			string juvenileIssueAgeLimit;
			string maturityAge;
			string maxFundValueAvailableForLoanFactor;
			string minimumLoan;
			string minimumWithdrawal;
			string modalFactor;
			string policyFee;
			string policyFeePaidUpDuration;
			string productMinimumFaceAmount;
			string rpuMinimumAttainedAge;
			string rpuMinimumDuration;
			string mixedJuvenileTobacco;
			string notApplicable;
			// These empty strings are the values callers receive for every product key when the
			// short name matches neither branch below.
			annualizeFactor = string.Empty;
			applySurrenderCharges = string.Empty;
			calculateInvestmentBonus = string.Empty;
			effectiveDate = string.Empty;
			terminationDate = string.Empty;
			enhancementFactor = string.Empty;
			juvenileAttainedAgeLimit = string.Empty;
			juvenileIssueAgeLimit = string.Empty;
			maturityAge = string.Empty;
			maxFundValueAvailableForLoanFactor = string.Empty;
			minimumLoan = string.Empty;
			minimumWithdrawal = string.Empty;
			modalFactor = string.Empty;
			policyFee = string.Empty;
			policyFeePaidUpDuration = string.Empty;
			productMinimumFaceAmount = string.Empty;
			rpuMinimumAttainedAge = string.Empty;
			rpuMinimumDuration = string.Empty;
			// The two branches set the same values except for the surrender-charge and
			// investment-bonus flags and the two reduced-paid-up limits.
			if (ProductShortName == "SLF_SUL") {
				annualizeFactor = Convert.ToString("12");
				// Flags are kept as two-character text: "01" here against "00" in the other
				// branch, and the reverse for calculateInvestmentBonus.
				applySurrenderCharges = Convert.ToString("01");
				calculateInvestmentBonus = Convert.ToString("00");
				effectiveDate = Convert.ToString("2000-01-01");
				// Both products leave the termination date empty, so this key holds an empty
				// string even for a matched name.
				terminationDate = Convert.ToString("");
				enhancementFactor = Convert.ToString("3");
				juvenileAttainedAgeLimit = Convert.ToString("19");
				juvenileIssueAgeLimit = Convert.ToString("17");
				maturityAge = Convert.ToString("100");
				maxFundValueAvailableForLoanFactor = Convert.ToString("0.75");
				minimumLoan = Convert.ToString("250");
				minimumWithdrawal = Convert.ToString("250");
				// This is 1/12 rounded to seven decimals, paired with annualizeFactor 12: 12 ×
				// 0.0833333 = 0.9999996, not exactly 1.
				modalFactor = Convert.ToString("0.0833333");
				policyFee = Convert.ToString("0");
				policyFeePaidUpDuration = Convert.ToString("15");
				productMinimumFaceAmount = Convert.ToString("50000");
				// Both reduced-paid-up limits are 101 here, one above the maturityAge of 100 set
				// in this branch.
				rpuMinimumAttainedAge = Convert.ToString("101");
				rpuMinimumDuration = Convert.ToString("101");
			}
			if (ProductShortName == "SLF_SSPUL") {
				annualizeFactor = Convert.ToString("12");
				applySurrenderCharges = Convert.ToString("00");
				calculateInvestmentBonus = Convert.ToString("01");
				effectiveDate = Convert.ToString("2000-01-01");
				terminationDate = Convert.ToString("");
				enhancementFactor = Convert.ToString("3");
				juvenileAttainedAgeLimit = Convert.ToString("19");
				juvenileIssueAgeLimit = Convert.ToString("17");
				maturityAge = Convert.ToString("100");
				maxFundValueAvailableForLoanFactor = Convert.ToString("0.75");
				minimumLoan = Convert.ToString("250");
				minimumWithdrawal = Convert.ToString("250");
				modalFactor = Convert.ToString("0.0833333");
				policyFee = Convert.ToString("0");
				policyFeePaidUpDuration = Convert.ToString("15");
				productMinimumFaceAmount = Convert.ToString("50000");
				// For this product the limits are 70 and 0, against 101 and 101 in the branch
				// above.
				rpuMinimumAttainedAge = Convert.ToString("70");
				rpuMinimumDuration = Convert.ToString("0");
			}
			// Every value is still a string, boxed to object; callers must parse the numbers and
			// dates themselves.
			AsHelper.CollectionSetValue(result, "ApplySurrenderChargesFromMap", ((object)applySurrenderCharges));
			AsHelper.CollectionSetValue(result, "AnnualizeFactorFromMap", ((object)annualizeFactor));
			AsHelper.CollectionSetValue(result, "CalculateInvestmentBonusFromMap", ((object)calculateInvestmentBonus));
			AsHelper.CollectionSetValue(result, "CalculationRuleEffectiveDateFromMap", ((object)effectiveDate));
			AsHelper.CollectionSetValue(result, "CalculationRuleTerminationDateFromMap", ((object)terminationDate));
			AsHelper.CollectionSetValue(result, "EnhancementFactorFromMap", ((object)enhancementFactor));
			AsHelper.CollectionSetValue(result, "JuvenileAttainedAgeLimitFromMap", ((object)juvenileAttainedAgeLimit));
			AsHelper.CollectionSetValue(result, "JuvenileIssueAgeLimitFromMap", ((object)juvenileIssueAgeLimit));
			AsHelper.CollectionSetValue(result, "MaturityAgeFromMap", ((object)maturityAge));
			AsHelper.CollectionSetValue(result, "MaxFundValueAvailableForLoanFactorFromMap", ((object)maxFundValueAvailableForLoanFactor));
			AsHelper.CollectionSetValue(result, "MinimumLoanFromMap", ((object)minimumLoan));
			AsHelper.CollectionSetValue(result, "MinimumWithdrawalFromMap", ((object)minimumWithdrawal));
			AsHelper.CollectionSetValue(result, "ModalFactorFromMap", ((object)modalFactor));
			AsHelper.CollectionSetValue(result, "PolicyFeeFromMap", ((object)policyFee));
			AsHelper.CollectionSetValue(result, "PolicyFeePaidUpDurationFromMap", ((object)policyFeePaidUpDuration));
			AsHelper.CollectionSetValue(result, "ProductMinimumFaceAmountFromMap", ((object)productMinimumFaceAmount));
			AsHelper.CollectionSetValue(result, "RPUMinimumAttainedAgeFromMap", ((object)rpuMinimumAttainedAge));
			AsHelper.CollectionSetValue(result, "RPUMinimumDurationFromMap", ((object)rpuMinimumDuration));
			// These entries do not depend on ProductShortName and are written even when it matched
			// neither product.
			mixedJuvenileTobacco = Convert.ToString("02");
			notApplicable = Convert.ToString("NA");
			// The COI keys get the text "NA", while the ETP and NPR keys get "02".
			AsHelper.CollectionSetValue(result, "MixedJuvenileTobaccoForCOIFromMap", ((object)notApplicable));
			AsHelper.CollectionSetValue(result, "MixedJuvenileTobaccoForETPFromMap", ((object)mixedJuvenileTobacco));
			AsHelper.CollectionSetValue(result, "MixedJuvenileTobaccoForNPRFromMap", ((object)mixedJuvenileTobacco));
			AsHelper.CollectionSetValue(result, "MixedJuvenileAttainedAgeLimitForCOIFromMap", ((object)notApplicable));
			// Unlike every other entry, these two values are a boxed int 101 rather than a string,
			// so readers casting to string would fail here.
			AsHelper.CollectionSetValue(result, "MixedJuvenileAttainedAgeLimitForETPFromMap", ((object)101));
			AsHelper.CollectionSetValue(result, "MixedJuvenileAttainedAgeLimitForNPRFromMap", ((object)101));
			return result;
		}
	}
}
