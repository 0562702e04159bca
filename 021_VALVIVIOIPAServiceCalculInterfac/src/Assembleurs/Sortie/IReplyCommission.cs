/*
 * Same signature as IReply but a separate type, so the commission reply can be bound to its own
 * implementation.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie
{
    public interface IReplyCommission
    {
        string Assemble(ICouvertures couvertures, IMessageCalcul messageCalcul);
    }
}
