/*
 * Adds a nullable RiderId column to Snapshot.tblTransaction, indexes it, and links it to
 * Snapshot.tblRider; Down undoes these steps.
 */
namespace FendeVan.Core.Migrations.Snapshot
{
    using System.Data.Entity.Migrations;
    
    public partial class AddRiderColumnToTransaction : DbMigration
    {
        public override void Up()
        {
            AddColumn("Snapshot.tblTransaction", "RiderId", c => c.Int());
            CreateIndex("Snapshot.tblTransaction", "RiderId");
            // The column must exist before its index and foreign key.
            AddForeignKey("Snapshot.tblTransaction", "RiderId", "Snapshot.tblRider", "RiderId");
        }
        
        public override void Down()
        {
            // Steps run in reverse: the foreign key goes before the index, and the column goes
            // last.
            DropForeignKey("Snapshot.tblTransaction", "RiderId", "Snapshot.tblRider");
            DropIndex("Snapshot.tblTransaction", new[] { "RiderId" });
            DropColumn("Snapshot.tblTransaction", "RiderId");
        }
    }
}
