namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests
{
    /// <summary>
    /// Mode de fractionnement (fréquence de paiement) d'un code de plan; les valeurs suivent les
    /// codes ACORD de PaymentMode (1 = annuel).
    /// </summary>
    public enum ModeFractionnement
    {
        Annuel = 1
    }
}
