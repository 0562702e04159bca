/*
 * Adds a nullable Guid MappingIdentifier column to the annuity, coverage and insured tables, then
 * fills it by running a SQL script in the same migration. Down drops only the columns.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Linq;
    using System.Data.Entity.Migrations;
    using System.Reflection;

    public sealed partial class AddUniqueIdentifierColumnToInsuredCoverageAndAnnuityEntites : DbMigration
    {
        public override void Up()
        {
            AddColumn("Common.tblAnnuity", "MappingIdentifier", c => c.Guid());
            AddColumn("Common.tblCoverage", "MappingIdentifier", c => c.Guid());
            AddColumn("Common.tblInsured", "MappingIdentifier", c => c.Guid());
            // The helper is built and the script added only after the three AddColumn calls, so
            // the script's work comes after theirs.
            var scriptHelper = new ScriptMigrationHelper(Assembly.GetExecutingAssembly());
            scriptHelper.AddScript(@"FendeVan.Core.Migrations.Scripts.Common.PopulateMappingIdentifierColumnInCommon.sql");

            if (scriptHelper.GetScripts().Any())
            {
                var scripts = scriptHelper.GetScripts();

                // Each script is passed to Sql, which queues it behind the AddColumn steps, so the
                // new columns already exist when it runs.
                foreach (var key in scripts.Keys)
                {
                    string script;
                    scripts.TryGetValue(key, out script);
                    Sql(script);
                }
            }
        }
        
        public override void Down()
        {
            DropColumn("Common.tblInsured", "MappingIdentifier");
            DropColumn("Common.tblCoverage", "MappingIdentifier");
            DropColumn("Common.tblAnnuity", "MappingIdentifier");
        }
    }
}
