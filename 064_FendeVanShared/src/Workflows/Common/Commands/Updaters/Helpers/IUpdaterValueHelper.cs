using System;

namespace FendeVan.Shared.Workflows.Common.Commands.Updaters.Helpers
{
    /// <summary>
    /// Reads the value an update command carries (the text of the field as entered) as the type of
    /// the property it updates.
    /// </summary>
    public interface IUpdaterValueHelper
    {
        bool GetBool(string fieldValue);
        int GetInt(string fieldValue);
        int? GetNullableInt(string fieldValue);
        decimal GetDecimal(string fieldValue);
        decimal? GetNullableDecimal(string fieldValue);
        DateTime? GetNullableDateTime(string fieldValue);
    }
}
