/*
 * CalculIRR yields a decimal list from cash-flow and future-value vectors, frequency, illustration
 * length and platform; the last two parameters default to null and may be omitted.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Formules.BusinessWorkflow
{
    public interface IFormulesHelper
    {

        List<decimal> CalculIRR(List<decimal> vectCashFlow, List<decimal> vectValeurFuture, int frequencePaiement,
                                int dureeTotalIllustration, int plateformeProduit,
                                List<decimal> vectParticipationsVerseesEnEspece = null,
                                int? dureePaiementAbrege = null);
    }
}
