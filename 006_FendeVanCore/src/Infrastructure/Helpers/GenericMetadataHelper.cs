/*
 * Copies generic metadata rows, keyed by EntityId and EntityType, from one database context to
 * another. The portfolio copy takes the entity keys from a stored procedure. For each entity that
 * has metadata in the source, it replaces that entity's metadata in the destination. The policy
 * copy lists the entities of a source policy and of a destination policy, pairs them by position,
 * and adds copies of each source entity's metadata under the paired destination EntityId. Both
 * methods queue the additions and write them with a single SaveChangesAsync at the end.
 */
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Security.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Infrastructure.Helpers
{
    [Bind]
    public class GenericMetadataHelper : IGenericMetadataHelper
    {
        public async Task CopyGenericMetadataFromPortfolio(IFendeVanDbContext sourceDbContext, IFendeVanDbContext destinationDbContext, int portfolioId)
        {
            var sqlParameters = new SqlParameter("@PortfolioId", portfolioId);
            var resultSet = sourceDbContext.SqlQuery<SecurityEntityInformation>("exec [dbo].[GetEntitiesRelatedToPortfolio] @PortfolioId", sqlParameters);

            // Each returned entity costs one metadata query on the source, plus up to two queries
            // on the destination.
            foreach (var entity in resultSet)
            {
                var listMetadata = await sourceDbContext.Metadata.Where(x => x.EntityId == entity.EntityId
                                                                             && x.EntityType == entity.EntityType).ToListAsync();

                // An entity with no source metadata leaves the destination's rows for it
                // untouched.
                if (listMetadata.Count > 0)
                {
                    if (await destinationDbContext.Metadata.AnyAsync(x => x.EntityId == entity.EntityId
                                                                          && x.EntityType == entity.EntityType))
                    {
                        // Z.EntityFramework.Plus runs this batch delete directly in the database.
                        // It happens at once, before the additions queued below are saved by the
                        // final SaveChangesAsync.
                        await destinationDbContext.Metadata.Where(x => x.EntityId == entity.EntityId
                                                                       && x.EntityType == entity.EntityType).DeleteAsync();
                    }

                    foreach (var genericMetadata in listMetadata)
                    {
                        // The rows loaded from the source context are added as they are, keeping
                        // their EntityId and EntityType.
                        destinationDbContext.Metadata.Add(genericMetadata);
                    }
                }
            }

            await destinationDbContext.SaveChangesAsync();
        }

        public async Task CopyGenericMetadataBetweenPolicy(IFendeVanDbContext sourceDbContext, IFendeVanDbContext destinationDbContext, int sourcePolicyId, int destinationPolicyId)
        {
            var sourceSqlParameters = new SqlParameter("@PolicyId", sourcePolicyId);
            // Each command gets its own SqlParameter instance. A SqlParameter cannot belong to two
            // commands' parameter collections at once.
            var destinationSqlParameters = new SqlParameter("@PolicyId", destinationPolicyId);

            var sourceEntities = sourceDbContext.SqlQuery<SecurityEntityInformation>("exec [dbo].[GetEntitiesRelatedToPolicy] @PolicyId", sourceSqlParameters);
            var destinationEntities = destinationDbContext.SqlQuery<SecurityEntityInformation>("exec [dbo].[GetEntitiesRelatedToPolicy] @PolicyId", destinationSqlParameters);

            // Entities are matched by index. With source entities of EntityId 5 and 9 and
            // destination entities of EntityId 12 and 20, the metadata of entity 9 is copied with
            // EntityId 20. Both procedure calls must return their entities in matching order, and
            // the destination list needs at least as many entries as the source list.
            for (int i = 0; i < sourceEntities.Count; i++)
            {
                var sourceEntity = sourceEntities[i];

                var listMetadata = await sourceDbContext.Metadata.Where(x => x.EntityId == sourceEntity.EntityId
                                                                             && x.EntityType == sourceEntity.EntityType).ToListAsync();

                if (listMetadata.Count > 0)
                {
                    foreach (var metadata in listMetadata)
                    {
                        var destinationEntity = destinationEntities[i];
                        // Only EntityId is taken from the destination entity. EntityType and every
                        // other field come from the source row. Existing destination metadata is
                        // not removed, so each call adds new rows.
                        destinationDbContext.Metadata.Add(new GenericMetadata
                        {
                            EntityId = destinationEntity.EntityId,
                            EntityType = metadata.EntityType,
                            Group = metadata.Group,
                            Key = metadata.Key,
                            Nullable = metadata.Nullable,
                            Type = metadata.Type,
                            Value = metadata.Value
                        });
                    }
                }
            }

            await destinationDbContext.SaveChangesAsync();
        }
    }
}
