/*
 * Declares the workflow that returns the maximum rent and the optional employment insurance
 * amount.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Requests;

namespace VALVIVIO.IPA.Service.Calcul.Support.BusinessWorkflows
{
    public interface IMontantRenteMaximum
    {
        (int montantRente, int? montantAssuranceEmploi) Obtenir(MontantRenteMaximumRequete requete);
    }
}
