/*
 * Maps four formula-calculation interfaces to their concrete classes, so any Ninject kernel that
 * loads this module can resolve them.
 */
namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.Injection
{
    using Ninject.Modules;
    using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;

    public class CalculModule : NinjectModule
    {
        public override void Load()
        {
            // InSingletonScope makes the kernel reuse one instance per binding for every request,
            // so any state these classes hold is shared by all callers.
            Bind<IFormules>().To<Formules>().InSingletonScope();
            Bind<IFormulesGlobale>().To<FormulesGlobale>().InSingletonScope();
            Bind<IFormulesHelper>().To<FormulesHelper>().InSingletonScope();
            Bind<ICalculColonneProjGlobale>().To<CalculColonneProjGlobale>().InSingletonScope();
        }
    }
}
