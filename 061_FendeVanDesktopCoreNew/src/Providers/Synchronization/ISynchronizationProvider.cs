/*
 * Declares asynchronous synchronization between local and remote cases. It lists the cases on each
 * side as IPASyncCaseDisplayInformation, fetches or sends a single case, and sets a
 * synchronization date.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Core.Models.Models.Synchronization;
using FendeVan.Core.Workflows.Synchronization.Commands;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Response;

namespace FendeVan.Desktop.CoreNew.Providers.Synchronization
{
    public interface ISynchronizationProvider
    {
        Task<IList<IPASyncCaseDisplayInformation>> GetAllLocalCases();
        Task<IList<IPASyncCaseDisplayInformation>> GetAllRemoteCases();
        /// <summary>
        /// GetRemoteCase is keyed by a parameter named serverCaseId, while SetRemoteCase is keyed
        /// by one named portfolioId.
        /// </summary>
        Task<SynchronizationProviderResponse> GetRemoteCase(int serverCaseId);
        Task<SynchronizationProviderResponse> SetRemoteCase(int portfolioId);
        Task<SyncSetSyncDateCommandResponse> SetSynchronizationDate(int caseServerId);
    }
}
