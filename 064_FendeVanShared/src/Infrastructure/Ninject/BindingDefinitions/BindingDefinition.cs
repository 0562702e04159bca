namespace FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions
{
    /// <summary>
    /// A binding definition given to a BindAttribute in place of a service type
    /// (<c>[Bind(typeof(DefaultAlternativeBindingDefinition&lt;A, IA&gt;))]</c>): the
    /// SharedBindingGenerator binds the class to the services the definition names.
    /// </summary>
    public abstract class BindingDefinition
    {
        /// <summary>
        /// The services the class is bound to.
        /// </summary>
        public abstract System.Type[] GetServices(System.Type implementationType);
    }
}
