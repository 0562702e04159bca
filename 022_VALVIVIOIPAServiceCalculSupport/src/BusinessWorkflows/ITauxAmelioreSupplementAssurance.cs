using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows
{
    /// <summary>
    /// Throws CalculException when the coverage data fails validation.
    /// </summary>
    public interface ITauxAmelioreSupplementAssurance
    {
        /// <summary>
        /// Retourner le taux d'amélioration supplémentaire de la famille réclamée
        /// pour un assuré.
        /// </summary>
        /// <param name="donneesCouverture">Padding contenant les champs de l'envelope</param>
        /// <returns>Taux amelioré supplément assurance 
        /// Publique : Oui</returns>
        decimal ObtenirTauxAmelioreSupplementAssurance(DonneesCouverture donneesCouverture);
    }
}
