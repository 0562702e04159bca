/*
 * Lets any model expose a coverage product code that can be read and set.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.Interfaces
{
    public interface ICoverageProductCode
    {
        CoverageProductCode ProductCode { get; set; }
    }
}
