/*
 * Maps illustration data items to three spreadsheet pieces: a resource key for the column header,
 * a .NET format string for the column values, and a header caption naming the insured or coverage
 * the item belongs to. Insured names come from the injected name helper. The coverage index helper
 * is resolved from the kernel on each call that needs it.
 */
namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
   using FendeVan.Core.Infrastructure.Types.Enums;
   using FendeVan.Shared.Infrastructure.Extensions;
   using FendeVan.Shared.Infrastructure.Ninject;
   using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
   using FendeVan.Core.Models.Constants;
   using Insureds.Helpers;
   using System;
   using System.Globalization;
   using System.Linq;
   using DataItemHeader = FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItemHeader;
   using DataItem = FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItem;

   [Bind(typeof(DefaultAlternativeBindingDefinition<SpreadsheetMapperHelper, ISpreadsheetMapperHelper>))]
   public class SpreadsheetMapperHelper : ISpreadsheetMapperHelper
   {
      private readonly IFendeVanKernel _fendeVanKernel;
      private readonly IInsuredFullNameHelper _insuredFullNameHelper;

      public SpreadsheetMapperHelper(IInsuredFullNameHelper insuredFullNameHelper, IFendeVanKernel fendeVanKernel)
      {
         _fendeVanKernel = fendeVanKernel;
         _insuredFullNameHelper = insuredFullNameHelper;
      }

      public string GetResourceKeyFromDataItem(DataItem dataItem)
      {
         // Example: Scenario "A", HeaderLabelKey null and HeaderKey "K" give "A_K". When set,
         // HeaderLabelKey takes priority over HeaderKey, with or without a scenario.
         if(dataItem.Scenario != null)
         {
            return $"{dataItem.Scenario}_{dataItem.HeaderLabelKey ?? dataItem.HeaderKey}";
         }
         return dataItem.HeaderLabelKey ?? dataItem.HeaderKey;
      }

      /// <summary>
      /// Follows the same type rules as the column format helper, but key matching uses Contains,
      /// which needs an exact key. A prefixed key like "A_OUTPUT_UI_GI_Yearly" therefore gets no
      /// percent format here and falls through to the type rules.
      /// </summary>
      public string GetColumnFormatValueFromType(System.Type source, string columnKey)
      {
         // Both key lists are rebuilt on every call.
         var percentageColumnsWithDecimal = new[]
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

         var percentageColumnsWithoutDecimal = new[]
         {
            "TotalIRRonDeathArray"
         };

         if (!string.IsNullOrEmpty(columnKey) && percentageColumnsWithDecimal.Contains(columnKey))
         {
            return "p2";
         }

         if (!string.IsNullOrEmpty(columnKey) && percentageColumnsWithoutDecimal.Contains(columnKey))
         {
            return "p0";
         }

         // Examples: List<decimal> gives "c", List<int> gives "n0", List<string> gives "", and a
         // bare int reaches the end and gives "".
         if (source.GenericTypeArguments.Any())
         {
            if (source.GenericTypeArguments.First() == typeof(decimal))
            {
               return "c";
            }
            if(source.GenericTypeArguments.First() == typeof(int) ||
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

         if (source == typeof(decimal))
         {
            return "c";
         }
         return "";
      }

      public string GetHeaderInformationFromDataItem(DataItem dataItem)
      {

         // Only Insured and Coverage produce a caption; every other entity type gives an empty
         // string. Both cases read EntityId.Value, so a null EntityId throws
         // InvalidOperationException for those two types.
         switch (dataItem.EntityType)
         {
            case EntityType.Insured:
               return _insuredFullNameHelper.GetFullName(dataItem.EntityId.Value);
            case EntityType.Coverage:
               var index = _fendeVanKernel.Get<Coverages.Helpers.IIndexOfCoverageHelper>().GetCoverageIndex(dataItem.EntityId.Value);
               // Example: coverage index 2 gives the localized coverage name, a space and "2". The
               // number is formatted with the invariant culture.
               return $"{EntityType.Coverage.ToLocalizedString()} {index.ToString(CultureInfo.InvariantCulture)}";
         }
         return string.Empty;
      }
   }
}
