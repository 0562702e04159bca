/*
 * Registers the Ninject bindings for participation, so resolving the workflow interface gives the
 * workflow class, whose constructor receives the bound business component.
 */
using Ninject.Modules;
using VALVIVIO.IPA.Service.Illustration.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.BusinessWorkflow;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Participation.Injection
{
    /// <summary>
    /// DI properties
    /// </summary>
    public class NinjectModule : Ninject.Modules.NinjectModule
    {
        /// <summary>
        /// Configuration du module
        /// </summary>
        public override void Load()
        {
            // No scope is given, so Ninject's transient default creates a new instance each time
            // one is resolved.
            Bind<Illustration.Interface.BusinessComponent.IParticipation>().To<Illustration.BusinessComponent.Participation>();
            Bind<Illustration.Interface.BusinessWorkflow.IParticipation>().To<Illustration.BusinessWorkflow.Participation>();
        }
    }
}
