namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input of ObtenirPreferenceUtilisateur: an option id and an agent id.
    /// </summary>
    public interface IObtenirPreferenceUtilisateurRequete
    {
        int optionRapportId { get; set; }

        int agentId { get; set; }
    }
}
