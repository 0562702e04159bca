/*
 * Declares how the rent-maximum service builds its response, either from computed amounts or from
 * one calculation error.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Responses;

namespace VALVIVIO.IPA.Service.Calcul.Support.Assemblers
{
    public interface IMontantRenteMaximum
    {
        MontantRenteMaximumReponse AssemblerReponse(int renteMaximale, int? montantAssuranceEmploi);
        MontantRenteMaximumReponse AssemblerErreur(IMessageCalcul erreur);
    }
}
