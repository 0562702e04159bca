namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Result of IEpargne.InitialiserEpargne, carrying only the integer EpargneId.
    /// </summary>
    public interface IInitialiserEpargneReponse
    {
        int EpargneId { get; set; }
    }
}
