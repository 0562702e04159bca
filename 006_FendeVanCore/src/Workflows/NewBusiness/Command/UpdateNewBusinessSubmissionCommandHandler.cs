/*
 * Updates a new business submission from an illustration request by running the coverage, party
 * and relation update services, in that order, against the same submission document. Any return
 * values from these services are not used. The response hands back the submission instance from
 * the request, so callers receive the very object the services were given rather than a new
 * document.
 */
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.NewBusiness.Services.Party;
using FendeVan.Core.Engines.Illustration.NewBusiness.Services.Coverage;
using FendeVan.Core.Engines.Illustration.NewBusiness.Services.Relation;
using ShortBus;
using FendeVan.Core.Infrastructure.Interceptors;

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class UpdateNewBusinessSubmissionCommandHandler : IAsyncRequestHandler<UpdateNewBusinessSubmissionCommand, UpdateNewBusinessSubmissionCommandResponse>
    {
        private readonly IUpdateNewBusinessPartyService updateNewBusinessPartyService;
        private readonly IUpdateNewBusinessCoverageService updateNewBusinessCoverageService;
        private readonly IUpdateNewBusinessRelationService updateNewBusinessRelationService;
        public UpdateNewBusinessSubmissionCommandHandler(IUpdateNewBusinessPartyService updateNewBusinessPartyService, IUpdateNewBusinessCoverageService updateNewBusinessCoverageService, IUpdateNewBusinessRelationService updateNewBusinessRelationService)
        {
            this.updateNewBusinessPartyService = updateNewBusinessPartyService;
            this.updateNewBusinessCoverageService = updateNewBusinessCoverageService;
            this.updateNewBusinessRelationService = updateNewBusinessRelationService;
        }
        #region IAsyncRequestHandler<UpdateNewBusinessSubmissionCommand,UpdateNewBusinessSubmissionCommandResponse> Implementation
        [Logging]
        public async Task<UpdateNewBusinessSubmissionCommandResponse> HandleAsync(UpdateNewBusinessSubmissionCommand request)
        {
            // Neither document is checked for null here, so any null handling falls to the
            // services.
            updateNewBusinessCoverageService.Update(request.NewBusinessSubmission, request.IllustrationRequest);
            updateNewBusinessPartyService.Update(request.NewBusinessSubmission, request.IllustrationRequest);
            updateNewBusinessRelationService.Update(request.NewBusinessSubmission, request.IllustrationRequest);
            return new UpdateNewBusinessSubmissionCommandResponse { NewBusinessSubmission = request.NewBusinessSubmission };
        }
        #endregion
    }
}
