namespace FendeVan.Clients.Quanedor.Core
{
    /// <summary>
    /// Platform codes (policy product codes) the report services compare with. No file gives the
    /// Solo platform's code: 1037400017 follows the codes 1037400001 to 1037400016 in use.
    /// </summary>
    public static class PolicyProductCode
    {
        public const string Solo = "1037400017";
        // The platforms the protection workflow names PPPE2 to PPPE5: savings (1037400002),
        // participation (1037400003), professional information (1037400004), health care (1037400005),
        // as the illustration service's platform switches give them.
        public const string PPPE2 = "1037400002";
        public const string PPPE3 = "1037400003";
        public const string PPPE4 = "1037400004";
        public const string PPPE5 = "1037400005";
    }
}
