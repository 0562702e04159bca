using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;

using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire;

using Ninject.Modules;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
	public partial class CalculModule : NinjectModule
	{
		/// <summary>
		/// Registers one workflow class under three product names; each Bind creates its own
		/// singleton binding, so the three names do not share one instance.
		/// </summary>
		private void LoadFluxSommaireMGPermanentAvecGRPD()
		{
			// The name combines product code, a null second part and "Sommaire"; resolution
			// succeeds only when the caller builds the same name through
			// CalculFactory.NomBindingCodeProduit.
			Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowSommaireMGPermanentAvecGRPD>().InSingletonScope()
				.Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCOM_CLASSIQUE_SANS_GRAPHIQUE.ToString(), null, "Sommaire"));
			Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowSommaireMGPermanentAvecGRPD>().InSingletonScope()
				.Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCOM_CLASSIQUE_SANS_GRAPHIQUE_AIDE_VIE.ToString(), null, "Sommaire"));
			Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowSommaireMGPermanentAvecGRPD>().InSingletonScope()
				.Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCOM_CLASSIQUE_AVEC_GRAPHIQUE.ToString(), null, "Sommaire"));
		}

		private void LoadFluxSommaireMGPermanentAvecGAVSansGMGE()
		{
			// Renaming an enum member in ProduitsDisponible changes its ToString() text and
			// therefore the binding name.
			Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowSommaireMGPermanentAvecGAVSansGMGE>().InSingletonScope()
				.Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCOM_CLASSIQUE_MODIFIE.ToString(), null, "Sommaire"));
		}

		private void LoadFluxSommaireMGPermanentAvecGMGE()
		{
			// Registering two workflows under the same name for IWorkflow would make resolution by
			// that name ambiguous.
			Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowSommaireMGPermanentAvecGMGE>().InSingletonScope()
				.Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCOM_CLASSIQUE_MODIFIE_GARANTIE_MAINTIEN.ToString(), null, "Sommaire"));
		}

		private void LoadFluxSommaireMGPermanentAvecGRPDAvecGMGE()
		{
			Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowSommaireMGPermanentAvecGRPDAvecGMGE>().InSingletonScope()
				.Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCOM_CLASSIQUE_SANS_GRAPHIQUE_GARANTIE_MAINTIEN.ToString(), null, "Sommaire"));
		}

		private void LoadFluxSommaireMGPermanentAvecGAVAvecGMGE()
		{
			Bind<Interfaces.Traditionnel.BusinessWorkflow.IWorkflow>().To<WorkflowSommaireMGPermanentAvecGAVAvecGMGE>().InSingletonScope()
				.Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ACCOM_CLASSIQUE_MODIFIE_GARANTIE_MAINTIEN_GRAPHIQUE_BONIFIE.ToString(), null, "Sommaire"));
		}
	}
}
