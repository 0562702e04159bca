using System.Collections.Generic;
using VALVIVIO.IPA.Service.ProjectionPersonnalisee.Interface.BusinessEntity.Reponse;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Modele pour l'affichage pour ecran du rapport de projection personnalisee
    /// </summary>
    public class RapportProjectionPersonnaliseeViewModel
    {
        /// <summary>
        /// Indique le nombre de colonnes maximum autorisées dans le rapport.
        /// </summary>
        public int NombreColonnesMaximum { get; set; }

        /// <summary>
        /// Liste des projections personnalisees.
        /// </summary>
        public List<ColonneProjectionPersonnalisee> ColonnesProjectionPersonnalisees { get; set; }

        /// <summary>
        /// Liste des projections personnalisees choisies par le client.
        /// </summary>
        public List<ColonneProjectionPersonnalisee> ColonnesProjectionPersonnaliseesChoisies { get; set; }
    }
}
