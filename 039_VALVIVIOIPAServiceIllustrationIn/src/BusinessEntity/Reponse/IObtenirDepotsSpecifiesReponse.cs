namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// One Duree and Montant pair; IEpargne.ObtenirDepotsSpecifies returns a list of these.
    /// </summary>
    public interface IObtenirDepotsSpecifiesReponse
    {
        int Duree { get; set; }
        decimal Montant { get; set; }
    }
}
