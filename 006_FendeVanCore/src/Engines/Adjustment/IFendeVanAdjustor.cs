/*
 * Lets an adjustor report whether it applies, overall or per product group and code.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Adjustment
{
    public interface IFendeVanAdjustor
    {
        bool IsApplicable();
        bool IsApplicable(PolicyProductGroupCode groupCode, string productCode);
    }
}
