/*
 * Registers the service's bindings with Ninject, each as a singleton, so one instance serves every
 * resolution from the kernel. The many bindings of ITraitementListeDescription let Ninject supply
 * them all as the IEnumerable that GenerateurListeDescription takes. That class runs them by
 * Sequence rather than by registration order.
 */
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Rapport.Assembleur;
using VALVIVIO.IPA.Service.Rapport.BusinessComponent;
using VALVIVIO.IPA.Service.Rapport.BusinessWorkflow;
using VALVIVIO.IPA.Service.Rapport.Interface.Assembleur;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessComponent;
using Ninject;
using Ninject.Syntax;

namespace VALVIVIO.IPA.Service.Rapport.Injection
{
    public class NinjectModule : Ninject.Modules.NinjectModule
    {
        public override void Load()
        {
            Bind<IGenerateurMotDePasse>().To<GenerateurMotDePasse>().InSingletonScope();

            Bind<IAssembleurContexteSensibilisation>().To<AssembleurContexteSensibilisation>().InSingletonScope();
            Bind<Interface.BusinessWorkflow.IGenerateurListeDescription>().To<GenerateurListeDescription>().InSingletonScope();

            // List steps are added or removed here. A step's Sequence property, not its place in
            // this list, sets when it runs.
            Bind<ITraitementListeDescription>().To<ObtenirTrierProtectionsConjointes>().InSingletonScope();
            Bind<ITraitementListeDescription>().To<ObtenirTrierProtectionsNonConjointes>().InSingletonScope();

            Bind<ITraitementListeDescription>().To<DeterminerNomFichierProtectionAvecOption>().InSingletonScope();
            Bind<ITraitementListeDescription>().To<DeterminerNomFichierProtectionMG>().InSingletonScope();
            Bind<ITraitementListeDescription>().To<DeterminerNomFichierProtectionCPP>().InSingletonScope();
            Bind<ITraitementListeDescription>().To<DeterminerNomFichierAvenants>().InSingletonScope();
            Bind<ITraitementListeDescription>().To<AssignerNomFichier>().InSingletonScope();

            // The three sensibilisation steps shown use Sequence 700, 800 and 900, after
            // AssignerNomFichier at 600. Their names are therefore inserted as they are, without
            // suffixes or deduplication, at positions 1, 3 and 4.
            Bind<ITraitementListeDescription>().To<AjouterSensibilisationSelonPlateforme>().InSingletonScope();
            Bind<ITraitementListeDescription>().To<AjoutSensibilisationSelonOptionParticipation>().InSingletonScope();
            Bind<ITraitementListeDescription>().To<AjouterSensibilisationPaiementAbrege>().InSingletonScope();
            Bind<ITraitementListeDescription>().To<AjouterSensibilisationSoloSalaire>().InSingletonScope();
            Bind<ITraitementListeDescription>().To<DeterminerNomFichierSoloSalaire>().InSingletonScope();
            Bind<ITraitementListeDescription>().To<DeterminerNomFichierProtectionMaladie>().InSingletonScope();
            Bind<ITraitementListeDescription>().To<DeterminerNomFichierSoinsSante>().InSingletonScope();
        }
    }
}
