/*
 * Deletes an insured and its dependent rows inside one database transaction. It returns true after
 * a commit, and false after logging and rolling back on any exception. The link rows that
 * reference the insured are staged for removal first: its coverages, its relations on either side,
 * its annuities and its role code types. The insured and its participant follow, and a single
 * SaveChangesAsync sends all the deletes together. Because failures are caught and turned into
 * false, callers learn of a failed delete only from the return value and the log.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.Insureds.Commands.Helpers
{
    [Bind]
    public class DeleteInsuredCommandHelper:IDeleteInsuredCommandHelper
    {
        private readonly log4net.ILog _log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IFendeVanDbContextFactory _dbContextFactory;
        public DeleteInsuredCommandHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }
        
        [Logging]
        public async Task<bool> Delete(int insuredId, IFendeVanDbContext dbContext = null)
        {
            // A caller-supplied context lets the delete share the caller's context; otherwise the
            // factory supplies one.
            dbContext = dbContext ?? _dbContextFactory.Get();

            using (var dbContextTransaction = dbContext.Database.BeginTransaction())
            {
                try
                {
                    var insuredCoverages = await dbContext.InsuredCoverages.Where(i => i.InsuredId == insuredId).ToListAsync();
                    insuredCoverages.ForEach(r => dbContext.InsuredCoverages.Remove(r));

                    // Relations are matched whether the insured is the parent or the child, so no
                    // relation row left behind still names the deleted insured.
                    var insuredRelations = await dbContext.InsuredRelations.Where(i => i.ParentInsuredId == insuredId || i.ChildInsuredId == insuredId).ToListAsync();
                    insuredRelations.ForEach(r => dbContext.InsuredRelations.Remove(r));

                    var insuredAnnuities = await dbContext.InsuredAnnuities.Where(i => i.InsuredId == insuredId).ToListAsync();
                    insuredAnnuities.ForEach(r => dbContext.InsuredAnnuities.Remove(r));

                    var insuredRoleCodeTypes = await dbContext.InsuredRoleCodeTypes.Where(i => i.InsuredId == insuredId).ToListAsync();
                    insuredRoleCodeTypes.ForEach(r => dbContext.InsuredRoleCodeTypes.Remove(r));

                    // An unknown id leaves deleteInsured null. The participant lookup or the
                    // Remove calls below then throw, so the method ends in the catch block and
                    // returns false.
                    Models.Insured deleteInsured = await dbContext.Insureds.Where(i => i.InsuredId == insuredId).FirstOrDefault().ToAsync();
                    Participant participant = await dbContext.Participants.Where(i => i.ParticipantId == deleteInsured.ParticipantId).FirstOrDefault().ToAsync();

                    // These removals are only staged in the context; nothing reaches the database
                    // until SaveChangesAsync runs inside the open transaction.
                    dbContext.Participants.Remove(participant);
                    dbContext.Insureds.Remove(deleteInsured);

                    await dbContext.SaveChangesAsync();

                    dbContextTransaction.Commit();
                    return true;
                }
                catch (Exception exception)
                {
                    // The id is logged with the exception before rolling back, so that none of the
                    // deletes already sent in this transaction persist.
                    _log.Error($"Error deleting the insured with the id: {insuredId}. See exception for details.", exception);
                    dbContextTransaction.Rollback();
                    return false;
                }
            }
        }
    }
}
