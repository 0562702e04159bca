/*
 * Produces the illustration report PDF for one policy. It builds the illustration request through
 * the mediator, sends it to the illustration server, and fetches the report information with
 * ReportQuery. The policy's product code then selects a report family folder, which fixes both the
 * XSL stylesheet path and the type handed to the XML generator. The generated XML is rendered to
 * PDF and returned as bytes.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Reports.Queries;
using FendeVan.Engine.Library.Interface;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Infrastructure.Extensions;
using ShortBus;
using FendeVan.Clients.Quanedor.Core.Engines.Rapports;
using FendeVan.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands
{
    /// <summary>
    /// Classe de la commande utilisée pour générer le rapport d'illustration.
    /// </summary>
    public class CreerRapportIllustrationCommandHandler : IAsyncRequestHandler<CreerRapportIllustrationCommand, CreerRapportIllustrationCommandResponse>
    {

        /// <summary>
        /// Folder names under Reports that are used to build the stylesheet path; the chosen one is
        /// also passed to the XML generator.
        /// </summary>
        private const string TYPE_RAPPORT_TRAD = "Trad";
        private const string TYPE_RAPPORT_VU = "Uni";

        /// <summary>
        /// Service utilisé pour faire les calculs de l'illustration.
        /// </summary>
        private readonly IIllustrationServer _serviceCalculs;

        /// <summary>
        /// Le générateur XML pour le rapport d'illustration.
        /// </summary>
        private readonly IGenerateurXMLIllustration _generateurXMLIllustration;

        /// <summary>
        /// L'engin utilisé pour le rendu des rapports.
        /// </summary>
        private readonly IEnginRendu _enginRendu;

        private readonly IMediator _mediator;

        public CreerRapportIllustrationCommandHandler(
            IMediator mediator,
            IIllustrationServer serviceCalculs,
            IGenerateurXMLIllustration generateurXMLIllustration,
            IEnginRendu enginRendu)
        {
            _mediator = mediator;
            _serviceCalculs = serviceCalculs;
            _generateurXMLIllustration = generateurXMLIllustration;
            _enginRendu = enginRendu;
        }

        public async Task<CreerRapportIllustrationCommandResponse> HandleAsync(CreerRapportIllustrationCommand command)
        {
            var reponseIllustrationRequest = await _mediator.RequestThrowAsync(new FendeVan.Core.Workflows.Illustration.Commands.CreateIllustrationRequestCommand
            {
                PolicyId = command.PolicyId
            });

            var illustrationRequest = reponseIllustrationRequest.Data.RequestDocument;

            // Unlike the commission handler, this calculation is awaited, and its Response is
            // passed on to the generator without parsing.
            var reponseCalculs = await _serviceCalculs.ProcessIllustrationRequest(illustrationRequest);

            var reportInformation = await _mediator.RequestThrowAsync(new ReportQuery
            {
                PolicyId = command.PolicyId
            });

            // An unknown product code throws here, after the calculation has already run, so no
            // XML or PDF is produced for it.
            var typeRapport = ObtenirTypeRapport(reportInformation.Data.PolicyProductCode);

            // For example, a product mapped to "Trad" uses Reports\Trad\Main.xsl under the
            // application base directory.
            var pathXSLTransformation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Reports", typeRapport, @"Main.xsl");

            var xmlRapportIllustration = await _generateurXMLIllustration.Generer(illustrationRequest,
                                                                                  reponseCalculs.Response,
                                                                                  reportInformation.Data.Report,
                                                                                  command.PolicyId,
                                                                                  typeRapport);

            // The same typeRapport drives both the XSL path and the generator input, so the XML
            // and the stylesheet always belong to the same family.
            var pdfRapportIllustration = await _enginRendu.GenererPDF(xmlRapportIllustration, pathXSLTransformation);

            return new CreerRapportIllustrationCommandResponse
            {
                FichierPDF = pdfRapportIllustration
            };
        }
        /// <summary>
        /// Maps a policy product code to a report family by exact string match: one listed code
        /// maps to TYPE_RAPPORT_VU, the four others map to TYPE_RAPPORT_TRAD, and any other value,
        /// including null, falls to default and throws ArgumentException.
        /// </summary>
        public String ObtenirTypeRapport(string policyProductCode) 
        {
            switch (policyProductCode)
            {
                case "1037400002":
                    return TYPE_RAPPORT_VU;
                case "1037400001":
                    return TYPE_RAPPORT_TRAD;
                case "1037400003":
                    return TYPE_RAPPORT_TRAD;
                case "1037400004":
                    return TYPE_RAPPORT_TRAD;
                case "1037400005":
                    return TYPE_RAPPORT_TRAD;
                default:
                    throw new ArgumentException("Erreur lors de la création du rapport d'illustration. Code de produit de la police inconnu");
            }
        }
    }
}
