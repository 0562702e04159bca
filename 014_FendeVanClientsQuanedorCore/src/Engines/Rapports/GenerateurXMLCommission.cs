/*
 * Builds the XML document that feeds the commission report. GenerateurXMLCommission drives a
 * ReportDocumentBuilder in a fixed order, filling a TXLife root. That root holds a copy of the
 * request's TXLifeRequest, an OLifEExtension element from a contextual data provider, the shared
 * resources file and the calculation response wrapped in TXLifeResponse. Table colours, footnotes,
 * report options, version and the illustration-number flag are written into OLifEExtension or its
 * ReportOptions child.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders.Reports;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Reports.Common;

namespace FendeVan.Clients.Quanedor.Core.Engines.Rapports
{
    public class GenerateurXMLCommission : IGenerateurXMLCommission
    {
        private const string RELATIVE_PATH_RESOURCES_FILE = @"Reports\Common\ReportsResources.xml";

        /// <summary>
        /// Resolved once per process against the application's base directory.
        /// </summary>
        private static readonly string fichierResources = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RELATIVE_PATH_RESOURCES_FILE);

        private readonly IResourceTool _resourceTool;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public GenerateurXMLCommission(IResourceTool resourceTool,
                                       IFendeVanDbContextFactory dbContextFactory,
                                       IFendeVanKernel fendeVanKernel)
        {
            _resourceTool = resourceTool;
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }
        public XDocument Generer(XDocument requete, XDocument reponseCalculs, Report rapport, ReportInformation reportInformation, int policyId)
        {
            ReportDocumentBuilder reportDocumentBuilder = new ReportDocumentBuilder(_fendeVanKernel, reportInformation, policyId);
            reportDocumentBuilder.AjouterRequete(requete);
            reportDocumentBuilder.AjouterCouleursTableau(requete);
            reportDocumentBuilder.AjouterNotesBasPage(requete);
            reportDocumentBuilder.AjouterResources(fichierResources);
            reportDocumentBuilder.AjouterReponse(reponseCalculs);
            // Only options tagged for "RapportCommission" are passed on; the cast requires every
            // ReportOption to be an IPAReportOptionEx.
            reportDocumentBuilder.AjouterOptions(rapport.ReportOptions.Where(x => ((IPAReportOptionEx)x.ReportOption).IPA_Rapport == "RapportCommission"));
            reportDocumentBuilder.AjouterVersion(_resourceTool.GetString("application.version", null));
            reportDocumentBuilder.AjouterIndicateurAfficherNumeroIllustration();
            return reportDocumentBuilder.XDocument;
        }
    }

    public class ReportDocumentBuilder
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly ReportInformation _reportInformation;
        private readonly int _policyId;

        /// <summary>
        /// Lazily fetches the extension element on first use, blocking on the provider's async call
        /// through Result. The element is attached to TXLife at that moment, so its position among
        /// TXLife's children follows the first builder call that touches it. In Generer that places
        /// it after TXLifeRequest and before the resources.
        /// </summary>
        private XElement OLifEExtension
        {
            get
            {
                if (_OLifEExtension == null)
                {
                    var OLifEExtensionXmlDataProvider = _fendeVanKernel.TryGet<IContextualReportDataProvider>();
                    if (OLifEExtensionXmlDataProvider != null)
                    {
                        _OLifEExtension = OLifEExtensionXmlDataProvider.GetOLifEExtensionXElement(_reportInformation, _policyId).Result;
                    }
                    TXLife.Add(_OLifEExtension);
                }
                return _OLifEExtension;
            }
        }

        public XDocument XDocument { get; private set; }


        XElement TXLife;
        XElement TXLifeRequest;
        XElement TXLifeResponse;
        XElement resources;
        XElement _OLifEExtension;
        /// <summary>
        /// Looked up on every access; the builder never creates this child, so the provider's
        /// element must already contain it.
        /// </summary>
        XElement ReportOptions => OLifEExtension.Element(nameof(ReportOptions));

        public ReportDocumentBuilder(IFendeVanKernel fendeVanKernel,
                                     ReportInformation reportInformation,
                                     int policyId)
        {
            TXLife = new XElement(nameof(TXLife));
            XDocument = new XDocument(TXLife);

            _fendeVanKernel = fendeVanKernel;
            _reportInformation = reportInformation;
            _policyId = policyId;
        }

        internal void AjouterVersion(string version)
        {
            OLifEExtension.Add(new XElement("Version", version));
        }

        /// <summary>
        /// Footnote numbers are assigned in sequence through tc. If some coverage has a non-zero
        /// PourcentageAjustementCommission, AjustCommission gets tc=1 and CommPremiereAn gets tc=2;
        /// otherwise CommPremiereAn gets tc=1.
        /// </summary>
        internal void AjouterNotesBasPage(XDocument requete)
        {
            int tc = 0;
            var commission = new XElement("Commission");
            var notesRapport = new XElement("NotesRapport", commission);
            OLifEExtension.Add(notesRapport);

            // The predicate keeps extensions where no PourcentageAjustementCommission equals 0.
            // Extensions lacking the element pass the predicate but yield nothing at the last
            // step.
            if (requete.XPathSelectElements("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage/OLifEExtension[not(./PourcentageAjustementCommission = 0)]/PourcentageAjustementCommission").Any())
            {
                commission.Add(new XElement("AjustCommission", new XAttribute("tc", (tc += 1))));
            }

            commission.Add(new XElement("CommPremiereAn", new XAttribute("tc", (tc += 1))));
        }

        public void AjouterRequete(XDocument requete)
        {
            // The element already belongs to requete, so Add attaches a copy; the field keeps the
            // original.
            TXLifeRequest = requete.Descendants(XName.Get("TXLifeRequest")).First();
            TXLife.Add(TXLifeRequest);
        }

        public void AjouterReponse(XDocument reponse)
        {
            // The first descendant of the response is its root element, nested under a new
            // TXLifeResponse wrapper.
            TXLifeResponse = new XElement(nameof(TXLifeResponse), reponse.Descendants().First());
            TXLife.Add(TXLifeResponse);
        }

        public void AjouterResources(string fichierResources)
        {
            // The whole resources file is read on every report build, and its root element is
            // appended.
            var resourcesDocument = XDocument.Load(fichierResources);
            resources = resourcesDocument.Descendants().First();
            TXLife.Add(resources);
        }

        public void AjouterCulture(CultureInfo culture)
        {
            // Writes the culture name, for example "fr-CA".
            ReportOptions.Add(new XElement("Culture", culture.Name));
        }

        private void AjouterOptionBoolean(string option, IEnumerable<ReportReportOption> optionsRapport)
        {
            // The element is always written: true only if some option with this key has a value
            // converting to true, false when the key is absent.
            ReportOptions.Add(new XElement(option, optionsRapport.Any(o => o.ReportOption.ReportOptionKey == option && Convert.ToBoolean(o.Value))));
        }

        private void AjouterOptionDecimal(string option, IEnumerable<ReportReportOption> optionsRapport)
        {
            // A decimal option is written only when present, and only the first match is used.
            var reportOption = optionsRapport.FirstOrDefault(o => o.ReportOption.ReportOptionKey == option);
            if (reportOption != null)
            {
                ReportOptions.Add(new XElement(option, Convert.ToDecimal(reportOption.Value)));
            }
        }

        public void AjouterOptions(IEnumerable<ReportReportOption> optionsRapport)
        {
            AjouterOptionBoolean("CommissionAcceleree", optionsRapport);
            AjouterOptionBoolean("CommissionCarriere", optionsRapport);
            AjouterOptionDecimal("CommissionBoni", optionsRapport);
        }


        public void AjouterIndicateurAfficherNumeroIllustration()
        {
            // A missing DesktopMode setting counts as false, so the number is shown. The value is
            // written as "True" or "False".
            var desktopMode = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["DesktopMode"] ?? "false");
            ReportOptions.Add(new XElement("showIllustrationNumber", (!desktopMode).ToString()));
        }

        public void AjouterCouleursTableau(XDocument requete)
        {
            // Coverages are ordered by OrdreTriProtection; Convert.ToInt32(null) gives 0, so
            // coverages without it sort first.
            var couverturesTriees = requete.XPathSelectElements("/TXLife/TXLifeRequest/OLifE/Holding/Policy/Life/Coverage").OrderBy(x => Convert.ToInt32(x.XPathSelectElement(".//OrdreTriProtection")?.Value));

            var compteurProtectionPrincipale = 0;
            foreach (var couverture in couverturesTriees)
            {
                // A rider is shaded only if its parent coverage was already marked, so it follows
                // the parent's shading. This relies on the parent sorting before the rider.
                if (couverture.XPathSelectElement(".//OLifEExtension/ParentCoverageID") != null)
                {
                    if (OLifEExtension.XPathSelectElement($"./CouleurFondTableauCommission/Couvertures[@CouvertureID = '{couverture.XPathSelectElement(".//OLifEExtension/ParentCoverageID")?.Value}']") != null)
                    {
                        AjouterNoeudCouleurFondTableauCommission(couverture.Attribute("id")?.Value, OLifEExtension);
                    }
                }
                else
                {
                    // Main coverages alternate, with the 2nd, 4th and so on shaded. For example,
                    // mains A and B with rider B1 of B mark B, then B1.
                    if ((++compteurProtectionPrincipale) % 2 == 0)
                    {
                        AjouterNoeudCouleurFondTableauCommission(couverture.Attribute("id")?.Value, OLifEExtension);
                    }
                }
            }
        }

        private static void AjouterNoeudCouleurFondTableauCommission(string coverageId, XElement oLifEExtension)
        {
            // The CouleurFondTableauCommission container is created on first use; each shaded
            // coverage adds one Couvertures entry under it.
            var nodeCouleurFondTableauCommission = ObtenirOuCreerNoeudEnfant(oLifEExtension, "CouleurFondTableauCommission");
            nodeCouleurFondTableauCommission.Add(
                new XElement("Couvertures",
                    new XAttribute("CouvertureID", coverageId)));
        }

        private static XElement ObtenirOuCreerNoeudEnfant(XElement noeudParent, string noeudEnfant)
        {
            // Returns the existing child with this name, or creates and attaches a new empty one.
            return noeudParent.Element(noeudEnfant) ?? CreerNoeudEnfant(noeudParent, noeudEnfant);
        }

        private static XElement CreerNoeudEnfant(XElement noeudParent, string noeudEnfant)
        {
            var noeudEnfantCree = new XElement(noeudEnfant);
            noeudParent.Add(noeudEnfantCree);
            return noeudEnfantCree;
        }
    }
}
