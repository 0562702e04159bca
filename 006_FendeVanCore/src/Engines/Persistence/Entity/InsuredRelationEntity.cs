/*
 * Replaces a destination's insured relations with a source set, treating ParentInsuredId,
 * ChildInsuredId and InsuredRelationType together as the identity. Destination relations with no
 * source relation equal on all three are removed from the context. Each source relation is then
 * run through AutoMapper and added or updated on the entity key, and one save commits the removals
 * and the upserts together.
 */
using System.Data.Entity.Migrations;
using AutoMapper;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Engines.Persistence.Entity
{
    public class InsuredRelationEntity : IEntityPersistence<InsuredRelation>
    {
        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<InsuredRelation> source, IEnumerable<InsuredRelation> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                dest.Where(d => source.All(s => s.ParentInsuredId != d.ParentInsuredId || s.ChildInsuredId != d.ChildInsuredId || s.InsuredRelationType != d.InsuredRelationType)).ToList().ForEach(insuredRelation => 
                    dbContext.InsuredRelations.Remove(insuredRelation));
            }
           
            foreach (var insuredRelation in source)
                dbContext.InsuredRelations.AddOrUpdate(Mapper.Map<InsuredRelation>(insuredRelation));
            // preserveDates goes to the context's own SaveChangesAsync overload; the removals
            // above are not saved separately.
            await dbContext.SaveChangesAsync(preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, InsuredRelation entity,
            bool preserveDates = false)
        {
            throw new System.NotImplementedException();
        }
    }
}
