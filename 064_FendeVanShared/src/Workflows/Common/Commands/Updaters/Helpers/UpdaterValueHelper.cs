using System;
using System.Globalization;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers
{
    /// <summary>
    /// Values are read with the invariant culture ("12.5", "2020-06-14"); an empty value gives null
    /// for the nullable kinds, and a value that does not read as the type throws.
    /// </summary>
    [Bind]
    public class UpdaterValueHelper : IUpdaterValueHelper
    {
        public bool GetBool(string fieldValue)
        {
            return bool.Parse(fieldValue.Trim());
        }

        public int GetInt(string fieldValue)
        {
            return int.Parse(fieldValue.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public int? GetNullableInt(string fieldValue)
        {
            return string.IsNullOrWhiteSpace(fieldValue) ? (int?)null : GetInt(fieldValue);
        }

        public decimal GetDecimal(string fieldValue)
        {
            return decimal.Parse(fieldValue.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        public decimal? GetNullableDecimal(string fieldValue)
        {
            return string.IsNullOrWhiteSpace(fieldValue) ? (decimal?)null : GetDecimal(fieldValue);
        }

        public DateTime? GetNullableDateTime(string fieldValue)
        {
            return string.IsNullOrWhiteSpace(fieldValue) ? (DateTime?)null : DateTime.Parse(fieldValue.Trim(), CultureInfo.InvariantCulture);
        }
    }
}
