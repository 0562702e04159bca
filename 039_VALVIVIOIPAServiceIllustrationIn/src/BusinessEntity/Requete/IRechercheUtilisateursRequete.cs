namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input of RechercherUtilisateurs: Langue as a string, last and first name strings, and an
    /// integer MaxResultats.
    /// </summary>
    public interface IRechercheUtilisateursRequete
    {
        string Langue { get; set; }
        string NomUtilisateur { get; set; }
        string PrenomUtilisateur { get; set; }
        int MaxResultats { get; set; }
    }
}
