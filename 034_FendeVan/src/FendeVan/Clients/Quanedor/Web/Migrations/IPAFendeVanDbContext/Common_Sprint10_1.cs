/*
 * Runs one embedded SQL script and changes no schema: Up registers the script with the helper and
 * then queues each script's text, inside the migration's transaction.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System.Collections.Generic;
    using System.Data.Entity.Migrations;
    using System.Linq;
    using System.Reflection;
    using FendeVan.Core.Migrations;
    
    public partial class Common_Sprint10_1 : DbMigration
    {
        public override void Up()
		{
			ScriptMigrationHelper helper = new ScriptMigrationHelper(Assembly.GetExecutingAssembly());
			helper.AddScript("VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.MAJ_CentreFinanciers.sql");

			IDictionary<string, string> scripts = helper.GetScripts();

			for (int i = 0; i < scripts.Keys.Count; i++)
			{
				string key = scripts.Keys.ElementAt<string>(i);
				string value = "";
				scripts.TryGetValue(key, out value);
				Sql(value, false, null);
			}
		}
        
        /// <summary>
        /// Down records no operations, so rolling back past this migration leaves the script's
        /// changes in place.
        /// </summary>
        public override void Down()
        {
        }
    }
}
