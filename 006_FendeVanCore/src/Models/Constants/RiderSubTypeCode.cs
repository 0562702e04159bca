namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Other is int.MaxValue.
    /// </summary>
    public enum RiderSubTypeCode
    {
        //Other because the Insurance Service Provider did not specify one of the choices that are available in the standard
        Other = int.MaxValue
    }
}
