/*
 * Registers every interface of the professional-information service with Ninject, each mapped to
 * one concrete class in singleton scope, so each kernel builds one instance of each class and
 * hands that same instance to every consumer. The bindings cover assemblers, business components,
 * business workflows and the two service facades. Ninject builds the facades by resolving their
 * constructor parameters against the workflow bindings declared here. Since the facades are shared
 * singletons, they keep no per-call state: each call takes its database context as an argument or
 * opens one from the factory.
 */
using Ninject.Modules;

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Injection
{
    public class NinjectModule : Ninject.Modules.NinjectModule
    {
        /// <summary>
        /// Ninject calls Load when the module is loaded into a kernel, and every binding must be
        /// declared here before anything is resolved.
        /// </summary>
        public override void Load()
        {
            Bind<Interface.Assembleur.IRenseignementsProfessionnels>()
                .To<Assembleur.RenseignementsProfessionnels>()
                .InSingletonScope();
            Bind<Interface.Assembleur.IReponseObtenirRenseignementsProfessionnels>()
                .To<Assembleur.ReponseObtenirRenseignementsProfessionnels>()
                .InSingletonScope();
            Bind<Interface.BusinessComponent.IPolice>()
                .To<BusinessComponent.Police>()
                .InSingletonScope();
            Bind<Interface.BusinessComponent.IRenseignementsProfessionnels>()
                .To<BusinessComponent.RenseignementsProfessionnels>()
                .InSingletonScope();
            Bind<Interface.BusinessComponent.IListeIndustrieProfession>()
                .To<BusinessComponent.ListeIndustrieProfession>()
                .InSingletonScope();
            Bind<Interface.BusinessWorkflow.ICreationRenseignementsProfessionnels>()
                .To<BusinessWorkflow.CreationRenseignementsProfessionnels>()
                .InSingletonScope();
            Bind<Interface.BusinessWorkflow.IObtenirRenseignementsProfessionnels>()
                .To<BusinessWorkflow.ObtenirRenseignementsProfessionnels>()
                .InSingletonScope();
            Bind<Interface.BusinessWorkflow.IModificationRenseignementsProfessionnels>()
                .To<BusinessWorkflow.ModificationRenseignementsProfessionnels>()
                .InSingletonScope();
            Bind<Interface.BusinessWorkflow.ISupprimerRenseignementsProfessionnels>()
                .To<BusinessWorkflow.SupprimerRenseignementsProfessionnels>()
                .InSingletonScope();
            Bind<Interface.BusinessWorkflow.IObtenirListeProfession>()
                .To<BusinessWorkflow.ObtenirListeProfession>()
                .InSingletonScope();
            Bind<Interface.BusinessWorkflow.IActualisationProfession>()
                .To<BusinessWorkflow.ActualisationProfession>()
                .InSingletonScope();
            // The Interface.Service and Interface.BusinessWorkflow namespaces each declare an
            // IObtenirRenseignementsProfessionnels, so the namespace prefix is the only thing that
            // tells these bindings apart.
            Bind<Interface.Service.IRenseignementsProfessionnels>()
                .To<Service.RenseignementsProfessionnels>()
                .InSingletonScope();
            // Building this facade pulls in the workflow singletons bound to
            // Interface.BusinessWorkflow.IObtenirRenseignementsProfessionnels and
            // IObtenirListeProfession.
            Bind<Interface.Service.IObtenirRenseignementsProfessionnels>()
                .To<Service.ObtenirRenseignementsProfessionnels>()
                .InSingletonScope();
        }
    }
}
