using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using Ninject;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessWorkflow;
using Xunit;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;

namespace WebWorkflow.Tests
{
    /// <summary>
    /// The representative's proposal (IllustrationController.GenererPropositionDsignP), through the
    /// site's kernel.
    /// </summary>
    public class ProposalTests
    {
        /// <summary>
        /// The proposal ZIP of a new traditional illustration (a man of 40, term 100,000), as the
        /// action makes it (048's CreerZIP_DSIGN_P: the request, the calculation on 018's Calcul.sql
        /// rows in the tests' catalog, the ACORD XML, its PDFs rendered by the stand-in
        /// stubs/EcrionXF, which CI starts): one XML whose illustration PDF names the insured and
        /// the premiums the calculation gave.
        /// </summary>
        [Fact]
        public async Task Proposal_zip_holds_the_illustration_pdf_with_the_insured_and_the_premiums()
        {
            var kernel = IllustrationTests.Kernel();
            IllustrationTests.OuvrirRequete();
            XDocument xml;
            string assure;
            try
            {
                var police = await IllustrationTests.NouvelleIllustration(kernel, "1037400001", (PolicyProductType)2);
                assure = IllustrationTests.Commun(kernel).IPAPolicyEx.Where(p => p.PolicyId == police.PolicyId).SelectMany(p => p.Insureds).Select(i => i.Participant.FirstName + " " + i.Participant.LastName).Single();

                // The illustration's product in the request's context, as the site's filter puts it.
                kernel.Get<ISetCurrentInformationHelper>().SetCurrentUserContext(police.PolicyId);
                var zip = await kernel.Get<ICreerFichierZIP>().CreerZIP_DSIGN_P(police.PolicyId, new CultureInfo("fr-CA"));

                Assert.True(zip.EstSucces);
                using (var archive = new ZipArchive(zip.Donnees.contenuFichierZip))
                {
                    var entree = Assert.Single(archive.Entries);
                    Assert.Equal(Path.ChangeExtension(zip.Donnees.NomFichier, ".xml"), entree.Name);
                    xml = XDocument.Load(entree.Open());
                }
            }
            finally
            {
                IllustrationTests.FermerRequete();
            }

            var illustration = xml.Descendants("Attachment").Single(a => (string)a.Element("AttachmentType").Attribute("tc") == "7");
            var texte = TextePdf(Convert.FromBase64String((string)illustration.Element("AttachmentData")));
            Assert.Contains("Préparé pour : " + assure, texte);
            Assert.Contains("Prime annuelle totale : 760,00 $ Prime mensuelle totale : 66,50 $", texte);
        }

        /// <summary>The PDF's text as poppler's pdftotext reads it, spaces of any kind made one.</summary>
        internal static string TextePdf(byte[] pdf)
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
