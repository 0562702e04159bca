namespace FendeVan.Desktop.CoreNew.Helpers
{
    /// <summary>
    /// Interface for ConceptConciergeHelper class
    /// </summary>
    public  interface IConceptUpdateHelper
    {
        /// <summary>
        /// The signature of the ObtenirMiseAJourStrategiesVentes method
        /// </summary>
        /// <returns>True if success</returns>
        bool ObtenirMiseAJourStrategiesVentes();

    }
}
