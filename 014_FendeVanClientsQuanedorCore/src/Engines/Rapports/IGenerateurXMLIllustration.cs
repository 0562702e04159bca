/*
 * Builds the illustration XDocument asynchronously from the request, the calculation response
 * string, report information, a policy id and a root directory.
 */
using System.Threading.Tasks;
using System.Xml.Linq;
using FendeVan.Core.Workflows.Reports.Common;

namespace FendeVan.Clients.Quanedor.Core.Engines.Rapports
{
    public interface IGenerateurXMLIllustration
    {
        Task<XDocument> Generer(XDocument requete, string reponseCalculs, ReportInformation reportInformation,
            int policyId, string rootDirectory);
    }
}
