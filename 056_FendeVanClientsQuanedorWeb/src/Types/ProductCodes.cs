namespace FendeVan.Clients.Quanedor.Web.Types
{
    /// <summary>
    /// Product codes the cotation screen (CotationViewModel) compares with a quote's product code.
    /// </summary>
    public enum ProductCodes
    {
        /// <summary>
        /// Return-of-premium rider attached to its parent protection; value chosen, nothing tells it.
        /// </summary>
        GarantieRetourPrimeParent = 1056201
    }
}
