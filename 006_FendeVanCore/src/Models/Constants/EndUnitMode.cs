namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Looking at the ParamStartUnitMode, indicates whether the parameter is specified as an exact end unit, or as an offset from a start unit.
    /// </summary>
    public enum EndUnitMode
    {
        /// <summary>
        /// Offset counts from the start unit.
        /// </summary>
        Specified = 0,
        Offset = 1
    }
}
