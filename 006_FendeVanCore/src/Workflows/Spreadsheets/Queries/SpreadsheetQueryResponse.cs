/*
 * Carries the spreadsheet result: policy and portfolio details, ownership and freshness flags, the
 * illustration-years value and the result data items. Error messages go into the base response's
 * Messages.
 */
namespace FendeVan.Core.Workflows.Spreadsheets.Queries
{
   using FendeVan.Core.Workflows.Common.Responses;
   using System;
   using System.Collections.Generic;
   using DataItem = FendeVan.Core.Engines.Illustration.Responses.DataProviders.DataItem;

   public class SpreadsheetQueryResponse : QueryResponse
   {
      public int PortfolioId { get; set; }
      public int PolicyId { get; set; }
      public bool CalcResultsAreUpToDate { get; set; }
      /// <summary>
      /// Stays null when no calc-keys provider is bound for the policy's product.
      /// </summary>
      public int? IllustrationExpiry { get; set; }
      public string PolicyProductCode { get; set; }
      public string Description { get; set; }
      public DateTime? DateCreated { get; set; }
      public int PaymentMode { get; set; }
      public bool IsCaseOwner { get; set; }
      /// <summary>
      /// Null when the policy was not found; otherwise a list that may be empty.
      /// </summary>
      public List<DataItem> Results { get; set; }
   }
}
