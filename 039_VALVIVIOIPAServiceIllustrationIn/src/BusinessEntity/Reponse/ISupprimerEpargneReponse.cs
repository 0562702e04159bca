namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Réponse de la suppression de l'épargne; la réussite se lit dans EstSucces de la réponse du service.
    /// </summary>
    public interface ISupprimerEpargneReponse
    {
    }
}
