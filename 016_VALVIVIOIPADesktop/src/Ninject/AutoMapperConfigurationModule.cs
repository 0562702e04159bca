/*
 * Registers two singleton AutoMapper configurations under the same interface. Only their names
 * tell them apart, so a consumer must ask for "PersistenceAutoMapper" or
 * "SerializationAutoMapper".
 */
using FendeVan.Clients.Quanedor.Core.Infrastructure.AutoMapper;
using FendeVan.Core.Infrastructure.AutoMapper;
using Ninject.Modules;

namespace VALVIVIO.IPA.Desktop.Ninject
{
    public class AutoMapperConfigurationModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IAutoMapperConfiguration>().To<PersistenceWorkflowAutoMapperConfiguration>().InSingletonScope()
                .Named("PersistenceAutoMapper");
            Bind<IAutoMapperConfiguration>().To<SerializationAutoMapperConfiguration>().InSingletonScope()
                .Named("SerializationAutoMapper");
        }
    }
}
