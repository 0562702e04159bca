namespace VALVIVIO.IPA.Service.Exigence.BusinessEntity
{
    /// <summary>
    /// Codes des exigences financières supplémentaires ajoutées à l'offre XPertW (code ACORD et code d'exigence)
    /// </summary>
    public static class CodeExigenceFinancière
    {
        /// <summary>
        /// DEM021BOE
        /// </summary>
        public const string DEM021BOE = "DEM021BOE";

        /// <summary>
        /// DEM037BOE
        /// </summary>
        public const string DEM037BOE = "DEM037BOE";
    }
}
