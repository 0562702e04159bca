namespace FendeVan.Core.Models
{
    /// <summary>
    /// Names of the <see cref="Policy"/> fields that field-changed notifications carry.
    /// </summary>
    public static class PolicyNameOf
    {
        public const string CalcResultsAreUpToDate = nameof(Policy.CalcResultsAreUpToDate);
    }
}
