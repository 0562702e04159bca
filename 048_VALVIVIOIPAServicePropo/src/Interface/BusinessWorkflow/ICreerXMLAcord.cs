using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Xml.Linq;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Propo.Interface.BusinessWorkflow
{
    /// <summary>
    /// Crée le XML ACORD de la proposition.
    /// </summary>
    public interface ICreerXMLAcord
    {
        Task<XElement> CreerXMLACORD(int policyId, string nomFichier, XDocument xml111_DSign_I, XDocument resultatsCalcul, CultureInfo currentCulture, List<IPAPlacement> placements);
    }
}
