#region

using VALVIVIO.IPA.Service.Calcul.Interfaces;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Calculs;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Repository;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.ContexteDePolice;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Paiements;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Repository;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.Ajustement;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.ApplicationTauxCie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.AvecGAV;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.AvecGMGE;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.AvecGRP;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.AvecGRPD;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.Base;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.Base.SansGAV;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.TauxUnitaire;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Produits;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Calculs;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Parametres;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.Ajustement;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.ApplicationTauxCie.AvecFraisAccessoire;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.ApplicationTauxCie.SansFraisAccessoire;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.Avec.GAV;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.Avec.GMGE.Cotisation;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.Avec.GMGE.Fraction;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.Avec.GRPD;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.Base;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.Base.SansGAV;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.TauxUnitaire;
using Ninject.Modules;

#endregion

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule: NinjectModule
    {
        private void LoadSortieMGLieePermGRPGRPD()
        {
            // Each binding name combines the product code and its output layout code through
            // NomBindingCodeProduitLiee; the factory must build the same name at lookup time, with
            // the same nulls in the same positions.
            Bind<Interfaces.Traditionnel.Assembleurs.Sortie.ICorrespondanceColonnes>().To<SortieMGLieePermGRPGRPD>()
                .InSingletonScope()
                .Named(
                    Infrastructure.CalculFactory.NomBindingCodeProduitLiee(
                        ProduitsDisponible.MGLieePermGRP.ToString(), 
                        null, ProduitsDisponible.SortieMGLieePermGRPGRPD.ToString(), 
                        null));
            // The same layout class also serves the annual and fractional GRP linked products, but
            // under the SortieMGLieeGRP output code, so lookups from those products must ask for
            // that code rather than SortieMGLieePermGRPGRPD.
            Bind<Interfaces.Traditionnel.Assembleurs.Sortie.ICorrespondanceColonnes>().To<SortieMGLieePermGRPGRPD>()
                .InSingletonScope()
                .Named(
                    Infrastructure.CalculFactory.NomBindingCodeProduitLiee(
                        ProduitsDisponible.MGLieeAnnuellesGRP.ToString(), 
                        null, ProduitsDisponible.SortieMGLieeGRP.ToString(), 
                        null));
            Bind<Interfaces.Traditionnel.Assembleurs.Sortie.ICorrespondanceColonnes>().To<SortieMGLieePermGRPGRPD>()
                .InSingletonScope()
                .Named(
                    Infrastructure.CalculFactory.NomBindingCodeProduitLiee(
                        ProduitsDisponible.MGLieeFractionnairesGRP.ToString(), 
                        null, 
                        ProduitsDisponible.SortieMGLieeGRP.ToString(), null));
        }

        private void LoadSortieMGLieeGAVGRP()
        {
            Bind<Interfaces.Traditionnel.Assembleurs.Sortie.ICorrespondanceColonnes>().To<SortieMGLieeGAVGRP>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MGLieeGAVGRP.ToString(), 
                    null, ProduitsDisponible.SortieMGLieeGRP.ToString(), null));
        }

        private void LoadSortieMGLieeGMGEGRP()
        {
            // Unlike most linked layouts here, GMGE with GRP has its own output code,
            // SortieMGLieeGMGEGRP.
            Bind<Interfaces.Traditionnel.Assembleurs.Sortie.ICorrespondanceColonnes>().To<SortieMGLieeGMGEGRP>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MGLieeGMGEGRP.ToString(), 
                    null, ProduitsDisponible.SortieMGLieeGMGEGRP.ToString(), null));
        }

        private void LoadSortieMGLieeGRPDGMGEGRP()
        {
            // The GRPD+GMGE layout is registered under the generic SortieMGLieeGRP output code,
            // not a code of its own.
            Bind<Interfaces.Traditionnel.Assembleurs.Sortie.ICorrespondanceColonnes>().To<SortieMGLieeGRPDGMGEGRP>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MGLieeGRPDGMGEGRP.ToString(),
                    null, ProduitsDisponible.SortieMGLieeGRP.ToString(), null));
        }

        private void LoadSortieMGLieeGAVGMGEGRP()
        {
            Bind<Interfaces.Traditionnel.Assembleurs.Sortie.ICorrespondanceColonnes>().To<SortieMGLieeGAVGMGEGRP>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduitLiee(ProduitsDisponible.MGLieeGAVGMGEGRP.ToString(),
                    null, ProduitsDisponible.SortieMGLieeGRP.ToString(), null));
        }

        /// <summary>
        /// Each rate calculator is a singleton, so its implementation must hold no per-policy state
        /// between calls.
        /// </summary>
        private void LoadTypeTauxDePrime()
        {
            Bind<ITauxDePrimeAssure>().To<TauxDePrimeAssure>().InSingletonScope();
            Bind<ITauxDePrimeAssureBaseAvecGAV>().To<TauxDePrimeAssureBaseAvecGAV>().InSingletonScope();
            Bind<ITauxDePrimeAssureBaseAvecGMGE>().To<TauxDePrimeAssureBaseAvecGMGE>().InSingletonScope();
            Bind<ITauxDePrimeAssureBaseAvecGRPD>().To<TauxDePrimeAssureBaseAvecGRPD>().InSingletonScope();
            Bind<ITauxDePrimeAssureBaseMG>().To<TauxDePrimeAssureBaseMG>().InSingletonScope();
            Bind<ITauxDePrimeAssureCie>().To<TauxDePrimeAssureCie>().InSingletonScope();
            // This unnamed binding is Ninject's default for ITauxAjustementDePrimeAssure, so any
            // platform, family or product without a named binding below gets TauxZero and a zero
            // adjustment rate. Keep it when adding named bindings, or unnamed requests will fail
            // to resolve.
            Bind<ITauxAjustementDePrimeAssure>().To<TauxZero>().InSingletonScope();
            // Only the PermanentesMonoCombinees family gets the real adjustment rate on the
            // VieParticipante platform; other families on that platform fall back to the TauxZero
            // default.
            Bind<ITauxAjustementDePrimeAssure>()
                .To<TauxAjustementDePrimeAssure>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingPlateformeFamille((int)Categorie.VieParticipante,
                    FamilleProtection.PermanentesMonoCombinees));
            // This name is built from the platform alone, with no family, so it is a different
            // binding name from the platform-plus-family one above.
            Bind<ITauxAjustementDePrimeAssure>().To<TauxAjustementDePrimeAssure>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingPlateformeFamille((int)Categorie.Traditionnel));
            // Paid-up exit and its base transfer are named explicitly to TauxZero so that, when
            // looked up by product code, they get no adjustment even though they may sit on a
            // platform bound to the real calculator.
            Bind<ITauxAjustementDePrimeAssure>().To<TauxZero>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.SortieAssuranceLiberee.ToString()));
            Bind<ITauxAjustementDePrimeAssure>().To<TauxZero>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.TransfertBaseSortieLiberee.ToString()));
            // The default without rebate also gives zero; only the Traditionnel platform name
            // resolves to the rebate-free calculator.
            Bind<ITauxAjustementDePrimeAssureSansRabais>().To<TauxZero>().InSingletonScope();
            Bind<ITauxAjustementDePrimeAssureSansRabais>()
                .To<TauxAjustementDePrimeAssureSansRabais>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingPlateformeFamille((int)Categorie.Traditionnel));
        }

        private void LoadTypeTraitementSurprimeAllege()
        {
            // Extra-premium bindings are all unnamed, so one implementation serves every product,
            // platform and family.
            Bind<ITraitementSurprime>().To<TraitementSurprime>().InSingletonScope();
            Bind<ITauxDeSurprimeAllegeAssure>().To<TauxDeSurprimeAllegeAssure>().InSingletonScope();
            Bind<ITauxDeSurprimeAllegeAssureBaseMG>().To<TauxDeSurprimeAllegeAssureBaseMG>().InSingletonScope();
            Bind<ITauxDeSurprimeAllegeAssureBaseAvecGMGE>().To<TauxDeSurprimeAllegeAssureBaseAvecGMGE>().InSingletonScope();
            Bind<ITauxDeSurprimeAllegeAssureBaseAvecGRPD>().To<TauxDeSurprimeAllegeAssureBaseAvecGRPD>().InSingletonScope();
            Bind<ITauxDeSurprimeAllegeAssureBaseAvecGAV>().To<TauxDeSurprimeAllegeAssureBaseAvecGAV>().InSingletonScope();
        }

        private void LoadTypeAssuranceLiberee()
        {
            // The unnamed default for the net single premium rate is TauxZero, so only the two
            // permanent-family platform names compute a real paid-up rate.
            Bind<ITauxDePrimeUniqueNetteAssure>().To<TauxZero>().InSingletonScope();
            Bind<ITauxDePrimeUniqueNetteAssure>().To<TauxDePrimeUniqueNetteAssure>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingPlateformeTraditionnelFamillePermanentes);
            Bind<ITauxDePrimeUniqueNetteAssure>().To<TauxDePrimeUniqueNetteAssure>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingPlateformeVieParticipanteFamillePermanentes);
            // These linked MG products resolve to TauxZero by product code, so they yield a zero
            // net single premium rate instead of the permanent-family calculation.
            Bind<ITauxDePrimeUniqueNetteAssure>().To<TauxZero>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGLieeGAV.ToString()));
            Bind<ITauxDePrimeUniqueNetteAssure>().To<TauxZero>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGLieeGMGE.ToString()));
            Bind<ITauxDePrimeUniqueNetteAssure>().To<TauxZero>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGLieeGAVGMGE.ToString()));
            Bind<ITauxDePrimeUniqueNetteAssure>().To<TauxZero>().InSingletonScope()
                .Named(Infrastructure.CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MGLieeGRPDGMGE.ToString()));
        }
    }
}
