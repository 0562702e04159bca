using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Web.Properties;
using System.Collections.Generic;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class PlacementViewModel
    {
        //Cette proprieté s'affiche si le choix est épargne canada
        [Display(Name = "placements_taux_rendement_initial", ResourceType = typeof(Labels))]
        public decimal TauxRendementInitial { get; set; }

        //Cette proprieté s'affiche si le choix est épargne canada
        //Période du taux (les deux premieres années)
        [Display(Name = "placements_taux_rendement_initial_duree", ResourceType = typeof(Labels))]
        public int TauxRendementInitialDuree { get; set; }

        //Cette proprieté s'affiche si le choix est épargne désjardins
        //C'est la garantie du taux de compte transitoire
        [Display(Name = "placements_taux_compte_transitoire", ResourceType = typeof(Labels))]
        public decimal TauxCompteTransitoire { get; set; }

        //Cette proprieté s'affiche si le choix est épargne désjardins est de type variable
        //C'est la garantie du taux de rendement final
        [Display(Name = "placements_taux_rendement_final", ResourceType = typeof(Labels))]
        public decimal? TauxRendementFinal { get; set; }

        public bool RendementFinalActif { get; set; }

        /// <summary>
        /// Never set by the constructor or by anything else in this file, so it stays false unless
        /// the caller sets it.
        /// </summary>
        public PlacementViewModel(IObtenirEpargneReponse reponseEpargne)
        {
            // Copies the savings rates from the service reply once. A null reply throws here, and
            // later changes to the reply are not seen.
            TauxRendementInitial = reponseEpargne.TauxRendementInitial;
            TauxRendementInitialDuree = reponseEpargne.TauxRendementDuree;
            TauxCompteTransitoire = reponseEpargne.TauxCompteTransitoire;
            TauxRendementFinal = reponseEpargne.TauxRendementFinal;
        }

        /// <summary>
        /// Not set by the constructor, so it stays null until the caller assigns it.
        /// </summary>
        public PortefeuilleViewModel Portefeuille { get; set; }
    }

    public class PortefeuilleViewModel
    {
        /// <summary>
        /// Le fond combiné représente le nom et le pourcentage de représentation de celui-ci
        /// .dans le portefeuule selectionné
        /// </summary>
        public List<FondViewModel> ListeFond { get; set; }
        /// <summary>
        /// Upper bound on the funds in a portfolio. It is stored only and not checked against
        /// ListeFond here.
        /// </summary>
        public int NbMaxFonds { get; set; }
    }
}
