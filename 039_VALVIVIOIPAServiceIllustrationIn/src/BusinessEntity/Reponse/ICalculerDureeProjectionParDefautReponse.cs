namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Result of IEpargne.CalculerDureeProjectionParDefaut, carrying a single integer Duree.
    /// </summary>
    public interface ICalculerDureeProjectionParDefautReponse
    {
        int Duree { get; set; }
    }
}
