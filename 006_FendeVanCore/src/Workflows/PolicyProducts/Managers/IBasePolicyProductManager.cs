namespace FendeVan.Core.Workflows.PolicyProducts.Managers
{
    /// <summary>
    /// What every policy product manager is: the kind the current information service hands out
    /// for the current product.
    /// </summary>
    public interface IBasePolicyProductManager
    {
    }
}
