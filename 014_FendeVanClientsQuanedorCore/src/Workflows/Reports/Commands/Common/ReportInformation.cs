using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Reports.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common
{
    /// <summary>
    /// Information for a Report
    /// </summary>
    public class ReportInformation
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ReportInformation()
        {
            // The option collection starts empty rather than null, so the update handler's Any()
            // check does not throw. AttachedFiles is not initialized and stays null.
            this.ReportOptions = new Collection<ReportOptionInformation>();
        }

        /// <summary>
        /// Primary Key
        /// </summary>
        public int ReportId { get; set; }

        /// <summary>
        /// Type of report for the policy
        /// </summary>
        public ReportType ReportType { get; set; }

        /// <summary>
        /// Whether to include the underwriting requirements
        /// </summary>
        public bool UnderwritingRequirements { get; set; }

        /// <summary>
        /// Whether to include the scale of commissions
        /// </summary>
        public bool CommissionSummary { get; set; }

        /// <summary>
        /// Who the report is for
        /// </summary>
        public string DesignedFor { get; set; }

        /// <summary>
        /// The commission override
        /// </summary>
        public int? CommissionOverride { get; set; }

        /// <summary>
        /// The language
        /// </summary>
        public Language? Language { get; set; }

        /// <summary>
        /// Business Card
        /// </summary>
        public BusinessCard BusinessCard { get; set; }

        /// <summary>
        /// Selected ReportOptions in the ReportOptions tab
        /// </summary>
        public ICollection<ReportOptionInformation> ReportOptions { get; set; }

        /// <summary>
        /// Selected AttachedFiles in the ReportOptions tab
        /// </summary>
        public ICollection<AttachedFileInformation> AttachedFiles { get; set; }

        /// <summary>
        /// The report's notes
        /// </summary>
        public string ReportNotes { get; set; }
    }

    /// <summary>
    /// Information for a ReportOption for a Policy
    /// </summary>
    public class ReportOptionInformation
    {
        /// <summary>
        /// The ReportOptionId to which this ReportOption Value relates
        /// </summary>
        public int ReportOptionId { get; set; }

        /// <summary>
        /// The ReportOptionKey to which this ReportOption Value relates
        /// </summary>
        public string ReportOptionKey { get; set; }
        
        /// <summary>
        /// The ReportOptionTtype to which this ReportOption Value relates
        /// </summary>
        public FieldType ReportOptionType { get; set; }

        /// <summary>
        /// Whether the property should be editable in the UI
        /// </summary>
        public bool IsEditable { get; set; }

        /// <summary>
        /// The sort order in the UI
        /// </summary>
        public int? SortOrder { get; set; }

        /// <summary>
        /// The group in which the group is in
        /// </summary>
        public string IPA_Groupe { get; set; }

        /// <summary>
        /// The report in which the report is in
        /// </summary>
        public string IPA_Rapport { get; set; }

        /// <summary>
        /// Indicateur servant à savoir s'il faut ignorer l'option lors du calcul de rapport.
        /// </summary>
        public int IPA_RegleAffichage { get; set; }

        /// <summary>
        /// L'option a été enregistrée comme préférence utilisateur par l'utilisateur
        /// </summary>
        public bool IPA_EnregistreePrefUtil { get; set; }

        /// <summary>
        /// Le TypeGroupeRapport dont la rubrique fait partie.
        /// </summary>
        public int? IPA_TypeGroupe { get; set; }
    }
}
