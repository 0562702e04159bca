namespace FendeVan.Desktop.CoreNew.BusinessWorkflow
{
    /// <summary>
    /// The interface for the ConciergeConcept class
    /// </summary>
    public interface IConciergeConcept
    {
        /// <summary>
        /// The signature of the Nettoyer method.
        /// </summary>
        void Nettoyer();
    }
}
