/*
 * Read-only defaults: a decimal policy fee, four decimal benefit amounts, and integer values for
 * table rating and flat-extra duration.
 */
namespace FendeVan.Core.Engines.DefaultValues
{
    public interface IDefaultValues
    {
        decimal DefaultPolicyFee { get; }
        int PermTableRating { get; }
        int TempFlatExtraDuration { get; }

        decimal DefaultADBBenefit { get; }
        decimal DefaultBVPBenefit { get; }
        decimal DefaultCTBBenefit { get; }
        decimal DefaultGIBBenefit { get; }
    }
}
