/*
 * Makes the stored insured-coverage rows match a source collection. Rows in dest whose InsuredId,
 * CoverageId and InsuredType combination has no match in source are deleted with a query-level
 * Delete. Each source item is then mapped and added or updated, and one save commits the adds and
 * updates.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using EntityFramework.Extensions;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace VALVIVIO.IPA.Core.TEMP.Engines.Persistence.Entity
{
    public class InsuredCoverageEntity  : IEntityPersistence<InsuredCoverage>
    {
        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<InsuredCoverage> source, IEnumerable<InsuredCoverage> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // A row is kept only if all three key parts match a source item. For example, dest
                // (1, 5, A) survives source (1, 5, A) but not source (1, 5, B).
                var deleteInsuredCoverages = dest.Where(d => !source.Any(s => s.InsuredId == d.InsuredId && s.CoverageId == d.CoverageId && s.InsuredType == d.InsuredType)).ToList();
                // InsuredType is compared by its integer value inside the query.
                deleteInsuredCoverages.ForEach(d => dbContext.InsuredCoverages.Where(db => d.InsuredId == db.InsuredId && d.CoverageId == db.CoverageId && (int)d.InsuredType == (int)db.InsuredType).Delete());
            }
            
            foreach (var ic in source)
            {
                // Items of the derived IPAInsuredCoverageEx type are mapped to that type, so the
                // derived properties reach AddOrUpdate. Others map to the base type.
                if (ic is IPAInsuredCoverageEx)
                {
                    var insuredCoverageEx = AutoMapper.Mapper.Map<IPAInsuredCoverageEx>(ic);
                    dbContext.InsuredCoverages.AddOrUpdate(insuredCoverageEx);
                }
                else
                {
                    dbContext.InsuredCoverages.AddOrUpdate(AutoMapper.Mapper.Map<InsuredCoverage>(ic));
                }
            }

            await dbContext.SaveChangesAsync();
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, InsuredCoverage entity, bool preserveDates = false)
        {
            throw new NotImplementedException();
        }
    }
}
