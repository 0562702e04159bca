/*
 * Supplies fixed default values for policy fee, table rating, flat-extra duration and four rider
 * benefit amounts, without reading any product configuration.
 */
namespace FendeVan.Core.Engines.DefaultValues
{
    public class DefaultValues : IDefaultValues
    {
        public decimal DefaultPolicyFee => 25;

        public int PermTableRating => 100;

        public int TempFlatExtraDuration => 0;

        public decimal DefaultADBBenefit => 10000;
        public decimal DefaultBVPBenefit => 250000;
        public decimal DefaultCTBBenefit => 10000;
        public decimal DefaultGIBBenefit => 20000;
    }
}
