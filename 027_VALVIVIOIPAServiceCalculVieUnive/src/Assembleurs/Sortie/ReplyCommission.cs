/*
 * Produces the commission reply by passing the coverages and calculation message unchanged to a
 * new Reply instance and returning its assembled string as is.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Assembleurs.Sortie
{
    public class ReplyCommission : IReplyCommission
    {
        public string Assemble(ICouvertures couvertures
                               , IMessageCalcul messageCalcul)
        {
            return new Reply().Assemble(couvertures
                                        , messageCalcul);
        }
    }
}
