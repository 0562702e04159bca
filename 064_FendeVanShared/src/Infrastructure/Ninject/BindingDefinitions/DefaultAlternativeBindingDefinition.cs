namespace FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions
{
    /// <summary>
    /// Binds TImplementation as the default implementation of TService, the one a client's
    /// alternative implementation replaces by binding TService again.
    /// </summary>
    public class DefaultAlternativeBindingDefinition<TImplementation, TService> : BindingDefinition
        where TImplementation : TService
    {
        public override System.Type[] GetServices(System.Type implementationType)
        {
            return new[] { typeof(TService) };
        }
    }
}
