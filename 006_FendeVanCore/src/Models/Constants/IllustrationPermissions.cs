/*
 * Permission names for illustration features, held as strings whose values often differ from the
 * constant names.
 */
using System;

namespace FendeVan.Core.Models.Constants
{
    public static class IllustrationPermissions
    {
        /// <summary>
        /// Several values differ from their names: AdminConsole is Admin_Console and HomeOffice
        /// includes a parenthesised phrase, so use the constant rather than retyping the text.
        /// </summary>
        public const string AdminConsole = "Admin_Console";
        public const string Lock = "Lock";
        public const string Submit = "Submit";
        public const string Resubmit = "Resubmit";
        public const string Synchronize = "Synchronize";
        public const string Debug = "Debug";
        public const string HomeOffice = "HO (Home Office)";

        /// <summary>
        /// Tab permissions put an underscore after Tab, as does E_App, while most other feature
        /// values use spaces between words, such as Run Calc and Export Excel.
        /// </summary>
        public const string TabPlanDesign = "Tab_PlanDesign";
        public const string TabSpreadsheet = "Tab_Spreadsheet";
        public const string TabTransactions = "Tab_Transactions";
        public const string TabReportDesign = "Tab_ReportDesign";
        public const string EApp = "E_App";
        public const string RunCalc = "Run Calc";
        public const string Compare = "Compare";
        public const string ExportToExcel = "Export Excel";
        public const string EffectiveDate = "Effective Date";
        public const string PrivateTemplates = "PrivateTemplates";
        public const string PublicTemplates = "PublicTemplates";
        public const string DefaultSettings = "Default settings";
        public const string CommissionSummary = "Commission Summary";

        /// <summary>
        /// The two signature permissions are separate strings, each containing a space.
        /// </summary>
        public const string WetSignature = "Wet signature";
        public const string ElectronicSignature = "Electronic signature";

        /// <summary>
        /// Statistics and CertificateOfCompletion follow the same pattern: Statistics matches its
        /// name, while the certificate value has spaces.
        /// </summary>
        public const string Statistics = "Statistics";

        public const string CertificateOfCompletion = "Certificate of Completion";
        #region Obsolete

        /// <summary>
        /// Each use of this constant raises a build warning naming the replacement in the
        /// Permissions class; the string value is unchanged.
        /// </summary>
        [Obsolete("Use Administration from FendeVan.Core.Models.Constants.Permissions")]
        public const string Administration = "Administration";

        /// <summary>
        /// Like Administration above, this is marked obsolete in favour of the Permissions class.
        /// </summary>
        [Obsolete("Use AdministrationViewOnly from FendeVan.Core.Models.Constants.Permissions")]
        public const string AdministrationViewOnly = "AdministrationViewOnly";

        #endregion Obsolete
    }
}
