using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Configuration;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class ContexteViewModel
    {
        /// <summary>
        /// Read once per application from the DesktopMode setting and shared by every instance.
        /// </summary>
        private static readonly bool isDesktop;

        /// <summary>
        /// Sommaire affiché
        /// </summary>
        public SommaireViewModel Sommaire { get; set; }

        /// <summary>
        /// Illustration de la lectur de l'illustration en cours
        /// </summary>
        public IllustrationViewModel Illustration;
        /// <summary>
        /// Permet conserver l'illustration actuellement sélectionné dans recherche
        /// </summary>
        public int IllustrationSelectionnee;

        /// <summary>
        /// Nombre maximal d'illustration pouvant etre ouvertes
        /// </summary>
        public int NbreMaxIllustrationsOuvertes = 1;

        /// <summary>
        /// Déifinit l'onglet à afficher lors de l'ouverture de l'illustration
        /// </summary>
        public OngletNavigation OngletNavigation;

        /// <summary>
        /// Permet de set l'identifiant de l'agent connecté.
        /// Soit celui de la personne connectée à IPA DS, soit
        /// celui sélectionné dans 'sélectionner compagnie'
        /// </summary>
        public int AgentIdConnecte { get; set; }

        public bool IsDesktop
        {
            get { return isDesktop; }
        }

        public ContexteViewModel()
        {
            // Created so that views can read Illustration before one is loaded.
            Illustration = new IllustrationViewModel();
        }

        static ContexteViewModel()
        {
            // A missing or unparsable value leaves isDesktop false.
            bool.TryParse(ConfigurationManager.AppSettings["DesktopMode"], out isDesktop);
        }
    }
}
