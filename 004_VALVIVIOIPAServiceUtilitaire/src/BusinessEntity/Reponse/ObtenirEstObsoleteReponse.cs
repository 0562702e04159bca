using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessEntity.Reponse;

namespace VALVIVIO.IPA.Service.Utilitaire.BusinessEntity.Reponse
{
    /// <summary>
    /// Réponse de l'opération ObtenirEstObsolete de l'illustration.
    /// </summary>
    public class ObtenirEstObsoleteReponse : IObtenirEstObsoleteReponse
    {
        /// <summary>
        /// Informe si la police est obsolète ou si la plateforme est obsolète.
        /// </summary>
        public bool EstObsolete { get; set; }
    }
}
