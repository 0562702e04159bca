using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Persistence.Entity.TalbeRio
{
    /// <summary>
    /// Copies insured-to-annuity links, which are identified by the pair InsuredId and AnnuityId
    /// rather than a single id.
    /// </summary>
    public class InsuredAnnuityEntity : IEntityPersistence<InsuredAnnuity>
    {
        public async Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<InsuredAnnuity> source,
            IEnumerable<InsuredAnnuity> dest, bool preserveDates = false)
        {
            if (dest != null)
            {
                // A dest link is removed only when no source link has both the same InsuredId and
                // the same AnnuityId. These removals are saved together with the upserts in one
                // save.
                dest.Where(
                    d =>
                        !source.Any(
                            s => s.InsuredId == d.InsuredId && s.AnnuityId == d.AnnuityId)).ToList()
                    .ForEach(insuredAnnuity => { dbContext.InsuredAnnuities.Remove(insuredAnnuity); });
            }

            // Even if Insured is of type snapshot, InsuredAnuity table in foreign keys with tables
            // Annuity, and Insured, which are not of the snapshot type. When these records
            // are copied they will simply be saved to the original table
            foreach (var originalInsuredAnnuity in source)
            {
                var newInsuredAnnuity = Mapper.Map<InsuredAnnuity>(originalInsuredAnnuity);

                // AddOrUpdate inserts the mapped copy or overwrites the existing row with the same
                // key.
                dbContext.InsuredAnnuities.AddOrUpdate(new[] { newInsuredAnnuity });
            }

            await dbContext.SaveChangesAsync(preserveDates);
        }

        public Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName,
            InsuredAnnuity entity,
            bool preserveDates = false)
        {
            throw new System.NotSupportedException();
        }
    }
}
