namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Computed report name.
    /// </summary>
    public interface IObtenirNomRapportReponse
    {
        string NomRapport { get; set; }
    }
}
