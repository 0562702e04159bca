/*
 * EF6 migration whose Up runs one SQL script embedded in this assembly and whose Down does
 * nothing.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAConceptDbContext
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    using FendeVan.Core.Migrations;

    /// <summary>
    /// Loads the concept and comparison templates, which the concept screens list.
    /// </summary>
    public sealed class Concept_Coquilles : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Concept_Coquilles));

        string IMigrationMetadata.Id
        {
            // EF records this Id in its migrations history once Up has run and orders pending
            // migrations by it; a changed Id makes the migration look new.
            get { return "202001130000000_Concept_Coquilles"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // The model snapshot is read from this class's resource file under the key Target.
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            var helper = new ScriptMigrationHelper(typeof(Concept_Coquilles).Assembly);
            // The name must match an embedded resource of this assembly; each script returned is
            // then run in the order GetScripts gives them.
            helper.AddScript("VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.Concept_Coquilles.sql");
            foreach (var script in helper.GetScripts().Values)
            {
                Sql(script);
            }
        }

        /// <summary>
        /// The templates stay.
        /// </summary>
        public override void Down()
        {
        }
    }
}
