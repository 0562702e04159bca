/*
 * Returns a fixed set of seven NPR calculation settings as a string-keyed map. Neither the context
 * nor the Dummy parameter is read, so every call yields the same entries. Every value is stored as
 * a string, so callers must convert numbers and dates themselves.
 */
using System;
using System.Collections.Generic;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers.Interface.Functions;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_ULIllustrationGetNPRCalculationRulesMap
	{
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Function to Get NPR Calculation Rules Map
		/// </summary>
		/// <remarks>
		/// <para>Function to Get the NPR Calculation Rules as a Map</para>
		/// </remarks>
		/// <param name="Dummy">Dummy</param>
		public static Dictionary<string, object> Execute
		(
			IllustrationContext illusCtx,
			string Dummy)
		{
			#region Local Variable Declaration
			Dictionary<string, object> oMap;
			string strNPRRateValuePerUnit = string.Empty;
			string strInterestRate = string.Empty;
			string strCalculationRuleEffectiveDate = string.Empty;
			string strCalculationRuleTerminationDate = string.Empty;
			string strInterpolationDuration = string.Empty;
			string strNPRCalculationMaxAge = string.Empty;
			string strMortalityTableDescription = string.Empty;
			#endregion
			{
				// A new dictionary is built on each call, so a caller that changes the returned
				// map affects no other call.
				oMap = new Dictionary<string, object>();
				// All of these values are text, not numbers or dates. For example, "0.035" must be
				// parsed to a double and "2000-01-01" to a DateTime before use.
				strNPRRateValuePerUnit = Convert.ToString("1000");
				strInterestRate = Convert.ToString("0.035");
				strCalculationRuleEffectiveDate = Convert.ToString("2000-01-01");
				strCalculationRuleTerminationDate = Convert.ToString("");
				strInterpolationDuration = Convert.ToString("8");
				strNPRCalculationMaxAge = Convert.ToString("106");
				// This text has the form of a MortalityTableDescription argument, which
				// Function_ULIllustrationGetMortalityTable matches against RateDescription.
				strMortalityTableDescription = Convert.ToString("MORT_TBL");
				// Each setting is stored under its own name with a "FromMap" suffix, and callers
				// must use these exact keys to read the values back.
				AsHelper.CollectionSetValue(oMap, "NPRRateValuePerUnitFromMap",strNPRRateValuePerUnit);
				AsHelper.CollectionSetValue(oMap, "InterestRateFromMap",strInterestRate);
				AsHelper.CollectionSetValue(oMap, "CalculationRuleEffectiveDateFromMap",strCalculationRuleEffectiveDate);
				AsHelper.CollectionSetValue(oMap, "CalculationRuleTerminationDateFromMap",strCalculationRuleTerminationDate);
				AsHelper.CollectionSetValue(oMap, "InterpolationDurationFromMap",strInterpolationDuration);
				AsHelper.CollectionSetValue(oMap, "NPRCalculationMaxAgeFromMap",strNPRCalculationMaxAge);
				AsHelper.CollectionSetValue(oMap, "MortalityTableDescriptionFromMap",strMortalityTableDescription);
				return oMap;
			}
		}
	}
}
