namespace FendeVan.Clients.Quanedor.Web.Notifications.Coverages.Common
{
    /// <summary>
    /// Codes of the protection products whose transformation button the coverage handler shows or
    /// hides; values chosen where nothing tells them.
    /// </summary>
    public enum ProduitCodeProtection : long
    {
        PROLUPLUSPREM = 1037499311,
        SANTEPLUSDESJV40 = 1037499312,
        SANTEPLUSDESJH40 = 1037499313
    }
}
