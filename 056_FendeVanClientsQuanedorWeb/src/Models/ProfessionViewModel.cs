using FendeVan.Clients.Quanedor.Web.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Modele de donnes pour modaliter rechercher une profession
    /// </summary>
    public class ProfessionViewModel
    {
        /// <summary>
        /// Constructeur sans parametre
        /// </summary>
        public ProfessionViewModel()
        {

        }

        /// <summary>
        /// Id de la profession
        /// </summary>
        public int ProfessionId { get; set; }

        /// <summary>
        /// Nom de la profession
        /// </summary>
        public string Nom { get; set; }

        /// <summary>
        /// Industrie de la profession
        /// </summary>
        public string Industrie { get; set; }

        /// <summary>
        /// Classe de la profession
        /// </summary>
        public string Classe { get; set; }

        /// <summary>
        /// Rente mensuelle
        /// </summary>
        public string Rente { get; set; }

        /// <summary>
        /// Mots cles lies a la classe
        /// </summary>
        public string MotsCles { get; set; }

        /// <summary>
        /// Identifiant de la profession
        /// </summary>
        public string CodeProfession { get; set; }

        /// <summary>
        /// Indique si la profession est relevable
        /// </summary>
        public bool EstRelevable { get; set; }
    }
}
