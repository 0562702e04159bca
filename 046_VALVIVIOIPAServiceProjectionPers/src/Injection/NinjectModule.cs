/*
 * Binds the projection assembler, business component and service interfaces to their
 * implementations in Ninject, with one shared instance of each per kernel.
 */
using Ninject.Modules;

namespace VALVIVIO.IPA.Service.ProjectionPersonnalisee.Injection
{
    public class NinjectModule : Ninject.Modules.NinjectModule
    {
        public override void Load()
        {
            Bind<Interface.Assembleur.IAssembleurProjectionPersonnalisee>().To<Assembleur.AssembleurProjectionPersonnalisee>().InSingletonScope();
            Bind<Interface.BusinessComponent.IProjection>().To<BusinessComponent.Projection>().InSingletonScope();
            // The service's constructor takes the business component interface, so Ninject passes
            // it the shared instance bound just above.
            Bind<Interface.Service.IProjection>().To<Service.Projection>().InSingletonScope();
        }
    }
}
