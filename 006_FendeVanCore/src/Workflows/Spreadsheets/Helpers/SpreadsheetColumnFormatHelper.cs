/*
 * Chooses a .NET format string for a spreadsheet column from its key and value type. Key suffixes
 * are checked first: the listed rate and IRR columns get a two-decimal percent ("p2"), and the
 * total IRR on death column gets a whole percent ("p0"). Otherwise the first generic type argument
 * decides, with decimal giving currency "c" and int or int? giving "n0". After that a bare decimal
 * gets "c", and everything else gets an empty format.
 */
namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
   using FendeVan.Shared.Infrastructure.Ninject;
   using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
   using System;
   using System.Linq;

   [Bind(typeof(DefaultAlternativeBindingDefinition<SpreadsheetColumnFormatHelper, ISpreadsheetColumnFormatHelper>))]
   public class SpreadsheetColumnFormatHelper : ISpreadsheetColumnFormatHelper
   {
      private readonly string[] _percentageColumnsWithDecimal;
      private readonly string[] _percentageColumnsWithoutDecimal;

      public SpreadsheetColumnFormatHelper()
      {
         _percentageColumnsWithDecimal = new[]
         {
            "OUTPUT_UI_GI_Yearly",
            "OUTPUT_YearlyFundValueInterestRateArray",
            "OUTPUT_YearlyDeathBenefitIRRArray",
            "OUTPUT_YearlyMarginalTaxRateArray",
            "OUTPUT_AI_IRROnNetLiquidationBalanceArray",
            "OUTPUT_AI_IRROnNetToBeneficiariesArray",
            "OUTPUT_AI_IRROnNetToShareholderArray",
            "OUTPUT_STRAT_IRROnNetStrategyValueAtLiquidation",
            "OUTPUT_STRAT_IRROnNetToShareholder",
            "OUTPUT_STRAT_IRROnNetStrategyValueAtDeath",
            "OUTPUT_STRAT_IRROnNetStrategyValueAtDeathToBeneficiaries",
            "OUTPUT_STRAT_IRROnNetToEstate",
            "OUTPUT_INS_Insurance_PercentageOfLoanToPolicyCashValueArray"
         };
         _percentageColumnsWithoutDecimal = new[]
         {
            "TotalIRRonDeathArray"
         };
      }

      public string GetColumnFormat(Type source, string columnKey)
      {
         // Matching is by suffix, so a prefixed key such as "A_OUTPUT_YearlyDeathBenefitIRRArray"
         // still gets "p2".
         if (!string.IsNullOrEmpty(columnKey) && _percentageColumnsWithDecimal.Any(columnKey.EndsWith))
         {
            return "p2";
         }

         if (!string.IsNullOrEmpty(columnKey) && _percentageColumnsWithoutDecimal.Any(columnKey.EndsWith))
         {
            return "p0";
         }

         // Only the first generic argument is inspected: List<int?> gives "n0", while
         // List<DateTime> falls through and ends with the empty format.
         if (source.GenericTypeArguments.Any())
         {
            if (source.GenericTypeArguments.First() == typeof(decimal))
            {
               return "c";
            }
            if (source.GenericTypeArguments.First() == typeof(int) ||
                source.GenericTypeArguments.First() == typeof(int?))
            {
               return "n0";
            }
            if (source.GenericTypeArguments.First() == typeof(string))
            {
               return "";
            }
         }
         else if (source == typeof(string) || source == typeof(string[]))
         {
            return "";
         }

         // Reached only for non-generic, non-string types. A bare decimal gets currency, but a
         // bare int gets "", unlike List<int>.
         if (source == typeof(decimal))
         {
            return "c";
         }
         return "";
      }
   }
}
