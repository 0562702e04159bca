/*
 * Deletes stored documents in two passes. The first pass removes binary documents whose portfolio
 * has gone unmodified for the given number of days and whose key is listed in the command. The
 * second pass removes every XML document. Binary documents still present in the snapshot context
 * are kept. Deletions go straight to the database one document at a time, each pass catches and
 * logs its own errors, and the handler returns an empty CommandResponse either way.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using log4net;
using ShortBus;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Documents
{
    public class CleanDocumentsCommand : IAsyncRequest<CommandResponse>
    {
        public int NumberOfDaysCaseNotModified { get; set; }

        public string[] KeysToTarget { get; set; }
    }

    [Bind]
    public class CleanDocumentsCommandHandler : IAsyncRequestHandler<CleanDocumentsCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public CleanDocumentsCommandHandler(IFendeVanDbContextFactory dbContextFactory, IDateTimeHelper dateTimeHelper)
        {
            _dbContextFactory = dbContextFactory;
            _dateTimeHelper = dateTimeHelper;
        }

        [Logging]
        public async Task<CommandResponse> HandleAsync(CleanDocumentsCommand command)
        {
            _log.Debug("Start of documents cleanup job at " + _dateTimeHelper.GetNow());

            var commonDbContext = _dbContextFactory.Get<ICommonDbContext>();
            var snapshotDbContext = _dbContextFactory.Get<ISnapshotDbContext>();

            // The binary pass runs first. Because it swallows its own exceptions, the XML pass
            // still runs when it fails.
            await CleanUpBinaryDocumentsAsync(commonDbContext, snapshotDbContext, command);
            await CleanUpXmlDocumentsAsync(commonDbContext);

            _log.Debug("End of documents cleanup job at " + _dateTimeHelper.GetNow());

            return new CommandResponse();
        }

        private async Task CleanUpBinaryDocumentsAsync(ICommonDbContext commonDbContext, ISnapshotDbContext snapshotDbContext, CleanDocumentsCommand command)
        {
            // The cutoff is the current UTC time minus the given days. With 30, a case qualifies
            // if its portfolio was last modified more than 30 days before now. With 0, every
            // portfolio modified before now qualifies.
            var caseNotModifiedDate = _dateTimeHelper.GetNow().ToUniversalTime().AddDays(-command.NumberOfDaysCaseNotModified);

            try
            {
                // Age is taken from the policy's portfolio ModifiedDate, not the document's own
                // dates. The ids are loaded into memory so they can be checked against the second
                // context.
                var dbDocumentIds = await commonDbContext.BinaryDocumentDefs.Where(x => x.Policy.Portfolio.ModifiedDate < caseNotModifiedDate && command.KeysToTarget.Contains(x.DocumentKey)).Select(x => x.DocumentId).ToListAsync();

                // Ids also present in the snapshot database are skipped below, so documents still
                // held there survive.
                var dbSnapshotDocumentIds = await snapshotDbContext.BinaryDocumentDefs.Where(x => dbDocumentIds.Contains(x.DocumentId)).Select(x => x.DocumentId).ToListAsync();

                foreach (var binaryDocumentId in dbDocumentIds)
                {
                    if (!dbSnapshotDocumentIds.Contains(binaryDocumentId))
                    {
                        // Each DeleteAsync runs a batch delete in the database at once, without
                        // loading entities or calling SaveChanges. Data rows go before their
                        // definition row, and nothing here wraps the two statements in a
                        // transaction.
                        await commonDbContext.BinaryDocumentDatas.Where(x => x.DocumentId == binaryDocumentId).DeleteAsync();
                        await commonDbContext.BinaryDocumentDefs.Where(x => x.DocumentId == binaryDocumentId).DeleteAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the pass where it happened. Ids already handled stay deleted,
                // the rest remain, and the error is only logged, not rethrown.
                _log.Error("Error deleting binary documents.", ex);
            }

        }

        private async Task CleanUpXmlDocumentsAsync(ICommonDbContext commonDbContext)
        {
            try
            {
                // No date or key filter applies: every XML document definition, and the data under
                // its id, is removed whatever the command's settings.
                var idsToDelete = await commonDbContext.XmlDocumentDefs.Select(x => x.DocumentId).ToListAsync();

                foreach (var xmlDocumentIdToDelete in idsToDelete)
                {
                    await commonDbContext.XmlDocumentDatas.Where(x => x.DocumentId == xmlDocumentIdToDelete).DeleteAsync();
                    await commonDbContext.XmlDocumentDefs.Where(x => x.DocumentId == xmlDocumentIdToDelete).DeleteAsync();
                }
            }
            catch (Exception ex)
            {
                _log.Error("Error deleting xml documents.", ex);
            }
        }
    }
}
