/*
 * Report option with untyped object Value and DefaultValue, which readers must cast, plus IPA_
 * fields, where IPA_TypeGroupe is a nullable int.
 */
namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Common
{
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Workflows.Reports.Common;


    public class IPAReportOptionInformation : ReportOptionInformation
    {
        public object Value { get; set; }
        public object DefaultValue { get; set; }

        public string IPA_Groupe { get; set; }

        public string IPA_Rapport { get; set; }

        public int IPA_RegleAffichage { get; set; }

        public bool IPA_EnregistreePrefUtil { get; set; }

        public int? IPA_TypeGroupe { get; set; }
    }
}
