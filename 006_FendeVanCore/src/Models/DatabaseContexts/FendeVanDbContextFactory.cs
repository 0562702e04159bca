using FendeVan.Core.Models.Constants;
using Ninject;

namespace FendeVan.Core.Models.DatabaseContexts
{
    /// <summary>
    /// This factory produces FendeVan database contexts from the Ninject Kernel injector 
    /// used in the application.
    /// </summary>
    public class FendeVanDbContextFactory : IFendeVanDbContextFactory
    {
        private readonly IKernel kernel;

        /// <summary>
        /// Default constructor for this class.  Ninject will inject the property values 
        /// with the needed database contexts.
        /// </summary>
        /// <param name="kernel"></param>
        public FendeVanDbContextFactory(IKernel kernel)
        {
            this.kernel = kernel;
        }

        #region Implementation of IFendeVanDbContextFactory

        /// <summary>
        /// Returns opened database context for use by end users.
        /// </summary>
        /// <param name="schema">Required database schema enumeration.</param>
        /// <returns>Database context injected from Ninject.</returns>
        public IFendeVanDbContext Get(SchemaName schema = SchemaName.Common)
        {
            // Only Common maps to the common context. Every other schema value, including any
            // added later, resolves the snapshot context.
            switch (schema)
            {
                case SchemaName.Common:
                    // Lifetime and disposal of the returned context follow the Ninject bindings,
                    // not this factory.
                    return kernel.Get<ICommonDbContext>();
                default:
                    return kernel.Get<ISnapshotDbContext>();
                
            }
        }

        /// <summary>
        /// Resolves any bound type, not only contexts. Throws if Ninject cannot resolve T.
        /// </summary>
        public T Get<T>()
        {
            return kernel.Get<T>();
        }

        public object Get(System.Type type)
        {
            return kernel.Get(type);
        }
        #endregion
    }
}
