using Ninject.Modules;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Operation;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Operation;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie;


namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    /// <summary>
    /// Classe de modules avec Ninject
    /// </summary>
    public partial class CalculModule : NinjectModule
    {
        // Sortie

        /// <summary>
        /// Chargement des sorties pour les modules de GarantieGA
        /// </summary>
        private void LoadSortieGarantieGA()
        {
            // Each binding is keyed by a name built from the product code, so the service resolves
            // a mapper per product by name. Two bindings with the same name for
            // ICorrespondanceColonnes make a named lookup ambiguous, so a product code must appear
            // only once across all these Load methods.
            Bind<ICorrespondanceColonnes>().To<SortieGarantieGA>().InSingletonScope().Named(CalculFactory.
                NomBindingCodeProduit(ProduitsDisponible.CouvAccidentHospitalisation.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieGarantieGA>().InSingletonScope().Named(CalculFactory.
                NomBindingCodeProduit(ProduitsDisponible.CouverturesComplementaires.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieGarantieGA>().InSingletonScope().Named(CalculFactory.
                NomBindingCodeProduit(ProduitsDisponible.AccidentVieRegimeArt83.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieGarantieGA>().InSingletonScope().Named(CalculFactory.
                NomBindingCodeProduit(ProduitsDisponible.ContratCollectifFacultatifIndemniteArret.ToString()));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de GarantieGAE
        /// </summary>
        private void LoadSortieGarantieGAE()
        {
            // InSingletonScope makes the kernel hand out one instance per binding, so the mapper
            // is shared by every calculation that resolves this name and must not keep per-request
            // state.
            Bind<ICorrespondanceColonnes>().To<SortieGarantieGAE>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GarantieDecesMensualiteDifferee.ToString()));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de GarantieAE
        /// </summary>
        private void LoadSortieGarantieAE()
        {
            Bind<ICorrespondanceColonnes>().To<SortieGarantieAE>()
                .InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.GarantieDecesLogement.ToString()));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de GarantieEPI
        /// </summary>
        private void LoadSortieGarantieEPI()
        {
            // Two products share SortieGarantieEPI. Each binding is its own singleton, so each
            // product name gets its own instance of the class rather than one shared instance.
            Bind<ICorrespondanceColonnes>().To<SortieGarantieEPI>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PrevoyanceEmprunteur.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieGarantieEPI>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IndemniteTemporaireTotale.ToString()));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de SortieMGTemporaire
        /// </summary>
        private void LoadSortieMGTemporaire()
        {
            // Each product code gets its own named binding even though all of them use
            // SortieMGTemporaire. A product left out here has no mapper under its name and will
            // fail to resolve.
            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaire>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.TemporaireCourtTerme.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaire>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.TemporaireLongTerme.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaire>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.TemporaireCapitalConstant.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaire>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.TemporaireCapitalConstantPretAmortissable.ToString()));
            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaire>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.FinancementAlternatif.ToString()));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de SortieMGTemporaireGRPD
        /// </summary>
        private void LoadSortieMGTemporaireGRPD()
        {
            // These GRPD variants are bound one by one under their own codes. They do not inherit
            // the SortieMGTemporaire binding of the matching plain product.
            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaireGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PlusGRPDECR.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaireGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PlusGRPDEcrRegul.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaireGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PlusGRPDECRPerm.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaireGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PlusGRPDECRPretAmortissable.ToString()));

            Bind<ICorrespondanceColonnes>().To<SortieMGTemporaireGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.FinancementAlternatifGRPD.ToString()));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de SortieMGLieeTempGRP
        /// </summary>
        private void LoadSortieMGLieeTempGRP()
        {
            // Linked-coverage names come from NomBindingCodeProduitLiee with the base product
            // first and the linked product third. The null arguments are part of the key, so the
            // resolver must build the name with the same argument positions and the same nulls or
            // the lookup will not match.
            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.TemporaireCapitalConstant.ToString(), null, ProduitsDisponible.GRPDualiseur.ToString(), null));

            // The same base product may pair with several linked products, each pair being a
            // separate named binding. The base code alone, bound in LoadSortieMGTemporaire, is a
            // different name and maps to a different class.
            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.TemporaireCapitalConstantPretAmortissable.ToString(), null, ProduitsDisponible.TemporaireGRPCourtTerme.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.TemporaireCapitalConstantPretAmortissable.ToString(), null, ProduitsDisponible.TemporairePermGRP.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.FinancementAlternatif.ToString(), null, ProduitsDisponible.FinancementAlternatifGRP.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.FinancementAlternatif.ToString(), null, ProduitsDisponible.FinancementAlternatifPermGRP.ToString(), null));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de SortieMGCPPLiee
        /// </summary>
        private void LoadSortieMGCPPLiee()
        {
            // This binding uses a fixed family name from CalculFactory rather than a name built
            // from a product code, so it is found by that constant and not through the per-product
            // naming.
            Bind<ICorrespondanceColonnes>().To<SortieMGCPPLiee>().InSingletonScope()
                .Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleMaladiesGravesCPP);
        }

        /// <summary>
        /// Chargement des sorties pour les modules de SortieMGLieeTempGRPGRPD
        /// </summary>
        private void LoadSortieMGLieeTempGRPGRPD()
        {
            // These pairs mirror those in LoadSortieMGLieeTempGRP, with the GRPD base products in
            // place of the plain ones. Adding a new linked pair for one family usually calls for
            // the matching pair in the other.
            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRPGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PlusGRPDECRPerm.ToString(), null, ProduitsDisponible.GRPDualiseur.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRPGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PlusGRPDECRPretAmortissable.ToString(), null, ProduitsDisponible.TemporaireGRPCourtTerme.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRPGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PlusGRPDECRPretAmortissable.ToString(), null, ProduitsDisponible.TemporairePermGRP.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRPGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.FinancementAlternatifGRPD.ToString(), null, ProduitsDisponible.FinancementAlternatifGRPGRPD.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieeTempGRPGRPD>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.FinancementAlternatifGRPD.ToString(), null, ProduitsDisponible.FinancementAlternatifPermGRPGRPD.ToString(), null));
        }

        /// <summary>
        /// Chargement des sorties pour les modules de SortieMGLieePermGRP
        /// </summary>
        private void LoadSortieMGLieePermGRP()
        {
            // PermanenteCourtTerme and PermanenteCapitalConstantPretAmortissable both pair with
            // the same linked product, TemporaireCapitalConstantLieePermGRPPretAmortissable. Their
            // names stay distinct only because the base code differs.
            Bind<ICorrespondanceColonnes>().To<SortieMGLieePermGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PermanenteCapitalConstant.ToString(), null, ProduitsDisponible.TemporaireCapitalConstantLieePermGRP.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieePermGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PermanenteCapitalConstantPretAmortissable.ToString(), null, ProduitsDisponible.TemporaireCapitalConstantLieePermGRPPretAmortissable.ToString(), null));

            Bind<ICorrespondanceColonnes>().To<SortieMGLieePermGRP>().InSingletonScope()
                .Named(CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.PermanenteCourtTerme.ToString(), null, ProduitsDisponible.TemporaireCapitalConstantLieePermGRPPretAmortissable.ToString(), null));
        }
    }
}
