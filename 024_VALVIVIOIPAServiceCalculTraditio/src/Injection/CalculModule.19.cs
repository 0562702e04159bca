using Ninject;
using Ninject.Modules;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.DemandeEtude;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Plateformes;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits.Imagines;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits.SansInteret;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits.Standards;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.DemandeEtude;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.Imagines;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.SansInteret;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Produits.Standards;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.OutilsCalculs;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Plateformes;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie.Grille;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie.Grille;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Almodele;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Almodele;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Etude;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Etude;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Projection;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Produits.Validations;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Produits.Validations.Standard;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.ResultatProjection;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.PolicyDelegate;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.Assembleurs.SupporMasseAssure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.SupporMasseAssure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.ResultatProjection;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule : NinjectModule
    {
        /// <summary>
        /// Binds every surrender-value rate provider. The unnamed binding gives a zero rate to any
        /// lookup that matches no name. The named bindings give real rates to the permanent family
        /// and the PARRIV products only.
        /// </summary>
        private void LoadTypeValeurRachat()
        {
            // All bindings are singletons. One provider instance per binding is shared across
            // every calculation the kernel serves.
            Bind<ITauxDeValeurRachatAssure>().To<TauxZero>().InSingletonScope();
            Bind<ITauxDeValeurRachatAssure>().To<TauxDeValeurRachatAssure>().InSingletonScope().Named(CalculFactory.NomBindingTraditionnelFamillePermanentes);

            // Product names come from NomBindingCodeProduit applied to the enum member's
            // ToString(). Renaming a ProduitsDisponible member changes the binding name, and
            // lookups for that product fall back to the default.
            Bind<ITauxDeValeurRachatAssure>().To<TauxDeValeurRachatAssure>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PARRIV2.ToString())); ;
            Bind<ITauxDeValeurRachatAssure>().To<TauxDeValeurRachatAssure>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PARRIV3.ToString())); ;
            Bind<ITauxDeValeurRachatAssure>().To<TauxDeValeurRachatAssure>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.PARRIV4.ToString())); ;

            // These MPAY product codes are named on purpose to the zero-rate provider. A lookup by
            // their product code therefore yields zero surrender value, even where a family-wide
            // name would pick the real provider.
            Bind<ITauxDeValeurRachatAssure>().To<TauxZero>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MPAYN.ToString())); ;
            Bind<ITauxDeValeurRachatAssure>().To<TauxZero>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MPAYNM.ToString())); ;
            Bind<ITauxDeValeurRachatAssure>().To<TauxZero>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MPAYNC.ToString())); ;
            Bind<ITauxDeValeurRachatAssure>().To<TauxZero>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.MPAYNMC.ToString())); ;
        }
        private void LoadTypeTraitementRemboursementDesPrimes()
        {
            // Premium refund, policy fee and commission providers each have a single unnamed
            // binding. Every lookup gets the same instance, whatever the product or platform.
            Bind<ITraitementRemboursementDesPrimes>().To<TraitementRemboursementDesPrimes>().InSingletonScope();
            Bind<ITauxRemboursementDesPrimes>().To<TauxRemboursementDesPrimes>().InSingletonScope();
        }
        private void LoadValeursDividende()
        {
            // With no named match, dividends resolve to the zero-rate provider. Only the
            // participating-life platform's permanent family gets real dividend rates.
            Bind<ITauxDividende>().To<TauxZero>().InSingletonScope();

            Bind<ITauxDividende>().To<TauxDividende>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeVieParticipanteFamillePermanentes);
        }
        private void LoadValeursOptionParticipation()
        {
            // Each participation-option rate is bound twice, once as a zero-rate default and once
            // by platform and family name. The named variants all use platform 1037400003 with no
            // protection family, and family "3" or "32". T1 cost exists only for "32". BAL cost,
            // BAL surrender value and BAL dividend exist for both "3" and "32".
            Bind<ITauxCoutT1>().To<TauxZero>().InSingletonScope();
            // The null argument leaves the protection family out of the name. A lookup must build
            // its name from the same platform, null and family values to match.
            Bind<ITauxCoutT1>().To<TauxCoutT1>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "32"));
            Bind<ITauxCoutBAL>().To<TauxZero>().InSingletonScope();
            Bind<ITauxCoutBAL>().To<TauxCoutBAL>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "3"));
            Bind<ITauxCoutBAL>().To<TauxCoutBAL>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "32"));
            Bind<ITauxDeValeurRachatBAL>().To<TauxZero>().InSingletonScope();
            Bind<ITauxDeValeurRachatBAL>().To<TauxDeValeurRachatBAL>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "3"));
            Bind<ITauxDeValeurRachatBAL>().To<TauxDeValeurRachatBAL>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "32"));
            Bind<ITauxDividendeBAL>().To<TauxZero>().InSingletonScope();
            Bind<ITauxDividendeBAL>().To<TauxDividendeBAL>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "3"));
            Bind<ITauxDividendeBAL>().To<TauxDividendeBAL>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400003, null, "32"));
        }
        private void LoadLectureFraisPolice()
        {
            Bind<ITauxFraisPolice>().To<TauxFraisPolice>().InSingletonScope();

        }
        private void LoadLectureTauxQX()
        {

            // Mortality rates are zero unless the lookup uses the temporary or permanent family
            // name.
            Bind<ITauxQXAssure>().To<TauxZero>().InSingletonScope();
            Bind<ITauxQXAssure>().To<TauxQXAssure>().InSingletonScope().Named(CalculFactory.NomBindingTraditionnelFamilleTemporaires);
            Bind<ITauxQXAssure>().To<TauxQXAssure>().InSingletonScope().Named(CalculFactory.NomBindingTraditionnelFamillePermanentes);
        }
        private void LoadProjectionsConjointe()
        {
            // Joint projections use the standard insured extractor by default. Only
            // temporary-protection lookups for "2", "3" or "1037400001" switch to the
            // equivalent-age extractor. Here the platform argument is null, unlike the option-cost
            // bindings.
            Bind<IExtracteurAssure>().To<ExtracteurAssureStandard>().InSingletonScope();
            Bind<IExtracteurAssure>().To<ExtracteurAssureAgeEquivalent>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, FamilleProtection.Temporaires, "2"));
            Bind<IExtracteurAssure>().To<ExtracteurAssureAgeEquivalent>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, FamilleProtection.Temporaires, "3"));
            Bind<IExtracteurAssure>().To<ExtracteurAssureAgeEquivalent>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, FamilleProtection.Temporaires, "1037400001"));
        }
        private void LoadLectureTauxCommission()
        {
            Bind<ITauxDeCommission>().To<TauxDeCommission>().InSingletonScope();
        }
    }
}
