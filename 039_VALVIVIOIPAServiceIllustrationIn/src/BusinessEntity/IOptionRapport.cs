using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity
{
    /// <summary>
    /// One configurable report option: a numeric and a string key, a FieldType, grouping and report
    /// strings, an editability flag, and DefaultValue and Value both held as strings whatever the
    /// FieldType.
    /// </summary>
    public interface IOptionRapport
    {
        int ReportOptionId { get; set; }
        string ReportOptionKey { get; set; }
        FieldType ReportOptionType { get; set; }
        /// <summary>
        /// Nullable, so an option may carry no sort position at all.
        /// </summary>
        int? SortOrder { get; set; }
        string Groupe { get; set; }
        string Rapport { get; set; }
        bool IsEditable { get; set; }
        string DefaultValue { get; set; }
        string Value { get; set; }
        int? RegleAffichage { get; set; }
        bool? EnregistreePrefUtil { get; set; }
        int? TypeGroupe { get; set; }
    }
}
