using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Mappings;
using FendeVan.Shared.Models.DatabaseContexts.Helpers;
using Xunit;

namespace Core.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Each schema's model, as its context registers it (its entity sets and their maps under
        /// the schema), builds for SQL Server.
        /// </summary>
        [Theory]
        [InlineData(typeof(FendeVanDbContext), "Common")]
        [InlineData(typeof(FendeVanSnapshotDbContext), "Snapshot")]
        [InlineData(typeof(FendeVanCaseTemplateDbContext), "CaseTemplate")]
        public void Schema_model_builds_from_the_entity_maps(System.Type contextType, string schema)
        {
            var modelBuilder = new DbModelBuilder();
            var entityTypes = DbContextHelper.ExtractTypeFromIDbSetProperties(contextType);
            var mapTypes = DbContextHelper.ExtractMapTypesFromBaseTypes(typeof(AnnuityMap), entityTypes);
            DbContextHelper.CreateAndConfiguration(modelBuilder, mapTypes, schema, false);

            var model = modelBuilder.Build(new DbProviderInfo("System.Data.SqlClient", "2008"));

            Assert.NotNull(model.Compile());
        }
    }
}
