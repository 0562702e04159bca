/*
 * Section name strings, mostly identical to their constant names.
 */
namespace FendeVan.Core.Models.Constants
{
    public static class SectionNames
    {
        public const string ProductSelector = "ProductSelector";
        public const string Products = "Products";
        public const string Insurance = "Insurance";
        public const string SI = "SI";
        public const string Client = "Client";
        /// <summary>
        /// GetEOS holds a value with a space, and UpdateSofware keeps that exact spelling in its
        /// value, so both must be used as written.
        /// </summary>
        public const string GetEOS = "Get EOS";
        public const string UpdateSofware = "UpdateSofware";
        public const string Wealth = "Wealth";
        public const string PlanDesign = "PlanDesign";
        public const string ReportDesign = "ReportDesign";
        public const string SharedOwnership = "SharedOwnership";
    }
}
