/*
 * Decides whether an e-application still matches the policy's illustration. It first makes sure
 * the case is valid: stale calc results trigger a full illustration run with validation, and
 * current results only trigger validation. An invalid case returns at once with
 * IsIllustrationValid false. Otherwise the handler finds the policy's IllustrationRequest document
 * and asks CheckEAppUpToDateCommand whether the e-app is current against that document's modified
 * date. A missing document counts as not up to date, and a never-modified document counts as up to
 * date.
 */
using ShortBus;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FluentValidation.Internal;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Validation.Commands;
using FendeVan.Shared.EApp.Commands.CheckEAppUpToDate;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Extensions;

namespace FendeVan.Core.Workflows.EApp.Command
{
    public class IsEAppMatchingIllustrationCommandHandler : IAsyncRequestHandler<IsEAppMatchingIllustrationCommand, IsEAppMatchingIllustrationCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public IsEAppMatchingIllustrationCommandHandler(
            IMediator mediator, 
            IFendeVanDbContextFactory dbContextFactory)
        {
            _mediator = mediator;
            _dbContextFactory = dbContextFactory;
        }

        public async Task<IsEAppMatchingIllustrationCommandResponse> HandleAsync(IsEAppMatchingIllustrationCommand request)
        {
            // Validation runs before the document check, so an invalid case never reaches the
            // e-app comparison.
            bool calcIsValid = await RunCalcAndValidateCase(request.PolicyId);

            if (calcIsValid == false)
            {
                // IsEAppUpToDate is left at its default of false here.
                return new IsEAppMatchingIllustrationCommandResponse
                {
                    IsIllustrationValid = false
                };
            }

            var commonDbContext = _dbContextFactory.Get<ICommonDbContext>();

            var documentRef =
                await
                    commonDbContext.XmlDocumentDefs.FirstOrDefaultAsync(
                        doc => doc.PolicyId == request.PolicyId && doc.DocumentKey == "IllustrationRequest");

            // No illustration request document for the policy is reported as out of date, while
            // the illustration stays valid.
            if (documentRef == null)
            {
                return new IsEAppMatchingIllustrationCommandResponse
                {
                    IsEAppUpToDate = false
                };
            }

            // A document without a modified date is treated as up to date, and
            // CheckEAppUpToDateCommand is not sent.
            if (documentRef.ModifiedDate.HasValue == false)
            {
                return new IsEAppMatchingIllustrationCommandResponse
                {
                    IsEAppUpToDate = true
                };
            }

            // The e-app is compared against the document's last modified time.
            var response =
                await
                    _mediator.RequestAsync(new CheckEAppUpToDateCommand
                    {
                        EAppId = request.EAppId,
                        DateTime = documentRef.ModifiedDate.Value
                    });

            return new IsEAppMatchingIllustrationCommandResponse
            {
                IsEAppUpToDate = response.Data.IsEAppUpToDate
            };
        }

        /// <summary>
        /// Returns true only when the case passes validation. The policy query's
        /// CalcResultsAreUpToDate flag decides whether the costly illustration run can be skipped.
        /// </summary>
        private async Task<bool> RunCalcAndValidateCase(int policyId)
        {
            // Check if calc is up to date so we can skip calc to yield better performance
            var caseInformation =
                await _mediator.RequestThrowAsync(new PolicyQuery
                {
                    PolicyId = policyId
                });
            bool calcIsUpToDate = caseInformation.CalcResultsAreUpToDate;

            if (calcIsUpToDate == false)
            {
                // Runs the illustration for a single scenario and validates the full case in the
                // same request.
                var runIllustrationAndValidateFullCaseCommandResponse =
                    await
                        _mediator.RequestAsync(new RunIllustrationAndValidateFullCaseCommand
                        {
                            PolicyId = policyId,
                            GenerateMultipleScenarios = false
                        });

                return runIllustrationAndValidateFullCaseCommandResponse.Data.IsValidCase;
            }
            else
            {
                // Calc results are current, so only the full-policy validation runs.
                var validateFullPolicyCommandResponse =
                    await
                        _mediator.RequestThrowAsync(new ValidateFullPolicyCommand
                        {
                            PolicyId = policyId
                        });
                return validateFullPolicyCommandResponse.IsValid;
            }
        }
    }

    public class IsEAppMatchingIllustrationCommandResponse
    {
        /// <summary>
        /// IsIllustrationValid defaults to true, so every return except the failed-validation path
        /// reports a valid illustration.
        /// </summary>
        public IsEAppMatchingIllustrationCommandResponse()
        {
            IsIllustrationValid = true;
        }

        public bool IsEAppUpToDate { get; set; }
        public bool IsIllustrationValid { get; set; }
    }
}
