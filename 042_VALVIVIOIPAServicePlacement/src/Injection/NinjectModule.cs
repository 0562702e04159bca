/*
 * Registers the placement business component and business workflow with Ninject, each bound to its
 * interface in singleton scope, so every request for either interface from the kernel gets one
 * shared instance.
 */
using BCPlacement = VALVIVIO.IPA.Service.Placement.BusinessComponent.Placement;
using BWPlacement = VALVIVIO.IPA.Service.Placement.BusinessWorkflow.Placement;
using IBCPlacement = VALVIVIO.IPA.Service.Placement.Interface.BusinessComponent.IPlacement;
using IBWPlacement = VALVIVIO.IPA.Service.Placement.Interface.BusinessWorkflow.IPlacement;

namespace VALVIVIO.IPA.Service.Placement.Injection
{
    public class NinjectModule : Ninject.Modules.NinjectModule
    {
        public override void Load()
        {
            #region Binding for BusinessComponent interfaces

            Bind<IBCPlacement>().To<BCPlacement>().InSingletonScope();

            #endregion

            #region Binding for BusinessWorkflow interfaces

            // With singleton scope, the workflow and the component instance it holds live as long
            // as the kernel.
            Bind<IBWPlacement>().To<BWPlacement>().InSingletonScope();

            #endregion
        }
    }
}
