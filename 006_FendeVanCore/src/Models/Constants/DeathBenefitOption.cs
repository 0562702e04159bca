namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Only option 2 is used.
    /// </summary>
    public enum DeathBenefitOption
    {
        /// <summary>
        /// Adjustable - Increasing (Increasing Value of AV)
        /// </summary>
        Increasing = 2
    }
}
