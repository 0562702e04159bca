using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.ElementsVariationParProduit;
using VALVIVIO.IPA.Service.Infrastructure.Temps;
using Ninject.Modules;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Injection
{
    public partial class CalculModule : NinjectModule
    {

        /// <summary>
        /// Registers the variation-element calculators for the listed products: one set for
        /// cancellation and one for adjustment. Each binding is found only by its name, so the
        /// arguments here must give the same string that the lookup builds from the product code
        /// and the endorsement type. Two bindings of IElementsVariationParProduit with the same
        /// name would make a named lookup ambiguous. Order of registration does not matter.
        /// </summary>
        private void LoadElementVariationExceptionSoloSoinsDeSante()
        {
       
            // Cancellation bindings pass the literal "CA" as the endorsement type. Any lookup for
            // these products must build its name from that exact value.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_PP_CNE>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IR5027.ToString(), null, "CA"));
            // Same calculator as IR5027 for cancellation. Each product gets its own named binding
            // because the name includes the product code.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_SE_PP_CNE>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IR5044.ToString(), null, "CA"));

            // Ajustement
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRI0001.ToString(), null, CodeTypeAvenant.Ajustement));
            // IR5027 and IR5044 appear both here and under "CA". The endorsement type is part of
            // the name, so the two bindings for one product do not clash.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRI0002.ToString(), null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IR5027.ToString(), null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IR5042.ToString(), null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IR5043.ToString(), null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>()
                .Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IR5044.ToString(), null, CodeTypeAvenant.Ajustement));
        }


        /// <summary>
        /// Adjustment bindings for the IRA products. All of them map to ElementsVariation_IRMCP,
        /// the same calculator used for the adjustment products in the method above. Adding a
        /// product means adding its own binding, because lookup is by exact name and no shared
        /// default is registered here.
        /// </summary>
        private void LoadElementVariationExceptionAvenantSoloSoinsSante()
        {
            // The middle argument is null in every binding in this module, so lookups for these
            // products must also pass null there to match.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA003.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA004.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA005.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA006.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA007.ToString(),
                null, CodeTypeAvenant.Ajustement));
            // The shown list goes from IRA007 to IRA009 with no IRA008 binding, so a named lookup
            // for IRA008 with Ajustement finds nothing in this module.
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA009.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA010.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA011.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA012.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA013.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA014.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA015.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA016.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA017.ToString(),
                null, CodeTypeAvenant.Ajustement));
            Bind<IElementsVariationParProduit>().To<ElementsVariation_IRMCP>().Named(CalculFactory.NomBindingCodeProduit(ProduitsDisponible.IRA018.ToString(),
                null, CodeTypeAvenant.Ajustement));
        }
    }
}
