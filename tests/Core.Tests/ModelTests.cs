using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Reflection;
using System.Runtime.Serialization;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using Xunit;

namespace Core.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Each schema's model, as the program's context registers it in OnModelCreating (its
        /// entity sets and their maps under the schema, then the IPA maps), builds for SQL Server.
        /// </summary>
        [Theory]
        [InlineData(typeof(IPAFendeVanDbContext))]
        [InlineData(typeof(IPASnapshotDbContext))]
        public void Schema_model_builds_from_the_entity_maps(System.Type contextType)
        {
            var modelBuilder = new DbModelBuilder();
            var context = FormatterServices.GetUninitializedObject(contextType);
            contextType.GetMethod("OnModelCreating", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(context, new object[] { modelBuilder });

            var model = modelBuilder.Build(new DbProviderInfo("System.Data.SqlClient", "2008"));

            Assert.NotNull(model.Compile());
        }
    }
}
