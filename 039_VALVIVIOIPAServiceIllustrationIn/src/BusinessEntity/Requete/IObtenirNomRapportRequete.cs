namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input of ObtenirNomRapport: a PoliceId, with TypeRapport and LangueUtilisee as free strings.
    /// </summary>
    public interface IObtenirNomRapportRequete
    {
        int PoliceId { get; set; }

        string TypeRapport { get; set; }

        string LangueUtilisee { get; set; }
    }
}
