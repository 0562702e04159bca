/*
 * Synchronises insured-coverage link rows directly on the context, without the persistence helper.
 * Destination rows with no source row matching on InsuredId, CoverageId and InsuredType together
 * are removed, and every source row is added or updated. One save, given the preserveDates flag,
 * then commits both steps together.
 */
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class InsuredCoverageEntity : IEntityPersistence<InsuredCoverage>
    {
        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<InsuredCoverage> source, IEnumerable<InsuredCoverage> dest, bool preserveDates = false)
        {
            if (dest != null)
                dest.Where(d => !source.Any(s => s.InsuredId == d.InsuredId && s.CoverageId == d.CoverageId && s.InsuredType == d.InsuredType))
                    .ToList()
                    .ForEach(insuredCoverage => dbContext.InsuredCoverages.Remove(insuredCoverage));

            foreach (var item in source)
            {
                // Mapper.Map builds a new instance, so the source object itself is not attached.
                // AddOrUpdate matches that instance against its entity key.
                dbContext.InsuredCoverages.AddOrUpdate(Mapper.Map<InsuredCoverage>(item));
            }
            await dbContext.SaveChangesAsync(preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, Models.Constants.SchemaName destinationSchemaName, InsuredCoverage entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
