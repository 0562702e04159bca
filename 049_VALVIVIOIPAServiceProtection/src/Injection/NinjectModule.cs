/*
 * Registers the protection service's interfaces with their implementations for the Ninject kernel,
 * grouped by layer: assemblers, business components, business workflows and service endpoints.
 * Every binding uses singleton scope, so the kernel reuses one instance per binding, and a class
 * listed here must not keep per-call state in fields. Ninject builds each implementation by
 * resolving its constructor parameters from bindings. A class whose constructor asks for an
 * interface bound neither here nor in another loaded module fails at activation. Many interface
 * names exist in several layers, so the bindings spell out the Interface sub-namespace or rely on
 * the aliases.
 */
using VALVIVIO.IPA.Service.Protection.Assembleur;
using VALVIVIO.IPA.Service.Protection.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.BusinessComponent.Helper;
using VALVIVIO.IPA.Service.Protection.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.Assembleur;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.Helper;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Services;
using VALVIVIO.IPA.Service.Protection.Interface.Services;
using VALVIVIO.IPA.Service.Utilitaire.BusinessComponent;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using IPrestation = VALVIVIO.IPA.Service.Protection.Interface.Services.IPrestation;
using Prestation = VALVIVIO.IPA.Service.Protection.Services.Prestation;
using ISoinsSante = VALVIVIO.IPA.Service.Protection.Interface.Services.ISoinsSante;

namespace VALVIVIO.IPA.Service.Protection.Injection
{
    public class NinjectModule : Ninject.Modules.NinjectModule
    {
        public override void Load()
        {
            // Assembler bindings. IObtenirOptions here maps to the assembler ObtenirOptions, which
            // is distinct from IObtenirOption, bound further down to the business component.
            Bind<Interface.Assembleur.IAssure>().To<Assembleur.Assure>().InSingletonScope();
            Bind<Interface.Assembleur.IProtection>().To<Assembleur.Protection>().InSingletonScope();
            Bind<ICreerProtectionRequete>().To<CreerProtectionRequete>().InSingletonScope();
            Bind<ICreerOptionRequete>().To<CreerOptionRequete>().InSingletonScope();
            Bind<IObtenirCotationSpecialeRequete>().To<ObtenirCotationSpecialeRequete>().InSingletonScope();
            Bind<IModifierCotationSpecialeRequete>().To<ModifierCotationSpecialeRequete>().InSingletonScope();
            Bind<Interface.Assembleur.IListeShortNames>().To<Assembleur.ListeShortNames>().InSingletonScope();
            Bind<IObtenirOptions>().To<Assembleur.ObtenirOptions>().InSingletonScope();
            // IMontantRenteMaximum is bound separately in the assembler, business-component and
            // workflow layers. Each line must pair the interface and class of the same layer, or
            // the generic constraint on To stops it compiling.
            Bind<Interface.Assembleur.IMontantRenteMaximum>().To<Assembleur.MontantRenteMaximum>().InSingletonScope();            

            Bind<Interface.BusinessComponent.IOffrePreferentielle>().To<OffrePreferentielle>().InSingletonScope();
            // This business-component IProtection is the one ActualisationProtectionsEnfants calls
            // to delete ineligible child protections.
            Bind<Interface.BusinessComponent.IProtection>().To<BusinessComponent.Protection>().InSingletonScope();
            Bind<VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IPrestation>().To<BusinessComponent.Prestation>().InSingletonScope();            
            Bind<VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IGarantie>().To<BusinessComponent.Garantie>().InSingletonScope();            
            // BusinessComponent.Protection also serves the business-component IAssure through its
            // own binding, so retargeting either binding leaves the other still on Protection.
            Bind<VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IAssure>().To<BusinessComponent.Protection>().InSingletonScope();            
            Bind<VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IObtenirProtectionsRabais>().To<BusinessComponent.ObtenirProtectionsRabais>().InSingletonScope();            
            Bind<VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.ICotationSpeciale>().To<BusinessComponent.CotationSpeciale>().InSingletonScope();
            Bind<VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IOption>().To<BusinessComponent.Option>().InSingletonScope();
            Bind<IUtilitaireIllustration>().To<UtilitaireIllustration>().InSingletonScope();
            Bind<Interface.BusinessComponent.IListeShortNames>().To<BusinessComponent.ListeShortNames>().InSingletonScope();
            Bind<Interface.BusinessComponent.IDeterminationCodePlan>().To<BusinessComponent.DeterminationCodePlan>().InSingletonScope();
            Bind<IDeterminationCodeGarantieOscar>().To<DeterminationCodeGarantieOscar>().InSingletonScope();
            Bind<IDeterminationCodeSousTable>().To<DeterminationCodeSousTable>().InSingletonScope();
            Bind<Interface.BusinessComponent.IAvenant>().To<BusinessComponent.Avenant>().InSingletonScope();
            Bind<IModificationStructurePrimeOption>().To<ModificationStructurePrimeOption>().InSingletonScope();
            Bind<IAdmissibiliteOptions>().To<AdmissibiliteOptions>().InSingletonScope();            
            Bind<IObtenirOption>().To<ObtenirOption>().InSingletonScope();
            Bind<IObtenirPrestations>().To<ObtenirPrestations>().InSingletonScope();            
            Bind<Interface.BusinessComponent.IMethodeCalculAge>().To<BusinessComponent.MethodeCalculAge>().InSingletonScope();
            Bind<Interface.BusinessComponent.IMontantRenteMaximum>().To<BusinessComponent.MontantRenteMaximum>().InSingletonScope();
            Bind<Interface.BusinessComponent.IAppliquerMontantRente>().To<BusinessComponent.AppliquerMontantRente>().InSingletonScope();
            Bind<Interface.BusinessComponent.IModifierSituationFamiliale>().To<BusinessComponent.ModifierSituationFamiliale>().InSingletonScope();
            // Supplies the eligibility check ActualiserAvenantsSoinsSante uses to decide which
            // riders to delete.
            Bind<IAdmissibiliteSoinsSante>().To<AdmissibiliteSoinsSante>().InSingletonScope();

            // Workflow layer. This IProtection is the one ActualisationProtectionsEnfants receives
            // to list a policy's child protections.
            Bind<Interface.BusinessWorkflow.IProtection>().To<BusinessWorkflow.Protection>().InSingletonScope();
            Bind<Interface.BusinessWorkflow.IPrestation>().To<BusinessWorkflow.Prestation>().InSingletonScope();
            Bind<Interface.BusinessWorkflow.IAssure>().To<BusinessWorkflow.Assure>().InSingletonScope();
            Bind<Interface.BusinessWorkflow.ICotationSpeciale>().To<BusinessWorkflow.CotationSpeciale>().InSingletonScope();            
            Bind<VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IOption>().To<BusinessWorkflow.Option>().InSingletonScope();
            // DeterminationCodePlan, MethodeCalculAge, MontantRenteMaximum, AppliquerMontantRente
            // and ModifierSituationFamiliale each have workflow and business-component versions
            // bound side by side under the same short interface name.
            Bind<VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IDeterminationCodePlan>().To<BusinessWorkflow.DeterminationCodePlan>().InSingletonScope();            
            Bind<VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IAvenant>().To<BusinessWorkflow.Avenant>().InSingletonScope();
            Bind<VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IPeriodeIndemnisation>().To<BusinessWorkflow.PeriodeIndemnisation>().InSingletonScope();
            Bind<VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IMethodeCalculAge>().To<BusinessWorkflow.MethodeCalculAge>().InSingletonScope();
            Bind<VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IMontantRenteMaximum>().To<BusinessWorkflow.MontantRenteMaximum>().InSingletonScope();
            Bind<VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IAppliquerMontantRente>().To<BusinessWorkflow.AppliquerMontantRente>().InSingletonScope();
           
            Bind<ICreationSoinsSante>().To<CreationSoinsSante>().InSingletonScope();
            Bind<Interface.BusinessWorkflow.IModifierSituationFamiliale>().To<BusinessWorkflow.ModifierSituationFamiliale>().InSingletonScope();
            Bind<IModificationRegimeProtection>().To<BusinessWorkflow.ModificationRegimeProtection>().InSingletonScope();
            // These two workflows hold only injected interfaces in readonly fields, which fits the
            // shared singleton instance.
            Bind<IActualisationProtectionsEnfants>().To<ActualisationProtectionsEnfants>().InSingletonScope();
            Bind<IRemplacementAssureSoinsSante>().To<RemplacementAssureSoinsSante>().InSingletonScope();
            Bind<IActualiserAvenantsSoinsSante>().To<ActualiserAvenantsSoinsSante>().InSingletonScope();

            // Service-layer bindings. Services.IAvenant is what ActualiserAvenantsSoinsSante calls
            // to delete an ineligible rider.
            Bind<Interface.Services.IProtection>().To<Services.Protection>().InSingletonScope();
            Bind<IPrestation>().To<Prestation>().InSingletonScope();
            Bind<Interface.Services.IAvenant>().To<Services.Avenant>().InSingletonScope();
            Bind<IRente>().To<Rente>().InSingletonScope();
            // Adding a second binding for any interface already listed would make a plain request
            // for it ambiguous, and activation would fail.
            Bind<ISoinsSante>().To<SoinsSante>().InSingletonScope();
        }
    }
}
