/*
 * Adds a nullable AppliquerRabais flag to Snapshot.tblPolicy, then runs two embedded SQL scripts
 * from this assembly's resources; Down only drops the column and leaves the scripts' effects in
 * place.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System.Collections.Generic;
    using System.Data.Entity.Migrations;
    using FendeVan.Core.Migrations;

    public partial class Snapshot_L4_8 : DbMigration
    {
        public override void Up()
        {
            AddColumn("Snapshot.tblPolicy", "AppliquerRabais", c => c.Boolean());
            // The helper reads scripts from this migration's own assembly, so the resource names
            // below must match embedded resources in it.
            ScriptMigrationHelper scripts = new ScriptMigrationHelper(typeof(Snapshot_L4_8).Assembly);

            scripts.AddScript("VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.RetirerCommissionBoniEnInvalidite.sql");
            scripts.AddScript("VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.RetirerGlossaireEnParticipation.sql");

            // Each returned entry pairs a script name with its SQL text, and each text is queued
            // with Sql to run as part of this migration.
            Dictionary<string, string> scriptsByName = scripts.GetScripts();
            foreach (string script in scriptsByName.Keys)
            {
                string sql;
                scriptsByName.TryGetValue(script, out sql);
                Sql(sql);
            }
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblPolicy", "AppliquerRabais");
        }
    }
}
