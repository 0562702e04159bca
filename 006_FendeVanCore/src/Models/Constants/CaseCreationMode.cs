namespace FendeVan.Core.Models.Constants
{
    public enum CaseCreationMode
    {
        /// <summary>
        /// CalcEngine sits at 100, apart from the low codes.
        /// </summary>
        Server = 1,
        Standalone = 2,
        // Manual (a case made by hand, as the calc tool makes them) and Normal (a case made by the
        // policy workflows): codes chosen here, nothing tells their values.
        Manual = 3,
        Normal = 4,
        // Modified (a case the illustration service copies from an existing portfolio): code chosen here.
        Modified = 5,
        CalcEngine = 100,
    }
}
