/*
 * Holds three client-level values of the core PolicyProductType enum, cast from integer codes. The
 * class has the same name as the enum, so global:: is needed to reach the core type instead of
 * this class.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Core.Constants
{
    public static class PolicyProductType
    {
        public const global::FendeVan.Core.Models.Constants.PolicyProductType MaladiesGravesTemporaires = (global::FendeVan.Core.Models.Constants.PolicyProductType)1037413000;
        public const global::FendeVan.Core.Models.Constants.PolicyProductType MaladiesGravesPermanentes = (global::FendeVan.Core.Models.Constants.PolicyProductType)1037413100;
        public const global::FendeVan.Core.Models.Constants.PolicyProductType MaladiesGravesCPP = (global::FendeVan.Core.Models.Constants.PolicyProductType)1037413500;
    }
}
