/*
 * Builds the rent-maximum response either from the two computed amounts or from a single error.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Responses;
using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Support.Assemblers
{
    public class MontantRenteMaximum : IMontantRenteMaximum
    {
        public MontantRenteMaximumReponse AssemblerReponse(int renteMaximale, int? montantAssuranceEmploi)
        {
            return new MontantRenteMaximumReponse() {RenteMaximale = renteMaximale, MontantAssuranceEmploi = montantAssuranceEmploi };
        }

        public MontantRenteMaximumReponse AssemblerErreur(IMessageCalcul erreur)
        {
            // An error response carries return code 1 and only the error's message number. It
            // leaves the rent amounts at their defaults.
            var response = new MontantRenteMaximumReponse() {CodeRetour = 1, Messages = new List<String>() {erreur.NoMessage}};
            return response;
        }
    }
}
