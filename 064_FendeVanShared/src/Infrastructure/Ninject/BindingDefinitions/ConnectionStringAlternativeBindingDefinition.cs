using System.Linq;

namespace FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions
{
    /// <summary>
    /// Binds TImplementation to every interface it implements, as the default implementation of
    /// those services; an alternative for another connection (database) replaces it by binding
    /// them again.
    /// </summary>
    public class ConnectionStringAlternativeBindingDefinition<TImplementation> : BindingDefinition
    {
        public override System.Type[] GetServices(System.Type implementationType)
        {
            var interfaces = typeof(TImplementation).GetInterfaces();
            return interfaces.Any() ? interfaces : new[] { typeof(TImplementation) };
        }
    }
}
