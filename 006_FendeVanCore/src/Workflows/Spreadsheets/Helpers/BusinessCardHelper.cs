/*
 * Builds the business-card section of a spreadsheet summary. Each card field is paired with a
 * localized label taken from the resource tool by key. Names, title, company and email become
 * plain rows, while business phone, extension, cell phone and fax become phone rows with a text
 * cell format. The section ends with a row built with no arguments. The method awaits nothing, so
 * the returned task is already complete.
 */
namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
   using FendeVan.Shared.Infrastructure.Ninject;
   using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
   using FendeVan.Core.Models;
   using FendeVan.Core.Tools.Interfaces;
   using FendeVan.Core.Workflows.BusinessCards.Queries;
   using System.Threading.Tasks;
   using Common;

   [Bind(typeof(DefaultAlternativeBindingDefinition<BusinessCardHelper, IBusinessCardHelper>))]
   public class BusinessCardHelper : IBusinessCardHelper
   {
      private readonly IResourceTool _resourceTool;

      public BusinessCardHelper(IResourceTool resourceTool)
      {
         _resourceTool = resourceTool;
      }

      public async Task<ExcelSection> GetBusinessCardSection(BusinessCard businessCard)
      {
         // Rows = { ... } is a collection initializer: it calls Add on the list the ExcelSection
         // constructor created. If that constructor stopped creating the list, this would throw a
         // NullReferenceException. The extension also goes through the phone row, so a short digit
         // string like "123" gets a quoted formula as well.
         var section = new ExcelSection
         {
            Rows =
            {
               new ExcelSummaryRow(_resourceTool.GetString("ExcelSummary_BusinessCard_FirstName"), businessCard.FirstName),
               new ExcelSummaryRow(_resourceTool.GetString("ExcelSummary_BusinessCard_LastName"), businessCard.LastName),
               new ExcelSummaryRow(_resourceTool.GetString("ExcelSummary_BusinessCard_AgentTitle"), businessCard.Title),
               new ExcelSummaryRow(_resourceTool.GetString("ExcelSummary_BusinessCard_Company"), businessCard.Company),
               new ExcelPhoneNumberSummaryRow(_resourceTool.GetString("ExcelSummary_BusinessCard_BusinessPhone"), businessCard.BusinessPhone),
               new ExcelPhoneNumberSummaryRow(_resourceTool.GetString("ExcelSummary_BusinessCard_Extension"), businessCard.BusinessPhoneExt),
               new ExcelPhoneNumberSummaryRow(_resourceTool.GetString("ExcelSummary_BusinessCard_CellPhone"), businessCard.CellPhone),
               new ExcelPhoneNumberSummaryRow(_resourceTool.GetString("ExcelSummary_BusinessCard_Fax"), businessCard.Fax),
               new ExcelSummaryRow(_resourceTool.GetString("ExcelSummary_BusinessCard_Email"), businessCard.Email),
               new ExcelSummaryRow(),
            }
         };
         return section;
      }
   }
}
