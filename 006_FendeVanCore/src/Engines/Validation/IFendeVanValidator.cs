/*
 * Lets a validator report whether it applies, either in general or for a given product group and
 * product code.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Validation
{
    public interface IFendeVanValidator
    {
        bool IsApplicable();

        bool IsApplicable(PolicyProductGroupCode groupCode, string productCode);
    }
}
