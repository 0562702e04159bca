namespace FendeVan.Clients.Quanedor.Core
{
    /// <summary>
    /// Platform codes (policy product codes) the report services compare with. No file gives the
    /// Solo platform's code: 1037400017 follows the codes 1037400001 to 1037400016 in use.
    /// </summary>
    public static class PolicyProductCode
    {
        public const string Solo = "1037400017";
    }
}
