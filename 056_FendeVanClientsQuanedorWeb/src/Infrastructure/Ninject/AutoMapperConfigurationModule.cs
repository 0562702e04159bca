using FendeVan.Core.Infrastructure.AutoMapper;
using Ninject.Modules;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject
{
    /// <summary>
    /// Defini toutes les déclarations de Bind de la couche PersistenceWorkflow.infrastructure.AutoMapper vers Ninject
    /// Chaque configuration utilisée par le système doit-être déclarée ici.
    /// </summary>
    public class AutoMapperConfigurationModule : NinjectModule
    {
        /// <summary>
        /// Chargement du module Ninject.
        /// </summary>
        public override void Load()
        {
            // Both configurations share one interface, so each is resolved only by its name; an
            // unnamed request would find two matching bindings.
            Bind<IAutoMapperConfiguration>()
               .To<Core.Infrastructure.AutoMapper.PersistenceWorkflowAutoMapperConfiguration>()
               .InSingletonScope()
               .Named("PersistenceAutoMapper");

            Bind<IAutoMapperConfiguration>()
                .To<SerializationAutoMapperConfiguration>()
                .InSingletonScope()
                .Named("SerializationAutoMapper");
        }
    }
}
