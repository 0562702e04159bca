/*
 * Reports that an insured coverage carries a rating when its permanent table rating, temporary
 * flat extra or that extra's duration is positive.
 */
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Protection.BusinessComponent.Operations
{
    internal static class ContientSurprime
    {
        public static bool ObtenirEtatIPA_InsuredHasRating(this IPAInsuredCoverageEx destination)
        {
            return destination.IPA_PermTableRating > 0 ||
                   destination.IPA_TempFlatExtra > 0 ||
                   destination.IPA_TempFlatExtraDuration > 0;
        }
    }
}
