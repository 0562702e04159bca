/*
 * Registers with Ninject which database reader the calculation service gets for each data-access
 * interface: a shared data reader, rate-table readers, a rate-value reader, a QX rate reader and
 * commission readers. Every binding is a singleton. Most are named with a key that CalculFactory
 * builds from a product enum name, or from a platform number and protection family, often with a
 * rate code such as "CA", "PCTRP" or "AJU". A named request only finds a binding when it asks with
 * that same name. Load runs when the module is loaded into a kernel and calls the four Load
 * helpers, which only add bindings and share no other state.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using Ninject.Modules;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.AccessLayer.DataAccess;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.AccessLayer.Injection
{
    /// <summary>
    /// Configuration de l'inversion de dépendance 
    /// </summary>
    public class CalculModule : NinjectModule
    {
        /// <summary>
        /// Permet d'initialiser les modules crées
        /// </summary>
        public override void Load()
        {
            // The singleton scope keeps the first DonneesBdCalcul it creates, so every
            // IDonneesBdCalcul request on this kernel gets that one instance.
            Bind<IDonneesBdCalcul>().To<DonneesBdCalcul>().InSingletonScope();

            // Each helper binds a different interface, so the order of these calls does not change
            // what any name resolves to. The helpers are public, and calling one again on the same
            // kernel registers all of its bindings a second time.
            LoadLectureTaux();
            LoadLectureValeurTaux();
            LoadLectureTauxCommission();
            LoadLectureTauxQX();
        }

        /// <summary>
        /// Permet d'initialiser les lecteurs de taux
        /// </summary>
        public void LoadLectureTaux()
        {
            // This is the only unnamed ITauxBdCalcul binding, and it uses TauxBdCalculAge. That is
            // the same reader the Ardoise products get by name under "AJU" at the end of this
            // method.
            Bind<ITauxBdCalcul>().To<TauxBdCalculAge>().InSingletonScope();

            // Every product in this block is read with TauxBdCalculAgeDuree under the "CA" code.
            // The key takes the enum member's ToString as the first argument, null as the second
            // and the code as the third. Renaming an enum member changes its key, and a request
            // built from the old name no longer finds this binding.
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ActionSante.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ActionProfessionnelle.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AideSoignant.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ArdoiseAge.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ArdoiseAutonomie.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.JeuneActif.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.JeuneActifGamme.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.SuperAide.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.OptimisSante.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaOptim.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaOptimPme.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaAccident.ToString(), null, "CA"));
            // The ProtectionRevenuAvenir products and RetraiteIndividuelleSecurity also have
            // commission bindings further down. Those keys are built without a rate code and bind
            // a different interface, so a product added here gets no commission reader from this
            // line.
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionRevenuAvenirPme.ToString(), null, "CA")); 
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionRevenuAvenir.ToString(), null, "CA")); 
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionRevenuAvenirIndependant.ToString(), null, "CA")); 
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.RetraiteIndividuelleSecurity.ToString(), null, "CA")); 
            // VivaServices has a rate binding here but no commission binding in this module.
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaServices.ToString(), null, "CA"));
            // VivaSante, VivaFamille and VivaPrevoyance come back in LoadLectureTauxCommission
            // under two-argument keys. They cannot clash with these "CA" keys because those
            // bindings are for ICommissionBdCalcul, not ITauxBdCalcul.
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaSante.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaFamille.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaPrevoyance.ToString(), null, "CA"));

            // The five Obseques products use TauxBdCalculUnique under "CA" in place of the
            // age-and-term reader used above.
            Bind<ITauxBdCalcul>().To<TauxBdCalculUnique>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ObsequesCapital.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculUnique>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ObsequesCapitalGamme.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculUnique>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ObsequesPrestation.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculUnique>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ObsequesCapitalPlus.ToString(), null, "CA"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculUnique>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ObsequesPrestationPlus.ToString(), null, "CA"));



            // IxlaFen1 is read by attained age under "PCTRP", while every other IxlaFen product
            // below is read by term. A new IxlaFen entry has to pick one of the two explicitly.
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeAtteint>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFen1.ToString(), null, "PCTRP"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFen100.ToString(), null, "PCTRP"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFenSolution1.ToString(), null, "PCTRP"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFenSolution100.ToString(), null, "PCTRP"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFenE1.ToString(), null, "PCTRP"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFenE100.ToString(), null, "PCTRP"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFenD1.ToString(), null, "PCTRP"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFenD100.ToString(), null, "PCTRP"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFenCsp1.ToString(), null, "PCTRP"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFenCsp100.ToString(), null, "PCTRP"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFenACHAT1.ToString(), null, "PCTRP"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFenACHAT100.ToString(), null, "PCTRP"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFenPIP1.ToString(), null, "PCTRP"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFenPIP100.ToString(), null, "PCTRP"));
            // IxlaFenMAXI has a single key, while the other term-read IxlaFen products come in 1
            // and 100 pairs: Solution, E, D, Csp, ACHAT, PIP, and the IxlaFen100 partner of
            // IxlaFen1.
            Bind<ITauxBdCalcul>().To<TauxBdCalculDuree>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IxlaFenMAXI.ToString(), null, "PCTRP"));



            // These keys come from NomBindingPlateformeFamille with no platform and no family,
            // only a code. DIVBA, DIVPE, DIBLP and DIBLB all use TauxBdCalculAgeDuree.
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, null, "DIVBA"));

            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, null, "DIVPE"));

            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, null, "DIBLP"));

            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, null, "DIBLB"));


            // Among the code-only keys, CBAL is the only one read with TauxBdCalculAgeAtteint.
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeAtteint>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, null, "CBAL"));

            // CAT1 and CSVBL use age-and-term reading again.
            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, null, "CAT1"));


            Bind<ITauxBdCalcul>().To<TauxBdCalculAgeDuree>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(null, null, "CSVBL"));


            // These "AJU" keys carry both a platform number and a protection family. Platform
            // 1037400005 is bound twice, once for GestionAutonomieFamilleUnique and once for
            // GestionAutonomieFamille. Platform 1037400004 is bound only with
            // GestionAutonomieFamille, so 1037400004 combined with GestionAutonomieFamilleUnique
            // has no rate binding here.
            Bind<ITauxBdCalcul>().To<TauxBdCalculUnique>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400005, FamilleProtection.GestionAutonomieFamilleUnique, "AJU"));

            Bind<ITauxBdCalcul>().To<TauxBdCalculUnique>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400005, FamilleProtection.GestionAutonomieFamille, "AJU"));

            Bind<ITauxBdCalcul>().To<TauxBdCalculUnique>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400004, FamilleProtection.GestionAutonomieFamille, "AJU"));



            // The "AJU" code is also keyed by product name for the five Ardoise products, which
            // use TauxBdCalculAge. These keys come from NomBindingCodeProduit, not from the
            // platform-family method above. A request therefore reaches this reader or the
            // TauxBdCalculUnique one depending on which kind of name it builds.
            Bind<ITauxBdCalcul>().To<TauxBdCalculAge>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ArdoisePlus.ToString(), null, "AJU"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAge>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ArdoiseConfort.ToString(), null, "AJU"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAge>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ArdoiseConfortRevalo.ToString(), null, "AJU"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAge>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ArdoiseGamme.ToString(), null, "AJU"));
            Bind<ITauxBdCalcul>().To<TauxBdCalculAge>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ArdoiseGammeRevalo.ToString(), null, "AJU"));
        }

        /// <summary>
        /// Permet d'initialiser les lecteurs de taux
        /// </summary>
        public void LoadLectureValeurTaux()
        {
            // IValeursTauxBd has a single unnamed binding, so a request without a name gets
            // ValeursTauxBDAgeDuree whatever the product. Unlike the rate readers, there are no
            // per-product variants.
            Bind<IValeursTauxBd>().To<ValeursTauxBDAgeDuree>().InSingletonScope();
        }

        /// <summary>
        /// Permet d'initialiser les lecteurs de taux
        /// </summary>
        public void LoadLectureTauxQX()
        {
            // ITauxQXBdCalcul follows the same pattern: one unnamed binding to
            // TauxQXBdCalculAgeDuree, with no named variants.
            Bind<ITauxQXBdCalcul>().To<TauxQXBdCalculAgeDuree>().InSingletonScope();
        }

        /// <summary>
        /// Permet d'initialiser les lecteurs de taux
        /// </summary>
        public void LoadLectureTauxCommission()
        {
            // Every commission key picks one of two implementations, CommissionBdCalculT100 or
            // CommissionBdCalculT1, and this interface has no unnamed binding here. These first
            // two names are ready-made members of CalculFactory: the traditional temporary family
            // uses T100 and the traditional permanent family uses T1.
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingTraditionnelFamilleTemporaires);
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingTraditionnelFamillePermanentes);

            // Both the temporary and the CPP serious-illness platform families use T100.
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleMaladiesGravesTemporaires);
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleMaladiesGravesCPP);

            // The three Solo invalidity platform families all use T1.
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeInvaliditeFamilleSoloProprio);
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeInvaliditeFamilleSoloEssentiel);
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeInvaliditeFamilleSoloSalaire);
            // The permanent serious-illness family uses T100, unlike the traditional permanent
            // family above, which uses T1.
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeTraditionnelFamilleMaladiesGravesPermanentes);

            // The complementary-guarantees family uses T100.
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingTraditionnelFamilleGarantiesComplementaires);

            // This call passes only a platform number and a family, with no code. It therefore
            // builds a different key from the three-argument "AJU" rate keys for the same platform
            // and family.
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400005, FamilleProtection.GestionAutonomieFamilleUnique));
            // The health care family's rates, which the platform's commission workflow reads.
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingPlateformeFamille(1037400005, FamilleProtection.SoloSoinsSante));

            // These product keys have no code, and all of them use T100. They cover the Gamme and
            // Plus variants of AideSoignant, ArdoiseAge, ArdoiseAutonomie, ActionSante and
            // ActionProfessionnelle. The plain products of those names have "CA" rate bindings
            // above but no commission binding in this module.
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AideSoignantGamme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ArdoiseAgeGamme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ArdoiseAutonomieGamme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.AideSoignantPlus.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ActionSanteGamme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ActionProfessionnelleGamme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ActionSantePlus.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT100>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ActionProfessionnellePlus.ToString(), null));

            // From here on, every product key uses T1. SuperAide, JeuneActif and OptimisSante
            // appear only as one variant each. The Viva, ProtectionRevenuAvenir and
            // RetraiteIndividuelleSecurity products appear both plain and as Gamme.
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.SuperAideGamme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.JeuneActifPlus.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.OptimisSanteGamme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaSante.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaSanteGamme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaFamille.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaFamilleGamme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaPrevoyance.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaPrevoyanceGamme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionRevenuAvenir.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionRevenuAvenirGamme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaAccident.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.VivaAccidentGamme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionRevenuAvenirPme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionRevenuAvenirPmeGamme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionRevenuAvenirIndependant.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.ProtectionRevenuAvenirIndependantGamme.ToString(), null));
            // The order inside this list has no effect, because each key is matched by its name.
            // Listing RetraiteIndividuelleSecurityGamme before the plain product changes nothing.
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.RetraiteIndividuelleSecurityGamme.ToString(), null));
            Bind<ICommissionBdCalcul>().To<CommissionBdCalculT1>().InSingletonScope().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.RetraiteIndividuelleSecurity.ToString(), null));

        }
    }
}
