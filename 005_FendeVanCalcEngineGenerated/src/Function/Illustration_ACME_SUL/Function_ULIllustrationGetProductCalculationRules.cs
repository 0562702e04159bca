/*
 * Builds a dictionary of product calculation rules for an illustration, keyed by "FromMap" names,
 * and picks its values by product short name. Two names, "SLF_SUL" and "SLF_SSPUL", each fill
 * eighteen per-product text settings. Any other name leaves those settings as empty strings, and
 * they are still written. Six more mixed-juvenile entries get the same values whatever the
 * product. Every write goes through one IAsHelper that is resolved from the Ninject kernel when
 * the class is first used, and each call to Execute returns its own new dictionary.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL {
	/// <summary>
	/// A stateless entry point: its only static member is the helper below, and Execute builds
	/// everything else fresh on each call.
	/// </summary>
	public static class Function_ULIllustrationGetProductCalculationRules {
		/// <summary>
		/// Resolved once, in the static initializer, and shared by all calls. If resolving it
		/// throws, the type initializer fails, and every call to Execute then throws
		/// TypeInitializationException instead of returning rules.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Returns a new Dictionary&lt;string, object&gt; with 24 keys: 18 chosen by
		/// ProductShortName and 6 that are fixed. The result depends only on ProductShortName, so
		/// two calls with the same name give equal contents but separate dictionary instances that
		/// the caller may change freely.
		/// </summary>
		public static Dictionary<string, object> Execute( IllustrationContext illusCtx, string ProductShortName ) {
			Dictionary<string, object> CalcContext = new Dictionary<string, object>();
			string StaticText_A1O = string.Empty;
			string StaticText_A1Q = string.Empty;
			string StaticText_A2E = string.Empty;
			string StaticText_A2L = string.Empty;
			string StaticText_A3A = string.Empty;
			string StaticText_A3C = string.Empty;
			string StaticText_A3E = string.Empty;
			string StaticText_A3G = string.Empty;
			string StaticText_A3I = string.Empty;
			string StaticText_A3K = string.Empty;
			string StaticText_A3M = string.Empty;
			string StaticText_A3O = string.Empty;
			string StaticText_A3Q = string.Empty;
			string StaticText_A3U = string.Empty;
			string StaticText_A3W = string.Empty;
			string StaticText_A3Y = string.Empty;
			string StaticText_A4A = string.Empty;
			string StaticText_A4C = string.Empty;
			string StaticText_B1A = string.Empty;
			string StaticText_B1C = string.Empty;
			string StaticText_B1E = string.Empty;
			string StaticText_B1G = string.Empty;
			string StaticText_B1I = string.Empty;
			string StaticText_B1K = string.Empty;
			string StaticText_B1M = string.Empty;
			string StaticText_B1O = string.Empty;
			string StaticText_B1Q = string.Empty;
			string StaticText_B1S = string.Empty;
			string StaticText_B1U = string.Empty;
			string StaticText_B1W = string.Empty;
			string StaticText_B1Y = string.Empty;
			string StaticText_B2A = string.Empty;
			string StaticText_B2C = string.Empty;
			string StaticText_B2E = string.Empty;
			string StaticText_B2G = string.Empty;
			string StaticText_B2I = string.Empty;
			string StaticText_B2K = string.Empty;
			string StaticText_B2M = string.Empty;
			string StaticText_B2O = string.Empty;
			string StaticText_B2Q = string.Empty;
			string StaticText_B2S = string.Empty;
			string StaticText_B2U = string.Empty;
			string StaticText_B2W = string.Empty;
			string StaticText_B2Y = string.Empty;
			string StaticText_B3A = string.Empty;
			string StaticText_B3C = string.Empty;
			string StaticText_B3E = string.Empty;
			string StaticText_B3G = string.Empty;
			string StaticText_B3I = string.Empty;
			string StaticText_B3K = string.Empty;
			string StaticText_B3M = string.Empty;
			string StaticText_B3O = string.Empty;
			string StaticText_B4A = string.Empty;
			string StaticText_B5A = string.Empty;
			string StaticText_B6A = string.Empty;
			string StaticText_B6C = string.Empty;
			string StaticText_B6E = string.Empty;
			string StaticText_B6G = string.Empty;
			string StaticText_B6I = string.Empty;
			string StaticText_B6K = string.Empty;
			string StaticText_B6M = string.Empty;
			string StaticText_B6O = string.Empty;
			string StaticText_B6Q = string.Empty;
			string StaticText_B7A = string.Empty;
			string StaticText_B7C = string.Empty;
			string StaticText_B7E = string.Empty;
			string StaticText_B7G = string.Empty;
			string StaticText_B7I = string.Empty;
			string StaticText_B7K = string.Empty;
			string StaticText_B7M = string.Empty;
			string StaticText_B7O = string.Empty;
			string StaticText_B7Q = string.Empty;
			string StaticText_B7S = string.Empty;
			string StaticText_B7U = string.Empty;
			string StaticText_B7W = string.Empty;
			string StaticText_B7Y = string.Empty;
			string StaticText_B8A = string.Empty;
			string StaticText_B8C = string.Empty;
			string StaticText_B8E = string.Empty;
			string StaticText_B8G = string.Empty;
			string StaticText_B9A = string.Empty;
			string StaticText_B9C = string.Empty;
			string StaticText_B10A = string.Empty;
			string StaticText_C1A = string.Empty;
			string StaticText_C2A = string.Empty;
			string StaticText_C2C = string.Empty;
			string StaticText_C3C = string.Empty;
			string StaticText_C4C = string.Empty;
			string StaticText_C4E = string.Empty;
			string StaticText_C5A = string.Empty;
			string StaticText_C5C = string.Empty;
			string StaticText_C6A = string.Empty;
			string StaticText_C6C = string.Empty;
			string StaticText_C6E = string.Empty;
			string StaticText_C7A = string.Empty;
			string StaticText_C7C = string.Empty;
			string StaticText_C7E = string.Empty;
			string StaticText_C7G = string.Empty;
			string StaticText_C7I = string.Empty;
			string StaticText_C7K = string.Empty;
			string StaticText_C7M = string.Empty;
			string StaticText_C8A = string.Empty;
			string StaticText_C8C = string.Empty;
			string StaticText_C8E = string.Empty;
			int IntZero = 0;
			int AcceptLimit = 0;
			int DeclineLimit = 0;
			double LoanInterestRateLimit = 0d;
			int StabilityLimit = 0;
			double ChangePrecision = 0d;
			double ChangeThreshold = 0d;
			int ChangeLimit = 0;
			int CalculationFailureThreshold = 0;
			double MinimumLoanAmount = 0d;
			string CalculationSelectThis = string.Empty;
			string CalculationUnselectThis = string.Empty;
			bool CalculationStopAllProcess = false;
			bool CalculationStopInstructions = false;
			string SpecialReinsurance = string.Empty;
			string NonSmokerCode = string.Empty;
			int NegativeOneAvoidance = 0;
			int ZeroAvoidance = 0;
			string SpecialFlatPara = string.Empty;
			double CHSalaryCap = 0d;
			int CHYearsToConvergence = 0;
			CalcContext = new Dictionary<string, object>();
			// The == test on strings is ordinal and case-sensitive, so "slf_sul" or a name with
			// extra spaces matches neither branch. A null name also compares false without
			// throwing. In all these cases the eighteen per-product values keep their string.Empty
			// initial values.
			if ( ProductShortName == "SLF_SUL" ) {
				// Convert.ToString on a string gives back the same text, so each setting is stored
				// as text exactly as written here, leading zeros included: "01" stays "01" and is
				// not turned into the number 1.
				StaticText_A1O = System.Convert.ToString("12");
				StaticText_A1Q = System.Convert.ToString("01");
				StaticText_A2E = System.Convert.ToString("00");
				StaticText_A2L = System.Convert.ToString("2000-01-01");
				StaticText_A3A = System.Convert.ToString("");
				StaticText_A3C = System.Convert.ToString("3");
				StaticText_A3E = System.Convert.ToString("19");
				StaticText_A3G = System.Convert.ToString("17");
				StaticText_A3I = System.Convert.ToString("100");
				StaticText_A3K = System.Convert.ToString("0.75");
				StaticText_A3M = System.Convert.ToString("250");
				StaticText_A3O = System.Convert.ToString("250");
				StaticText_A3Q = System.Convert.ToString("0.0833333");
				StaticText_A3U = System.Convert.ToString("0");
				StaticText_A3W = System.Convert.ToString("15");
				StaticText_A3Y = System.Convert.ToString("50000");
				StaticText_A4A = System.Convert.ToString("101");
				StaticText_A4C = System.Convert.ToString("101");
			}
			// This is a separate if, not an else-if, but the two names cannot both match, so at
			// most one branch runs. Compared with SLF_SUL, only four values differ: A1Q is "00"
			// instead of "01", A2E is "01" instead of "00", A4A is "70" instead of "101", and A4C
			// is "0" instead of "101". The other fourteen settings are identical.
			if ( ProductShortName == "SLF_SSPUL" ) {
				StaticText_A1O = System.Convert.ToString("12");
				StaticText_A1Q = System.Convert.ToString("00");
				StaticText_A2E = System.Convert.ToString("01");
				StaticText_A2L = System.Convert.ToString("2000-01-01");
				StaticText_A3A = System.Convert.ToString("");
				StaticText_A3C = System.Convert.ToString("3");
				StaticText_A3E = System.Convert.ToString("19");
				StaticText_A3G = System.Convert.ToString("17");
				StaticText_A3I = System.Convert.ToString("100");
				StaticText_A3K = System.Convert.ToString("0.75");
				StaticText_A3M = System.Convert.ToString("250");
				StaticText_A3O = System.Convert.ToString("250");
				StaticText_A3Q = System.Convert.ToString("0.0833333");
				StaticText_A3U = System.Convert.ToString("0");
				StaticText_A3W = System.Convert.ToString("15");
				StaticText_A3Y = System.Convert.ToString("50000");
				// These two feed RPUMinimumAttainedAgeFromMap and RPUMinimumDurationFromMap. For
				// SLF_SSPUL that gives "70" and "0"; for SLF_SUL both are "101".
				StaticText_A4A = System.Convert.ToString("70");
				StaticText_A4C = System.Convert.ToString("0");
			}
			// These eighteen writes run for every product name, matched or not, so the keys are
			// always present even when their values are empty strings. The key order does not
			// follow the declaration order. A1Q goes to ApplySurrenderCharges and A2E to
			// CalculateInvestmentBonus, so SLF_SUL gets "01"/"00" and SLF_SSPUL gets "00"/"01".
			AsHelper.CollectionSetValue( CalcContext, "ApplySurrenderChargesFromMap", StaticText_A1Q );
			AsHelper.CollectionSetValue( CalcContext, "AnnualizeFactorFromMap", StaticText_A1O );
			AsHelper.CollectionSetValue( CalcContext, "CalculateInvestmentBonusFromMap", StaticText_A2E );
			AsHelper.CollectionSetValue( CalcContext, "CalculationRuleEffectiveDateFromMap", StaticText_A2L );
			// A3A is the empty string in both product branches, so this key holds "" for every
			// product name, recognised or not.
			AsHelper.CollectionSetValue( CalcContext, "CalculationRuleTerminationDateFromMap", StaticText_A3A );
			AsHelper.CollectionSetValue( CalcContext, "EnhancementFactorFromMap", StaticText_A3C );
			// The juvenile limits do not differ by product: both branches store "19" for the
			// attained-age limit and "17" for the issue-age limit.
			AsHelper.CollectionSetValue( CalcContext, "JuvenileAttainedAgeLimitFromMap", StaticText_A3E );
			AsHelper.CollectionSetValue( CalcContext, "JuvenileIssueAgeLimitFromMap", StaticText_A3G );
			AsHelper.CollectionSetValue( CalcContext, "MaturityAgeFromMap", StaticText_A3I );
			// Numeric-looking rules such as "0.75", "250" and "50000" are stored as text. Any code
			// that reads them must parse them itself.
			AsHelper.CollectionSetValue( CalcContext, "MaxFundValueAvailableForLoanFactorFromMap", StaticText_A3K );
			AsHelper.CollectionSetValue( CalcContext, "MinimumLoanFromMap", StaticText_A3M );
			AsHelper.CollectionSetValue( CalcContext, "MinimumWithdrawalFromMap", StaticText_A3O );
			AsHelper.CollectionSetValue( CalcContext, "ModalFactorFromMap", StaticText_A3Q );
			AsHelper.CollectionSetValue( CalcContext, "PolicyFeeFromMap", StaticText_A3U );
			AsHelper.CollectionSetValue( CalcContext, "PolicyFeePaidUpDurationFromMap", StaticText_A3W );
			AsHelper.CollectionSetValue( CalcContext, "ProductMinimumFaceAmountFromMap", StaticText_A3Y );
			AsHelper.CollectionSetValue( CalcContext, "RPUMinimumAttainedAgeFromMap", StaticText_A4A );
			AsHelper.CollectionSetValue( CalcContext, "RPUMinimumDurationFromMap", StaticText_A4C );
			// From here on, the assignments do not depend on ProductShortName. B3G gets "02", and
			// that value is later stored under both the ETP and the NPR mixed-juvenile tobacco
			// keys.
			StaticText_B1A = System.Convert.ToString("01");
			StaticText_B1C = System.Convert.ToString("02");
			StaticText_B1E = System.Convert.ToString("01");
			StaticText_B1G = System.Convert.ToString("02");
			StaticText_B1I = System.Convert.ToString("01");
			StaticText_B1K = System.Convert.ToString("03");
			StaticText_B1M = System.Convert.ToString("01");
			StaticText_B1O = System.Convert.ToString("12");
			StaticText_B1Q = System.Convert.ToString("T10");
			StaticText_B1S = System.Convert.ToString("T10RPB");
			StaticText_B1U = System.Convert.ToString("T15");
			StaticText_B1W = System.Convert.ToString("T20");
			StaticText_B1Y = System.Convert.ToString("T30");
			StaticText_B2A = System.Convert.ToString("01");
			StaticText_B2C = System.Convert.ToString("02");
			StaticText_B2E = System.Convert.ToString("03");
			StaticText_B2G = System.Convert.ToString("01");
			StaticText_B2I = System.Convert.ToString("03");
			StaticText_B2K = System.Convert.ToString("02");
			StaticText_B2M = System.Convert.ToString("04");
			StaticText_B2O = System.Convert.ToString("37");
			StaticText_B2Q = System.Convert.ToString("01");
			StaticText_B2S = System.Convert.ToString("35");
			StaticText_B2U = System.Convert.ToString("20");
			StaticText_B2W = System.Convert.ToString("07");
			StaticText_B2Y = System.Convert.ToString("00");
			StaticText_B3A = System.Convert.ToString("01");
			StaticText_B3C = System.Convert.ToString("02");
			StaticText_B3E = System.Convert.ToString("01");
			StaticText_B3G = System.Convert.ToString("02");
			StaticText_B3I = System.Convert.ToString("00");
			StaticText_B3K = System.Convert.ToString("11");
			StaticText_B3M = System.Convert.ToString("10");
			StaticText_B3O = System.Convert.ToString("79");
			StaticText_B4A = System.Convert.ToString("01");
			StaticText_B5A = System.Convert.ToString("04");
			StaticText_B6A = System.Convert.ToString("71");
			StaticText_B6C = System.Convert.ToString("34");
			StaticText_B6E = System.Convert.ToString("01");
			StaticText_B6G = System.Convert.ToString("02");
			StaticText_B6I = System.Convert.ToString("03");
			StaticText_B6K = System.Convert.ToString("04");
			StaticText_B6M = System.Convert.ToString("01");
			StaticText_B6O = System.Convert.ToString("02");
			StaticText_B6Q = System.Convert.ToString("34");
			StaticText_B7A = System.Convert.ToString("300");
			StaticText_B7C = System.Convert.ToString("341");
			StaticText_B7E = System.Convert.ToString("301");
			StaticText_B7G = System.Convert.ToString("340");
			StaticText_B7I = System.Convert.ToString("701");
			StaticText_B7K = System.Convert.ToString("700");
			StaticText_B7M = System.Convert.ToString("3401");
			StaticText_B7O = System.Convert.ToString("3402");
			StaticText_B7Q = System.Convert.ToString("3403");
			StaticText_B7S = System.Convert.ToString("131");
			StaticText_B7U = System.Convert.ToString("137");
			StaticText_B7W = System.Convert.ToString("520");
			StaticText_B7Y = System.Convert.ToString("530");
			StaticText_B8A = System.Convert.ToString("700");
			StaticText_B8C = System.Convert.ToString("701");
			StaticText_B8E = System.Convert.ToString("01");
			StaticText_B8G = System.Convert.ToString("02");
			StaticText_B9A = System.Convert.ToString("01");
			StaticText_B9C = System.Convert.ToString("02");
			StaticText_B10A = System.Convert.ToString("03");
			StaticText_C1A = System.Convert.ToString("01");
			StaticText_C2A = System.Convert.ToString("02");
			StaticText_C2C = System.Convert.ToString("01");
			StaticText_C3C = System.Convert.ToString("02");
			StaticText_C4C = System.Convert.ToString("03");
			StaticText_C4E = System.Convert.ToString("04");
			StaticText_C5A = System.Convert.ToString("05");
			StaticText_C5C = System.Convert.ToString("01");
			StaticText_C6A = System.Convert.ToString("02");
			StaticText_C6C = System.Convert.ToString("03");
			StaticText_C6E = System.Convert.ToString("04");
			StaticText_C7A = System.Convert.ToString("22");
			StaticText_C7C = System.Convert.ToString("34");
			StaticText_C7E = System.Convert.ToString("75");
			StaticText_C7G = System.Convert.ToString("76");
			StaticText_C7I = System.Convert.ToString("77");
			StaticText_C7K = System.Convert.ToString("78");
			StaticText_C7M = System.Convert.ToString("08");
			StaticText_C8A = System.Convert.ToString("80");
			StaticText_C8C = System.Convert.ToString("01");
			StaticText_C8E = System.Convert.ToString("02");
			// These helper conversions turn literals into typed locals. They run the same way for
			// every product.
			IntZero = AsHelper.ToInt(3);
			AcceptLimit = AsHelper.ToInt(1);
			DeclineLimit = AsHelper.ToInt(2);
			LoanInterestRateLimit = AsHelper.ToDouble(999999999999L);
			StabilityLimit = AsHelper.ToInt(1);
			ChangePrecision = AsHelper.ToDouble(1);
			ChangeThreshold = AsHelper.ToDouble(0);
			ChangeLimit = AsHelper.ToInt(0);
			CalculationFailureThreshold = AsHelper.ToInt(-1);
			MinimumLoanAmount = AsHelper.ToDouble(-1d);
			CalculationSelectThis = System.Convert.ToString("CHECKED");
			CalculationUnselectThis = System.Convert.ToString("UNCHECKED");
			CalculationStopAllProcess = AsHelper.ToBool(true);
			CalculationStopInstructions = AsHelper.ToBool(false);
			SpecialReinsurance = System.Convert.ToString("01");
			NonSmokerCode = System.Convert.ToString("00");
			NegativeOneAvoidance = AsHelper.ToInt(1);
			ZeroAvoidance = AsHelper.ToInt(0);
			// "NA" is the value that both COI mixed-juvenile keys below receive.
			SpecialFlatPara = System.Convert.ToString("NA");
			CHSalaryCap = AsHelper.ToDouble(3.141592);
			CHYearsToConvergence = AsHelper.ToInt(2);
			// These six entries are written after the per-product ones and are the same for every
			// product name, including unrecognised ones. The COI keys get SpecialFlatPara ("NA"),
			// and the ETP and NPR tobacco keys get B3G ("02").
			AsHelper.CollectionSetValue( CalcContext, "MixedJuvenileTobaccoForCOIFromMap", SpecialFlatPara );
			AsHelper.CollectionSetValue( CalcContext, "MixedJuvenileTobaccoForETPFromMap", StaticText_B3G );
			AsHelper.CollectionSetValue( CalcContext, "MixedJuvenileTobaccoForNPRFromMap", StaticText_B3G );
			AsHelper.CollectionSetValue( CalcContext, "MixedJuvenileAttainedAgeLimitForCOIFromMap", SpecialFlatPara );
			// Unlike every other entry, this value is passed as the int literal 101, not a string.
			// Readers should not assume all values have the same type. For SLF_SUL, for example,
			// RPUMinimumAttainedAgeFromMap holds the text "101", while this key is given the
			// integer 101.
			AsHelper.CollectionSetValue( CalcContext, "MixedJuvenileAttainedAgeLimitForETPFromMap", 101 );
			// Same integer literal as the ETP limit above, so the NPR and ETP attained-age limits
			// always match.
			AsHelper.CollectionSetValue( CalcContext, "MixedJuvenileAttainedAgeLimitForNPRFromMap", 101 );
			// The dictionary that was filled above is returned directly. Nothing else keeps a
			// reference to it, so it belongs to the caller.
			return CalcContext;
		}
	}
}
