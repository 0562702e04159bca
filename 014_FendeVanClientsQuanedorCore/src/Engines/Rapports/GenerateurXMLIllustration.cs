using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Linq;
using FendeVan.Clients.Quanedor.Core.Constants;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Reports.Common;
using FendeVan.Shared.Infrastructure.Ninject;

namespace FendeVan.Clients.Quanedor.Core.Engines.Rapports
{
    /// <summary>
    /// Builds the illustration report XML as the commission report is built: the request, the
    /// shared report resources, the calculation response and the OLifEExtension with the report
    /// options, the culture, the version and the illustration number flag. rootDirectory is the
    /// report set (Trad or Uni) under Reports; its own resources file is added when present.
    /// </summary>
    public class GenerateurXMLIllustration : IGenerateurXMLIllustration
    {
        private static readonly string fichierResources = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Rapport.RELATIVE_PATH_RESOURCES_FILE);

        private readonly IResourceTool _resourceTool;
        private readonly IFendeVanKernel _fendeVanKernel;

        public GenerateurXMLIllustration(IResourceTool resourceTool, IFendeVanKernel fendeVanKernel)
        {
            _resourceTool = resourceTool;
            _fendeVanKernel = fendeVanKernel;
        }

        public Task<XDocument> Generer(XDocument requete, string reponseCalculs, ReportInformation reportInformation, int policyId, string rootDirectory)
        {
            var reportDocumentBuilder = new ReportDocumentBuilder(_fendeVanKernel, reportInformation, policyId);
            reportDocumentBuilder.AjouterRequete(requete);
            reportDocumentBuilder.AjouterResources(fichierResources);

            var fichierResourcesRapport = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", rootDirectory ?? string.Empty, "ReportsResources.xml");
            if (File.Exists(fichierResourcesRapport))
            {
                reportDocumentBuilder.AjouterResources(fichierResourcesRapport);
            }

            reportDocumentBuilder.AjouterReponse(XDocument.Parse(reponseCalculs));
            reportDocumentBuilder.AjouterCulture(CultureInfo.CurrentUICulture);
            reportDocumentBuilder.AjouterVersion(_resourceTool.GetString("application.version", null));
            reportDocumentBuilder.AjouterIndicateurAfficherNumeroIllustration();

            return Task.FromResult(reportDocumentBuilder.XDocument);
        }
    }
}
