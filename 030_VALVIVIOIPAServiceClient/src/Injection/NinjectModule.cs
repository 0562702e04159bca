/*
 * Registers the client service's dependency graph with Ninject. The Age and ClientRefacto services
 * take workflows, and the Age service also takes an assembler; the workflows take business
 * components, so resolving a service builds the whole chain. Assemblers are bound as singletons,
 * one instance per kernel shared by every consumer. The other bindings keep Ninject's default
 * transient scope and yield a new instance on each resolution. The last three bindings plug IPA
 * components into interfaces defined by the core insured workflows.
 */
using Ninject.Modules;

namespace VALVIVIO.IPA.Service.Client.Injection
{
    public class NinjectModule : Ninject.Modules.NinjectModule
    {
        public override void Load()
        {
            // Because of InSingletonScope, any state these assemblers keep is shared across all
            // calls.
            Bind<Interface.Assembleur.IInfoClient>().To <Assembleur.InfoClient>().InSingletonScope();
            Bind<Interface.Assembleur.IInfoPersonneMorale>().To<Assembleur.InfoPersonneMorale>().InSingletonScope();
            Bind<Interface.Assembleur.IInfoPreneurMorale>().To<Assembleur.InfoPreneurMorale>().InSingletonScope();
            Bind<Interface.Assembleur.IInfoPreneurPhysique>().To<Assembleur.InfoPreneurPhysique>().InSingletonScope();
            Bind<Interface.Assembleur.IPreneurs>().To<Assembleur.Preneurs>().InSingletonScope();
            Bind<Assembleur.IAge>().To<Assembleur.Age>().InSingletonScope();
            Bind<Interface.BusinessComponent.IClient>().To <BusinessComponent.Client>();
            Bind<Interface.BusinessComponent.IPersonneMorale>().To<BusinessComponent.PersonneMorale>();
            Bind<Interface.BusinessComponent.IPreneurs>().To<BusinessComponent.Preneurs>();
            Bind<BusinessComponent.IAge>().To<BusinessComponent.Age>();
            Bind<BusinessComponent.IClientRefacto>().To<BusinessComponent.ClientRefacto>();
            Bind<Interface.BusinessWorkflow.IClient>().To<BusinessWorkflow.Client>();
            Bind<Interface.BusinessWorkflow.IPreneurs>().To<BusinessWorkflow.Preneurs>();
            Bind<BusinessWorkflow.IAge>().To<BusinessWorkflow.Age>();
            Bind<Interface.BusinessWorkflow.IClientRefacto>().To<BusinessWorkflow.ClientRefacto>();
            Bind<Interface.Services.IAge>().To<Services.Age>();
            Bind<Interface.Services.IClientRefacto>().To<Services.ClientRefacto>();
            // Un assuré ajouté par la commande du noyau (onglet Clients) est un client IPA.
            Bind<FendeVan.Core.Workflows.Insureds.Commands.Helpers.ICreateInsuredHelper>().To<BusinessComponent.CreationAssure>();
            // La date de naissance et le statut fumeur d'un client, mis à jour par le noyau, gardent une classe IPA.
            Bind<FendeVan.Core.Workflows.Insureds.Commands.Updaters.IInsuredFieldUpdater>().To<BusinessComponent.MiseAJourDateNaissance>().Named("BirthDate");
            // Both updaters bind the same interface, so each carries a name, and a consumer
            // selects one with "BirthDate" or "Smoker".
            Bind<FendeVan.Core.Workflows.Insureds.Commands.Updaters.IInsuredFieldUpdater>().To<BusinessComponent.MiseAJourStatutFumeur>().Named("Smoker");
        }
    }
}
