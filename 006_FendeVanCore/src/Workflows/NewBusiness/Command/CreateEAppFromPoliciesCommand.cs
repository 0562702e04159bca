/*
 * Turns a set of policies into an eApp. It first checks that the case has current, valid
 * calculation results. It then asks for a new business submission document, creates the eApp from
 * that document and stores the request against the new eApp. The handler reaches other workflows
 * only through the mediator, and it reads the product code and portfolio of the first policy from
 * the common database context. When the submission document is missing, the illustration is rerun
 * once and generation is retried before the handler gives up. A failed validation is reported
 * through IsIllustrationValid instead of an exception.
 */
using ShortBus;
using System.Collections.Generic;
using System.Data.Entity;
using System.Xml.Linq;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Workflows.Validation.Commands;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Extensions;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Shared.EApp.Commands.SaveNewBusinessRequest;

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class CreateEAppFromPoliciesCommand : IAsyncRequest<CreateEAppFromPoliciesCommandResponse>
    {
        /// <summary>
        /// Only the first id is used for validation, illustration, product code and portfolio
        /// lookups, while the whole list goes to submission generation and eApp creation. An empty
        /// list makes First throw before any work is done.
        /// </summary>
        public List<int> PolicyIds { get; set; }
        /// <summary>
        /// When this is null, the portfolio of the first policy is read from the database instead.
        /// </summary>
        public int? PortfolioId { get; set; }
        /// <summary>
        /// When true, a SavePortfolioEAppCommand is sent with the new eApp id after the eApp is
        /// created and its request is saved.
        /// </summary>
        public bool PersistEapp { get; set; }
    }
}

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class CreateEAppFromPoliciesCommandHandler : IAsyncRequestHandler<CreateEAppFromPoliciesCommand, CreateEAppFromPoliciesCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;

        public CreateEAppFromPoliciesCommandHandler(IMediator mediator, IFendeVanDbContextFactory fendeVanDbContextFactory)
        {
            _mediator = mediator;
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
        }

        [Logging]
        public virtual async Task<CreateEAppFromPoliciesCommandResponse> HandleAsync(CreateEAppFromPoliciesCommand command)
        {
            // An invalid case returns here, before any submission document is generated or
            // anything is written.
            var caseIsValid = await RunCalcAndValidateCase(command.PolicyIds);

            if (!caseIsValid)
            {
                return new CreateEAppFromPoliciesCommandResponse() { IsIllustrationValid = false };
            }
            
            var generateNewBusinessCommandResponse = await _mediator.RequestAsync<GenerateNewBusinessSubmissionCommandResponse>(new GenerateNewBusinessSubmissionCommand()
                                                                                                         {
                                                                                                             PolicyIds = command.PolicyIds
                                                                                                         });

            // A null Data or a missing document leads to a rerun and validation of the
            // illustration for the first policy, and then to one more generation attempt with the
            // same policy ids.
            if (generateNewBusinessCommandResponse.Data == null || generateNewBusinessCommandResponse.Data.NewBusinessRequestDocument == null)
            {
                caseIsValid = await RunAndValidateIllustration(command.PolicyIds.First());

                if (!caseIsValid)
                {
                    return new CreateEAppFromPoliciesCommandResponse() { IsIllustrationValid = false };
                }

                // The retried result is checked again, and a second missing document ends the
                // request with no eApp created.
                generateNewBusinessCommandResponse = await _mediator.RequestAsync<GenerateNewBusinessSubmissionCommandResponse>(
                                                                                            new GenerateNewBusinessSubmissionCommand()
                                                                                            {
                                                                                                PolicyIds = command.PolicyIds
                                                                                            });

                if (generateNewBusinessCommandResponse.Data == null || generateNewBusinessCommandResponse.Data.NewBusinessRequestDocument == null)
                {
                    return new CreateEAppFromPoliciesCommandResponse() { IsIllustrationValid = false };
                }
            }

            var policyId = command.PolicyIds.First();
            // Product code and portfolio come from separate queries on the same policy row.
            // FirstAsync throws if the first policy id has no row, so a bad id shows up as an
            // exception rather than as an invalid-illustration response.
            var commonDbContext = _fendeVanDbContextFactory.Get<ICommonDbContext>();

            var productCode = await commonDbContext.Policies
                                                   .Where(po => po.PolicyId == policyId)
                                                   .Select(po => po.PolicyProductCode)
                                                   .FirstAsync();

            // The null-coalescing operator runs the query only when no portfolio was supplied.
            // With PortfolioId = 5, the database is not touched and 5 is used.
            var portfolioId = command.PortfolioId ?? await commonDbContext.Policies
                                                                          .Where(po => po.PolicyId == policyId)
                                                                          .Select(po => po.PortfolioId)
                                                                          .FirstAsync();

            var newBusinessRequestDocument = generateNewBusinessCommandResponse.Data.NewBusinessRequestDocument;
            // From here on, generateNewBusinessCommandResponse holds a document, because both
            // missing-document paths above have already returned.
            var eAppId = await CreateEAppFromPoliciesRequest(portfolioId, command.PolicyIds, productCode, newBusinessRequestDocument);

            if (command.PersistEapp)
            {
                await _mediator.RequestAsync<SavePortfolioEAppCommandResponse>(new SavePortfolioEAppCommand()
                {
                    EAppId = eAppId
                });
            }

            // IsIllustrationValid stays true from the response constructor, so a success carries
            // only the eApp id.
            return new CreateEAppFromPoliciesCommandResponse() { EAppId = eAppId };
        }

        /// <summary>
        /// Creates the eApp record first and then saves the same submission document against the id
        /// that creation returned. The save needs that id, so the two requests cannot be swapped.
        /// The method returns the id from the creation response.
        /// </summary>
        private async Task<int> CreateEAppFromPoliciesRequest(int portfolioId, List<int> policyIds, string productCode, XDocument newBusinessRequestDocument)
        {
            var createPortfolioEAppCommandResponse = await _mediator.RequestAsync<CreatePortfolioEAppCommandResponse>(new CreatePortfolioEAppCommand()
                                                                                                                       {
                                                                                                                           PortfolioId = portfolioId,
                                                                                                                           PolicyIds = policyIds,
                                                                                                                           ProductCode = productCode,
                                                                                                                           BusinessSubmissionDocument = newBusinessRequestDocument,
                                                                                                                       });

            await _mediator.RequestAsync<SaveNewBusinessRequestCommandResponse>(
                new SaveNewBusinessRequestCommand
                    {
                        EAppId = createPortfolioEAppCommandResponse.Data.EAppId,
                        NewBusinessRequest = newBusinessRequestDocument
                    }); 

            return createPortfolioEAppCommandResponse.Data.EAppId;
        }

        /// <summary>
        /// Decides validity from the first policy alone. If its stored calculation results are out
        /// of date, the illustration is rerun and its full-case result is used. Otherwise only a
        /// full policy validation runs, with no recalculation.
        /// </summary>
        private async Task<bool> RunCalcAndValidateCase(IEnumerable<int> policyIds)
        {
            var policyId = policyIds.First();
            var caseInformation = await _mediator.RequestThrowAsync<PolicyQueryResponse>(new PolicyQuery() { PolicyId = policyId });
            var calcIsUpToDate = caseInformation.Data.CalcResultsAreUpToDate;

            if(!calcIsUpToDate)
            {
                return await RunAndValidateIllustration(policyIds.First());
            }

            var validateFullPolicyCommandResponse = await _mediator.RequestThrowAsync<ValidateFullPolicyCommandResponse>(new ValidateFullPolicyCommand { PolicyId = policyId});

            return validateFullPolicyCommandResponse.Data.IsValid;
        }

        /// <summary>
        /// Runs a single illustration scenario (GenerateMultipleScenarios is false) for the policy
        /// and returns whether the full case came out valid.
        /// </summary>
        private async Task<bool> RunAndValidateIllustration(int policyId)
        {
            var runIllustrationAndValidateFullCaseCommandResponse = await _mediator.RequestAsync<RunIllustrationAndValidateFullCaseCommandResponse>(
                                                                        new RunIllustrationAndValidateFullCaseCommand()
                                                                        {
                                                                            GenerateMultipleScenarios = false,
                                                                            PolicyId = policyId
                                                                        });

            return runIllustrationAndValidateFullCaseCommandResponse.Data.IsValidCase;
        }
    }
}

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class CreateEAppFromPoliciesCommandResponse : CommandResponse
    {
        /// <summary>
        /// Defaults IsIllustrationValid to true so that only the failure paths need to set it. A
        /// failed response keeps EAppId at its default of 0.
        /// </summary>
        public CreateEAppFromPoliciesCommandResponse()
        {
            IsIllustrationValid = true;
        }

        public int EAppId { get; set; }
        
        public bool IsIllustrationValid { get; set; }
    }
}
