/*
 * Declares an awaitable build of a spreadsheet ExcelSection from a BusinessCard entity.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Spreadsheets.Common;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Spreadsheets.Helpers
{
    public interface IBusinessCardHelper
    {
        Task<ExcelSection> GetBusinessCardSection(BusinessCard businessCard);
    }
}
