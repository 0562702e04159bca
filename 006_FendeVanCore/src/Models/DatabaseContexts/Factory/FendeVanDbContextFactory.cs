/*
 * Resolves database contexts and other types from the Ninject kernel it receives in its
 * constructor. The generic and Type-based Get methods pass straight to the kernel, while the
 * schema overload maps a SchemaName to the matching context interface.
 */
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using Ninject;
using System;

namespace FendeVan.Core.Models.DatabaseContexts
{
    [Bind]
    public class FendeVanDbContextFactory : IFendeVanDbContextFactory
    {
        private readonly IKernel _kernel;

        public FendeVanDbContextFactory(IKernel kernel)
        {
            _kernel = kernel;
        }

        public T Get<T>()
        {
            return _kernel.Get<T>();
        }

        public Object Get(Type type)
        {
            return _kernel.Get(type);
        }

        /// <summary>
        /// Calling Get() with no argument gives the common context; any SchemaName value without
        /// its own case, such as a new enum member, also falls back to it.
        /// </summary>
        public IFendeVanDbContext Get(SchemaName schema = SchemaName.Common)
        {

            switch (schema)
            {
                case SchemaName.Common:
                    return _kernel.Get<ICommonDbContext>();
                case SchemaName.CaseTemplate:
                    return _kernel.Get<ICaseTemplateDbContext>();
                case SchemaName.Snapshot:
                    return _kernel.Get<ISnapshotDbContext>();
                default:
                    return _kernel.Get<ICommonDbContext>();
            }
        }
    }
}
