using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Représente une colonne du tableau des résultats
    /// </summary>
    public class ResultatColonneViewModel
    {
        /// <summary>
        /// Nom de la colonne
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Format d'affichage des valeurs de la colonne
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// Valeurs de la colonne, une par ligne
        /// </summary>
        public List<object> Data { get; set; }
    }
}
