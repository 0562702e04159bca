/*
 * Assembles the reply string from the coverages and one IMessageCalcul; IReplyCommission has the
 * same shape.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow;
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie
{
    public interface IReply
    {
        string Assemble(ICouvertures couvertures, IMessageCalcul messageCalcul);
    }
}
