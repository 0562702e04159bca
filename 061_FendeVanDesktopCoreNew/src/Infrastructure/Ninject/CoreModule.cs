/*
 * Ninject module that resolves each IConciergeConcept request to a new ConciergeConcept under
 * Ninject's default transient scope.
 */
using FendeVan.Desktop.CoreNew.BusinessWorkflow;
using Ninject.Modules;
using Ninject;

namespace FendeVan.Desktop.CoreNew.Infrastructure.Ninject
{
    public class CoreModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IConciergeConcept>().To<ConciergeConcept>();
        }
    }
}
