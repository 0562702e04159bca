namespace FendeVan.Core.Workflows.PolicyProducts.Managers
{
    /// <summary>
    /// The policy product manager of a product with no group of its own.
    /// </summary>
    public interface IPolicyProductManager : IBasePolicyProductManager
    {
    }
}
