/*
 * Links an insured to a coverage with a given insured type, writing a new relation row only when
 * an identical one is not already stored, and reports whether a row was added.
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
    public class AddInsuredCovOptionRelationHelper : IAddInsuredCovOptionRelationHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public AddInsuredCovOptionRelationHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// Returns false without writing when the row exists and true after saving a new one, so
        /// calling twice with the same arguments adds one row and returns true, then false.
        /// </summary>
        public async Task<bool> AddRelation(int insuredId, int coverageId, InsuredType? insuredType)
        {
            var dbContext = _dbContextFactory.Get();

            // The existence check uses the insured type that will be stored, so a null type
            // matches the default type.
            var effectiveInsuredType = insuredType ?? InsuredType.Other;
            var isExist = await dbContext.InsuredCoverages
                .AnyAsync(x => x.InsuredId == insuredId 
                               && x.CoverageId == coverageId 
                               && x.InsuredType == effectiveInsuredType);

            if (isExist)
                return false;

            var insuredCoverage = new InsuredCoverage
            {
                InsuredId = insuredId,
                CoverageId = coverageId,
                InsuredType = effectiveInsuredType
            };

            dbContext.InsuredCoverages.Add(insuredCoverage);

            // Saving through the context also writes any other changes it is tracking at this
            // point.
            await dbContext.SaveChangesAsync();

            return true;
        }
    }
}
