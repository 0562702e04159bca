using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.CoutPotentiel;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.RapportCalcul;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.QuoteMinimum;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.SortieVariables;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.VariablesInternes;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow.ChargementBase;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow.DependantsPassesMedicaux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow.EvaluationAntiselection;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow.EvaluationAsuper75;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow.Sommaire;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.DA;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.DA.DonneesPourDetail;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.DA.DonneesPourRapport;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Definition;
using VALVIVIO.IPA.Service.Calcul.Rencontre;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.DependantsPassesMedicaux;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.EvaluationAntiselection;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.EvaluationAsuper75;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Sommaire;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.DataAccess.Formules;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.DataAccess.Formules.ConnecteurSQL;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.DataAccess.Formules.Optimisation;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.DataAccess.Formules.SQL;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.DataAccess.Formules.XSD;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.DataAccess.Formules.XSD.Indicateurs;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.DataAccess.Formules.XSD.Outils;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.DataAccess.Outils;
using VALVIVIO.IPA.Service.Calcul.Formules.XMLBatiment;
using VALVIVIO.IPA.Service.Calcul.Formules.XMLBatiment.ConstructeurXML;
using VALVIVIO.IPA.Service.Calcul.Formules.XMLBatiment.ConstructeurXML.Behaviours;
using VALVIVIO.IPA.Service.Calcul.Formules.XMLBatiment.ConstructeurXML.Behaviours.Operation;
using VALVIVIO.IPA.Service.Calcul.Formules.XMLBatiment.ContractCode;
using VALVIVIO.IPA.Service.Calcul.Formules.XMLBatiment.ExceptionsLevees;
using VALVIVIO.IPA.Service.Calcul.Formules.XMLBatiment.Parser;
using VALVIVIO.IPA.Service.Calcul.Formules.XMLBatiment.Parser.Analyse;
using VALVIVIO.IPA.Service.Calcul.Formules.XMLBatiment.Parser.JoinTyping;
using VALVIVIO.IPA.Service.Calcul.Formules.XMLBatiment.Parser.JoinTyping.Behaviours;
using VALVIVIO.IPA.Service.Calcul.Formules.XMLBatiment.Parser.Jointure;
using VALVIVIO.IPA.Service.Calcul.Formules.XMLBatiment.Parser.Jointure.TypeJointure;
using VALVIVIO.IPA.Service.Calcul.Utilitaire.Comparaison;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.CoutPotentiel;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.ProduitsLiees;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.RapportCalcul;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Variables;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.QuoteMinimum;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.SortieVariables;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.ChargementBase;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.DetailLigneAide;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.DetailMillier;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Detaillant;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Poids;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.ProduitsSpeciaux;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Vitesse.Traditionnel;
using Ninject;
using Ninject.Modules;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule : NinjectModule
    {
        #region Loaders
        /// <summary>
        /// Registers the summary workflows for the 120 percent rule. Each binding is named so the
        /// factory can pick a workflow by a string key rather than by type. Every name in this
        /// method must be unique. Ninject resolves a named IWorkflow by matching the name, so two
        /// bindings sharing a key would make that lookup ambiguous and fail at resolution time.
        /// </summary>
        private void LoadFluxSommaireeRegle120()
        {
            // A single rule indicator instance is shared by every workflow resolved from this
            // module, so it must not keep per-calculation state.
            Bind<IIndicateurRegle120Pct>().To<IndicateurRegle120Pct>().InSingletonScope();

            // Platform-and-family keys serve requests that carry no linked product. Both families
            // resolve to the same workflow without GRP. The fiscal and non-fiscal variants differ
            // only in the family part of the key.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120SansGRP>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, FamilleProtection.Sommaire120Pct, "Sommaire120Pct"));
            // Same platform and workflow as the line above. Only the protection family differs, so
            // removing this line leaves non-fiscal 120 percent summaries without a binding.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120SansGRP>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400001, FamilleProtection.Sommaire120PctNonFiscal, "Sommaire120Pct"));

            // Linked-product keys are built from the primary product code and the linked product
            // code, each taken from the enum member's name through ToString(). Renaming an enum
            // member therefore changes the key and silently breaks the match. The null arguments
            // leave the optional parts of both sides empty, so the key depends only on the two
            // product names and the "Sommaire120Pct" suffix.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SomProtecSanteMedPakCompAvecGRP.ToString(),
                                                                                                                                     null, ProduitsDisponible.NouvelleSommaireIndiv120.ToString(), null, "Sommaire120Pct"));
            // The same primary product is linked to several versions of the individual summary,
            // and each version needs its own binding. A key matches one exact pair only, and no
            // range of versions is covered.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SomProtecSanteMedPakCompAvecGRP80.ToString(),
                                                                                                                                     null, ProduitsDisponible.NouvelleSommaireIndiv120v2.ToString(), null, "Sommaire120Pct"));
            // Shares its primary product with the line above, but the linked version differs, so
            // the two keys stay distinct.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SomProtecSanteMedPakCompAvecGRP80.ToString(),
                                                                                                                                     null, ProduitsDisponible.NouvelleSommaireIndiv120v3.ToString(), null, "Sommaire120Pct"));

            // Both summaries linked to the CAQ-standard primary product map to the same workflow
            // with GRP, yet each still needs a separate key.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SomProtecSanteMedPakCompNormeCAQ.ToString(),
                                                                                                                                    null, ProduitsDisponible.ValvivioLaNouvelleSommaire.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SomProtecSanteMedPakCompNormeCAQ.ToString(),
                                                                                                                                    null, ProduitsDisponible.ValvivioLaSommaire2014.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SomProtecSanteMedPakCompNormeMD80.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireProtectionSante80v2.ToString(), null, "Sommaire120Pct"));

            // The same linked product is reused here under three different primary products.
            // Uniqueness comes from the primary product, so the pair as a whole must not repeat.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SomProtecSanteMedPakCompNormeOSCAR.ToString(),
                                                                                                                                     null, ProduitsDisponible.NouvelleSommaireIndiv120v4.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.ExclusifSommaireOscar.ToString(),
                                                                                                                                    null, ProduitsDisponible.NouvelleSommaireIndiv120v4.ToString(), null, "Sommaire120Pct"));
            // The v2 primary products are paired with the employer collective summary, not with
            // the individual one. Moving one of them to a different linked product means changing
            // this key, not adding a second one.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.ExclusifSommaireOscarv2.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne120v2.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.BonSommaire.ToString(),
                                                                                                                                    null, ProduitsDisponible.NouvelleSommaireIndiv120v4.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.BonSommairev2.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne120v2.ToString(), null, "Sommaire120Pct"));

            // The SommProtec members are separate enum members from the SomProtec ones above, even
            // though the spelling is close. Each produces its own key string, so both spellings
            // must stay bound for their respective products to resolve.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommProtecSanteMedPakCompAvecGRP.ToString(),
                                                                                                                                    null, ProduitsDisponible.NouvelleSommaireIndiv120.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommProtecSanteMedPakCompAvecGRP80.ToString(),
                                                                                                                                    null, ProduitsDisponible.NouvelleSommaireIndiv120v2.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommProtecSanteMedPakCompAvecGRP80.ToString(),
                                                                                                                                    null, ProduitsDisponible.NouvelleSommaireIndiv120v3.ToString(), null, "Sommaire120Pct"));

            // Two collective versions are linked to the same primary product, giving one key per
            // version.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommProtecSanteMedPakCompNormeCAQ.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne80.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommProtecSanteMedPakCompNormeCAQ.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne80v2.ToString(), null, "Sommaire120Pct"));
            // The MD80 primary product is linked here to the 120 percent collective summary, so
            // the suffix is the same as for the 80 percent pairs.
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommProtecSanteMedPakCompNormeMD80.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne120.ToString(), null, "Sommaire120Pct"));

            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommProtecSanteMedPakCompNormeOSCAR.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne120v2.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.ExclusifSommaireOscar120.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne120v2.ToString(), null, "Sommaire120Pct"));
            Bind<IWorkflow>().To<WorkflowSommaireRegle120AvecGRP>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.BonSommaire120.ToString(),
                                                                                                                                    null, ProduitsDisponible.SommaireCollectivePatronne120v2.ToString(), null, "Sommaire120Pct"));
        }
        /// <summary>
        /// Column mappings for linked outputs are bound by product pair only, without a rule
        /// suffix. A pair that is not listed has no named ICorrespondanceColonnes binding.
        /// </summary>
        private void LoadSortieLieeT100OS()
        {
            // Only the OSCAR health summary linked to the first T100 service uses this mapping.
            Bind<ICorrespondanceColonnes>().To<SortieLieeT100OS>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommaireProtectionSanteOSCAR.ToString(),
                                                                                                                                    null, ProduitsDisponible.T100Service1.ToString(), null));
        }
        /// <summary>
        /// Registers the column mapping for permanent-type linked outputs. Each individual summary
        /// version is paired with its own service number.
        /// </summary>
        private void LoadSortieLieePermanentOS()
        {

            Bind<ICorrespondanceColonnes>().To<SortieLieePermanentOS>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.NouvelleSommaireIndiv80.ToString(),
                                                                                                                                    null, ProduitsDisponible.PermanentService1.ToString(), null));
            Bind<ICorrespondanceColonnes>().To<SortieLieePermanentOS>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.NouvelleSommaireIndiv80v3.ToString(),
                                                                                                                                    null, ProduitsDisponible.PermanentService2.ToString(), null));
            Bind<ICorrespondanceColonnes>().To<SortieLieePermanentOS>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.NouvelleSommaireIndiv80v4.ToString(),
                                                                                                                                    null, ProduitsDisponible.PermanentService3.ToString(), null));
            // This pair is linked to a T100 service, yet it still uses the permanent mapping. Its
            // key differs from the T100 mapping key because the primary product differs, so the
            // two bindings do not conflict.
            Bind<ICorrespondanceColonnes>().To<SortieLieePermanentOS>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.SommaireProtectionSante80v3.ToString(),
                                                                                                                                    null, ProduitsDisponible.T100Service1.ToString(), null));
        }
        #endregion
    }
}
