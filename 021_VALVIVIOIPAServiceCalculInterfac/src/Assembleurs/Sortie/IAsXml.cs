/*
 * Turns a calculation result string, the source XML and the coverages into an output XML string.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessWorkflow;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Assembleurs.Sortie
{
    public interface IAsXml
    {
        string ToXml(string retourCalcul, string xml111, ICouvertures couvertures);
    }
}
