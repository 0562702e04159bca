/*
 * Copies the calculation service's maximum-annuity response into the protection service's own
 * response type.
 */
using DI = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using CalculReponses = VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Responses;

namespace VALVIVIO.IPA.Service.Protection.Assembleur
{
    public class MontantRenteMaximum : Interface.Assembleur.IMontantRenteMaximum
    {
        /// <summary>
        /// Only RenteMaximale and MontantAssuranceEmploi are carried over, and a null source throws
        /// NullReferenceException.
        /// </summary>
        public DI.Reponse.ObtenirMontantRenteMaximumReponse AssemblerReponse(CalculReponses.MontantRenteMaximumReponse source)
        {
            return new DI.Reponse.ObtenirMontantRenteMaximumReponse
            {
                RenteMaximale = source.RenteMaximale,
                MontantAssuranceEmploi = source.MontantAssuranceEmploi
            };
        }
    }
}
