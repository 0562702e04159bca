/*
 * Reply with the decimal rate, messages and return code; Messages has no initializer, so it stays
 * null until set.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Responses
{
    public class TauxAmeliorerSupplementAssuranceReponse
    {
        public decimal Taux { get; set; }

        public List<string> Messages { get; set; }

        public int CodeRetour { get; set; }
    }
}
