using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Classe contenant les donnees propres à la section epargne libre dans le cas des versement forfaitaires
    /// </summary>
    public class VersementsForfaitairesViewModel
    {
        ///<summary>
        ///Annee d'etablissement du contrat
        /// </summary>
        public int AnneeDateEtablissement { get; set; }

        ///<summary>
        ///Age a la premiere protection de l'assure principal dans son contrat
        /// </summary>
        public int AgePremiereProtection { get; set; }

        ///<summary>
        ///Duree des revenu
        /// </summary>
        public int Duree { get; set; }

        ///<summary>
        /// Liste des versements forfaitaires de la police
        /// </summary>
        public List<VersementForfaitaireViewModel> VersementsForfaitaires { get; set; }

        ///<summary>
        /// Affiche la ligne de depots forfaitaires dans le rapport graphique de placement viager
        /// </summary>
        public bool InclureVersementsForfaitaires { get; set; }

        ///<summary>
        /// Affiche la ligne de retraits dans le rapport graphique de placement viager
        /// </summary>
        public bool InclureRetraits { get; set; }

        ///<summary>
        /// True si le type des retraits affichés dans le graphique de placement viager sont nets, false si ils sont bruts
        /// </summary>
        public bool TypeRetraitNet { get; set; }
    }
}
