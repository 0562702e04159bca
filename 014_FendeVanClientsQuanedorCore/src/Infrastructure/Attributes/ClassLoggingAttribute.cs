using System;

namespace FendeVan.Clients.Quanedor.Core.Infrastructure.Attributes
{
    /// <summary>
    /// Marks a class whose calls are to be logged. Nothing attaches an interceptor to it yet: the
    /// mark alone changes nothing at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class ClassLoggingAttribute : Attribute
    {
    }
}
