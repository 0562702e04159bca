using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Web;
using System.Xml.Linq;
using FendeVan.Clients.Quanedor.Core.Engines.Rapports;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Common;
using FendeVan.Clients.Quanedor.Web.App_Start;
using FendeVan.Core.Models.Constants;
using Ninject;
using ShortBus;
using Xunit;

namespace Web.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// An illustration PDF as the site makes it: the kernel's report XML generator over the
        /// request of a policy (an insured, a coverage) and the calculation's reply (018's
        /// Illustration), the Trad stylesheet, and the kernel's renderer, which sends the XSL-FO to
        /// the render server (the stand-in stubs/EcrionXF on 127.0.0.1:8090, which CI starts): the
        /// PDF names the insured and the premiums. The two report handlers are bound.
        /// </summary>
        [Fact]
        public void Illustration_report_renders_the_insured_and_the_premiums_to_pdf()
        {
            SiteCatalog.Make();
            Common.Logging.LogManager.Adapter = new Common.Logging.Simple.NoOpLoggerFactoryAdapter();
            HttpContext.Current = null;
            var kernel = NinjectWebCommon.GetKernel();
            Assert.IsType<CreerRapportIllustrationCommandHandler>(kernel.Get<IAsyncRequestHandler<CreerRapportIllustrationCommand, CreerRapportIllustrationCommandResponse>>());
            Assert.IsType<CreerRapportCommissionCommandHandler>(kernel.Get<IAsyncRequestHandler<CreerRapportCommissionCommand, CreerRapportCommissionCommandResponse>>());
            var requete = XDocument.Parse(
                "<TXLife><TXLifeRequest><OLifE><Holding id='Holding_1'><Policy><ProductCode>1037400001</ProductCode><PlanName>Trad</PlanName><Life>" +
                "<Coverage id='Coverage_1'><ShortName>T10_1</ShortName><InitCovAmt>250000</InitCovAmt><LifeParticipant PartyID='Insured_1'><IssueAge>40</IssueAge></LifeParticipant></Coverage>" +
                "</Life></Policy></Holding><Party id='Insured_1'><Person><FirstName>Jean</FirstName><LastName>Tremblay</LastName></Person><FullName>Jean Tremblay</FullName></Party></OLifE></TXLifeRequest></TXLife>");
            var reponse = "<Illustration><Couvertures><Couverture CouvertureID='Coverage_1'><PrimeAnnuelle>1234.56</PrimeAnnuelle><PrimeModale>108.03</PrimeModale></Couverture></Couvertures>" +
                "<ValeursGlobales><PrimeAnnuelleTotaleVS>1234.56</PrimeAnnuelleTotaleVS><PrimeModaleTotaleVS>108.03</PrimeModaleTotaleVS></ValeursGlobales></Illustration>";
            var information = new IPAReportInformation
            {
                Language = Language.French,
                ReportOptions = new List<IPAReportOptionInformation> { new IPAReportOptionInformation { ReportOptionKey = "CoverageSummary", Value = true } }
            };
            // Once a request's context is made, Mono's System.Web reads the configuration as a web
            // application's, which here has no host: a configuration system of the test's own (its
            // App.config: the databases, the render server's endpoint) is put in its place.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var systeme = typeof(System.Configuration.ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
            typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Activator.CreateInstance(systeme, true));
            byte[] pdf;
            try
            {
                var xml = kernel.Get<IGenerateurXMLIllustration>().Generer(requete, reponse, information, -1, "Trad").Result;
                pdf = kernel.Get<IEnginRendu>().GenererPDF(xml, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Reports\Trad\Main.xsl")).Result;
            }
            finally
            {
                HttpContext.Current = null;
            }

            var texte = TextePdf(pdf);
            Assert.Contains("Préparé pour : Jean Tremblay", texte);
            Assert.Contains("Prime annuelle totale : 1 234,56 $", texte);
            Assert.Contains("T10_1 Jean Tremblay 250 000,00 $ 1 234,56 $ 108,03 $", texte);
        }

        /// <summary>The PDF's text as poppler's pdftotext reads it, spaces of any kind made one.</summary>
        private static string TextePdf(byte[] pdf)
        {
            var fichier = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(fichier, pdf);
                using (var process = Process.Start(new ProcessStartInfo("pdftotext", "-raw \"" + fichier + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
                {
                    var texte = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    return System.Text.RegularExpressions.Regex.Replace(texte, @"[\s\u00a0]+", " ");
                }
            }
            finally
            {
                File.Delete(fichier);
            }
        }
    }
}
