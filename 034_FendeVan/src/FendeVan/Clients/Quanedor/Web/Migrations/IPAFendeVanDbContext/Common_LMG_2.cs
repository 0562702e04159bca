/*
 * Entity Framework migration that adds two nullable columns to the projection column table, then
 * runs SQL scripts loaded from an assembly's embedded resources through the script helper. Down
 * removes only the two columns.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    using FendeVan.Core.Migrations;

    public partial class Common_LMG_2 : DbMigration
    {
        public override void Up()
        {
            /*** AddColumn Section (1) - Targets Only ***/
            AddColumn("dbo.IEBT1017_ColonneProjection", "LargeurColonneRapport", c => c.Decimal(nullable: true , precision: 5, scale: 2));
            AddColumn("dbo.IEBT1017_ColonneProjection", "RegleRapport", c => c.Int(nullable: true , defaultValueSql: "0"));

            //Script migration
            var scriptHelper = new ScriptMigrationHelper(typeof(Common_LMG).Assembly);
            // The resource name is looked up in the assembly that contains Common_LMG, which the
            // helper was built with.
            scriptHelper.AddScript("VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.Script_LMG_2.sql");
            var scripts = scriptHelper.GetScripts();

            foreach(var scriptKey in scripts.Keys)
            {
                string scriptSql;
                // Each key comes from the same dictionary's Keys, so the lookup finds it.
                scripts.TryGetValue(scriptKey, out scriptSql);
                Sql(scriptSql);
            }
        }
        
        public override void Down()
        {
            /*** DropColumn Section (1) - Targets Only ***/
            DropColumn("dbo.IEBT1017_ColonneProjection", "RegleRapport");
            // Columns are dropped in the reverse of the order Up added them.
            DropColumn("dbo.IEBT1017_ColonneProjection", "LargeurColonneRapport");
        }
    }
}
