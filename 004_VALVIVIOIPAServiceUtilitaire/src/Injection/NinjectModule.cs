using Ninject.Modules;

namespace VALVIVIO.IPA.Service.Utilitaire.Injection
{
    /// <summary>
    /// Module d'injection depandances des services du composant Utilitaire.
    /// </summary>
    public class NinjectModule : Ninject.Modules.NinjectModule
    {
        /// <summary>
        /// Charge les informations d'injection.
        /// </summary>
        public override void Load()
        {
            // L'assembleur de la requête EstObsolete (le composant d'affaires est lié par le module de Protection).
            Bind<Interface.Assembleur.IUtilitaireIllustration>().To<Assembleur.UtilitaireIllustration>().InSingletonScope();
        }
    }
}
