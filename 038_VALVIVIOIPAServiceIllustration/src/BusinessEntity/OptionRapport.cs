/*
 * Describes one report option: its id and key, field type, group, report, edit flag, default and
 * current value, and display rule.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity
{
    public class OptionRapport : IOptionRapport
    {
        public int ReportOptionId { get; set; }
        public string ReportOptionKey { get; set; }
        public FieldType ReportOptionType { get; set; }
        /// <summary>
        /// Nullable, so options without an order stay null instead of sorting as 0.
        /// </summary>
        public int? SortOrder { get; set; }
        public string Groupe { get; set; }
        public string Rapport { get; set; }
        public bool IsEditable { get; set; }
        /// <summary>
        /// Value and DefaultValue are strings whatever ReportOptionType holds, so a typed reading
        /// has to parse them.
        /// </summary>
        public string DefaultValue { get; set; }
        public string Value { get; set; }
        public int? RegleAffichage { get; set; }
        /// <summary>
        /// Three-state flag: null is kept distinct from false.
        /// </summary>
        public bool? EnregistreePrefUtil { get; set; }
        public int? TypeGroupe { get; set; }
    }
}
