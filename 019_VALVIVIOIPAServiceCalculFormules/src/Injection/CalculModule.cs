/*
 * Registers the calculation services with a Ninject kernel so that each interface below resolves
 * to its concrete class, one shared instance per kernel.
 */
namespace VALVIVIO.IPA.Service.Calcul.Formules.Injection
{
	using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
	using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessComponent;
	using VALVIVIO.IPA.Service.Calcul.Formules.BusinessWorkflow;
	using VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessWorkflow;

	using Ninject.Modules;

	/// <summary>
	/// Module d'injection
	/// </summary>
	public class CalculModule : NinjectModule
	{
		/// <summary>
		/// Charger le module
		/// </summary>
		public override void Load()
		{
			// Sharing one instance works because GestionOperationSimple and FormulesHelper declare
			// no instance fields, only constants.
			this.Bind<IGestionOperationSimple>().To<GestionOperationSimple>().InSingletonScope();
			this.Bind<IFormulesHelper>().To<FormulesHelper>().InSingletonScope();
		}
	}
}
