namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests
{
    /// <summary>
    /// Mode de fractionnement d'un code de plan supplémentaire, écrit comme Type de son CodePlanSupp;
    /// le calcul lit ce Type comme le type du plan supplémentaire, où 0 est le plan de base (celui de
    /// la protection principale).
    /// </summary>
    public enum ModeFractionnement
    {
        Annuel = 0
    }
}
