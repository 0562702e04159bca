namespace FendeVan.Core.Models.Constants
{
    public enum AnnuityLivesType
    {
        /// <summary>
        /// Single and Joint match CoverageLivesType values 1 and 2.
        /// </summary>
        Single = 1,
        Joint = 2,

        /// <summary>
        /// Not an true insurance life combination by it's self but takes 
        /// the coverage Single & Joint and duplicates them under this vessel
        /// </summary>
        Both = 9
    }
}
