/*
 * Removes the stored link between an insured and a coverage for one exact insured type and reports
 * whether a row was found and deleted.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.V2.CovOptions.Commands.Helpers
{
    [Bind]
    public class DeleteInsuredCovOptionRelationHelper : IDeleteInsuredCovOptionRelationHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public DeleteInsuredCovOptionRelationHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// Unlike the add helper, the type here is required and not defaulted, so it must match the
        /// stored value exactly; only the first matching row is removed, and no match returns false
        /// without saving.
        /// </summary>
        public async Task<bool> DeleteRelation(int insuredId, int coverageId, InsuredType insuredType)
        {
            var dbContext = _dbContextFactory.Get();

            var insuredCoverage = await dbContext.InsuredCoverages.FirstOrDefaultAsync(i =>
                i.InsuredId == insuredId && i.CoverageId == coverageId && i.InsuredType == insuredType);

            if (insuredCoverage == null) 
                return false;

            dbContext.InsuredCoverages.Remove(insuredCoverage);

            await dbContext.SaveChangesAsync();

            return true;
        }
    }
}
