using System;

namespace FendeVan.Core.Models.DatabaseContexts
{
    /// <summary>
    /// Hands out contexts, or any other bound service, from the container.
    /// </summary>
    public interface IDbContextFactory
    {
        T Get<T>();

        object Get(Type type);
    }
}
