/*
 * Builds a new business submission XML document from a stored template, filled from the
 * illustration calculation requests of the given policies. It first asks the mediator for requests
 * in the common schema and falls back to the snapshot schema when none come back. Each request is
 * parsed and passed, together with the shared output document, through the holding, party,
 * relation, application number and form version services in that order. The OLife extension
 * service runs once afterwards. When the template or all requests are missing, it logs an error
 * and returns null instead of a response.
 */
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.NewBusiness.Services.ApplicationFormVersion;
using FendeVan.Core.Engines.Illustration.NewBusiness.Services.ApplicationNumber;
using FendeVan.Core.Engines.Illustration.NewBusiness.Services.Holding;
using FendeVan.Core.Engines.Illustration.NewBusiness.Services.OLifeExtension;
using FendeVan.Core.Engines.Illustration.NewBusiness.Services.Party;
using FendeVan.Core.Engines.Illustration.NewBusiness.Services.Relation;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions.NewRequestTemplate;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories;
using FendeVan.Core.Workflows.Illustration.Queries;
using ShortBus;
using System.Xml.Linq;
using Common.Logging;

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class GenerateNewBusinessSubmissionCommandHandler : IAsyncRequestHandler<GenerateNewBusinessSubmissionCommand, GenerateNewBusinessSubmissionCommandResponse>
    {
        #region Private Members
        private readonly IIllustrationNewBusinessRequestTemplateRepository illustrationNewBusinessRequestTemplateRepository;
        private readonly IMediator mediator;
        private readonly IGenerateNewBusinessHoldingService newBusinessHoldingService;
        private readonly IGenerateNewBusinessPartyService newBusinessPartyService;
        private readonly IGenerateNewBusinessRelationService newBusinessRelationService;
        private readonly IGenerateNewBusinessApplicationNumberService newBusinessApplicationNumberService;
        private readonly IGenerateNewBusinessApplicationFormVersionService newBusinessApplicationFormVersionService;
        private readonly IGenerateNewBusinessOLifeExtensionService newBusinessOLifeExtensionService;
        /// <summary>
        /// Logger used for the two early-return error paths in HandleAsync.
        /// </summary>
        private readonly ILog log = LogManager.GetCurrentClassLogger();
        #endregion Private Members

        public GenerateNewBusinessSubmissionCommandHandler(IIllustrationNewBusinessRequestTemplateRepository illustrationNewBusinessRequestTemplateRepository,
            IMediator mediator, IGenerateNewBusinessHoldingService newBusinessHoldingService,
            IGenerateNewBusinessPartyService newBusinessPartyService,
            IGenerateNewBusinessRelationService newBusinessRelationService,
            IGenerateNewBusinessApplicationNumberService newBusinessApplicationNumberService,
            IGenerateNewBusinessApplicationFormVersionService newBusinessApplicationFormVersionService,
            IGenerateNewBusinessOLifeExtensionService newBusinessOLifeExtensionService)
        {
            this.illustrationNewBusinessRequestTemplateRepository = illustrationNewBusinessRequestTemplateRepository;
            this.mediator = mediator;
            this.newBusinessHoldingService = newBusinessHoldingService;
            this.newBusinessPartyService = newBusinessPartyService;
            this.newBusinessRelationService = newBusinessRelationService;
            this.newBusinessApplicationNumberService = newBusinessApplicationNumberService;
            this.newBusinessApplicationFormVersionService = newBusinessApplicationFormVersionService;
            this.newBusinessOLifeExtensionService = newBusinessOLifeExtensionService;
        }

        #region Implemented Interfaces
        [Logging]
        virtual public async Task<GenerateNewBusinessSubmissionCommandResponse> HandleAsync(GenerateNewBusinessSubmissionCommand command)
        {
            IllustrationNewBusinessRequestTemplate newBusinessRequestTemplate =
                illustrationNewBusinessRequestTemplateRepository.IllustrationNewBusinessRequestTemplate;

            // A missing template ends the request with a null result rather than a response
            // object, so callers must check for null.
            if (newBusinessRequestTemplate == null)
            {
                log.Error("New Business request template not found.");
                return null;
            }

            // Every service below writes into this single document, which becomes the response's
            // NewBusinessRequestDocument.
            XDocument newBusinessRequest = new XDocument(newBusinessRequestTemplate.Template);
            // The common schema is tried first; a null or empty CalcRequests result triggers the
            // snapshot retry below.
            var calcRequestQueryResponse =  await mediator.RequestAsync(new IllustrationsXmlRequestQuery { PolicyIds = command.PolicyIds, Schema = SchemaName.Common });
            if (calcRequestQueryResponse.Data.CalcRequests == null || calcRequestQueryResponse.Data.CalcRequests.Count == 0)
            {
                calcRequestQueryResponse = await mediator.RequestAsync(new IllustrationsXmlRequestQuery { PolicyIds = command.PolicyIds, Schema = SchemaName.Snapshot });
            }
            // If the snapshot retry also finds no requests, there is nothing to build from, so the
            // handler logs and returns null.
            if (calcRequestQueryResponse.Data.CalcRequests == null || calcRequestQueryResponse.Data.CalcRequests.Count == 0)
            {
                log.Error("Illustration request is not found.");
                return null;
            }

            // CalcRequests is iterated as key/value pairs: Value holds the request XML and Key
            // feeds the application number service. With several requests, all five services run
            // again on the same output document, so later requests write into what earlier ones
            // produced.
            foreach (var calcRequest in calcRequestQueryResponse.Data.CalcRequests)
            {
                // XDocument.Parse throws on malformed XML, which aborts the whole submission
                // rather than skipping that request.
                var illustrationRequest = XDocument.Parse(calcRequest.Value);

                newBusinessHoldingService.Generate(newBusinessRequest, illustrationRequest);
                newBusinessPartyService.Generate(newBusinessRequest, illustrationRequest);
                newBusinessRelationService.Generate(newBusinessRequest, illustrationRequest);
                // Only the key is passed here, not the parsed illustration request.
                newBusinessApplicationNumberService.Generate(newBusinessRequest, calcRequest.Key);
                // The form version service gets only the output document, yet it still runs once
                // per request.
                newBusinessApplicationFormVersionService.Generate(newBusinessRequest);
            }

            // Runs a single time after the loop, over the document filled from all requests.
            newBusinessOLifeExtensionService.Generate(newBusinessRequest);

            var generateNewBusinessCommandResponse = new GenerateNewBusinessSubmissionCommandResponse
            { NewBusinessRequestDocument = newBusinessRequest };
            return generateNewBusinessCommandResponse;
        }
        #endregion Implemented Interfaces
    }
}
