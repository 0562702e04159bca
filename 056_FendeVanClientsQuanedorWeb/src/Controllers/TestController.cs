/*
 * Exposes diagnostic GET endpoints that run the illustration pipeline one stage at a time for the
 * given or current policy and return each intermediate result: the request XML built by the
 * mediator's CreateIllustrationRequestCommand, the calculation server's XML result, the generated
 * report XML, PDFs, ZIP and comparison outputs. Most actions resolve the policy id, set
 * per-request HttpContext.Items flags, send the request command, then pass its RequestDocument to
 * a calculation service and a generator. The non-regression exports loop over a list of policies.
 * For each one they render the report to XSL-FO through the shared XSL processor, scrape its
 * tables into EPPlus workbooks and write them to a network folder. The remaining actions are small
 * probes: raw SQL on configured connections, a claims dump, a forced application date, plan codes,
 * annuity maxima and summary proxies.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Xml;
using System.Xml.Linq;
using AutoMapper.Internal;
using Common.Logging;
using FendeVan.Clients.Quanedor.Core.Engines.Rapports;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Tools.Transformation;
using FendeVan.Clients.Quanedor.Core.Workflows.Illustration.Commands;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using FendeVan.Clients.Quanedor.Web.Helper;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Attributes;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Core.Workflows.Reports.Queries;
using FendeVan.Core.Workflows.Spreadsheets.Commands;
using FendeVan.Engine.Library.Interface;
using Newtonsoft.Json;
using Ninject;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ShortBus;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Engines.IIllustrationServer;
using VALVIVIO.IPA.Service.Core.Models.Tools;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Placement.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Propo.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;

using FendeVan.Clients.Quanedor.Web.App_Start;
using IAiguilleur = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IAiguilleur;
using LocalizationHelper = FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers.LocalizationHelper;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    /// <summary>
    /// Every action sits behind the Autorisation attribute with the listed right. The prefix
    /// carries the language and an optional policy id. Actions whose Route starts with "~" ignore
    /// this prefix, and actions with no Route attribute are not attribute-routed at all.
    /// </summary>
    [RoutePrefix("{lang}/Test/{policyId?}")]
    [Autorisation(new[] { "DSIGN_ISUPPTI" })]
    public class TestController : Controller
    {
        // Logger used by the template check and the request-XML actions to trace mediator state
        // and exceptions.
        readonly ILog _log = LogManager.GetLogger<TestController>();
        readonly IMediator _mediator;
        readonly ICurrentInformationService _currentInformationService;
        readonly ISetCurrentInformationHelper _setCurrentInformationHelper;
        readonly IBusinessCardXmlGenerator _businessCardXmlGenerator;
        readonly IFendeVanDbContextFactory _dbContextFactory;
        readonly IKernel _kernel;
        readonly IPortfolioHelper _portfolioHelper;
        readonly IGenerateurXMLIllustration _generateurXmlIllustration;
        readonly IGenerateurXMLCommission _generateurXmlCommission;
        // Injected illustration server used by the report, PDF, ACORD and XSL-FO paths; Calculer
        // and CalculerSommaire resolve a fresh one from the kernel instead.
        readonly IIllustrationServer _serviceCalculs;
        // Synchronous commission calculator; its CalculerCommissions result is parsed as XML by
        // ReportComissionDataXml.
        readonly ICommissionIllustrationServer _serviceCalculsCommission;

        readonly VALVIVIO.IPA.Service.Propo.Interface.BusinessWorkflow.ICreerFichierZIP _serviceGenererZip;
        // Shared XSL processor: ObtenirXslfo loads a stylesheet into it with ChargerXSL and then
        // calls Transformer, so the loaded stylesheet is state carried between those two calls.
        readonly IXsl2Processor _xsl2Processor;
        readonly ICreerXMLAcord _genererXml;
        readonly IPDFBuilder _builderPdfs;
        readonly IFichierZip _fichierZip;
        readonly IComparerSommaires _comparerIllustration;
        readonly VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.ICotationSpecialePolice _serviceCotationSpecialePolice;
        readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IDeterminationCodePlan _serviceDeterminationCodePlan;
        readonly IObtenirExcelTableauResultat _serviceExcel;
        readonly VALVIVIO.IPA.Service.Placement.Interface.BusinessWorkflow.IPlacement _servicePlacement;
        readonly VALVIVIO.IPA.Service.Protection.Interface.Services.IRente _rente;
        readonly IAiguilleur _aiguilleurWF;
        // Builds the summary view model used by Proxy_Sommaire and ExporterVersMSIllustration,
        // together with the lazily resolved DataProvider.
        protected readonly ISommaireHelper _sommaireHelper;
        // Backing field for the DataProvider property; it stays null until that property is first
        // read on this controller instance.
        private IDataProvider _dataProvider;
        private readonly IExporterDonneesIllustration _exporterDonneesIllustrationWf;

        // Receives every collaborator from the dependency container and keeps them in readonly
        // fields; the constructor does no other work.
        public TestController(
            IMediator mediator, 
            ICurrentInformationService currentInformationService, 
            IIllustrationServer serviceCalculs, 
            IBusinessCardXmlGenerator businessCardXmlGenerator, 
            IFendeVanDbContextFactory dbContextFactory, 
            IKernel kernel, 
            IPortfolioHelper portfolioHelper, 
            IGenerateurXMLIllustration generateurXmlIllustration, 
            IGenerateurXMLCommission generateurXmlCommission, 
            IXsl2Processor xsl2Processor, 
            IResourceTool resourceTool, 
            IXMLAcordBuilder acordXml, 
            ICreerXMLAcord genererXml,
            VALVIVIO.IPA.Service.Propo.Interface.BusinessWorkflow.ICreerFichierZIP serviceGenererZip, 
            IPDFBuilder builderPdfs, 
            IFichierZip fichierZip, 
            IComparerSommaires comparerIllustration, 
            ICommissionIllustrationServer serviceCalculsCommission,
            ISetCurrentInformationHelper setCurrentInformationHelper,
            VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.ICotationSpecialePolice serviceCotationSpecialePolice, 
            VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IDeterminationCodePlan serviceDeterminationCodePlan, 
            IObtenirExcelTableauResultat serviceExcel,
            VALVIVIO.IPA.Service.Placement.Interface.BusinessWorkflow.IPlacement servicePlacement, 
            VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IAiguilleur aiguilleurWF,
            ISommaireHelper sommaireHelper,
            IExporterDonneesIllustration exporterDonneesIllustrationWF,
            VALVIVIO.IPA.Service.Protection.Interface.Services.IRente rente
            )

        {
            _mediator = mediator;
            _currentInformationService = currentInformationService;
            _businessCardXmlGenerator = businessCardXmlGenerator;
            _dbContextFactory = dbContextFactory;
            _kernel = kernel;
            _generateurXmlIllustration = generateurXmlIllustration;
            _generateurXmlCommission = generateurXmlCommission;
            _portfolioHelper = portfolioHelper;
            _serviceCalculs = serviceCalculs;
            _xsl2Processor = xsl2Processor;
            _genererXml = genererXml;
            _builderPdfs = builderPdfs;
            _fichierZip = fichierZip;
            _serviceGenererZip = serviceGenererZip;
            _comparerIllustration = comparerIllustration;
            _serviceCalculsCommission = serviceCalculsCommission;
            _setCurrentInformationHelper = setCurrentInformationHelper;
            _serviceCotationSpecialePolice = serviceCotationSpecialePolice;
            _serviceDeterminationCodePlan = serviceDeterminationCodePlan;
            _serviceExcel = serviceExcel;
            _servicePlacement = servicePlacement;
            _rente = rente;
           
            _aiguilleurWF = aiguilleurWF;
            _sommaireHelper = sommaireHelper;
            _exporterDonneesIllustrationWf = exporterDonneesIllustrationWF;
        }

        #region Tests CalculFront

        // Checks that every XML request template under App_Data can be parsed: each file is loaded
        // and its full text logged, and the first failure is returned as "Erreur: <message>".
        [HttpGet]
        public JsonResult GetTemplates(int? policyId)
        {
            try
            {
                var xmlTemplatesFolderRoot = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase.Replace(@"file:///", "")) + @"\..\App_Data\ProductGroups\RequestTemplates";
                // A missing folder is only logged here. Directory.GetFiles below then throws, and
                // the catch turns that into the error JSON.
                if (!Directory.Exists(Path.GetFullPath(xmlTemplatesFolderRoot)))
                {
                    _log.Info($"Repertoire pas trouvé: {xmlTemplatesFolderRoot}");
                }

                // Subfolders are searched too, so templates grouped by product are all checked.
                var xmlFiles = Directory.GetFiles(xmlTemplatesFolderRoot, "*.xml", SearchOption.AllDirectories);
                foreach (var xml in xmlFiles)
                {
                    var xmlDoc = new XmlDocument();
                    // Load parses the whole file, so one malformed template throws and stops the
                    // loop. Files after it are not checked.
                    xmlDoc.Load(xml);

                    _log.Info(xmlDoc.OuterXml);
                }
            }
            catch (Exception ex)
            {
                return Json($"Erreur: {ex.Message}", JsonRequestBehavior.AllowGet);
            }

            // Reached only when every file loaded without an exception.
            return Json("Succès", "text /plain", JsonRequestBehavior.AllowGet);
        }

        // Returns the illustration request XML for the policy; it behaves exactly like Xml111.
        [HttpGet]
        public async Task<ActionResult> GenerateIllustrationRequest(int? policyId)
        {
            var createIllustrationRequestCommandResponse = await ObtenirXml111CalculAsync(policyId);

            _log.Info($"CreateIllustrationRequestCommandResponse.Data null:{createIllustrationRequestCommandResponse.Data == null}");
            _log.Info(createIllustrationRequestCommandResponse.Exception);

            // With no request document, the body is the MessageId of the first message the command
            // returned. If Data itself is null, the content is null.
            if (createIllustrationRequestCommandResponse.Data?.RequestDocument == null)
            {
                return Content(createIllustrationRequestCommandResponse.Data?.Messages.FirstOrDefault()?.MessageId, "text/xml");
            }

            return Content(createIllustrationRequestCommandResponse.Data.RequestDocument.ToString(), "text/xml");
        }

        [HttpGet]
        public async Task<ActionResult> Xml111(int? policyId)
        {
            var createIllustrationRequestCommandResponse = await ObtenirXml111CalculAsync(policyId);

            _log.Info($"CreateIllustrationRequestCommandResponse.Data null:{createIllustrationRequestCommandResponse.Data == null}");
            _log.Info(createIllustrationRequestCommandResponse.Exception);

            if (createIllustrationRequestCommandResponse.Data?.RequestDocument == null)
            {
                return Content(createIllustrationRequestCommandResponse.Data?.Messages.FirstOrDefault()?.MessageId, "text/xml");
            }

            return Content(createIllustrationRequestCommandResponse.Data.RequestDocument.ToString(), "text/xml");
        }

        [HttpGet]
        public async Task<ActionResult> SauvegarderXml111(int? policyId)
        {
            // The helper's fallback only reassigns its own parameter, so this line is what gives
            // the local policyId a value for the file name below when the query has none.
            policyId = policyId ?? _currentInformationService.GetPolicyId();

            var createIllustrationRequestCommandResponse = await ObtenirXml111CalculAsync(policyId);

            // Fixed network folder for the saved request XML; it is created on first use.
            var dossierCible = @"\\fileserver.example\Calcul_TestsNonRegression\Calculs";
            if (!Directory.Exists(dossierCible))
            {
                Directory.CreateDirectory(dossierCible);
            }

            // One file per policy, named by its id, for example 12345.xml; any earlier export for
            // the same policy is removed first.
            var nomFichierCourant = Path.Combine(dossierCible, policyId.Value + ".xml");
            if (System.IO.File.Exists(nomFichierCourant))
            {
                System.IO.File.Delete(nomFichierCourant);
            }

            var xml111 = createIllustrationRequestCommandResponse.Data.RequestDocument.ToString();
            // Strips the values that change on every run so two exports of the same policy can be
            // compared text to text.
            xml111 = EnleverIdEtDateNonNecessaire(xml111);
            System.IO.File.WriteAllText(nomFichierCourant, xml111);
            
            return Content("L'export des données Calculs est terminé !");
        }

        // Shared by the three request-XML actions: it falls back to the current policy when no id
        // is given and returns the raw mediator response without checking it.
        async Task<Response<CreateIllustrationRequestCommandResponse>> ObtenirXml111CalculAsync(int? policyId)
        {
            if (!policyId.HasValue)
            {
                policyId = _currentInformationService.GetPolicyId();
            }

            _log.Info($"Mediator null:{_mediator == null}");

            var createIllustrationRequestCommandResponse = await _mediator?.RequestAsync(new CreateIllustrationRequestCommand
            {
                PolicyId = policyId.Value
            });
            return createIllustrationRequestCommandResponse;
        }

        // Removes run-specific identifiers and dates from the request XML with non-greedy regexes
        // and normalizes the pricing date. The first four patterns run without Singleline, so they
        // only match elements or attributes written on one line. The last three use Singleline so
        // that "." also spans line breaks inside multi-line elements.
        string EnleverIdEtDateNonNecessaire(string xml111)
        {
            string pattern;
            Regex regex;

            // Enlever le TransRefGUID
            pattern = "<TransRefGUID>(.*?)</TransRefGUID>";
            regex = new Regex(pattern);
            xml111 = regex.Replace(xml111, string.Empty);

            // Enlever le TransExeDate
            pattern = "<TransExeDate>.*?</TransExeDate>";
            regex = new Regex(pattern);
            xml111 = regex.Replace(xml111, string.Empty);

            // Enlever le TransExeTime
            pattern = "<TransExeTime>.*?</TransExeTime>";
            regex = new Regex(pattern);
            xml111 = regex.Replace(xml111, string.Empty);

            // Enlever l'attribut AnchorBasisID
            pattern = "AnchorBasisID=\".*?\"";
            regex = new Regex(pattern);
            // Only the attribute text is removed, which leaves the space that preceded it inside
            // the tag.
            xml111 = regex.Replace(xml111, string.Empty);

            // Enlever la balise RequestBasis
            pattern = "<RequestBasis .*?>.*?</RequestBasis>";
            regex = new Regex(pattern, RegexOptions.Singleline);
            xml111 = regex.Replace(xml111, string.Empty);

            // Enlever la balise Relation
            pattern = "<Relation .*?>.*?</Relation>";
            regex = new Regex(pattern, RegexOptions.Singleline);
            xml111 = regex.Replace(xml111, string.Empty);

            // Homogeneiser la date de tarification
            pattern = "<DateTarification>.*?</DateTarification>";
            regex = new Regex(pattern, RegexOptions.Singleline);
            // In a .NET replacement string "$$" is an escaped dollar, so every pricing date
            // becomes <DateTarification>$DATEDUJOUR$</DateTarification>.
            xml111 = regex.Replace(xml111, "<DateTarification>$$DATEDUJOUR$$</DateTarification>");

            return xml111;
        }

        // Returns the request XML built in commission context. The three Items flags are
        // per-request values, and they are set before the mediator call so they are already
        // present while the request is built.
        [HttpGet]
        public async Task<ActionResult> GenerateIllustrationCommissionRequest(int? policyId)
        {
            if (!policyId.HasValue)
            {
                policyId = _currentInformationService.GetPolicyId();
            }

            // Identifier le context du calcul
            HttpContext.Items["CalculProjection"] = true;
            // Indiquer que c'est un rapport de commission
            HttpContext.Items["AppelRapportcommission"] = true;
            // Indiquer que l'appel se fait depuis le WS de rapport et non depuis le rapport client
            HttpContext.Items["AppelObtenirExigences"] = false;
            // Data is read without a check, so a failed build surfaces as an exception rather than
            // a message.
            var createIllustrationRequestCommandResponse = await _mediator.RequestAsync(new CreateIllustrationRequestCommand
            {
                PolicyId = policyId.Value
            });

            return Content(createIllustrationRequestCommandResponse.Data.RequestDocument.ToString(), "text/xml");
        }

        // Runs the full projection calculation and returns the server's result XML, or the
        // exception text when processing fails.
        [HttpGet]
        public async Task<ActionResult> Calculer(int? policyId)
        {
            // Identifier le context du calcul
            HttpContext.Items["CalculProjection"] = true;

            if (!policyId.HasValue)
            {
                policyId = _currentInformationService.GetPolicyId();
            }

            var createIllustrationRequestCommandResponse = await _mediator.RequestAsync(new CreateIllustrationRequestCommand
            {
                PolicyId = policyId.Value
            });

            // A new server is resolved from the kernel on each call rather than using the injected
            // _serviceCalculs.
            IIllustrationServer illustrationServer = _kernel.Get<IIllustrationServer>();

            var illustrationResponse = await illustrationServer.ProcessIllustrationRequest(createIllustrationRequestCommandResponse.Data.RequestDocument);
            if (!illustrationResponse.IsProcessSuccessful)
            {
                return Content(illustrationResponse.ProcessException.ToString(), "text /plain");
            }

            return Content(illustrationResponse.Response, "text/xml");
        }

        // Same as Calculer except that CalculProjection is set to false, so the request is built
        // for the summary rather than the projection.
        [HttpGet]
        public async Task<ActionResult> CalculerSommaire(int? policyId)
        {
            // Identifier le context du calcul
            HttpContext.Items["CalculProjection"] = false;

            if (!policyId.HasValue)
            {
                policyId = _currentInformationService.GetPolicyId();
            }

            var createIllustrationRequestCommandResponse = await _mediator.RequestAsync(new CreateIllustrationRequestCommand
            {
                PolicyId = policyId.Value
            });

            IIllustrationServer illustrationServer = _kernel.Get<IIllustrationServer>();
            var illustrationResponse = await illustrationServer.ProcessIllustrationRequest(createIllustrationRequestCommandResponse.Data.RequestDocument);
            if (!illustrationResponse.IsProcessSuccessful)
            {
                return Content(illustrationResponse.ProcessException.ToString(), "text /plain");
            }

            return Content(illustrationResponse.Response, "text/xml");
        }

        // Commission calculation: it sets the same three flags as
        // GenerateIllustrationCommissionRequest, then calls the synchronous CalculerCommissions on
        // a commission server resolved from the kernel.
        [HttpGet]
        public async Task<ActionResult> CalculerCommission(int? policyId)
        {
            if (!policyId.HasValue)
            {
                policyId = _currentInformationService.GetPolicyId();
            }

            // Identifier le context du calcul
            HttpContext.Items["CalculProjection"] = true;
            // Indiquer que c'est un rapport de commission
            HttpContext.Items["AppelRapportcommission"] = true;
            // Indiquer que l'appel se fait depuis le WS de rapport et non depuis le rapport client
            HttpContext.Items["AppelObtenirExigences"] = false;
            var createIllustrationRequestCommandResponse = await _mediator.RequestAsync(new CreateIllustrationRequestCommand
            {
                PolicyId = policyId.Value
            });

            ICommissionIllustrationServer commissionIllustrationServer = _kernel.Get<ICommissionIllustrationServer>();
            var illustrationResponse = commissionIllustrationServer.CalculerCommissions(createIllustrationRequestCommandResponse.Data.RequestDocument);
            if (!illustrationResponse.IsProcessSuccessful)
            {
                return Content(illustrationResponse.ProcessException.ToString(), "text /plain");
            }

            return Content(illustrationResponse.Response, "text/xml");
        }

        // Runs the work-projection calculation; unlike the other calculation actions it sets no
        // HttpContext.Items flags before building the request.
        [HttpGet]
        public async Task<ActionResult> CalculerTravail(int? policyId)
        {
            if (!policyId.HasValue)
            {
                policyId = _currentInformationService.GetPolicyId();
            }

            var createIllustrationRequestCommandResponse = await _mediator.RequestAsync(new CreateIllustrationRequestCommand
            {
                PolicyId = policyId.Value
            });

            IProjectionsTravailIllustrationServer projectionTravailIllustrationServer =
                _kernel.Get<IProjectionsTravailIllustrationServer>();
            var illustrationResponse = projectionTravailIllustrationServer.CalculerProjection(createIllustrationRequestCommandResponse.Data.RequestDocument);
            if (!illustrationResponse.IsProcessSuccessful)
            {
                return Content(illustrationResponse.ProcessException.ToString(), "text /plain");
            }

            return Content(illustrationResponse.Response, "text/xml");
        }

        // Lists the coverages that carry a discount. The special-quote flag read from the stored
        // policy is passed to the protection service with the id.
        [HttpGet]
        public async Task<ActionResult> ListeProtectionsAvecRabais(int? policyId)
        {
            if (!policyId.HasValue)
            {
                policyId = _currentInformationService.GetPolicyId();
            }

            // The cast yields null when the policy is missing or is not an IPAPolicyEx, and
            // reading EstCotationSpeciale then throws.
            var policy = _dbContextFactory.Get(SchemaName.Common).Policies.FirstOrDefault(p => p.PolicyId == policyId) as IPAPolicyEx;

            var serviceProtection = _kernel.Get<VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IProtection>();
            var listeProtection = await serviceProtection.ObtenirProtectionsRabais(policyId.Value, policy.EstCotationSpeciale);


            StringBuilder texte = new StringBuilder();
            // An empty list gives a single sentence; otherwise the policy id and a comma-separated
            // list of the coverage values are returned as text.
            if (!listeProtection.Any())
            {
                texte.Append("Aucune protection avec rabais.");
            }
            else
            {
                texte.AppendLine($"Police : {policyId.Value}");
                texte.AppendLine($"Liste Coverage avec rabais : {string.Join(", ", listeProtection.ToArray())}");
            }
            return Content(texte.ToString(), "text /plain");
        }

        // Generates the business-card XML for the agent currently signed in. FirstOrDefault gives
        // null when that agent has no card, and the null is passed to the generator unchanged.
        [HttpGet]
        public ActionResult BusinessCardXml()
        {
            AgentInformation currentAgent = _currentInformationService.GetCurrentAgentSync();
            var businessCard = _dbContextFactory.Get(SchemaName.Common).BusinessCards.FirstOrDefault(b => b.AgentId == currentAgent.AgentId);

            return Content(_businessCardXmlGenerator.GenerateXml(businessCard).ToString(), "text/xml");
        }

        // Produces the illustration report XML. The request is built, calculated, and then
        // combined with the stored report selection through the "Trad" template name.
        // RequestThrowAsync is used so that a failed mediator call throws instead of returning a
        // response to inspect.
        [HttpGet]
        [Route("ReportDataXml")]
        public async Task<ActionResult> ReportDataXml()
        {
            // Value throws when no current policy is set, because this action takes no id
            // parameter.
            var currentPolicy = _currentInformationService.GetPolicyId();
            var policyId = currentPolicy.Value;

            //POUR LE RAPPORT
            //Identifier le context du calcul
            HttpContext.Items["AppelObtenirExigences"] = true;
            HttpContext.Items["CalculProjection"] = true;

            var command = new CreateIllustrationRequestCommand
            {
                PolicyId = policyId
            };

            var reponseIllustrationRequest = await _mediator.RequestThrowAsync(command);

            var illustrationRequest = reponseIllustrationRequest.Data.RequestDocument;

            var reponseCalculs = await _serviceCalculs.ProcessIllustrationRequest(illustrationRequest);

            var reportInformation = await _mediator.RequestThrowAsync(new ReportQuery
            {
                PolicyId = policyId
            });

            // The calculation response string is passed as is without checking
            // IsProcessSuccessful.
            var xml = await _generateurXmlIllustration.Generer(illustrationRequest, reponseCalculs.Response,
                reportInformation.Data.Report, policyId, "Trad");
            return Content(xml.Document?.ToString(), "text/xml");
        }

        // Builds the illustration PDF without the head-office section. The language is fixed to
        // fr-CA and the platform argument is a fixed code.
        [HttpGet]
        [Route("ReportsPDFIllustrationSansSiegeSocial")]
        public async Task<ActionResult> ReportsPdfIllustrationSansSiegeSocial()
        {
            var currentPolicy = _currentInformationService.GetPolicyId();
            var policyId = currentPolicy.Value;

            // Identifier le context du calcul
            HttpContext.Items["CalculProjection"] = true;


            var command = new CreateIllustrationRequestCommand
            {
                PolicyId = policyId
            };

            var reponseIllustrationRequest = await _mediator.RequestThrowAsync(command);
            var illustrationRequest = reponseIllustrationRequest.Data.RequestDocument;

            var reponseCalculs = await _serviceCalculs.ProcessIllustrationRequest(illustrationRequest);

            var reportInformation = await _mediator.RequestThrowAsync(new ReportQuery
            {
                PolicyId = policyId
            });

            // La langue n'est plus extraite du rapport
            var pdfIllustrationSansSiegeSocial = await _builderPdfs.GenererPDFIllustration(illustrationRequest, // xmlRequest
                XDocument.Parse(reponseCalculs.Response), // xmlResult
                reportInformation.Data.Report, // rapportSelection
                "fr-CA", // langue:string
                policyId, // numeroPolice:int
                "1037400001"); // plateforme:string
            // The PDF bytes are wrapped in a stream and returned as an attachment named
            // illustration.pdf.
            var stream = new MemoryStream(pdfIllustrationSansSiegeSocial);
            return File(stream, "application/pdf", "illustration.pdf");
        }

        // Builds the head-office PDF. Unlike the previous action, the platform comes from the
        // stored policy's product code and is null when the policy row is not found.
        [HttpGet]
        [Route("ReportsPDFSiegeSocial")]
        public async Task<ActionResult> ReportsPdfSiegeSocial()
        {
            var currentPolicy = _currentInformationService.GetPolicyId();
            var policyId = currentPolicy.Value;

            // Identifier le context du calcul
            HttpContext.Items["CalculProjection"] = true;

            //Générer les PDF
            var command = new CreateIllustrationRequestCommand
            {
                PolicyId = policyId
            };

            var reponseIllustrationRequest = await _mediator.RequestThrowAsync(command);
            var illustrationRequest = reponseIllustrationRequest.Data.RequestDocument;

            var reponseCalculs = await _serviceCalculs.ProcessIllustrationRequest(illustrationRequest);

            var reportInformation = await _mediator.RequestThrowAsync(new ReportQuery
            {
                PolicyId = policyId
            });

            // Obtenir la plateforme
            var policy = _dbContextFactory.Get(SchemaName.Common).Policies.FirstOrDefault(p => p.PolicyId == policyId);
            var plateforme = policy?.PolicyProductCode;

            // La langue n'est plus extraite du rapport
            var pdfSiegeSocial = await _builderPdfs.GenererPDFSiegeSocial(illustrationRequest, // xmlRequest,
                XDocument.Parse(reponseCalculs.Response), // xmlResult
                reportInformation.Data.Report, // rapportSelection
                "fr-CA", // langue:string
                policyId, // numeroPolice:int 
                plateforme); // plateforme:string
            var stream = new MemoryStream(pdfSiegeSocial);
            return File(stream, "application/pdf", "siegesocial.pdf");
        }

        // Produces the commission report XML. It first looks up the special-quote status to set
        // LaisserPDFModifiable, then sets the commission-report flags, builds and calculates the
        // request, and merges the result with the stored report and its options.
        [HttpGet]
        [Route("ReportCommissionDataXml")]
        public async Task<ActionResult> ReportComissionDataXml()
        {
            var currentPolicy = _currentInformationService.GetPolicyId();
            var policyId = currentPolicy.Value;
            var reponseService =
               await _serviceCotationSpecialePolice.ObtenirCotationsSpecialesPolice(new VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete.ObtenirCotationSpecialePoliceRequete { PoliceId = policyId });
            var reponse = reponseService.Donnees;

            HttpContext.Items["LaisserPDFModifiable"] = reponse.EstCotationSpeciale;
            //POUR LE RAPPORT
            //Identifier le context du calcul
            HttpContext.Items["CalculProjection"] = true;
            //Indiquer que c'est un rapport
            HttpContext.Items["AppelRapportcommission"] = true;
            // Indiquer que l'appel se fait depuis le WS de rapport et non depuis le rapport client
            HttpContext.Items["AppelObtenirExigences"] = false;
            var command = new CreateIllustrationRequestCommand
            {
                PolicyId = policyId
            };

            var reponseIllustrationRequest = await _mediator.RequestThrowAsync(command);

            var illustrationRequest = reponseIllustrationRequest.Data.RequestDocument;

            var reponseCalculs = _serviceCalculsCommission.CalculerCommissions(illustrationRequest);

            // Report options and their ReportOption entities are loaded eagerly in one query.
            // First throws when the policy has no report row.
            var rapport = _dbContextFactory.Get(SchemaName.Common)
            .Reports.Include(x => x.ReportOptions.Select(y => y.ReportOption))
            .First(x => x.PolicyId == policyId);


            var reportInformation = await _mediator.RequestThrowAsync(new ReportQuery
            {
                PolicyId = policyId
            });

            // The generator receives both the report entity and the ReportQuery result, so both
            // lookups must succeed.
            var xml = _generateurXmlCommission.Generer(illustrationRequest, XDocument.Parse(reponseCalculs.Response), rapport, reportInformation.Data.Report, policyId);
            return Content(xml.Document?.ToString(), "text/xml");
        }

        // Builds the ACORD XML for the current policy. The "langue" query value is reduced to its
        // first two letters plus "-CA", so "en-US" becomes en-CA, while an empty or one-letter
        // value falls back to the current culture.
        [HttpGet]
        [Route("DsignPXml")]
        public async Task<ActionResult> DsignPXml(string langue)
        {
            CultureInfo cultureCourante;

            if (string.IsNullOrWhiteSpace(langue) || langue.Length < 2)
            {
                cultureCourante = LocalizationHelper.GetCurrentCulture();
            }
            else
            {
                cultureCourante = new CultureInfo($"{langue.Substring(0, 2)}-CA");
            }

            var currentPolicy = _currentInformationService.GetPolicyId();
            var policyId = currentPolicy.Value;

            HttpContext.Items["AppelObtenirExigences"] = true;
            HttpContext.Items["CalculProjection"] = true;

            var command = new CreateIllustrationRequestCommand
            {
                PolicyId = policyId
            };

            // The request document is used twice: it is sent to calculation here and embedded
            // below as the request part of the ACORD file.
            var xml111DSignI = await _mediator.RequestThrowAsync(command);
            var reponseCalculs = await _serviceCalculs.ProcessIllustrationRequest(xml111DSignI.Data.RequestDocument);

            // The file name and the placement funds both depend on the chosen culture, so the
            // ACORD content and its name use the same language.
            var nombase = await _fichierZip.GenererNomFichierXml(policyId, cultureCourante);
            var placements = _servicePlacement.ObtenirFondPlacement(
                new VALVIVIO.IPA.Service.Placement.Interface.BusinessEntity.Requete.ObtenirFondsPlacementRequete
                {
                    IdPolice = policyId,
                    Langue = cultureCourante.TwoLetterISOLanguageName
                }).Donnees;

            // The calculation response is parsed into an XDocument here, so a non-XML failure
            // response throws at this point.
            var retour = await _genererXml.CreerXMLACORD(policyId,
                nombase,                                    //NomFichier
                xml111DSignI.Data.RequestDocument,          //Calcul.XML111
                XDocument.Parse(reponseCalculs.Response),   //Calcul.XML211
                cultureCourante,                            //Langue
                placements.ListePlacement                   // FondPlacement
                );

            return Content(retour.ToString(), "text/xml");
        }

        // Returns the ZIP built by the Propo service for the current policy, with the same
        // two-letter culture rule as DsignPXml; the service supplies both the bytes and the file
        // name.
        [HttpGet]
        [Route("DsignPZip")]
        public async Task<ActionResult> DSignPZip(string langue)
        {
            var currentPolicy = _currentInformationService.GetPolicyId();
            var policyId = currentPolicy.Value;

            CultureInfo cultureCourante;

            if (string.IsNullOrWhiteSpace(langue) || langue.Length < 2)
            {
                cultureCourante = LocalizationHelper.GetCurrentCulture();
            }
            else
            {
                cultureCourante = new CultureInfo($"{langue.Substring(0, 2)}-CA");
            }

            var reponseServiceCreerZip = await _serviceGenererZip.CreerZIP_DSIGN_P(policyId, cultureCourante);

            return File(reponseServiceCreerZip.Donnees.contenuFichierZip, "application/zip", reponseServiceCreerZip.Donnees.NomFichier);
        }

        // Requests the comparison report XML for a one-element policy list containing only the
        // current policy; language selection follows the same rule as DsignPXml.
        [HttpGet]
        [Route("ComparerIllustrationXML")]
        public async Task<ActionResult> ComparerIllustrationXml(string langue)
        {
            var currentPolicy = _currentInformationService.GetPolicyId();
            var policyId = currentPolicy.Value;

            CultureInfo cultureCourante;

            if (string.IsNullOrWhiteSpace(langue) || langue.Length < 2)
            {
                cultureCourante = LocalizationHelper.GetCurrentCulture();
            }
            else
            {
                cultureCourante = new CultureInfo($"{langue.Substring(0, 2)}-CA");
            }

            var maRequete = new CreerXMLRapportComparaisonRequete
            {
                PolicyIDs = new List<int> { policyId },
                langue = cultureCourante.TwoLetterISOLanguageName
            };

            var reponseServiceComparerIllustration = await _comparerIllustration.CreerXMLRapportComparaison(maRequete);

            return Content(reponseServiceComparerIllustration.XML.ToString(), "text/xml");

        }

        // Same comparison request as ComparerIllustrationXml, returned as the service's PDF bytes
        // under the name comparaison.pdf.
        [HttpGet]
        [Route("ComparerIllustrationPDF")]
        public async Task<ActionResult> ComparerIllustrationPdf(string langue)
        {
            var currentPolicy = _currentInformationService.GetPolicyId();
            var policyId = currentPolicy.Value;

            CultureInfo cultureCourante;

            if (string.IsNullOrWhiteSpace(langue) || langue.Length < 2)
            {
                cultureCourante = LocalizationHelper.GetCurrentCulture();
            }
            else
            {
                cultureCourante = new CultureInfo($"{langue.Substring(0, 2)}-CA");
            }

            var maRequete = new ObtenirPDFComparaisonSommairesRequete
            {
                PolicyIDs = new List<int> { policyId },
                langue = cultureCourante.TwoLetterISOLanguageName
            };

            var reponseServiceComparerIllustration = await _comparerIllustration.ObtenirPDFComparaisonSommaires(maRequete);

            var pdfComparaison = reponseServiceComparerIllustration.PDF;

            var stream = new MemoryStream(pdfComparaison);
            return File(stream, "application/pdf", "comparaison.pdf");
        }

        // Downloads the projection tables of the current policy as one workbook with one sheet per
        // coverage. The workbook is scraped from the XSL-FO that ObtenirXslfo renders.
        [HttpGet]
        [Route("TableauxProjectionExcel")]
        public async Task<ActionResult> TableauxProjectionExcel()
        {
            var currentPolicy = _currentInformationService.GetPolicyId();
            var policyId = currentPolicy.Value;
            
            //Validation
            HttpContext.Items["AppelObtenirExigences"] = false;
            HttpContext.Items["CalculProjection"] = true;

            var reportInformation = await _mediator.RequestThrowAsync(new ReportQuery
            {
                PolicyId = policyId
            });

            var xslFo = await ObtenirXslfo(policyId, reportInformation.Data);

            // Any report language other than English is treated as French when parsing numbers.
            var langue = reportInformation.Data.Report.Language == Language.English ? Language.English : Language.French;

            var excel = GenererFichierExcelProjection(xslFo.ToString(), langue);

            return File(new MemoryStream(excel.GetAsByteArray()), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "ResultatCalcul" + ".xlsx");
        }

        // Non-regression export over a list of policies bound from the query string (for example
        // ?policyIDs=1&policyIDs=2). The "~" route ignores the class prefix. A timestamped log,
        // coverage workbooks and, for every family except the one excluded below, the result table
        // are written under the fixed folder.
        [HttpGet]
        [Route("~/Test/ExportDataNonRegressionCalculFront")]
        public async Task<ActionResult> ExportDataNonRegressionCalculFront(ICollection<int> policyIDs)
        {
            // The flags are set once and stay in place for every policy processed in this request.
            HttpContext.Items["AppelObtenirExigences"] = false;
            HttpContext.Items["CalculProjection"] = true;

            var dirTests = @"\\fileserver.example\Calcul_TestsNonRegression";

            // Opening the StreamWriter on a path replaces any log.txt left by an earlier run.
            using (var fichierLog = new StreamWriter(Path.Combine(dirTests, "log.txt")))
            {
                fichierLog.WriteLine(DateTime.Now.ToString(CultureInfo.InvariantCulture) + " : Debut du traitement");

                foreach (var policyId in policyIDs)
                {
                    var commandRun = new RunIllustrationCommand()
                    {
                        PolicyId = policyId
                    };
                    // The illustration is run before the report is queried for this policy; this
                    // call's response is not inspected.
                    await _mediator.RequestAsync(commandRun);

                    // Switches the current user context and the request's PolicyId item to the
                    // policy in the loop before the report and XSL-FO steps run for it.
                    _setCurrentInformationHelper.SetCurrentUserContext(policyId);
                    System.Web.HttpContext.Current.Items["PolicyId"] = policyId;

                    fichierLog.WriteLine(DateTime.Now.ToString(CultureInfo.InvariantCulture) + " : Debut du traitement de la policy : " + policyId);
                    var reportInformation = await _mediator.RequestThrowAsync(new ReportQuery
                    {
                        PolicyId = policyId
                    });

                    // L'export du tableau résultat sert à extraire les données pour la non-régression Calcul Front
                    fichierLog.WriteLine(DateTime.Now.ToString(CultureInfo.InvariantCulture) + " : Debut de l'extraction des fichiers Excels pour la policy : " + policyId);
                    // The whole chain (request, calculation, XML, XSL-FO) runs again here for each
                    // policy, independently of the RunIllustrationCommand above.
                    var xslFo = await ObtenirXslfo(policyId, reportInformation.Data);
                    var langue = reportInformation.Data.Report.Language == Language.English ? Language.English : Language.French;
                    // The product code is passed so the helper can choose between a single
                    // workbook for the Invalidité family and one workbook per coverage.
                    ExporterExcelsNonRegression(xslFo, langue, dirTests, policyId, reportInformation.Data.PolicyProductCode);
                    fichierLog.WriteLine(DateTime.Now.ToString(CultureInfo.InvariantCulture) + " : Fin de l'extraction des fichiers Excels pour la policy : " + policyId);

                    // Le tableau des résultats n'est pas produit pour la famille Invalidité
                    if (reportInformation.Data.PolicyProductCode != "1037400004")
                    {
                        fichierLog.WriteLine(DateTime.Now.ToString(CultureInfo.InvariantCulture) + " : Debut de l'extraction du tableau des resultats pour la policy : " + policyId);
                        await ExporterTableauResultatsNonRegression(policyId, dirTests);
                        fichierLog.WriteLine(DateTime.Now.ToString(CultureInfo.InvariantCulture) + " : Fin de l'extraction du tableau des resultats pour la policy : " + policyId);
                    }
                    fichierLog.WriteLine(DateTime.Now.ToString(CultureInfo.InvariantCulture) + " : Fin du traitement de la policy : " + policyId);
                }

                fichierLog.WriteLine(DateTime.Now.ToString(CultureInfo.InvariantCulture) + " : Fin du traitement");
            }


            return Content("L'export des données CalculFront est terminé !");
        }

        // Writes the coverage workbooks of one policy under Excels\policy_<id>. FileMode.Create
        // overwrites files left by earlier runs.
        private void ExporterExcelsNonRegression(XDocument xslFo, Language langue, string pathShare, int policyId, string famille)
        {
            // Creer le dossier
            var pathFolderFichiersExcel = Path.Combine(pathShare, "Excels", "policy_" + policyId.ToString());
            if(!Directory.Exists(pathFolderFichiersExcel)) Directory.CreateDirectory(pathFolderFichiersExcel);

            // --> les excels
            if (famille == "1037400004")
            {
                // Pour la famille Invalidité, tous les tableaux sont dans le même onglet
                var excel = GenererFichierExcelInvalidite(xslFo.ToString(), langue);
                using (MemoryStream memoryStreamOfExcelDocument = new MemoryStream(excel.GetAsByteArray()))
                {
                    using (var file = new FileStream(Path.Combine(pathFolderFichiersExcel, "invalidite.xlsx"), FileMode.Create))
                    {
                        memoryStreamOfExcelDocument.WriteTo(file);
                    }
                }
            }
            else
            {
                // Les excels sont séparés dans des fichiers par protections
                var excels = GenererFichierExcelSepares(xslFo.ToString(), langue);
                // File numbers are 1-based while the list is 0-based: excels[0] is saved as
                // couverture1.xlsx, excels[1] as couverture2.xlsx.
                for (int i = 1; i <= excels.Count(); i++)
                {
                    var nomOnglet = "couverture" + i;
                    using (MemoryStream memoryStreamOfExcelDocument = new MemoryStream(excels[i - 1].GetAsByteArray()))
                    {
                        using (var file = new FileStream(Path.Combine(pathFolderFichiersExcel, nomOnglet + ".xlsx"), FileMode.Create))
                        {
                            memoryStreamOfExcelDocument.WriteTo(file);
                        }
                    }
                }
            }
        }

        // Saves the result table workbook returned by the Excel service as
        // Tableaux\TableauResultats_<id>.xlsx. Nothing is written when the service returns no
        // document.
        private async Task ExporterTableauResultatsNonRegression(int policyId, string pathShare)
        {
            
            var pathFolderFichiersTableau = Path.Combine(pathShare, "Tableaux");
            if (!Directory.Exists(pathFolderFichiersTableau)) Directory.CreateDirectory(pathFolderFichiersTableau);

            var excelReponse = await ObtenirFichierExcelAsync(policyId);

            if (excelReponse.ExcelDocument != null)
            {
                var nomFichierTableauResultats = "TableauResultats_" + policyId;
                using (MemoryStream excelEnMemoire = new MemoryStream(excelReponse.ExcelDocument))
                {
                    using (var fichier = new FileStream(Path.Combine(pathFolderFichiersTableau, (nomFichierTableauResultats + ".xlsx")), FileMode.Create))
                    {
                        excelEnMemoire.WriteTo(fichier);
                    }
                }
            }
        }

        // Renders a policy's report to XSL-FO. It builds and calculates the request, loads the
        // stylesheet that matches the product into the shared processor, generates the report XML,
        // forces the projection options on, and then transforms. ChargerXSL must run before
        // Transformer, because the processor holds the stylesheet between the two calls.
        private async Task<XDocument> ObtenirXslfo(int policyId, ReportQueryResponse reportInformation)
        {
            var command = new CreateIllustrationRequestCommand
            {
                PolicyId = policyId

            };

            var reponseIllustrationRequest = await _mediator.RequestThrowAsync(command);
            var illustrationRequest = reponseIllustrationRequest.Data.RequestDocument;
            var reponseCalculs = await _serviceCalculs.ProcessIllustrationRequest(illustrationRequest);

            // Charger le fichier XSL
            if (reportInformation.PolicyProductCode == "1037400002")
            {
                var relativePathRapport = @"Reports\Uni\Main.xsl";
                var fichierXsl = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relativePathRapport);
                _xsl2Processor.ChargerXSL(fichierXsl);
            }
            else
            {
                var relativePathRapport = @"Reports\Trad\Main.xsl";
                var fichierXsl = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relativePathRapport);
                _xsl2Processor.ChargerXSL(fichierXsl);
            }

            var xml = await _generateurXmlIllustration.Generer(illustrationRequest, reponseCalculs.Response,
                reportInformation.Report, policyId, reportInformation.PolicyProductCode == "1037400002" ? "Uni" : "Trad");

            // The options are overwritten in the generated XML before transformation, so the
            // XSL-FO always holds the projection tables that the Excel scrapers look for, whatever
            // the user selected.
            ForcerAffichageProjections(xml.Element("TXLife")?.Element("OLifEExtension"), reportInformation.PolicyProductCode);

            var xslFo = _xsl2Processor.Transformer(xml);
            return xslFo;
        }

        // Switches on every projection view and switches off the fiscal and evolution-scenario
        // sections, with product-specific overrides. Each named child of ReportOptions must exist,
        // because Value is assigned without a null check; a missing ReportOptions element leaves
        // the XML unchanged.
        private void ForcerAffichageProjections(XElement oLifEExtension, string policyProductCode)
        {
            var reportOptions = oLifEExtension.Element("ReportOptions");
            if (reportOptions != null)
            {
                reportOptions.Element("showProjectionsFinancieres").Value = "true";
                reportOptions.Element("DureeToutes").Value = "true";
                reportOptions.Element("Duree10et5").Value = "true";
                reportOptions.Element("Duree5et5").Value = "true";
                reportOptions.Element("Duree5et10").Value = "true";
                reportOptions.Element("Duree10et10").Value = "true";
                reportOptions.Element("showProjectionsGlobales").Value = "true";
                reportOptions.Element("showProjectionProtection").Value = "true";
                reportOptions.Element("showDonneesFiscales").Value = "false";
                reportOptions.Element("showScenariosEvolution").Value = "false";

                // For this product code the fiscal data section is switched back on after the
                // general reset above.
                if (policyProductCode == "1037400003")
                    reportOptions.Element("showDonneesFiscales").Value = "true";

                // For the Invalidité product code the coverage summary and head-office
                // requirements are added; GenererFichierExcelInvalidite reads those two sections.
                if (policyProductCode == "1037400004")
                {
                    reportOptions.Element("showCoverageSummary").Value = "true";
                    reportOptions.Element("showRequisSiegeSocial").Value = "true";
                }
            }
        }

        // Turns the coverage projection section of the XSL-FO into one workbook with one sheet per
        // coverage. Row 1 holds the coverage name, row 2 the header cells, and row 3 onward the
        // body rows.
        private ExcelPackage GenererFichierExcelProjection(String xmlFO, Language language)
        {
            // Ouvrir le fichier xsl-fo
            var xmlFo = xmlFO;
            var xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.LoadXml(xmlFo);
            var manager = new XmlNamespaceManager(xmlDoc.NameTable);
            // XPath needs an explicit prefix binding to reach the XSL-FO elements, so "fo" is
            // mapped to the XSL-FO namespace.
            manager.AddNamespace("fo", @"http://www.w3.org/1999/XSL/Format");

            // Extraction de la section a transformer en fichier excel
            var sectionProjection = xmlDoc.SelectSingleNode("//fo:page-sequence[@master-reference = 'ProjectionCouvertureSequence']", manager);
            var tableauxBody = sectionProjection?.SelectNodes(".//fo:table-body[@class='genericTableText']", manager);
            var tableauxHeader = sectionProjection?.SelectNodes(".//fo:table-header", manager);
            var blockNomsTableaux = sectionProjection?.SelectNodes(".//fo:block[@class = 'protectionNom']", manager);

            // Lecture des données dans les balises pour construire le fichier excel
            var excel = new ExcelPackage();

            // The name blocks, headers and bodies are matched only by position: the i-th name goes
            // with the i-th table-header and the i-th table-body, so all three lists must line up.
            for (int i = 0; i < blockNomsTableaux.Count; i++)
            {
                // Instancier un onglet
                var worksheet = excel.Workbook.Worksheets.Add("Couverture" + i);

                // Instancier les TableRows du header et du body
                var tableCellsHeader = tableauxHeader[i].SelectNodes(".//fo:table-cell", manager);
                var tableRowsBody = tableauxBody[i].SelectNodes(".//fo:table-row", manager);

                // Afficher le nom de la protection
                worksheet.Cells[1, 1].Value = blockNomsTableaux[i].InnerText;
                worksheet.Cells[1, 1].Style.Font.Bold = true;
                worksheet.Cells[1, 1].Style.Font.Size = 16;

                // Afficher les entetes du tableau
                for (int j = 0; j < tableCellsHeader.Count; j++)
                {
                    worksheet.Cells[2, j + 1].Value = tableCellsHeader[j].InnerText;
                    worksheet.Cells[2, j + 1].Style.Font.Bold = true;
                    worksheet.Cells[2, j + 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                }

                // Boucler sur les tables rows
                for (int j = 0; j < tableRowsBody.Count; j++)
                {
                    // Boucler sur les blocks
                    var blocks = tableRowsBody[j].SelectNodes(".//fo:block", manager);
                    for (int k = 0; k < blocks.Count; k++)
                    {
                        var innerText = blocks[k].InnerText;
                        if (!string.IsNullOrWhiteSpace(innerText))
                        {
                            // Body row j goes to sheet row j + 3 and block k to column k + 1, so
                            // the first value of the first body row lands in cell C1? no: in row
                            // 3, column 1. Blank blocks leave their cell empty, and any other text
                            // must parse as a number or ConvertirEnDecimal throws.
                            worksheet.Cells[j + 3, k + 1].Value = ConvertirEnDecimal(innerText, language);
                        }
                    }
                }
            }

            return excel;
        }

        // Builds the two-sheet workbook used for the Invalidité family: the coverage summary with
        // premiums, and the head-office requirements with amount and initial annual and monthly
        // premiums.
        private ExcelPackage GenererFichierExcelInvalidite(String xmlFO, Language language)
        {
            // Ouvrir le fichier xsl-fo
            var xmlFo = xmlFO;
            var xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.LoadXml(xmlFo);
            var manager = new XmlNamespaceManager(xmlDoc.NameTable);
            manager.AddNamespace("fo", @"http://www.w3.org/1999/XSL/Format");

            // Extraction de la section a transformer en fichier excel
            var excel = new ExcelPackage();

            // Sommaire des protections --------------------------------------------------
            var worksheet = excel.Workbook.Worksheets.Add("Sommaire");
            worksheet.Cells[1, 1].Value = "Sommaire des protections";
            worksheet.Cells[3, 1].Value = "Protection";
            worksheet.Cells[3, 2].Value = "Prime";

            var sectionSommaire = xmlDoc.SelectSingleNode("//fo:page-sequence[@master-reference = 'SommaireDesProtectionsSequence']", manager);
            var tableauSommaire = sectionSommaire?.SelectNodes(".//fo:table-body[@keep-together='2']/fo:table-row", manager);
            // Only rows with exactly four cells and content in the fourth are written. The sheet
            // row is i + 4, so skipped source rows leave blank rows and the sheet keeps the
            // table's shape.
            for (int i = 0; i < tableauSommaire.Count; i++)
            {
                var tableCellsSommaire = tableauSommaire[i].SelectNodes("./fo:table-cell", manager);
                if (tableCellsSommaire.Count == 4 && tableCellsSommaire[3].HasChildNodes)
                {
                    // The last source row is always labelled "Total" instead of using its first
                    // cell's text.
                    worksheet.Cells[i + 4, 1].Value = i == tableauSommaire.Count - 1 ? "Total" : tableCellsSommaire[0].ChildNodes[0]?.InnerText;

                    var sommaireInnerText = tableCellsSommaire[3].ChildNodes[0]?.InnerText;
                    if (!string.IsNullOrEmpty(sommaireInnerText))
                    {
                        // "Inclus"/"Included" is kept as text here, whereas ConvertirEnDecimal
                        // would turn it into 0.
                        if (sommaireInnerText == "Inclus" || sommaireInnerText == "Included")
                        {
                            worksheet.Cells[i + 4, 2].Value = sommaireInnerText;
                        }
                        else
                        {
                            worksheet.Cells[i + 4, 2].Value = ConvertirEnDecimal(sommaireInnerText, language);
                        }
                    }
                }
            }

            // Requis au siege social --------------------------------------------------
            worksheet = excel.Workbook.Worksheets.Add("RequisSiegeSocial");
            worksheet.Cells[1, 1].Value = "Requis Siège Social";
            worksheet.Cells[3, 1].Value = "Protection";
            worksheet.Cells[3, 2].Value = "Montant";
            worksheet.Cells[3, 3].Value = "Prime initiale annuelle";
            worksheet.Cells[3, 4].Value = "Prime initiale mensuelle";

            var sectionSiegeSocial = xmlDoc.SelectSingleNode("//fo:page-sequence[@master-reference = 'SiegeSocialSequence']", manager);
            var tableauxSiegesSociaux = sectionSiegeSocial?.SelectNodes(".//fo:table-body[@class='genericTableText']/fo:table-row", manager);
            for (int j = 0; j < tableauxSiegesSociaux.Count; j++)
            {
                var tableCellsSiegeSocial = tableauxSiegesSociaux[j].SelectNodes("./fo:table-cell", manager);
                // Cells 0, 2, 3 and 4 of each row are read and cell 1 is not exported. Each row
                // must have at least five cells, each with a first child node.
                worksheet.Cells[j + 4, 1].Value = tableCellsSiegeSocial[0].ChildNodes[0].InnerText;
                worksheet.Cells[j + 4, 2].Value = ConvertirEnDecimal(tableCellsSiegeSocial[2].ChildNodes[0].InnerText, language);
                worksheet.Cells[j + 4, 3].Value = ConvertirEnDecimal(tableCellsSiegeSocial[3].ChildNodes[0].InnerText, language);
                worksheet.Cells[j + 4, 4].Value = ConvertirEnDecimal(tableCellsSiegeSocial[4].ChildNodes[0].InnerText, language);
            }

            return excel;
        }

        // Same scraping as GenererFichierExcelProjection, but each coverage gets its own
        // single-sheet workbook, so the export can save one file per coverage. When a participant
        // name is present it is appended to the title.
        private List<ExcelPackage> GenererFichierExcelSepares(string xmlFO, Language language)
        {
            // Ouvrir le fichier xsl-fo
            var xmlFo = xmlFO;

            var xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.LoadXml(xmlFo);
            var manager = new XmlNamespaceManager(xmlDoc.NameTable);
            manager.AddNamespace("fo", @"http://www.w3.org/1999/XSL/Format");

            // Extraction de la section a transformer en fichier excel
            var sectionProjection = xmlDoc.SelectSingleNode("//fo:page-sequence[@master-reference = 'ProjectionCouvertureSequence']", manager);
            var tableauxBody = sectionProjection.SelectNodes(".//fo:table-body[@class='genericTableText']", manager);
            var tableauxHeader = sectionProjection.SelectNodes(".//fo:table-header", manager);
            // This selector matches any element with class protectionNom, not only fo:block as in
            // the single-workbook version.
            var blockNomsTableaux = sectionProjection.SelectNodes(".//*[@class = 'protectionNom']", manager);
            var blockNomsParticipant = sectionProjection.SelectNodes(".//fo:block[@class = 'protectionNomParticipant']", manager);

            // Lecture des données dans les balises pour construire le fichier excel
            var excels = new List<ExcelPackage>();

            for (int i = 0; i < blockNomsTableaux.Count; i++)
            {
                excels.Add(new ExcelPackage());
                // Instancier un onglet
                var worksheet = excels.Last().Workbook.Worksheets.Add("Couverture");

                // Instancier les TableRows du header et du body
                var tableCellsHeader = tableauxHeader[i].SelectNodes(".//fo:table-cell", manager);
                var tableRowsBody = tableauxBody[i].SelectNodes(".//fo:table-row", manager);

                // Afficher le nom de la protection
                if (blockNomsParticipant[i] != null)
                    worksheet.Cells[1, 1].Value = blockNomsTableaux[i].InnerText + " " + blockNomsParticipant[i].InnerText;
                else
                    worksheet.Cells[1, 1].Value = blockNomsTableaux[i].InnerText;

                worksheet.Cells[1, 1].Style.Font.Bold = true;
                worksheet.Cells[1, 1].Style.Font.Size = 16;

                // Afficher les entetes du tableau
                for (int j = 0; j < tableCellsHeader.Count; j++)
                {
                    worksheet.Cells[2, j + 1].Value = tableCellsHeader[j].InnerText;
                    worksheet.Cells[2, j + 1].Style.Font.Bold = true;
                    worksheet.Cells[2, j + 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                }

                // Boucler sur les tables rows
                for (int j = 0; j < tableRowsBody.Count; j++)
                {
                    // Boucler sur les blocks
                    var blocks = tableRowsBody[j].SelectNodes(".//fo:block", manager);
                    for (int k = 0; k < blocks.Count; k++)
                    {
                        var innerText = blocks[k].InnerText;
                        if (!string.IsNullOrWhiteSpace(innerText))
                        {
                            worksheet.Cells[j + 3, k + 1].Value = ConvertirEnDecimal(innerText, language);
                        }
                    }
                }
            }

            return excels;
        }

        // Parses a formatted table value as a decimal. Currency, percent and non-breaking-space
        // characters are stripped first, and the French form also drops "/ mois" and turns the
        // decimal comma into a dot. For example "$1,234.50" in English gives 1234.50, and "1
        // 234,50 $" in French (with a non-breaking space) gives 1234.50.
        private decimal ConvertirEnDecimal(string innerText, Language language)
        {
            // Coverages shown as included get 0 so that every numeric column stays numeric.
            if (innerText.Trim() == "Inclus" || innerText.Trim() == "Included") return 0;

            string toParse;
            if (language == Language.English)
            {
                toParse = innerText
                    .Replace("$", string.Empty)
                    .Replace("-", string.Empty)
                    .Replace("%", string.Empty)
                    .Replace(Convert.ToChar(160).ToString(), string.Empty) //Enlever les espaces insécables, decode mal
                    .Trim();
            }
            else
            {
                toParse = innerText
                    .Replace("/ mois", string.Empty)
                    .Replace("$", string.Empty)
                    .Replace("-", string.Empty)
                    .Replace(",", ".")
                    .Replace("%", string.Empty)
                    .Replace(Convert.ToChar(160).ToString(), string.Empty) //Enlever les espaces insécables, decode mal
                    .Trim();
            }

            // Invariant culture with NumberStyles.Any accepts the dot decimal and comma thousands
            // separators left by the cleanup above.
            var isValidDecimal = decimal.TryParse(toParse, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal retour);
            if (!isValidDecimal)
            {
                // The cleaned text becomes the exception message. Nothing here catches it, so one
                // unparsable cell aborts the whole export request.
                throw new InvalidDataException(toParse);
            }

            return retour;
        }

        // Thin async wrapper that asks the Excel service for the result table of one policy.
        private async Task<ExportToExcelCommandResponse> ObtenirFichierExcelAsync(int policyId)
        {
            var excel = await _serviceExcel.ObtenirTableauResultat(new ObtenirExcelTableauResultatRequete
            {
                PoliceId = policyId
            });
            return excel;
        }

        #endregion Tests CalculFront

        // Sets the Discriminator of every portfolio row in both the Common and Snapshot schemas to
        // the IPAPortfolioEx type name, then calls Update on every snapshot participant, portfolio
        // and company and saves. The action returns an empty response.
        [HttpGet]
        [Route("CopierChampsRecherche")]
        public void CopierChampsRecherche()
        {
            var policyContext = _dbContextFactory.Get(SchemaName.Common) as IPAFendeVanDbContext;
            if (policyContext != null)
            {
                // ExecuteSqlCommand runs right away, outside change tracking. SaveChanges
                // afterwards only persists tracked entity changes, and none are made on this
                // context.
                policyContext.Database.ExecuteSqlCommand(
                    "UPDATE [Common].[tblPortfolio] SET [Discriminator] = '" + typeof(IPAPortfolioEx).Name + "'");
                policyContext.SaveChanges();
            }

            var portfolioHistoriqueContext =
                _portfolioHelper.GetFendeVanPortfolioDbContext(SchemaName.Snapshot) as IPASnapshotDbContext;
            if (portfolioHistoriqueContext != null)
            {
                portfolioHistoriqueContext.Database.ExecuteSqlCommand(
                    "UPDATE [Snapshot].[tblPortfolio] SET [Discriminator] = '" + typeof(IPAPortfolioEx).Name + "'");
                // The discriminator update comes first, so the IPAPortfolioEx set queried next
                // includes every snapshot portfolio row that the UPDATE just retyped.
                portfolioHistoriqueContext.IPAParticipantEx.ToList().ForEach(x => x.Update());
                portfolioHistoriqueContext.IPAPortfolioEx.ToList().ForEach(x => x.Update());
                portfolioHistoriqueContext.IPAEntreprise.ToList().ForEach(x => x.Update());
                portfolioHistoriqueContext.SaveChanges();
            }
        }

        // Dumps the thread principal's claims identity as plain text: authentication type, whether
        // it is authenticated, its name, and each claim as type, value type and value. A principal
        // or identity of another type only yields its runtime type name.
        [HttpGet]
        public ActionResult AfficherJeton()
        {
            var message = new StringBuilder();

            if (!(Thread.CurrentPrincipal is ClaimsPrincipal threadPrincipal))
            {
                message.AppendLine($"Le principal n'est pas de type IClaimsPrincipal. ({Thread.CurrentPrincipal.GetType()})");
            }
            else if (!(threadPrincipal.Identity is ClaimsIdentity))
            {
                message.AppendLine($"L'identité n'est pas de type IClaimsIdentity. ({threadPrincipal.Identity.GetType()})");
            }
            else
            {
                var identity = ((ClaimsIdentity)threadPrincipal.Identity);
                message.AppendLine($"AuthenticationType : {identity.AuthenticationType}");
                message.AppendLine($"   IsAuthenticated : {identity.IsAuthenticated}");
                message.AppendLine($"              Name : {identity.Name}");
                message.AppendLine();
                message.AppendLine("Claims:");
                if (identity.Claims != null)
                {
                    foreach (var claim in identity.Claims)
                    {
                        message.AppendLine($"{claim.Type} : ({claim.ValueType}){claim.Value}");
                    }
                }
            }

            return Content(message.ToString(), "text /plain");
        }

        // Calls the requirement-rules service through the client configured under the endpoint
        // name "ServiceTpp42" with a fixed sample request, and returns its response or the
        // exception message as JSON.
        [HttpGet]
        public JsonResult TesterXpert(int? policyId)
        {
            try
            {
                policyId = policyId ?? _currentInformationService.GetPolicyId();

                var proxy = new TPP42.GestionReglesExigencesClient("ServiceTpp42");

                var reponse = proxy.ObtenirReglesExigences(CreerRequetePourAppelXpert(policyId));

                return Json(reponse, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new { message = ex.Message }, JsonRequestBehavior.AllowGet);
            }
        }

        // Returns the matching reference fields and the insured list of the policy as JSON. A
        // missing policy or a missing birth date throws, and the catch returns the message
        // instead.
        [HttpGet]
        public JsonResult VerificationsAppariementReference(int? policyId)
        {
            try
            {
                policyId = policyId ?? _currentInformationService.GetPolicyId();

                var police = _dbContextFactory.Get(SchemaName.Common).Policies.FirstOrDefault(p => p.PolicyId == policyId) as IPAPolicyEx;

                var reponse = new
                {
                    NumeroReferenceAppariement = police.ReferenceAppariement?.NumeroReferenceAppariement
                    , NumeroAbf = police.NumeroAbf
                    , TransitSource = police.ReferenceAppariement?.TransitSource
                    , TransitRemunere = police.ReferenceAppariement?.TransitRemunere
                    , CodeOrigineCapsil = police.ReferenceAppariement?.CodeOrigineCapsil
                    , ListeAssures = police.Insureds.Select(x => new
                    {
                        Nom = x.Participant.LastName
                        ,
                        Prenom = x.Participant.FirstName
                        ,
                        DateNaissance = x.Participant.DateOfBirth.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                        ,
                        Sexe = x.Participant.Gender
                        ,
                        Fumeur = x.TobaccoUse
                    }).ToList()
                };

                return Json(reponse, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new { message = ex.Message }, JsonRequestBehavior.AllowGet);
            }
        }

        // Builds a one-insured, one-coverage request from constant values (age 35, amount 125000,
        // fixed plan and codes). Only the identifier varies, taken from the policy id, or 0 when
        // it is null.
        private TPP42.ObtenirReglesExigencesRequest CreerRequetePourAppelXpert(int? policyId)
        {
            var couverture = new TPP42.Couverture
            {
                TypeProtection = "Life",
                Plan = "LT20I",
                IndTauxPref = "O",
                Montant = 125000,
                TypeDemande = "NA"
            };

            var assure =
                new TPP42.InfoCouvertureAssure
                {
                    Identifiant = policyId.GetValueOrDefault().ToString(),
                    Age = 35,
                    Couvertures =
                        new[] {
                              couverture
                       }
                };

            var request = new TPP42.ObtenirReglesExigencesRequest
            {
                Systeme = "IPA",
                LigneAffaire = "AP",
                Reseau = "1",
                TypePreneur = "P",
                Assures = new[] {
                   assure
                }
            };
            return request;
        }

        // Inserts a minimal agent row with the given code through a parameterized command, leaving
        // the other columns empty or at their defaults, then reads the row back with
        // TesterSelectIe to show what was stored.
        [HttpGet]
        [Route("~/Test/TesterInsertIE/{agentCode}")]
        public JsonResult TesterInsertIe(string agentCode)
        {
            try
            {
                // Every column except Code is fixed, and both dates come from the server's
                // GETDATE().
                var query = "INSERT INTO dbo.tblAgent (Code,FirstName,LastName,CompanyName,Email,IsGuest,CreatedDate,ModifiedDate,UserGroup,Discriminator,IdReseau,NomRecherche,PrenomRecherche) VALUES(@code, '', '', '', '', 0, GETDATE(), GETDATE(), '', 'IPAAgentEx', null, '', '')";
                ExecuteNonQuery(ConfigurationManager.ConnectionStrings[@"FendeVan"].ConnectionString, query, new SqlParameter("@code", agentCode ?? string.Empty));
                return TesterSelectIe(agentCode);
            }
            catch (Exception ex)
            {
                return Json(new { message = ex.Message }, JsonRequestBehavior.AllowGet);
            }
        }

        // Looks up an agent by code with a parameter and returns the Code of the first row, or a
        // fixed message when none matches. A null code is sent as the empty string.
        [HttpGet]
        [Route("~/Test/TesterSelectIE/{agentCode}")]
        public JsonResult TesterSelectIe(string agentCode)
        {
            try
            {
                var query = "SELECT * FROM dbo.tblAgent WHERE Code = @code";
                var dataTable = ExecuteDataReader(ConfigurationManager.ConnectionStrings[@"FendeVan"].ConnectionString, query, new SqlParameter("@code", agentCode ?? string.Empty));
                if (dataTable.Rows.Count > 0)
                {
                    return Json(dataTable.Rows[0]["Code"], JsonRequestBehavior.AllowGet);
                }

                return Json("Aucun agent dans la base de données", JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new { message = ex.Message }, JsonRequestBehavior.AllowGet);
            }
        }

        // Connectivity probe for the "Calcul" connection string: it reads one row of the
        // environment version table and returns its DE_DEMND column.
        [HttpGet]
        [Route("~/Test/TesterSelectIPA")]
        public JsonResult TesterSelectIpa()
        {
            try
            {
                var query = "SELECT TOP 1 * FROM dbo.IPAT9901_VERSN_ENVIR";
                var dataTable = ExecuteDataReader(ConfigurationManager.ConnectionStrings[@"Calcul"].ConnectionString, query);
                if (dataTable.Rows.Count > 0)
                {
                    return Json(dataTable.Rows[0]["DE_DEMND"], JsonRequestBehavior.AllowGet);
                }

                return Json("Aucune version environnement dans la base de données", JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new { message = ex.Message }, JsonRequestBehavior.AllowGet);
            }
        }

        // Opens a connection only for the duration of a single command. The using block closes the
        // connection even when the command throws.
        private void ExecuteNonQuery(string connectionString, string query, params SqlParameter[] parameters)
        {
            using (var conn = new SqlConnection(connectionString))
            {
                var command = new SqlCommand(query, conn);
                command.Parameters.AddRange(parameters);
                conn.Open();
                command.ExecuteNonQuery();
            }
        }

        // Loads every row into a DataTable before the connection closes, so the caller can read
        // the rows after the using block has disposed the connection.
        private DataTable ExecuteDataReader(string connectionString, string query, params SqlParameter[] parameters)
        {
            var dataTable = new DataTable();
            using (var conn = new SqlConnection(connectionString))
            {
                var command = new SqlCommand(query, conn);
                command.Parameters.AddRange(parameters);
                conn.Open();
                var reader = command.ExecuteReader();
                dataTable.Load(reader);
                reader.Close();
            }

            return dataTable;
        }

        // Lists each coverage of the policy with its product code as an integer and the plan code
        // the service derives for it. One line per coverage, for example "12 (3) : (null)" when no
        // plan code is found.
        [HttpGet]
        public ActionResult CodesPlan(int? policyId)
        {
            policyId = policyId ?? _currentInformationService.GetPolicyId();

            var coverages = _dbContextFactory.Get(SchemaName.Common).Coverages.Where(x => x.PolicyId == policyId).ToList();

            // Every coverage is cast to IPACoverageEx. The service call runs lazily, once per
            // coverage, while string.Join below enumerates the query.
            var result = coverages.Select(x => Tuple.Create(x.CoverageId, x.ProductCode, _serviceDeterminationCodePlan.DeterminerCodePlan(new DeterminerCodePlanRequete { Protection = (IPACoverageEx)x }).Donnees.CodePlan));

            return Content(string.Join("\r\n", result.Select(x => $"{x.Item1} ({(int)x.Item2}) : {x.Item3 ?? "(null)"}")), "text /plain");
        }

        // Serves an inline HTML page showing DateTimeIPA.Now with two forms. The forms post by
        // relative action names to EffectuerChangementDate and EnleverDateForcee.
        [HttpGet]
        public ActionResult ChangerDate()
        {
            return Content($@"<html><body style='margin:12px'>Date actuelle : {DateTimeIPA.Now}<br/>Nouvelle Date: <form action='EffectuerChangementDate' method='post'><input type='datetime-local' name='nouvelleDate'><input type='submit' value='Changer'></form><form action='EnleverDateForcee' method='post'><input type='submit' value='Enlever date forcée'></form></body></html>", "text/html");
        }

        // The datetime-local field binds to nouvelleDate and is handed to DateTimeIPA.ForcerDate
        // before redirecting to the site root.
        [HttpPost]
        public ActionResult EffectuerChangementDate(DateTime nouvelleDate)
        {
            DateTimeIPA.ForcerDate(nouvelleDate);
            return Redirect("/");
        }

        // Clears the date forced above through DateTimeIPA.EnleverDateForcee and redirects to the
        // site root.
        [HttpPost]
        public ActionResult EnleverDateForcee()
        {
            DateTimeIPA.EnleverDateForcee();
            return Redirect("/");
        }

        // Shows the maximum annuity and the employment insurance amount for the policy with two
        // decimals; a null employment insurance amount prints "null".
        [HttpGet]
        public ActionResult MontantRenteMax(int? policyId)
        {
            policyId = policyId ?? _currentInformationService.GetPolicyId();

            var reponse = _rente.ObtenirMontantRenteMaximum(new ObtenirMontantRenteMaximumRequete { PolicyId = policyId.Value }).Donnees;

            var montantAssuranceEmploi = reponse.MontantAssuranceEmploi == null ? "null" : $"{reponse.MontantAssuranceEmploi:N2}";
            return Content($"RenteMaximale : {reponse.RenteMaximale:N2}\r\nMontantAssuranceEmploi : {montantAssuranceEmploi}", "text /plain");
        }

        // Returns only the option-type coverages of the policy, projected to their ids, parent id,
        // type, product code and policy id. Errors such as a missing policy come back as a
        // message.
        [HttpGet]
        public JsonResult Proxy_DonneesCouvertures(int? policyId)
        {
            try
            {
                policyId = policyId ?? _currentInformationService.GetPolicyId();

                var police = _dbContextFactory.Get(SchemaName.Common).Policies.FirstOrDefault(p => p.PolicyId == policyId) as IPAPolicyEx;

                var result =
                    police.Coverages
                        .Where(x => x.CoverageType == CoverageType.CovOption)
                        .OfType<IPACoverageEx>()
                        .Select(c => new { c.CoverageId, c.ParentCoverageId, c.CoverageType, c.ProductCode, c.PolicyId });

                return Json(result, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new { message = ex.Message }, JsonRequestBehavior.AllowGet);
            }
        }

        // Refreshes the premiums with a forced recalculation and projections, then builds the
        // summary view model from the refreshed data and returns it as JSON.
        [HttpGet]
        public async Task<JsonResult> Proxy_Sommaire(int? policyId)
        {
            try
            {
                policyId = policyId ?? _currentInformationService.GetPolicyId();

                // L'illustration est sauvegardée dans le cache dans le cas ou il n'ya pas d'appel a rapport / calculfront
                var actualiserCommand = new Core.Workflows.Illustration.Commands.IPAActualiserPrimesCommand
                {
                    PolicyId = policyId.Value,
                    ConnectionId = "",
                    ForceRecalc = true,
                    PostCalculSeulement = false,
                    CalculProjection = true,
                    ForceSauvegarde = false
                };
                // The refresh must finish before the summary is read, otherwise the summary would
                // reflect premiums from the previous calculation.
                var reponseActualiserPrime = await _mediator.RequestThrowAsync(actualiserCommand);

                var sommaireViewModel = await _sommaireHelper.ObtenirSommaire(policyId.Value, DataProvider);

                return Json(sommaireViewModel, JsonRequestBehavior.AllowGet);
            }
            catch (Exception exception)
            {
                return Json(new { message = exception.Message }, JsonRequestBehavior.AllowGet);
            }
        }

        // Resolved on first access from the global kernel and then cached for the life of this
        // controller instance.
        protected IDataProvider DataProvider => _dataProvider ?? (_dataProvider = NinjectWebCommon.GetKernel().Get<IDataProvider>());
        
        // Same refresh-then-summary sequence as Proxy_Sommaire. The summary is then serialized to
        // JSON and sent through the export workflow, and the workflow's return value is the
        // response.
        [HttpGet]
        public async Task<JsonResult> ExporterVersMSIllustration(int? policyId)
        {            
            policyId = policyId ?? _currentInformationService.GetPolicyId();

            try
            {
                // L'illustration est sauvegardée dans le cache dans le cas ou il n'ya pas d'appel a rapport / calculfront
                var actualiserCommand = new IPAActualiserPrimesCommand
                {
                    PolicyId = policyId.Value,
                    ConnectionId = "",
                    ForceRecalc = true,
                    PostCalculSeulement = false,
                    CalculProjection = true,
                    ForceSauvegarde = false
                };
                var reponseActualiserPrime = await _mediator.RequestThrowAsync(actualiserCommand);

                var sommaireViewModel = await _sommaireHelper.ObtenirSommaire(policyId.Value, DataProvider);

                var donneesSommaireJson = JsonConvert.SerializeObject(sommaireViewModel);

                var retourExport = _exporterDonneesIllustrationWf.EnvoyerDonneesMSIllustration(policyId.Value, donneesSommaireJson);

                return Json(retourExport, JsonRequestBehavior.AllowGet);
            }
            catch (Exception exception)
            {
                return Json(new { message = exception.Message });
            }
        }
    }
}
