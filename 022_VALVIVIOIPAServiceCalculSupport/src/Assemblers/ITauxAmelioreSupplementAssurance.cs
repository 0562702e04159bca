/*
 * Declares the two conversions for the enhanced insurance supplement rate: request to coverage
 * data before the calculation, and result to response after it.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using System.Collections.Generic;
using TauxAmeliorerSupplementAssuranceReponse = VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Responses.TauxAmeliorerSupplementAssuranceReponse;
using TauxAmeliorerSupplementAssuranceRequete = VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Requests.TauxAmeliorerSupplementAssuranceRequete;
using DonneesCouverture = VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities.DonneesCouverture;

namespace VALVIVIO.IPA.Service.Calcul.Support.Assemblers
{
    public interface ITauxAmelioreSupplementAssurance
    {
        /// <summary>
        /// Builds the coverage data that the validation and rate lookup work on.
        /// </summary>
        DonneesCouverture AssemblerDonneesCouverture(TauxAmeliorerSupplementAssuranceRequete requete);

        /// <summary>
        /// Return code, rate and error messages come from the calculation and go into the response.
        /// </summary>
        TauxAmeliorerSupplementAssuranceReponse AssemblerReponse(int codeRetour, decimal taux, List<IMessageCalcul> messages);
    }
}
