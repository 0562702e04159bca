using VALVIVIO.IPA.Service.Calcul.Interfaces;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Family;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Services;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif;
using Ninject;
using Ninject.Modules;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.EPI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.EPI;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Facteurs;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Referentiel.EPI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Reduction.EPI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculEligibilite.EPI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Majoration.EPI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculEligibilite;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.CI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.MajorationTarif.GroupeFacteurs.CI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.MFI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.MFI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Detail;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarifCompose.Sante.TrancheBaseRemboursement;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.AT;
using VALVIVIO.IPA.Service.Calcul.Formules.Values;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Detail.Sante;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Detail.Support;
using VALVIVIO.IPA.Formules;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.AT;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Facteurs.AT;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarifCompose.Sante;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.GRP;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarifCompose.Sante.SupplementEffectifGRP;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Services.CalculTarifCompose.Sante.ParametresOption;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarifCompose.Sante.ParametresOption;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarifCompose.Formules;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.TNS;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.AMO;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.AMO;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Reduction.AMO;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.CCI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Promotion.CCI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Reduction.CCI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculEligibilite.MFI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Plafond.MFI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Reduction.MFI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.MRI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Tarification.MRI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculEligibilite.MRI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculIndice;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Plafond.MRI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Reduction.MRI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.MajorationTarif.GroupeFacteurs.MRI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.OrdonancementApporteur.MalisAmc;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.AV;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Reduction.AV;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.MU;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.MU;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Plafond.MU;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire.Mal;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.TransfertPortabilite;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Reduction.TransfertPortabilite;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.INV.AccMal;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Majoration.Filtres.Composant;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire.INV;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.INV;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarifCompose.Sante.SupplementEffectifGRP.GRP;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.IK;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Majoration.IK.Filtres;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.IK;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.MU;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.AV;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.MRI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.TNS;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.TransfertPortabilite;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.CCI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.IsBn;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.IsBn;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Majoration.Filtres.Composant.IsBn;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.IsBg;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.IsBg;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Majoration.Filtres.Composant.IsBg;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.PTI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.PTI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.SPT;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.SPT;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.Validations.CalculProduitCFD;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.SHO;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.ITP;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.CI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Promotion.MFI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Reduction.MFI.Eligibilite;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculEligibilite.FormuleDeclencheur.Fonctions.MFI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Adherent.AT;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.ProduitsExpertise.AT;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.ProduitsExpertise.AT;
using VALVIVIO.IPA.Service.Calcul.Projections;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.Projections;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Majoration;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Majoration.Filtres.Composant.ST;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.MFI.Rib2018;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Facteurs.MFI.Rib2018;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Promotion.MFI.Rib2018;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Facteurs.MFI;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.MU.Eligibilite;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculEligibilite.FormuleDeclencheur.Persistence.MU;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Reduction.Generique.MFI.Application.MesurePatrimonial;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculEligibilite.FormuleDeclencheur.SIP;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Reduction.Generique.MFI.Application.MesurePatrimonial.Declencheur;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Reduction.Generique.MFI.Application.MesurePatrimonial.Eligible;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Reduction.Generique.MFI.Application.MesurePatrimonial.Application;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Services.CalculTarif.Reduction.Generique.MFI.Application.MesurePatrimonial.Plafond;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Promotion.MU;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule : NinjectModule
    {
        /// <summary>
        /// Registers the summary workflow for the group health products. Each product code gets a
        /// named binding built by CalculFactory.NomBindingCodeProduit with a null second argument
        /// and the "Sommaire" stage. Lookups must build the same name to resolve it. A product code
        /// added to ProduitsDisponible but missing here has no summary binding under its own name.
        /// </summary>
        private void LoadFluxSommaireGRP()
        {
          
            // Each call registers a separate singleton binding, so products that share
            // WorkflowSommaireGRPSante still each get their own instance. The scope is per
            // binding, not per implementation type. A workflow holding per-request state would
            // therefore be shared by every calculation for that product code.
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IKGRPSanteM.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IKGRPSanteMO.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GH2SanteM.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GH2SanteMO.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IKGRPSanteF.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IKGRPSanteFO.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GH2SanteF.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GH2SanteFO.ToString(), null, "Sommaire"));
            // The name comes from the enum member's ToString(). Renaming an enum member changes
            // the binding name and silently breaks any lookup that builds the name from a stored
            // string.
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GRPSanteM.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GRPSanteMO.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GRPSanteF.ToString(), null, "Sommaire"));
            // This binding is keyed on the platform instead of a product code, so it resolves
            // through NomBindingPlateformeFamille. The GroupeServices value is cast to int to
            // match that signature. The protection family is null, so the name carries no family
            // part.
            Bind<IWorkflow>().To<WorkflowSommaireGRPSante>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille((int)PlateformeFamille.GroupeServices, null, "Sommaire"));
        }

        /// <summary>
        /// Registers the summary workflow for the two EPI product codes, affiliated and
        /// non-affiliated. Both map to the same implementation type, each in its own singleton
        /// binding.
        /// </summary>
        private void LoadFluxSommaireEPI()
        {
            Bind<IWorkflow>().To<WorkflowSommaireEPI>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.EPIAff.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireEPI>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.EPINonAff.ToString(), null, "Sommaire"));
        }

        /// <summary>
        /// Registers the temporary summary workflow under two kinds of key. MGContractuel is paired
        /// with the Jeunes and Seniors protection families, and five product codes are also listed.
        /// Since a lookup may come in by either key, a product reached through both gets two
        /// separate singleton instances.
        /// </summary>
        private void LoadFluxSommaireMGTemporaire()
        {

            // The same platform, MGContractuel, is bound once per protection family here. The
            // family is what keeps these names apart from the INVAvenir binding in
            // LoadFluxWorkflowSommaireINVAccMal.
            Bind<IWorkflow>().To<WorkflowSommaireMGINVTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille((int)PlateformeFamille.MGContractuel, FamilleProtection.Jeunes, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGINVTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille((int)PlateformeFamille.MGContractuel, FamilleProtection.Seniors, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGINVTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireM1.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGINVTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireM12.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGINVTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireVO.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGINVTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireVO2.ToString(), null, "Sommaire"));
            // This product code does not follow the MGTemporaire naming pattern, yet it uses the
            // same temporary summary workflow.
            Bind<IWorkflow>().To<WorkflowSommaireMGINVTemporaire>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.H46NIECHP27MO.ToString(), null, "Sommaire"));
        }

        /// <summary>
        /// Only the INVAvenir family of MGContractuel resolves to WorkflowSommaireINVAccMal. No
        /// product code is bound here, so this workflow is reachable only by platform and family.
        /// </summary>
        private void LoadFluxWorkflowSommaireINVAccMal()
        {   
            // If this name ever matched one built for Jeunes or Seniors, Ninject would hold two
            // bindings under one name, and resolving it would throw for an ambiguous match. This
            // holds because the protection family goes into the name.
            Bind<IWorkflow>().To<WorkflowSommaireINVAccMal>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille((int)PlateformeFamille.MGContractuel, FamilleProtection.INVAvenir, "Sommaire"));
        }
        
        
        /// <summary>
        /// The M2 and M3 temporary products use the GRPD variant here, while M1 is bound in
        /// LoadFluxSommaireMGTemporaire. Moving a code between the two methods changes which
        /// summary calculation it gets. Binding a code in both would give duplicate names and an
        /// ambiguous resolve.
        /// </summary>
        private void LoadFluxSommaireMGTemporaireAvecGRPD()
        {
            Bind<IWorkflow>().To<WorkflowSommaireMGTemporaireAvecGRPD>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireM2.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGTemporaireAvecGRPD>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireM3.ToString(), null, "Sommaire"));

            // The GrpD-suffixed codes, including M1GrpD, all share the GRPD summary workflow with
            // plain M2 and M3.
            Bind<IWorkflow>().To<WorkflowSommaireMGTemporaireAvecGRPD>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireM1GrpD.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGTemporaireAvecGRPD>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireM2GrpD.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGTemporaireAvecGRPD>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGTemporaireM3GrpD.ToString(), null, "Sommaire"));
        }


        /// <summary>
        /// Registers the permanent summary workflow for three product codes. The MGPermanent2_3
        /// member name carries an underscore, and since the binding name comes from ToString(),
        /// lookups must use exactly that text.
        /// </summary>
        private void LoadFluxSommaireMGPermanent()
        {
            Bind<IWorkflow>().To<WorkflowSommaireMGPermanent>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGPermanent2_3.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGPermanent>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGPermanent4.ToString(), null, "Sommaire"));
            Bind<IWorkflow>().To<WorkflowSommaireMGPermanent>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGPermanent5.ToString(), null, "Sommaire"));
        }        
    }
}
