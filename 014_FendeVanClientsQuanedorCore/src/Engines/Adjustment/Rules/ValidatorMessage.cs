/*
 * Holds one validator message key, equal to its own name through nameof.
 */
namespace FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Rules
{
    public static class ValidatorMessage
    {
        public const string JointCoverageWithSameInsured = nameof(JointCoverageWithSameInsured);
    }
}
