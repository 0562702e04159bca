/*
 * Refreshes an existing e-app's stored new business submission from a freshly built illustration
 * request. It finds the e-app through the portfolio, falling back to the first policy. It then
 * asks the mediator for the e-app's lock number and status and proceeds only when the e-app is
 * unlocked. The update path builds the illustration request for the first policy, loads the
 * current submission XML, has the update submission command merge the two, and saves the result. A
 * locked e-app or a failed illustration returns early with the matching flag set to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Shared.EApp.Commands.SaveNewBusinessRequest;
using FendeVan.Shared.EApp.Queries.BusinessSubmission;
using FendeVan.Shared.EApp.Queries.EAppInfoQuery;
using FendeVan.Shared.Infrastructure;
using FendeVan.Shared.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using ShortBus;
using Common.Logging;
using System.Xml.Linq;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class UpdateEAppFromPoliciesCommandHandler : IAsyncRequestHandler<UpdateEAppFromPoliciesCommand, UpdateEAppFromPoliciesCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly FendeVan.Core.Models.DatabaseContexts.IFendeVanDbContextFactory _fendeVanDbContextFactory;
        public UpdateEAppFromPoliciesCommandHandler(IMediator mediator, Models.DatabaseContexts.IFendeVanDbContextFactory fendeVanDbContextFactory)
        {
            _mediator = mediator;
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
        }
        [Logging]
        virtual public async Task<UpdateEAppFromPoliciesCommandResponse> HandleAsync(UpdateEAppFromPoliciesCommand command)
        {
            var commonDbContext = _fendeVanDbContextFactory.Get<ICommonDbContext>();
            // Zero means no e-app was found; FirstOrDefaultAsync also yields zero when no row
            // matches.
            var eAppId = 0;
            if (command.PortfolioId != null)
            {
                eAppId = await commonDbContext.PortfolioEApps.Where(po => po.PortfolioId == command.PortfolioId)
                    .Select(x => x.EAppId).FirstOrDefaultAsync();
            }
            // Covers both a missing PortfolioId and a portfolio with no e-app row; the first
            // policy then decides, and an empty list throws.
            if (eAppId == 0)
            {
                var policyId = command.PolicyIds.First();
                eAppId = await commonDbContext.PortfolioEApps
                        .Where(po => po.PolicyId == policyId)
                        .Select(x => x.EAppId).FirstOrDefaultAsync();
            }
            var eappInfoResponse = await _mediator.RequestAsync(new EAppInfoQuery { EAppId = eAppId });
            var lockNumber = eappInfoResponse.Data.LockNumber;
            var status = eappInfoResponse.Data.Status;
            var unlockedEAppStatuses = EAppStatusHelper.GetUnlockedEAppStatus();
            // An update needs both an empty or null lock number and a status in the unlocked set;
            // otherwise nothing is changed and IsEAppUnlocked is false.
            if (string.IsNullOrEmpty(lockNumber) && unlockedEAppStatuses.Contains(status))
            {
                return await UpdateEAppFromPolicies(command.PolicyIds, eAppId);
            }
            return new UpdateEAppFromPoliciesCommandResponse
            { IsEAppUnlocked = false, EAppId = eAppId};
        }
        private async Task<UpdateEAppFromPoliciesCommandResponse> UpdateEAppFromPolicies(IEnumerable<int> policyIds, int eappId)
        {
            // Only the first policy builds the illustration request, even when several are passed.
            var policyId = policyIds.First();
            var createIllustrationRequestCommandResponse = await _mediator.RequestAsync(new CreateIllustrationRequestCommand { PolicyId = policyId, GenerateMultipleScenarios = false });
            // A missing Data or RequestDocument counts as an invalid illustration and stops before
            // the submission is read or saved.
            if (createIllustrationRequestCommandResponse.Data?.RequestDocument == null)
            {
                return new UpdateEAppFromPoliciesCommandResponse
                { IsIllustrationValid = false, EAppId = eappId };
            }
            // This is a synchronous mediator call, unlike the others here.
            var eAppBusinessSubmissionResponse = _mediator.Request(new BusinessSubmissionQuery { eAppId = eappId });
            var illustrationRequest = createIllustrationRequestCommandResponse.Data.RequestDocument;
            // The stored submission arrives as an XmlDocument and is reparsed into an XDocument
            // through its OuterXml so the update services can work on it.
            var newBusinessSubmission = XDocument.Parse(eAppBusinessSubmissionResponse.Data.XmlDocument.OuterXml);
            var updateNewBusinessRequestCommand = new UpdateNewBusinessSubmissionCommand { IllustrationRequest = illustrationRequest, NewBusinessSubmission = newBusinessSubmission };
            var updateNewBusinessRequestResponseCommand = await _mediator.RequestAsync(updateNewBusinessRequestCommand);

            // The update handler returns the same submission instance it was given, so this saves
            // the merged document.
            var saveNewBusinessRequestCommand = new SaveNewBusinessRequestCommand
            {
                EAppId = eappId,
                NewBusinessRequest = updateNewBusinessRequestResponseCommand.Data.NewBusinessSubmission
            };

            await _mediator.RequestAsync(saveNewBusinessRequestCommand);
            return new UpdateEAppFromPoliciesCommandResponse
            {EAppId = eappId};
        }
    }
}
