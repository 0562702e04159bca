using System;

namespace FendeVan.Core.Infrastructure.Helpers
{
    /// <summary>
    /// The current date and time, local or UTC.
    /// </summary>
    public interface IDateTimeHelper
    {
        DateTime GetNow(bool dateOnly = false);

        DateTime GetUtcNow(bool dateOnly = false);
    }
}
