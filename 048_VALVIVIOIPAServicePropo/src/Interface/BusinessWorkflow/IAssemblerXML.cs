using System.Globalization;
using System.Threading.Tasks;
using System.Xml;

namespace VALVIVIO.IPA.Service.Propo.Interface.BusinessWorkflow
{
    /// <summary>
    /// Assemble le XML DSign_P de la proposition.
    /// </summary>
    public interface IAssemblerXML
    {
        Task<XmlDocument> AssemblerXML_DSIGN_P(int policyId, string nomBaseFichier, CultureInfo currentCulture, string plateforme);
    }
}
