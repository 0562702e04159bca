using FieldType = FendeVan.Core.Infrastructure.Types.Enums.FieldType;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Représente une option du rapport de l'illustration
    /// </summary>
    public class ReportOption
    {
        /// <summary>
        /// Id de l'option
        /// </summary>
        public int ReportOptionID { get; set; }

        /// <summary>
        /// Champ de l'option
        /// </summary>
        public Types.UIEnums.ReportOption ReportOptionField { get; set; }

        /// <summary>
        /// Indique si l'option est modifiable
        /// </summary>
        public bool Editable { get; set; }

        /// <summary>
        /// Ordre d'affichage de l'option
        /// </summary>
        public int SortOrder { get; set; }

        /// <summary>
        /// Type de la valeur de l'option
        /// </summary>
        public FieldType Type { get; set; }

        /// <summary>
        /// Valeur de l'option
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Groupe de l'option
        /// </summary>
        public string IPA_Groupe { get; set; }

        /// <summary>
        /// Rapport de l'option
        /// </summary>
        public string IPA_Rapport { get; set; }

        /// <summary>
        /// Type du groupe de l'option (OptionGroupType)
        /// </summary>
        public int? IPA_TypeGroupe { get; set; }
    }
}
