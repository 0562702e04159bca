/*
 * Builds a commission XDocument from the request, the calculation response, the report and its
 * information, for one policy id.
 */
using System.Xml.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Reports.Common;

namespace FendeVan.Clients.Quanedor.Core.Engines.Rapports
{
    public interface IGenerateurXMLCommission
    {
        XDocument Generer(XDocument requete, XDocument reponseCalculs, Report rapport, ReportInformation reportInformation, int policyId);
    }
}
