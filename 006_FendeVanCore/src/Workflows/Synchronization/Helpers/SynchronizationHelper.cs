/*
 * Builds the rows shown for synchronization by pairing local portfolios with remote ones through
 * their server case id. Both lists come from the local and remote helpers, are sorted newest
 * first, and then go through three passes. The first pass pairs entries whose modification dates
 * differ. The second collects local portfolios with no remote counterpart, and the third collects
 * remote portfolios with no local counterpart. Pass order matters because clearing stale server
 * ids on local objects moves them into the local-only rows, and the fetched portfolio objects are
 * mutated (Status, ServerCaseId) and reused inside the rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Synchronization;
using FendeVan.Core.Workflows.Synchronization.Queries;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using log4net;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    [Bind]
    public class SynchronizationHelper : ISynchronizationHelper
    {
        private readonly ISynchronizationLocalHelper _synchronizationLocalHelper;
        private readonly ISynchronizationRemoteHelper _synchronizationRemoteHelper;

        private readonly ILog _log = LogManager.GetLogger(typeof(SynchronizationHelper));
        
        public SynchronizationHelper(ISynchronizationLocalHelper synchronizationLocalHelper, ISynchronizationRemoteHelper synchronizationRemoteHelper)
        {
            _synchronizationLocalHelper = synchronizationLocalHelper;
            _synchronizationRemoteHelper = synchronizationRemoteHelper;
        }

        public async Task<IList<SynchronizationRow>> GetAllUnSyncPortfolios()
        {
            _log.Debug("LoadPortfolios -> Get all local portfolios");
            // A null result from either helper is treated as an empty list, so the passes below
            // still run and simply produce fewer rows.
            var localPortfolios = await _synchronizationLocalHelper.GetAllLocalPortfolios() ?? new List<SyncPortfolioDisplayInformation>();
            localPortfolios = localPortfolios.OrderByDescending(p => p.ModifiedDate).ToList();
            
            _log.Debug("LoadPortfolios -> Get all remote portfolios");
            var remotePortfolios = await _synchronizationRemoteHelper.GetAllRemotePortfolios() ?? new List<SyncPortfolioDisplayInformation>();
            // Sorting newest first also decides which remote wins when several share a server case
            // id, since First below takes the earliest in this order, which is the most recently
            // modified one.
            remotePortfolios = remotePortfolios.OrderByDescending(p => p.ModifiedDate).ToList();

            _log.Debug($"LoadPortfolios -> {localPortfolios.Count} local policies and {remotePortfolios.Count} remote policies found");
            var syncRows = new List<SynchronizationRow>();
            _log.Debug("LoadPortfolios -> Add not updated portfolios to rows");
            foreach (var local in localPortfolios.Where(l => l.ServerCaseId.HasValue && remotePortfolios.Any(r => r.ServerCaseId == l.ServerCaseId)))
            {
                var remote = remotePortfolios.First(r => r.ServerCaseId == local.ServerCaseId);
                // Pairs with identical modification dates count as in sync and produce no row at
                // all.
                if (remote.ModifiedDate.Equals(local.ModifiedDate)) continue;
                //compare modification dates
                System.DateTime lastModified;
                // Example: local modified at 10:00 and remote at 11:00 gives remote Recent, local
                // Old and a row dated 11:00; equal dates never reach this comparison.
                if (remote.ModifiedDate > local.ModifiedDate)
                {
                    lastModified = remote.ModifiedDate;
                    remote.Status = Status.Recent;
                    local.Status = Status.Old;
                }
                else
                {
                    lastModified = local.ModifiedDate;
                    remote.Status = Status.Old;
                    local.Status = Status.Recent;
                }
                syncRows.Add(new SynchronizationRow
                {
                    Local = local,
                    Remote = remote,
                    ModifiedDate = lastModified
                });
            }
            //set as not synced policies by clearing the server id
            foreach (var l in localPortfolios.Where(l => !l.IsSpacer).Where(l => l.ServerCaseId.HasValue && remotePortfolios.All(r => r.ServerCaseId != l.ServerCaseId)))
            {
                // Spacer entries are excluded from this clearing, so they keep their id and are
                // not picked up as local-only rows below.
                l.ServerCaseId = null;
            }
            _log.Debug("LoadPortfolios -> Add local portfolios to rows");
            // Local-only rows get a placeholder spacer on the remote side, marked as owned, and
            // carry the local modification date.
            syncRows.AddRange(localPortfolios.Where(l => !l.ServerCaseId.HasValue).Select(l => new SynchronizationRow{Local = l,Remote =new SyncPortfolioDisplayInformation{ IsSpacer = true, IsOwner = true }, ModifiedDate = l.ModifiedDate} ));
            _log.Debug("LoadPortfolios -> Add remote portfolios to rows");
            // Remote-only rows take ownership from the remote entry. Rows are appended in pass
            // order and never re-sorted, so the result is paired rows, then local-only, then
            // remote-only, each group newest first.
            syncRows.AddRange(remotePortfolios.Where(r => localPortfolios.All(l => l.ServerCaseId != r.ServerCaseId)).Select(r => new SynchronizationRow{Local = new SyncPortfolioDisplayInformation{IsSpacer = true, IsOwner = r.IsOwner },Remote = r, ModifiedDate = r.ModifiedDate } ));
            _log.Debug("LoadPortfolios -> update syncRows");
            return syncRows;
        }
    }
}
