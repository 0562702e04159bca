using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.ElementsVariationParProduit;
using Ninject.Modules;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    /// <summary>
    /// Maps each product and policy element type pair to the calculator of yearly value changes
    /// used for it. Each binding is named by the key built in CalculFactory.NomBindingCodeProduit,
    /// so the same interface can be bound many times and one is picked by name. Two bindings of
    /// this interface under the same name would make resolution by that name ambiguous in Ninject,
    /// so each product and type pair must appear only once across both methods.
    /// </summary>
    public class CalculModule : NinjectModule
    {
        /// <summary>
        /// Complementary guarantees, all under the "CA" type code. The middle argument is null for
        /// every entry here, so the key varies only by product name. The product part comes from
        /// the enum member's ToString(), which is its name, so renaming a ProduitsDisponible member
        /// changes the key. The factory must then build the same new key, or the binding no longer
        /// matches.
        /// </summary>
        private void LoadElementVariationExceptionsGarantiesComplementaires()
        {
            // The PPMPlus, PPM5, PPM10 and PPM15 families, including their MF and ECH variants,
            // all use the SE_SF calculator.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlus.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlusMF.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlusECH.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlusECHMF.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5MF.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10MF.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM15.ToString(), null, "CA"));

            // Within the twin ("Jumelees") products, the 5-year pair uses ElementsVariation_SE
            // while the 10-year pair uses SE_SF. Moving one of them to match the other changes
            // which value changes are computed for that product.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5Jumelees.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5JumelMF.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10Jumelees.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10JumelMF.ToString(), null, "CA"));

            // The associated ("Associees") products use SE_SF for both durations, unlike the twin
            // products above.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5Associees.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5AsscMF.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10Associees.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10AsscMF.ToString(), null, "CA"));

            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PAM5.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_SF>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PAM10.ToString(), null, "CA"));

            // PPE5 and PPE6 are bound to ElementsVariation_Aucun rather than left unbound. These
            // products still resolve a calculator under "CA".
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_Aucun>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPE5.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_Aucun>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPE6.ToString(), null, "CA"));

            // The PEP products, low and high variants at ages 65 and 70 and the low variant at 75,
            // share the SE_PP_CNE calculator.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_PP_CNE>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PEP65Bas.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_PP_CNE>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PEP65Haut.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_PP_CNE>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PEP70Bas.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_PP_CNE>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PEP70Haut.ToString(), null, "CA"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_SE_PP_CNE>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PEP75Bas.ToString(), null, "CA"));
        }

        /// <summary>
        /// Disability riders, all under the "AJU" type code. This set covers fewer products than
        /// the "CA" set. Among the products bound under "CA", PPM10MF, PPM10JumelMF, PPM10AsscMF,
        /// PPM15, PAM5, PAM10, PPE and PEP have no "AJU" binding here. Adding a rider to one of
        /// them needs a new entry.
        /// </summary>
        private void LoadElementVariationExceptionsAvenantInvalidite()
        {
            // The PPMPlus products, with and without ECH, use PI_PPH, while plain PPM5 and PPM10
            // below use PI.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI_PPH>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlus.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI_PPH>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlusECH.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10.ToString(), null, "AJU"));
            // Twin products use PIIP for disability, whereas the associated products use PI.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PIIP>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5Jumelees.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PIIP>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10Jumelees.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5Associees.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10Associees.ToString(), null, "AJU"));

            // MF variants are bound separately because the product name, and so the key, differs.
            // Only the 5-year and PPMPlus MF variants are listed. Each one mirrors the calculator
            // of its non-MF counterpart.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI_PPH>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPMPlusMF.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5MF.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PIIP>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5JumelMF.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5AsscMF.ToString(), null, "AJU"));

            // These product names carry a numeric suffix and form separate keys from plain PPM5,
            // PPM10 and the twin products. Here they use PI_PPH or PIIP, which is not always the
            // calculator of the unsuffixed product: plain PPM5 and PPM10 use PI.
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI_PPH>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5_5220.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PI_PPH>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10_5245.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PIIP>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM5Jumelees_5222.ToString(), null, "AJU"));
            Bind<Interfaces.BusinessComponent.IElementsVariationParProduit>()
                .To<ElementsVariation_PIIP>().Named(Infrastructure.CalculFactory.NomBindingCodeProduit(Interfaces.Traditionnel.BusinessEntities.Produits.ProduitsDisponible.PPM10Jumelees_5246.ToString(), null, "AJU"));
        }
    }
}
