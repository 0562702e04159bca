/*
 * Reply with a return code, messages, maximum benefit and an optional MontantAssuranceEmploi;
 * Messages stays null until set.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Responses
{
    public class MontantRenteMaximumReponse
    {
        public int CodeRetour { get; set; }

        public List<string> Messages { get; set; }

        public int RenteMaximale { get; set; }

        public int? MontantAssuranceEmploi { get; set; }
    }
}
