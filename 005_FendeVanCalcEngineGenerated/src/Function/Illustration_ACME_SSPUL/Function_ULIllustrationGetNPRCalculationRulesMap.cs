/*
 * Returns a dictionary of seven fixed NPR calculation settings. Each value is stored as a string
 * under a key that ends in FromMap, and every call produces the same contents.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    using System.Collections.Generic;
    using System;
    using Ninject;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Exceptions;
    using FendeVan.Engine.Library.Helpers.Interface;
	using System.Data.SqlClient;
	using FendeVan.Engine.Library.Infrastructure.Ninject;
	using FendeVan.Engine.Library.Rate;
	using FendeVan.Engine.Library.Rate.Interface;

public static class Function_ULIllustrationGetNPRCalculationRulesMap
{
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

	public static Dictionary<string, object> Execute(
		IllustrationContext illusCtx,

                string Dummy)
	{
        //Constant/Literal Declarations

        //Variable Declarations
        Dictionary<string, object> Rates = new Dictionary<string, object>();
        // All values are strings, so callers must parse them: the per-unit value 1000, the rate
        // 0.035, the duration 8, the maximum age 106 and the effective date in yyyy-MM-dd form.
        string NPRRateValuePerUnit = string.Empty;//                     "1000",
        string InterestRate = string.Empty;//                           "0.035",
        string CalculationRuleEffectiveDate = string.Empty;//            "2000-01-01",
        // The termination date is an empty string rather than null, so a caller that parses it
        // directly as a date gets a format error.
        string CalculationRuleTerminationDate = string.Empty;//          "",
        string InterpolationDuration = string.Empty;//                   "8",
        string NPRCalculationMaxAge = string.Empty;//                    "106",
        // A caller that passes this value to Function_ULIllustrationGetMortalityTable selects
        // AsRate rows whose RateDescription is MORT_TBL.
        string MortalityTableDescription = string.Empty;//               "MORT_TBL",

        // A new dictionary is created on each call, so a caller that edits the returned map does
        // not change what later calls return.
        Rates = new Dictionary<string, object>();
        NPRRateValuePerUnit = System.Convert.ToString("1000");
        InterestRate = System.Convert.ToString("0.035");
        CalculationRuleEffectiveDate = System.Convert.ToString("2000-01-01");
        CalculationRuleTerminationDate = System.Convert.ToString("");
        InterpolationDuration = System.Convert.ToString("8");
        NPRCalculationMaxAge = System.Convert.ToString("106");
        MortalityTableDescription = System.Convert.ToString("MORT_TBL");
        AsHelper.CollectionSetValue(Rates, "NPRRateValuePerUnitFromMap", NPRRateValuePerUnit);
        AsHelper.CollectionSetValue(Rates, "InterestRateFromMap", InterestRate);
        AsHelper.CollectionSetValue(Rates, "CalculationRuleEffectiveDateFromMap", CalculationRuleEffectiveDate);
        AsHelper.CollectionSetValue(Rates, "CalculationRuleTerminationDateFromMap", CalculationRuleTerminationDate);
        AsHelper.CollectionSetValue(Rates, "InterpolationDurationFromMap", InterpolationDuration);
        AsHelper.CollectionSetValue(Rates, "NPRCalculationMaxAgeFromMap", NPRCalculationMaxAge);
        AsHelper.CollectionSetValue(Rates, "MortalityTableDescriptionFromMap", MortalityTableDescription);
        return Rates;
        }
    }
}
