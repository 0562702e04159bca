/*
 * Exposes a read-only map from CoverageProductCode to an int rank used to order garanties.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Web.Helper
{
    public interface ITriGaranties
    {
        Dictionary<CoverageProductCode, int> OrdreGaranties { get; }
    }
}
