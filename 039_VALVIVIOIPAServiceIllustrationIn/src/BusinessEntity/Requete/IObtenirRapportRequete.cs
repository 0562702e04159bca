namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input of ObtenirRapport; here CodeAgent is an int, not a string.
    /// </summary>
    public interface IObtenirRapportRequete
    {
        int PoliceId { get; set; }

        int CodeAgent { get; set; }
    }
}
