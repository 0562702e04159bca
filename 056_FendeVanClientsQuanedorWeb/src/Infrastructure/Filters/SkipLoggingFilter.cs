using System;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Filters
{
    /// <summary>
    /// Marks an action whose parameters must not be written to the log (ActionLoggingFilter,
    /// SetCurrentUserInformationFilter).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true)]
    public class SkipLoggingFilter : Attribute
    {
    }
}
