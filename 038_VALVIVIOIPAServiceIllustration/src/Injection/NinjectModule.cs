/*
 * Registers with the Ninject container which concrete class serves each interface of the
 * illustration service's assembler, business-component and business-workflow layers. When a kernel
 * loads this module, Load records one binding per interface. Later requests for an interface get
 * that class, with its own constructor dependencies resolved from these same bindings. Every
 * binding is singleton, so each kernel builds one instance per class and hands it to all
 * consumers.
 */
namespace VALVIVIO.IPA.Service.Illustration.Injection
{
    /// <summary>
    /// Module d'injection de dépendances du service d'illustration : chaque interface d'assembleur,
    /// de composant et de workflow vers sa classe.
    /// </summary>
    public class NinjectModule : Ninject.Modules.NinjectModule
    {
        /// <summary>
        /// Charge les informations d'injection. Les interfaces portent le même nom d'une couche à
        /// l'autre (IIllustration, IPolice, IEpargne, ...), d'où les noms qualifiés.
        /// </summary>
        public override void Load()
        {
            // Assembler bindings. InSingletonScope makes the kernel create the class on its first
            // request and return that same object afterwards, so any field it keeps is shared by
            // every caller of that kernel.
            Bind<Interface.Assembleur.ICentreFinancier>().To<Assembleur.CentreFinancier>().InSingletonScope();
            Bind<Interface.Assembleur.ICoordonneesRepresentant>().To<Assembleur.CoordonneesRepresentant>().InSingletonScope();
            Bind<Interface.Assembleur.IDesignationProfessionnelle>().To<Assembleur.DesignationProfessionnelle>().InSingletonScope();
            Bind<Interface.Assembleur.IIllustration>().To<Assembleur.Illustration>().InSingletonScope();
            Bind<Interface.Assembleur.IIllustrationObtenirPortfolio>().To<Assembleur.IllustrationObtenirPortfolio>().InSingletonScope();
            Bind<Interface.Assembleur.IModifierCotationSpecialePoliceRequete>().To<Assembleur.ModifierCotationSpecialePoliceRequete>().InSingletonScope();
            Bind<Interface.Assembleur.IObtenirCotationSpecialeRequete>().To<Assembleur.ObtenirCotationSpecialeRequete>().InSingletonScope();
            Bind<Interface.Assembleur.IRapport>().To<Assembleur.Rapport>().InSingletonScope();
            Bind<Interface.Assembleur.IReseau>().To<Assembleur.Reseau>().InSingletonScope();
            Bind<Interface.Assembleur.IUtilisateur>().To<Assembleur.Utilisateur>().InSingletonScope();

            // Business-component bindings. ICoordonneesRepresentant, IIllustration and
            // IUtilisateur also appear in the other two layers and bind to different classes
            // there, so only the namespace prefix decides which class a consumer receives.
            Bind<Interface.BusinessComponent.IAiguilleur>().To<BusinessComponent.Aiguilleur>().InSingletonScope();
            Bind<Interface.BusinessComponent.ICoordonneesRepresentant>().To<BusinessComponent.CoordonneesRepresentant>().InSingletonScope();
            Bind<Interface.BusinessComponent.ICotationSpecialePolice>().To<BusinessComponent.CotationSpecialePolice>().InSingletonScope();
            Bind<Interface.BusinessComponent.IEpargne>().To<BusinessComponent.Epargne>().InSingletonScope();
            Bind<Interface.BusinessComponent.IIllustration>().To<BusinessComponent.Illustration>().InSingletonScope();
            Bind<Interface.BusinessComponent.IIllustrationSoinsSante>().To<BusinessComponent.IllustrationSoinsSante>().InSingletonScope();
            Bind<Interface.BusinessComponent.IObtenirExcelTableauResultat>().To<BusinessComponent.ObtenirExcelTableauResultat>().InSingletonScope();
            Bind<Interface.BusinessComponent.IOptionRapport>().To<BusinessComponent.OptionRapport>().InSingletonScope();
            Bind<Interface.BusinessComponent.IPolice>().To<BusinessComponent.Police>().InSingletonScope();
            Bind<Interface.BusinessComponent.IUtilisateur>().To<BusinessComponent.Utilisateur>().InSingletonScope();

            // Workflow bindings. Load only records mappings and creates no instance, so an
            // unresolvable constructor dependency shows up only when an interface is first
            // requested. A second binding for an interface already listed here would make
            // resolving that interface fail as ambiguous.
            Bind<Interface.BusinessWorkflow.IAiguilleur>().To<BusinessWorkflow.Aiguilleur>().InSingletonScope();
            Bind<Interface.BusinessWorkflow.ICoordonneesRepresentant>().To<BusinessWorkflow.CoordonneesRepresentant>().InSingletonScope();
            Bind<Interface.BusinessWorkflow.ICotationSpecialePolice>().To<BusinessWorkflow.CotationSpecialePolice>().InSingletonScope();
            Bind<Interface.BusinessWorkflow.IEpargne>().To<BusinessWorkflow.Epargne>().InSingletonScope();
            Bind<Interface.BusinessWorkflow.IIllustration>().To<BusinessWorkflow.Illustration>().InSingletonScope();
            Bind<Interface.BusinessWorkflow.IPolice>().To<BusinessWorkflow.Police>().InSingletonScope();
            Bind<Interface.BusinessWorkflow.IUtilisateur>().To<BusinessWorkflow.Utilisateur>().InSingletonScope();
        }
    }
}
