/*
 * Service entry that maps a TauxAmeliorerSupplementAssuranceRequete to a reply carrying the rate,
 * messages and return code.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Requests;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Responses;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Services
{
    public interface ITauxAmelioreSupplementAssurance
    {
        TauxAmeliorerSupplementAssuranceReponse ObtenirTauxAmelioreSupplementAssurance(TauxAmeliorerSupplementAssuranceRequete requete);
    }
}
