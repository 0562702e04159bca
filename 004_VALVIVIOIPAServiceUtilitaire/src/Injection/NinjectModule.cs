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
            // Le composant d'affaires (UtilitaireIllustration) est lié par le module du service Protection.
            Bind<Interface.Assembleur.IUtilitaireIllustration>().To<Assembleur.UtilitaireIllustration>().InSingletonScope();
        }
    }
}
