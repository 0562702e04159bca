using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Reponse
{
    /// <summary>
    /// Interface de contrat pour réponse d'obtention de preneurs.
    /// </summary>
    public interface IObtenirPreneursReponse
    {
        /// <summary>
        /// Entité de réponse des preneurs.
        /// </summary>
        IInfoPreneurs InfoPreneur { get; set; }
    }
}
