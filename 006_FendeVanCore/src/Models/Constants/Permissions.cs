/*
 * Names permissions as string constants: access modes, portfolio and case actions, tabs, features,
 * template and signature rights, and category names. Each value is the exact permission text, and
 * the styles differ between entries: some values use underscores, some spaces, some no separator,
 * and some differ in capitals. As const fields, they are copied into referencing assemblies at
 * compile time.
 */
namespace FendeVan.Core.Models.Constants
{
    public static class Permissions
    {
        /// <summary>
        /// The Access_ values and Admin_Console use an underscore between words.
        /// </summary>
        public const string AccessWeb ="Access_Web";
        public const string AccessLocal = "Access_Local";
        public const string AdminConsole = "Admin_Console";

        /// <summary>
        /// Create_Portfolio and Open_Portfolio take an underscore, but AssignPortfolio below has
        /// none.
        /// </summary>
        public const string CreatePortfolio = "Create_Portfolio";
        public const string OpenPortfolio = "Open_Portfolio";

        /// <summary>
        /// These action values are single words, so each value is the same as its member name.
        /// </summary>
        public const string Save = "Save";
        public const string Modify = "Modify";
        public const string Lock = "Lock";
        public const string Submit = "Submit";
        public const string Resubmit = "Resubmit";
        public const string Synchronize = "Synchronize";

        public const string Debug = "Debug";
        /// <summary>
        /// The value is HO (Home Office), with a space and parentheses, so use the constant rather
        /// than retyping the text.
        /// </summary>
        public const string HomeOffice = "HO (Home Office)";

        /// <summary>
        /// Admin can assign portfolio to an agent.
        /// </summary>
        public const string AssignPortfolio = "AssignPortfolio";        
     
        /// <summary>
        /// The tab values share the Tab_ prefix.
        /// </summary>
        public const string TabPlanDesign = "Tab_PlanDesign";
        public const string TabSpreadsheet = "Tab_Spreadsheet";
        public const string TabTransactions = "Tab_Transactions";
        public const string TabReportDesign = "Tab_ReportDesign";

        /// <summary>
        /// These values use spaces, as in Business Card, except E_App. Member and value can differ:
        /// ExportToExcel maps to Export Excel, and EffectiveDate to Effective Date.
        /// </summary>
        public const string BusinessCard = "Business Card";
        public const string EApp = "E_App";
        public const string SignIn = "Sign In";
        public const string RunCalc = "Run Calc";
        public const string ViewReport = "View Report";
        public const string Compare = "Compare";
        public const string ExportToExcel = "Export Excel";
        public const string EffectiveDate = "Effective Date";
        

        /// <summary>
        /// The template values have no separator, while CommissionSummary's value is Commission
        /// Summary, with a space.
        /// </summary>
        public const string PrivateTemplates = "PrivateTemplates";
        public const string PublicTemplates = "PublicTemplates";
        public const string CommissionSummary = "Commission Summary";

        /// <summary>
        /// The signature values capitalise only their first word.
        /// </summary>
        public const string WetSignature = "Wet signature";
        public const string ElectronicSignature = "Electronic signature";
   
        
        public const string IllustrationCategory = "Illustration";
        public const string ProductsCategory = "Products";
        /// <summary>
        /// The value is Electronic Signature with a capital S, a different string from
        /// ElectronicSignature's Electronic signature.
        /// </summary>
        public const string ElectronicSignatureCategory = "Electronic Signature";
        public const string ReportsCategory = "Reports";
        /// <summary>
        /// Administration and AdministrationViewOnly have no Category suffix, and each value is the
        /// same as its member name.
        /// </summary>
        public const string Administration = "Administration";
        public const string AdministrationViewOnly = "AdministrationViewOnly";
    }
}
