namespace FendeVan.Core.Models.Constants
{
    public enum CaseCreationMode
    {
        /// <summary>
        /// CalcEngine sits at 100, apart from the low codes.
        /// </summary>
        Server = 1,
        Standalone = 2,
        CalcEngine = 100,
    }
}
