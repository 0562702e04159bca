/*
 * Service entry that takes a MontantRenteMaximumRequete and returns a reply with a code, messages
 * and amounts.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Requests;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Responses;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Services
{
    public interface IMontantRenteMaximum
    {
        MontantRenteMaximumReponse ObtenirMontantRenteMaximum(MontantRenteMaximumRequete requete);
    }
}
