namespace FendeVan.Core.Migrations.Snapshot
{
    using System.Data.Entity.Migrations;
    using System.Linq; 

    public partial class ElteVikMigrationSnapshot2011 : DbMigration
    {
        /// <summary>
        /// Makes a case's business card link optional and adds the created-by column on snapshot
        /// annuities through an embedded SQL script.
        /// </summary>
        public override void Up()
        {
            //This change must be done in this migration due to existing shorted entitites of Solve
            DropIndex("Snapshot.tblCase", new[] { "BusinessCardId" });
            // The index on BusinessCardId is dropped before and recreated after, because the
            // column cannot be altered while the index depends on it.
            AlterColumn("Snapshot.tblCase", "BusinessCardId", c => c.Int());
            CreateIndex("Snapshot.tblCase", "BusinessCardId");

            // Scripts are looked up as embedded resources of this assembly, so the name passed
            // below must match the resource's full manifest name.
            var helper = new ScriptMigrationHelper(typeof(ElteVikMigrationSnapshot2011).Assembly);
            helper.AddScript("FendeVan.Core.Migrations.Scripts.Common.AddCreatedBySolveColumnToSnapshotAnnuity.sql");

            //Don't preform updates directly to the database if no new migrations exist
            if (!helper.GetScripts().Any())
                return;

            //Run sql for create column
            var scripts = helper.GetScripts();

            // Each script runs as its own Sql operation, in the order the dictionary yields its
            // keys.
            foreach (var key in scripts.Keys)
            {
                string value;
                scripts.TryGetValue(key, out value);
                //Executes the operation using raw SQL
                Sql(value);
            }
        }

        public override void Down()
        {
            //This change must be done in this migration for revert change done in this migration
            DropIndex("Snapshot.tblCase", new[] { "BusinessCardId" });
            // Making the column required again fails if any case rows hold a null BusinessCardId.
            AlterColumn("Snapshot.tblCase", "BusinessCardId", c => c.Int(nullable: false));
            CreateIndex("Snapshot.tblCase", "BusinessCardId");

            var helper = new ScriptMigrationHelper(typeof(ElteVikMigrationSnapshot2011).Assembly);
            // Undoes the column added by Up with the matching remove script.
            helper.AddScript("FendeVan.Core.Migrations.Scripts.Common.RemoveCreatedBySolveColumnToSnapshotAnnuity.sql");

            //Don't preform updates directly to the database if no new migrations exist
            if (!helper.GetScripts().Any())
                return;

            //Run sql for remove column
            var scripts = helper.GetScripts();

            foreach (var key in scripts.Keys)
            {
                string value;
                scripts.TryGetValue(key, out value);
                //Executes the operation using raw SQL
                Sql(value);
            }
        }
    }
}
