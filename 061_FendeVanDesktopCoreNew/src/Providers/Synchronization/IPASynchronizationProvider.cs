/*
 * Synchronizes portfolio cases between the local databases and a remote HTTP service,
 * authenticating each call with the desktop token supplied by the application provider. The
 * listing methods fetch case display rows, either from the remote API or through a mediator query,
 * and then rewrite their product codes into display names. GetRemoteCase downloads one case and
 * stores it locally through a mediator command. SetRemoteCase uploads a local case and then calls
 * SetSynchronizationDate; only when that call succeeds does it write the sync date and server id
 * into both the snapshot and the common contexts. GetRemoteCase, SetRemoteCase and
 * SetSynchronizationDate wrap transport failures as CommunicationException and report every
 * outcome as a SynchronizationStatus instead of throwing.
 */
using Common.Logging;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Clients.Quanedor.Core.Workflows.Synchronization.Queries;
using FendeVan.Core.Workflows.Synchronization.Commands;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Security;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Core.Models.Models.Synchronization;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Synchronization.Requests;
using FendeVan.Core.Workflows.DesktopTokens.Common;
using FendeVan.Desktop.CoreNew.Extensions;
using FendeVan.Desktop.CoreNew.Providers.Application;
using FendeVan.Desktop.CoreNew.Providers.LocalWebsite;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Command;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Extensions;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Helpers;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Query;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using ShortBus;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Desktop.CoreNew.Exceptions;
using FendeVan.Core.Workflows.Common.Responses;
using Message = FendeVan.Core.Models.Messages.Message;

namespace FendeVan.Desktop.CoreNew.Providers.Synchronization
{
    public class IPASynchronizationProvider : ISynchronizationProvider
    {
        /// <summary>
        /// Builds the authenticated HttpClient for a token hash, and turns a SynchronizationStatus
        /// into the response objects returned on early exits.
        /// </summary>
        private readonly ISynchronizationProviderHelper _synchronizationProviderHelper;
        /// <summary>
        /// Resolves the product family name that replaces ProductCodePremiereProtection in display
        /// rows.
        /// </summary>
        private readonly ILocalWebsiteProviderHelper _localWebsiteProviderHelper;
        /// <summary>
        /// Source of the desktop token, which is read again before every remote operation.
        /// </summary>
        private readonly IApplicationProvider _applicationProvider;
        /// <summary>
        /// Supplies both the snapshot and the common database contexts; SetRemoteCase writes the
        /// same sync fields to each.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Looks up product display strings by resource key.
        /// </summary>
        private readonly IResourceTool _resourceTool;
        /// <summary>
        /// Sends the portfolio queries and commands that read and write local data.
        /// </summary>
        private readonly IMediator _mediator;
/// <summary>
/// Logger named after the declaring type, so entries are attributed to this provider.
/// </summary>
private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Only stores the injected services; nothing is validated or called here.
        /// </summary>
        public IPASynchronizationProvider(IMediator mediator, IFendeVanDbContextFactory dbContextFactory, IResourceTool resourceTool, ISynchronizationProviderHelper synchronizationProviderHelper, ILocalWebsiteProviderHelper localWebsiteProviderHelper, IApplicationProvider applicationProvider)
        {
            _mediator = mediator;
            _dbContextFactory = dbContextFactory;
            _resourceTool = resourceTool;
            _synchronizationProviderHelper = synchronizationProviderHelper;
            _applicationProvider = applicationProvider;
            _localWebsiteProviderHelper = localWebsiteProviderHelper;
        }

        /// <summary>
        /// Returns an empty list rather than failing when no usable token exists. Otherwise it
        /// posts the agent code to api/cases and converts product codes. A reply flagging an
        /// invalid token throws SecurityException out of this method, because nothing here catches
        /// it.
        /// </summary>
        public async Task<IList<IPASyncCaseDisplayInformation>> GetAllRemoteCases()
        {
            DesktopToken token = await GetAuthToken();

            if (token.IsNullOrHasExpired()) return new List<IPASyncCaseDisplayInformation>();

            IList<IPASyncCaseDisplayInformation> response = await GetDisplayInformationList("api/cases", new SyncCaseDisplayInfoRequest() { AgentCode = token.AgentCode }, token.Hash);

            // ToList is needed because the conversion helper takes a List and returns that same
            // list with its items rewritten.
            return await ReplaceProductCodeWithProductName(response.ToList(), token.Hash);
        }

        /// <summary>
        /// Reads the local portfolios for the token's agent. A valid token is still required,
        /// because the agent code and the hash used for the family-name lookup both come from it.
        /// </summary>
        public async Task<IList<IPASyncCaseDisplayInformation>> GetAllLocalCases()
        {
            DesktopToken token = await GetAuthToken();
            
            if (token.IsNullOrHasExpired()) return new List<IPASyncCaseDisplayInformation>();

            var response = await _mediator.RequestAsync(new SyncPortfolioDisplayInfoQuery() { AgentCode = token.AgentCode });

            return await ReplaceProductCodeWithProductName(response.Data.DisplayInformations.ToList(), token.Hash);
        }

        /// <summary>
        /// Unlike the listing methods, this separates a missing token from an expired one, so the
        /// caller receives UserTokenNotFound or UserTokenExpired.
        /// </summary>
        public async Task<SynchronizationProviderResponse> GetRemoteCase(int serverPortfolioId)
        {
            try
            {
                var token = await GetAuthToken();

                if (token.IsNull())
                {
                    return _synchronizationProviderHelper.GetRemoteCaseResponseFromSyncStatus(SynchronizationStatus.UserTokenNotFound);
                }
                if (token.HasExpired())
                {
                    return _synchronizationProviderHelper.GetRemoteCaseResponseFromSyncStatus(SynchronizationStatus.UserTokenExpired);
                }

                var request = new SyncCaseRequest()
                {
                    PortfolioId = serverPortfolioId,
                    AgentCode = token.AgentCode
                };

                // Declared outside the inner try so that the deserialized reply stays usable after
                // the transport block.
                HttpResponseMessage response;
                var postResult = "";
                var mediaType = new JsonMediaTypeFormatter();
                SyncGetPortfolioCommandResponse syncPortfolioResponse;
                try
                {
                    // GereInvalidToken runs before the body is parsed, so an invalid-token reply
                    // never reaches deserialization.
                    response = await _synchronizationProviderHelper.GetHttpClient(token.Hash).CustomPostAsJsonAsync("api/getcase", request);
                    GereInvalidToken(response);

                    postResult = await response.Content.ReadAsStringAsync();
                    // With TypeNameHandling.Objects, the JSON's type names decide which concrete
                    // classes get created. SyncTypeBinder limits those names to the types its
                    // IsAllowed rules accept.
                    mediaType.SerializerSettings.TypeNameHandling = TypeNameHandling.Objects;
                    mediaType.SerializerSettings.Binder = new SyncTypeBinder();

                    syncPortfolioResponse =
                        await response.Content.ReadAsAsync<SyncGetPortfolioCommandResponse>(new[] { mediaType });
                }
                catch (Exception e)
                {
                    // Every failure in this block is rewrapped here, so the outer handler reports
                    // ExceptionCommunication. That includes the SecurityException from
                    // GereInvalidToken and a type rejected by the binder.
                    throw new CommunicationException("Error while communicating with remote host. See inner exception for details.", e);
                }



                // A server-side refusal returns the server's status, with GetRemoteCaseNotSynced
                // appended to the server's own message list. Nothing is stored locally in this
                // case.
                if (syncPortfolioResponse.SyncStatus != SynchronizationStatus.Success)
                {
                    var errorMessages = syncPortfolioResponse.Messages;
                    errorMessages.Add(new Message("SyncProvider", MessageSeverity.Error, "GetRemoteCaseNotSynced"));
                    return _synchronizationProviderHelper.GetRemoteCaseResponseFromSyncStatus(
                        syncPortfolioResponse.SyncStatus, errorMessages);
                }

                // The downloaded portfolio is stored locally with SetPortfolioServerId set to
                // false.
                var setPortfolioResponse =
                    await
                        _mediator.RequestAsync(new SyncSetPortfolioCommand()
                        {
                            Portfolio = syncPortfolioResponse.Portfolio,
                            SetPortfolioServerId = false
                        });

                // An exception carried inside the mediator response is logged and reported as
                // ExceptionGetting. The reply then holds a fresh message list instead of the
                // server's messages.
                if (setPortfolioResponse.HasException())
                {
                    _log.Error($"Error saving server case (portfolioId {serverPortfolioId}) to local db. See inner exception for details.", setPortfolioResponse.Exception);

                    var errorMessages = new List<Message>()
                    {
                        new Message("SyncProvider", MessageSeverity.Error, "GetRemoteCaseNotSynced")
                    };
                    return _synchronizationProviderHelper.GetRemoteCaseResponseFromSyncStatus(
                        SynchronizationStatus.ExceptionGetting, errorMessages);
                }

                // A failed local save reports the save's status and messages. The server id still
                // comes from the downloaded portfolio.
                if (setPortfolioResponse.Data.SyncStatus != SynchronizationStatus.Success)
                {
                    return new SynchronizationProviderResponse()
                    {
                        PortfolioId = setPortfolioResponse.Data.PortfolioId,
                        CaseServerId = syncPortfolioResponse.Portfolio.PortfolioServerId,
                        Messages = setPortfolioResponse.Data.Messages,
                        SyncStatus = setPortfolioResponse.Data.SyncStatus
                    };
                }

                // On full success the local PortfolioId comes from the save, while the status and
                // messages come from the server reply.
                return new SynchronizationProviderResponse()
                {
                    PortfolioId = setPortfolioResponse.Data.PortfolioId,
                    CaseServerId = syncPortfolioResponse.Portfolio.PortfolioServerId,
                    Messages = syncPortfolioResponse.Messages,
                    SyncStatus = syncPortfolioResponse.SyncStatus
                };
            }
            catch (CommunicationException ex)
            {
                _log.ErrorFormat("A communication error has occurred while getting ServerCaseId {0}:\n {1} ", serverPortfolioId, ex);
                return _synchronizationProviderHelper.GetRemoteCaseResponseFromSyncStatus(SynchronizationStatus.ExceptionCommunication);
            }
            catch (Exception ex)
            {
                _log.ErrorFormat("A technical error has occurred while getting ServerCaseId {0}:\n {1} ", serverPortfolioId, ex);
                return _synchronizationProviderHelper.GetRemoteCaseResponseFromSyncStatus(SynchronizationStatus.ExceptionGetting);
            }
        }

        #region Setter

        /// <summary>
        /// Existence is checked in the snapshot context before the token, so an unknown id returns
        /// SetRemoteCaseNullCase even when no token is present.
        /// </summary>
        public async Task<SynchronizationProviderResponse> SetRemoteCase(int portfolioId)
        {
            try
            {
                ISnapshotDbContext dbContext = _dbContextFactory.Get<ISnapshotDbContext>();

                if (!await dbContext.Portfolios.AnyAsync(x => x.PortfolioId == portfolioId))
                {
                    _log.ErrorFormat("Could not set remote case. Case with ID {0} does not exist.", portfolioId);

                    return _synchronizationProviderHelper.GetRemoteCaseResponseFromSyncStatus(SynchronizationStatus.ExceptionSetting,
                        new List<Message>() { new Message("SyncProvider", MessageSeverity.Error, "SetRemoteCaseNullCase") });
                }

                var token = await GetAuthToken();

                if (token.IsNull())
                {
                    _log.Error("Could not get remote case, user token not found.");
                    return _synchronizationProviderHelper.GetRemoteCaseResponseFromSyncStatus(SynchronizationStatus.UserTokenNotFound);
                }

                if (token.HasExpired())
                {
                    _log.Error("The current user's token is expired.");
                    return _synchronizationProviderHelper.GetRemoteCaseResponseFromSyncStatus(SynchronizationStatus.UserTokenExpired);
                }
                // The eager load runs against the same snapshot context that is saved after a
                // successful upload. That is how the changes to portfolioEntity below reach the
                // database. IncludeAgent loads the agent together with the portfolio.
                var eagerLoadPortfolioEntityQueryResponse = await _mediator.RequestThrowAsync(new EagerLoadPortfolioEntityQuery()
                {
                    PortfolioId = portfolioId,
                    SourceDbContext = dbContext,
                    IncludeAgent = true
                });

                var portfolioEntity = eagerLoadPortfolioEntityQueryResponse.Portfolio;

                SyncSetPortfolioCommandResponse syncSetCaseResponse;
                try
                {
                    var syncSetCaseRequest = new SyncSetCaseRequest()
                    {
                        Portfolio = portfolioEntity,
                        AgentCode = token.AgentCode
                    };
                    // The uploaded body carries the full eager-loaded portfolio together with the
                    // token's agent code.
                    var response = await _synchronizationProviderHelper.GetHttpClient(token.Hash).CustomPostAsJsonAsync("api/setcase", syncSetCaseRequest);

                    syncSetCaseResponse = await response.Content.ReadAsAsync<SyncSetPortfolioCommandResponse>();
                }
                catch (Exception e)
                {
                    throw new CommunicationException("Error while communicating with remote host. See inner exception for details.", e);
                }

                // Copies the server reply into the provider's response shape; this object is
                // returned unchanged whenever local updates are skipped.
                var result = new SynchronizationProviderResponse()
                {
                    PortfolioId = syncSetCaseResponse.PortfolioId,
                    CaseServerId = syncSetCaseResponse.PortfolioServerId,
                    Messages = syncSetCaseResponse.Messages,
                    SyncStatus = syncSetCaseResponse.SyncStatus
                };

                // When the server rejects the upload, the reply is returned as is and no local
                // data is touched.
                if (result.SyncStatus != SynchronizationStatus.Success)
                {
                    return result;
                }

                // A Success reply must carry a server id. If it is null, .Value throws and the
                // outer catch reports ExceptionSetting.
                var syncDateResult = await SetSynchronizationDate(result.CaseServerId.Value);

                if (syncDateResult.SyncStatus == SynchronizationStatus.Success)
                {
                    // Copying ModifiedDate makes the two dates equal after an upload: a case whose
                    // ModifiedDate is T gets SynchronizationDate T, not the time of the upload.
                    portfolioEntity.SynchronizationDate = portfolioEntity.ModifiedDate;
                    portfolioEntity.PortfolioServerId = result.CaseServerId;
                    await dbContext.SaveChangesAsync(true);

                    // The common context keeps its own copy of the portfolio, so the same two
                    // fields are written there too. FirstAsync throws if that row is missing,
                    // which the outer catch reports as ExceptionSetting.
                    ICommonDbContext commonDbContext = _dbContextFactory.Get<ICommonDbContext>();

                    var commonPortfolio = await commonDbContext.Portfolios.FirstAsync(c => c.PortfolioId == portfolioEntity.PortfolioId);

                    commonPortfolio.SynchronizationDate = portfolioEntity.ModifiedDate;
                    commonPortfolio.PortfolioServerId = result.CaseServerId;
                    commonDbContext.Portfolios.AddOrUpdate(commonPortfolio);
                    await commonDbContext.SaveChangesAsync(true);
                }
                else
                {
                    // Here the case has been uploaded but local dates stay unchanged. The reply
                    // lists SynchronizationDateError first, then the server's messages, under the
                    // sync-date call's status.
                    var messages = new List<Message>()
                    {
                        new Message("SyncProvider", MessageSeverity.Error, "SynchronizationDateError")
                    };
                    messages.AddRange(result.Messages);

                    return _synchronizationProviderHelper.GetRemoteCaseResponseFromSyncStatus(syncDateResult.SyncStatus, messages);
                }

                return result;
            }
            catch (CommunicationException ex)
            {
                // The upload and the sync-date call each wrap their own transport failures. This
                // handler therefore only sees CommunicationException from the upload block, since
                // SetSynchronizationDate returns a status instead.
                _log.Error($"A communication error has occurred while setting server case (local portfolioId {portfolioId})", ex);
                return _synchronizationProviderHelper.GetRemoteCaseResponseFromSyncStatus(SynchronizationStatus.ExceptionCommunication);
            }
            catch (Exception ex)
            {
                _log.Error($"A technical error has occurred while setting server case (local portfolioId {portfolioId})", ex);
                return _synchronizationProviderHelper.GetRemoteCaseResponseFromSyncStatus(SynchronizationStatus.ExceptionSetting);
            }
        }

        /// <summary>
        /// This method is public and also called from SetRemoteCase. It fetches and checks the
        /// token again rather than reusing the caller's token.
        /// </summary>
        public async Task<SyncSetSyncDateCommandResponse> SetSynchronizationDate(int caseServerId)
        {
            try
            {
                var token = await GetAuthToken();

                if (token.IsNull())
                {
                    return _synchronizationProviderHelper.GetSyncSetSyncDateCommandFromSyncStatus(SynchronizationStatus.UserTokenNotFound);
                }
                if (token.HasExpired())
                {
                    return _synchronizationProviderHelper.GetSyncSetSyncDateCommandFromSyncStatus(SynchronizationStatus.UserTokenExpired);
                }
                SyncSetSyncDateCommandResponse result;
                try
                {

                    // Posts the server case id and agent code to api/setsyncdate. Unlike
                    // GetRemoteCase, this reply is not passed through GereInvalidToken.
                    var response = await _synchronizationProviderHelper.GetHttpClient(token.Hash)
                                                                             .CustomPostAsJsonAsync("api/setsyncdate", new SyncCaseServerRequest()
                                                                             {
                                                                                 CaseServerId = caseServerId,
                                                                                 AgentCode = token.AgentCode
                                                                             });

                    // The reply is returned exactly as the server sent it. Only exceptions are
                    // converted into status responses.
                    result = await response.Content.ReadAsAsync<SyncSetSyncDateCommandResponse>();
                }
                catch (Exception e)
                {
                    throw new CommunicationException("Error while communicating with remote host. See inner exception for details.", e);
                }



                return result;
            }
            catch (CommunicationException ex)
            {
                _log.Error($"A communication error has occurred while setting the synchronization date for ServerCaseId {caseServerId}",
                    ex);
                return _synchronizationProviderHelper.GetSyncSetSyncDateCommandFromSyncStatus(SynchronizationStatus.ExceptionCommunication);
            }
            catch (Exception ex)
            {
                _log.Error($"A technical error has occurred while setting the synchronization date for ServerCaseId {caseServerId}",
                    ex);
                return _synchronizationProviderHelper.GetSyncSetSyncDateCommandFromSyncStatus(SynchronizationStatus.ExceptionSetting);
            }
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Lets the default binder resolve a type name, then rejects any type outside the allowed
        /// set. Throwing JsonSerializationException aborts the whole deserialization.
        /// </summary>
        private sealed class SyncTypeBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                {
                    throw new JsonSerializationException($"Type '{typeName}' is not permitted in synchronization data.");
                }
                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type. Generic types must come from
            /// System.Collections.Generic or the two namespace prefixes, and all their arguments
            /// must pass too. For example, List&lt;int&gt; passes, but Dictionary&lt;string,
            /// Uri&gt; fails, because Uri is neither primitive nor in an allowed namespace.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray) return IsAllowed(type.GetElementType());
                // Some types have a null Namespace; using an empty string keeps the StartsWith
                // checks from throwing.
                var ns = type.Namespace ?? "";
                if (type.IsGenericType)
                {
                    return (ns == "System.Collections.Generic" || ns.StartsWith("FendeVan.") || ns.StartsWith("VALVIVIO."))
                        && type.GetGenericArguments().All(IsAllowed);
                }
                // Non-generic types pass if they are primitive, string, decimal, DateTime or Guid,
                // or if they live under one of the two prefixes.
                return type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                    || type == typeof(Guid) || ns.StartsWith("FendeVan.") || ns.StartsWith("VALVIVIO.");
            }
        }

        /// <summary>
        /// Returns null when the token information is not valid. Callers then treat null and
        /// expired tokens as separate cases.
        /// </summary>
        private async Task<DesktopToken> GetAuthToken()
        {
            DesktopTokenInformation desktopToken = await _applicationProvider.GetDesktopTokenAsync();
            return desktopToken.IsValid() ? desktopToken.DesktopToken : null;
        }

        /// <summary>
        /// Items are updated in place, one case at a time, and the same list is returned.
        /// </summary>
        private async Task<List<IPASyncCaseDisplayInformation>> ReplaceProductCodeWithProductName(List<IPASyncCaseDisplayInformation> list, string tokenHash)
        {
            foreach (var cas in list)
            {
                // The family lookup runs first, because it needs the original ProductCode before
                // that field is overwritten below.
                if (cas.ProductCodePremiereProtection != null)
                {
                    cas.ProductCodePremiereProtection = await _localWebsiteProviderHelper.ObtenirNomFamilleProduit(tokenHash,
                        cas.ProductCode, cas.ProductCodePremiereProtection);
                }

                if (!string.IsNullOrWhiteSpace(cas.ProductCode))
                {
                    // Hyphens are removed to form the resource key, so "AB-12" looks up
                    // "ProductCode_AB12". ProductCode then holds whatever GetString returns.
                    cas.ProductCode = _resourceTool.GetString(string.Format("ProductCode_{0}", cas.ProductCode.Replace("-", "")), null);
                }
            }

            return list;
        }

        /// <summary>
        /// Posts the request with a client built for the given token hash. The token check runs
        /// before the list is deserialized.
        /// </summary>
        private async Task<IList<IPASyncCaseDisplayInformation>> GetDisplayInformationList(string requestUri, SyncCaseDisplayInfoRequest data, string token)
        {
            var response = await _synchronizationProviderHelper.GetHttpClient(token).CustomPostAsJsonAsync(requestUri, data);

            GereInvalidToken(response);

            return await response.Content.ReadAsAsync<IList<IPASyncCaseDisplayInformation>>();
        }

        /// <summary>
        /// Acts only on a 400 reply whose body contains "Invalid token.". It then deletes the first
        /// stored DesktopToken from the common context, logs the body and throws SecurityException.
        /// The body is read synchronously.
        /// </summary>
        private void GereInvalidToken(HttpResponseMessage response)
        {
            if (response.StatusCode == HttpStatusCode.BadRequest && response.Content.ReadAsStringAsync().Result.Contains("Invalid token."))
            {
                ICommonDbContext context = _dbContextFactory.Get<ICommonDbContext>();
                // FirstOrDefault assumes a single stored token, so the first row is the one
                // deleted.
                DesktopToken token = context.DesktopTokens.FirstOrDefault();
                context.DesktopTokens.Remove(token);
                context.SaveChanges();

                _log.Error(string.Format("Le jeton a été supprimé car nous avons reçu un bad request Invalid Token Réponse : {0} ", response.Content.ReadAsStringAsync().Result.ToString()));
                // The thrown SecurityException stops the caller. In GetRemoteCase it is rewrapped
                // as CommunicationException; in GetAllRemoteCases it reaches the caller.
                throw new SecurityException();
            }
        }

        #endregion
    }
}
