using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Classe contenant les élément à afficher dans une ligne d'un affichage sommaire
    /// </summary>
    public class SommaireLigneDetailViewModel
    {
        ///<summary>
        /// Identifiant de participation de l'élément affiché dans la ligne
        /// </summary>
        public int IdParticipation { get; set; }

        ///<summary>
        /// Description du contenu de la ligne
        /// </summary>
        public string Description { get; set; }

        ///<summary>
        /// Montant associé à la ligne
        /// </summary>
        [UIHint(TemplateType.Monetaire)]
        [DataType(DataType.Currency)]
        [Display(Name = "Montant")]
        [DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal? Montant { get; set; }

        ///<summary>
        /// Controller dans lequel doit naviguer la ligne au clic
        /// </summary>
        public string ControllerCible { get; set; }

        ///<summary>
        /// Action à déclencher dans le controller cible de la ligne au clic
        /// </summary>
        public string ActionCible { get; set; }

        ///<summary>
        /// Texte de la colonne du total qui va être affiché
        /// </summary>
        public string TexteColonneTotale { get; set; }

        ///<summary>
        /// Id html de l'ancre liée cette ligne
        /// </summary>
        public string IdAncre { get; set; }

        ///<summary>
        /// Nb de pixels à rétirer pour que la position de l'ancre soit bonne
        /// </summary>
        public int NbPixelRetrait { get; set; }
    }
}
