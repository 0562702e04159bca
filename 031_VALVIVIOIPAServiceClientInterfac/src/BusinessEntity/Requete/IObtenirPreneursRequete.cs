namespace VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Interface de contrat pour la requête d'obtention de preneurs.
    /// </summary>
    public interface IObtenirPreneursRequete
    {
        /// <summary>
        /// Numéro de policeId.
        /// </summary>
        int PoliceId { get; set; }
    }
}
