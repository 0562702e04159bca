/*
 * Serves two downloads that sit outside the policy routes. One is the raw concept XML, looked up
 * by guid through the concept service. The other is the proposition form PDF, read from a URL in
 * Labels and streamed back as an attachment. Before reading that URL, the PDF action sets the
 * thread culture from lang.
 */
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessWorkflow;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    public class ContentController : Controller
    {
        private readonly IConcept _serviceConcept;

        public ContentController(IConcept serviceConcept)
        {
            _serviceConcept = serviceConcept;
        }

        [HttpGet]
        [Route("Content/xml/{guid}")]
        public ActionResult TelechargerXmlFichierConcept(string guid)
        {
            // The XML is fetched by guid only; no policy or culture is involved.
            var retour =
                _serviceConcept.TelechargerXmlFichierConcept(
                     new TelechargerFichierXmlConceptRequete()
                     {
                         GuidFichier = guid
                     });

            // The XML is returned inline as text/xml in UTF-8.
            return Content(retour.Donnees.ContenuXml, "text/xml", Encoding.UTF8);
        }

        [HttpGet]
        [OutputCache(Location = System.Web.UI.OutputCacheLocation.Client, Duration = 0)]
        [Route("Content/TelechargerFormulaireProposition")]
        public ActionResult TelechargerFormulaireProposition(string lang)
        {
            // Only the first two letters of lang are used: "en" gives "en-CA". A lang shorter than
            // two characters makes Substring throw.
            string pCulture = lang.Substring(0, 2) + "-CA";
            System.Globalization.CultureInfo variable = new System.Globalization.CultureInfo(pCulture);

            System.Threading.Thread.CurrentThread.CurrentUICulture = variable;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(variable.Name);

            // Setting ShortDatePattern on a read-only format would throw, so both cultures are
            // changed only when the UI culture's format is writable.
            if (!System.Threading.Thread.CurrentThread.CurrentUICulture.DateTimeFormat.IsReadOnly)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern = FendeVan.Clients.Quanedor.Web.Properties.Settings.Culture_ShortDatePattern;
                System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = FendeVan.Clients.Quanedor.Web.Properties.Settings.Culture_ShortDatePattern;
            }

            // The URL is read after the cultures are set.
            var url = new System.Uri(FendeVan.Clients.Quanedor.Web.Properties.Labels.rapport_formulaire_proposition_url);

            var webClient = new WebClient();

            Response.AddHeader("X-Download-Options", "noopen");
            // The download name is the last segment of the URL path.
            Response.AddHeader("Content-Disposition", "attachment; filename=" + Path.GetFileName(url.LocalPath));

            // The remote stream is passed straight to the response as a PDF, without buffering it
            // here.
            return File(webClient.OpenRead(url), "application/pdf");

        }

    }
}
