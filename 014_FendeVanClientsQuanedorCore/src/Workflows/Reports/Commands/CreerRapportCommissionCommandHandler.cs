/*
 * Produces the commission report PDF for one policy. It asks the mediator for the illustration
 * request document, runs the commission calculation on it, loads the policy's stored Report with
 * its options, and fetches the report information through ReportQuery. All four feed the
 * commission XML generator, whose output is rendered to PDF with a fixed XSL stylesheet. The steps
 * run in sequence because the later ones need the request document or the calculation result.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Engines.IIllustrationServer;
using FendeVan.Clients.Quanedor.Core.Engines.Rapports;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Reports.Queries;
using ShortBus;
using System;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands
{
    /// <summary>
    /// Classe de la commande utilisée pour générer le rapport de commission.
    /// </summary>
    public class CreerRapportCommissionCommandHandler : IAsyncRequestHandler<CreerRapportCommissionCommand, CreerRapportCommissionCommandResponse>
    {
        private const string RELATIVE_PATH_RAPPORT_COMMISSION = @"Reports\Commission\Main.xsl";
        /// <summary>
        /// Resolved once per process against the application base directory, so a base directory D
        /// gives D\Reports\Commission\Main.xsl.
        /// </summary>
        private static readonly string fichierXSL = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RELATIVE_PATH_RAPPORT_COMMISSION);

        /// <summary>
        /// Service utilisé pour faire les calculs de commissions
        /// </summary>
        private readonly ICommissionIllustrationServer _serviceCalculs;

        /// <summary>
        /// Le générateur XML pour le rapport de commission.
        /// </summary>
        private readonly IGenerateurXMLCommission _generateurXMLCommission;

        /// <summary>
        /// L'engin utilisé pour le rendu des rapports.
        /// </summary>
        private readonly IEnginRendu _enginRendu;

        /// <summary>
        /// Le mediator de ShortBus
        /// </summary>
        private readonly IMediator _mediator;

        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public CreerRapportCommissionCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, ICommissionIllustrationServer serviceCalculs, IGenerateurXMLCommission generateurXMLCommission, IEnginRendu enginRendu)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _serviceCalculs = serviceCalculs;
            _generateurXMLCommission = generateurXMLCommission;
            _enginRendu = enginRendu;
        }

        public async Task<CreerRapportCommissionCommandResponse> HandleAsync(CreerRapportCommissionCommand command)
        {
            var reponseIllustrationRequest = await _mediator.RequestThrowAsync(new CreateIllustrationRequestCommand
            {
                PolicyId = command.PolicyId
            });

            var illustrationRequest = reponseIllustrationRequest.Data.RequestDocument;

            // A synchronous call whose Response is parsed with XDocument.Parse below, which throws
            // if the text is not well-formed XML.
            var reponseCalculs = _serviceCalculs.CalculerCommissions(illustrationRequest);

            var dbContext = _dbContextFactory.Get(SchemaName.IEQuanedor);

            // Eager-loads each option's ReportOption definition for the XML generator; First
            // throws InvalidOperationException when the policy has no Report.
            Report rapport = dbContext.Reports.Include(x => x.ReportOptions.Select(y => y.ReportOption))
                                              .First(x => x.PolicyId == command.PolicyId);

            // The query result is passed alongside the tracked entity, so the generator receives
            // both the stored Report and the query's report view.
            var reportInformation = await _mediator.RequestThrowAsync(new ReportQuery
            {
                PolicyId = command.PolicyId
            });

            var xml = _generateurXMLCommission.Generer(illustrationRequest, XDocument.Parse(reponseCalculs.Response), rapport, reportInformation.Data.Report, command.PolicyId);

            // Only the PDF bytes are returned; the intermediate XML is not kept.
            var pdfRapportCommission = await _enginRendu.GenererPDF(xml, fichierXSL);

            return new CreerRapportCommissionCommandResponse
            {
                FichierPDF = pdfRapportCommission
            };
        }
    }
}
