namespace VALVIVIO.IPA.Service.Client.Interface.BusinessEntity
{
    /// <summary>
    /// Interface de contrat d'entité de preneur morale.
    /// </summary>
    public interface IInfoPreneurMorale
    {
        /// <summary>
        /// Identifiant de personne morale.
        /// </summary>
        int PersonneMoraleId { get; set; }

        /// <summary>
        /// Préneur du contrat.
        /// </summary>
        string RaisonSociale { get; set; }
    }
}
