namespace FendeVan.Core.Models.Constants
{
    public enum FeatureMappingCode
    {
        /// <summary>
        /// These are stored mapping codes.
        /// </summary>
        Annuity = 25,
        Payout = 26,

        /// <summary>
        /// Is assigned to rider by the annuity product feature (i.e. life expectancy rider)
        /// </summary>
        AnnRider = 86
    }
}
