using System.Data.Entity.Migrations;
using System.Linq;
using FendeVan.Core.Migrations.Common;

namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class AddUniqueIdentifierColumnToInsuredCoverageAndAnnuityEntites : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("Snapshot.tblAnnuity", "MappingIdentifier", c => c.Guid());
            AddColumn("Snapshot.tblCoverage", "MappingIdentifier", c => c.Guid());
            AddColumn("Snapshot.tblInsured", "MappingIdentifier", c => c.Guid());

            var scriptMigrationHelper = new ScriptMigrationHelper(typeof(AddUniqueIdentifierColumnToInsuredCoverageAndAnnuityEntites).Assembly);

            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Common.PopulateMappingIdentifierColumnInSnapshot.sql");

            if (!scriptMigrationHelper.GetScripts().Any()) return;

            var i = 1;
            var scripts = scriptMigrationHelper.GetScripts();
            foreach (var script in scripts.Keys)
            {
                string query;
                scripts.TryGetValue(script, out query);

                Sql(query);
                i++;
            }
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblInsured", "MappingIdentifier");
            DropColumn("Snapshot.tblCoverage", "MappingIdentifier");
            DropColumn("Snapshot.tblAnnuity", "MappingIdentifier");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201506170318085_AddUniqueIdentifierColumnToInsuredCoverageAndAnnuityEntites"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(AddUniqueIdentifierColumnToInsuredCoverageAndAnnuityEntites));
    }
}
