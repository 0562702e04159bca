namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.Injection
{
    using Ninject.Modules;
    using VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessComponent;
    using VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Formules.BusinessWorkflow;

    /// <summary>
    /// Ninject module binding the universal-life formula and projection-column components; each
    /// interface resolves to one shared instance per kernel.
    /// </summary>
    public class CalculModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IFormules>().To<Formules>().InSingletonScope();
            Bind<IFormulesGlobale>().To<FormulesGlobale>().InSingletonScope();
            Bind<IFormulesHelper>().To<FormulesHelper>().InSingletonScope();
            Bind<ICalculColonneProjGlobale>().To<CalculColonneProjGlobale>().InSingletonScope();
            // The business-component and workflow layers each have their own ICoucheFondsVU.
            Bind<BusinessComponent.ICoucheFondsVU>().To<BusinessComponent.CoucheFondsVU>().InSingletonScope();
            Bind<BusinessWorkflow.ICoucheFondsVU>().To<BusinessWorkflow.CoucheFondsVU>().InSingletonScope();
        }
    }
}
