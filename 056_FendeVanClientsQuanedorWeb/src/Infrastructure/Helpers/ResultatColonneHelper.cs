/*
 * Formats one row of a result column: the cell is parsed as a decimal, allowing exponents such as
 * "1E3", then formatted with the column's format string.
 */
using System.Globalization;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers
{
    public static class ResultatColonneHelper
    {
        public static string GetValue(Models.ResultatColonneViewModel column, int rowNumber)
        {
            return decimal.Parse(column.Data[rowNumber].ToString(), NumberStyles.Float).ToString(column.Format);
        }
    }
}
