using FendeVan.Shared.Migrations.Helpers;
using System.Data.Entity.Migrations;

namespace FendeVan.Core.Migrations.Scripts
{    
    /// <summary>
    /// The migration class to rename the field Description to MoreInformation, since Description is a reserved keyword on some SQL versions
    /// </summary>
    public partial class RenameDescriptionColumn : DbMigration
    {
        /// <summary>
        /// This method runs the migrations.
        /// </summary>
        public override void Up()
        {
            // Any type from this assembly would do, because the script is looked up among the
            // assembly's embedded resources.
            ScriptMigrationHelper scriptMigrationHelper = new ScriptMigrationHelper(typeof(RenameDescriptionColumn).Assembly);
            // This is the manifest resource name, built from namespace and folder, so moving or
            // renaming the .sql file breaks the lookup.
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Portfolio.RenameDescriptionColumnFix.sql");

            foreach (string key in scriptMigrationHelper.GetScripts().Keys)
            {
                string insertExchangeRateScript;
                scriptMigrationHelper.GetScripts().TryGetValue(key, out insertExchangeRateScript);

                // Each collected script is queued as its own Sql operation of this migration.
                this.Sql(insertExchangeRateScript);
            }
        }
   
        /// <summary>
        /// This method should rollback the migrations.
        /// </summary>
        public override void Down()
        {
            //// Nothing to do
        }
    }
}
