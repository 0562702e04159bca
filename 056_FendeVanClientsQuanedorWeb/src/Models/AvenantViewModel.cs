using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Properties;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using FendeVan.Core.Models.Constants;


namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Classe représentant la structure de donnée pour les avenants.
    /// </summary>
    public class AvenantViewModel
    {
        /// <summary>
        /// Représente l'identifiant de l'avenant
        /// </summary>
        public int? AvenantId { get; set; }

        /// <summary>
        /// Représente le code d'identification unique de l'avenant
        /// </summary>
        public CoverageProductCode ProductCode { get; set; }

        /// <summary>
        /// Représente la description de l'avenant
        /// </summary>
        public string Description { get; set; }
        
        /// <summary>
        /// Represente la liste des details applicables
        /// </summary>
        [UIHint(TemplateType.ListeDeroulanteKeyValue)]
        public List<int> DetailsApplicables { get; set; }
        /// <summary>
        /// Type des details de l'avenant applicable
        /// </summary>
        public TypeDetail TypeDetailAvenant { get; set; }
        /// <summary>
        /// Detail de l'avenant selectionné par le client
        /// </summary>
        public string ValeurDetailSelectionnee { get; set; }
        /// <summary>
        /// Represente si l'avenant est applicable
        /// </summary>
        public bool EstApplicable
        {
            get; set;
        }

        /// <summary>
        /// Key/value pairs shown as the options of the rider's drop-down.
        /// </summary>
        public Dictionary<string, string> ChoixListeDeroulante { get; set; }

        /// <summary>
        /// Order of the rider within the list.
        /// </summary>
        public int Sequence { get; set; }

        public string PlanName { get; set; }

        /// <summary>
        /// Key/value choices for the supplementary product drop-down; the selected key goes in
        /// ProduitSupplementaire.
        /// </summary>
        public Dictionary<string,string> ListeProduitSupplementaires { get; set; }

        [UIHint(TemplateType.ListeDeroulanteKeyValue)]
        public string ProduitSupplementaire { get; set; }


        /// <summary>
        /// Product code of the policy the rider belongs to.
        /// </summary>
        public string PolicyProductCode { get; set; }
    }
}
