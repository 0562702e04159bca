namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input of SupprimerEpargne, holding only a PoliceId.
    /// </summary>
    public interface ISupprimerEpargneRequete
    {
        int PoliceId { get; set; }
    }
}
