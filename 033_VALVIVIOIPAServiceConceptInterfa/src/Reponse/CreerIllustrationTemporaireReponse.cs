namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Identifiers of the temporary illustration that was created.
    /// </summary>
    public class CreerIllustrationTemporaireReponse
    {
        /// <summary>
        /// L'identificateur de l'illustration
        /// </summary>
        public int IllustrationId { get; set; }

        /// <summary>
        /// L'identifiant du portefeuille
        /// </summary>
        public int PortfolioId { get; set; }
    }
}
