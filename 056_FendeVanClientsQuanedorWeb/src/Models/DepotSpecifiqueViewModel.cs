using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Modèle d'affichage des depots spécifiques dans le rapport placement viager
    /// </summary>
    public class DepotSpecifiqueViewModel
    {
        ///<summary>
        ///Année d'etablissement du contrat
        ///</summary>
        public int AnneeDateEtablissement { get; set; }

        ///<summary>
        ///Age à la premiere protection de l'assuré principal dans son contrat
        /// </summary>
        public int AgePremiereProtection { get; set; }

        ///<summary>
        ///Liste des depots spécifiques de la police
        /// </summary>
        public List<IObtenirDepotsSpecifiesReponse> ListeDepotSpecifie { get; set; }

        ///<summary>
        ///Affiche sous forme de liste les depots spécifiques dans le rapport graphique de placement viager
        /// </summary>
        public bool EstAnnuel { get; set; }
    }
}
