using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Web.Properties;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Modèle de l'option
    /// </summary>
    public class OptionViewModel
    {
        /// <summary>
        /// Identifant de la protection. Utiliser pour la rider exonération.
        /// Les vais ider à exonérer viennent dans ce champ
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public int? ProtectionId { get; set; }

        /// <summary>
        /// Flag permettant de savoir si l'option est a été sélectionné
        /// </summary>
        [Display(Name = "EmptyString", ResourceType = typeof(Settings))]
        public bool Selectionne { get; set; }

        /// <summary>
        /// Description de la protection telle qu'affiché dans les rapports
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Identifiant unique de la protection généré à partir du code, prénom et nom de l'assuré
        /// </summary>        
        public string IdentifiantUnique { get; set; }

        /// <summary>
        /// Code du produit
        /// </summary>
        public int CodeProduit { get; set; }

        /// <summary>
        /// Flag qui dit si l'option est applicable pour le produit sélectionné.
        /// </summary>
        public bool EstApplicable { get; set; }

        /// <summary>
        /// Prestation mensuelle ou indemnisation ou exonération
        /// </summary>        
        public CoverageProductCode Type { get; set; }

        /// <summary>
        /// Montant de la protection
        /// </summary>
        [Display(Name = "EmptyString", ResourceType = typeof(Settings))]
        [DataType(DataType.Currency)]
        public int? MontantOption { get; set; }

        /// <summary>
        /// Flag si la protection a une prime théorique
        /// </summary>
        public bool PossedeSurprime { get; set; }

        /// <summary>
        /// Position de la protection dans l'affichage des options
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// Information sur les clients couvert
        /// </summary>        
        public InfoAssureViewModel AssuresInfo { get; set; }

        /// <summary>
        /// Nom de la protection
        /// </summary>
        public string Nom { get; set; }

        /// <summary>
        /// Liste des clients couvert
        /// </summary>        
        public Dictionary<string, string> Regroupements { get; set; }

        /// <summary>
        /// Client selectionne qui va etre en vigueur
        /// </summary>
        [UIHint(TemplateType.ListeDeroulanteKeyValue)]
        public CoverageProductCode RegroupementSelectionne { get; set; }

        /// <summary>
        /// Code de la protection
        /// </summary>
        public string CodeProtection { get; set; }

        /// <summary>
        /// Indique si l'option est obligatoire
        /// </summary>
        public bool Obligatoire { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public OptionViewModel()
        {
            // Groupings start as an empty dictionary so a view can list them without a null check.
            // A selected grouping that is not in the dictionary shows no selection in the
            // drop-down.
            Regroupements = new Dictionary<string, string>();
        }
    }
}
