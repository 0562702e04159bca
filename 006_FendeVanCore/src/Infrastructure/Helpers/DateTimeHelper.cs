/*
 * Returns the current local or UTC time. With dateOnly set, the time of day is cut to midnight of
 * that day, and DateTime.Date keeps the value's Kind.
 */
using System;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Infrastructure.Helpers
{
    [Bind]
    public class DateTimeHelper : IDateTimeHelper
    {
        public DateTime GetNow(bool dateOnly = false)
        {
            return dateOnly ? DateTime.Now.Date : DateTime.Now;
        }

        public DateTime GetUtcNow(bool dateOnly = false)
        {
            return dateOnly ? DateTime.UtcNow.Date : DateTime.UtcNow;
        }
    }
}
