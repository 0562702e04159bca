using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace FendeVan.Core.Migrations.Common
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AddRiderColumnToTransaction : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("Common.tblTransaction", "RiderId", c => c.Int());
            CreateIndex("Common.tblTransaction", "RiderId");
            AddForeignKey("Common.tblTransaction", "RiderId", "Common.tblRider", "RiderId");
        }
        
        public override void Down()
        {
            DropForeignKey("Common.tblTransaction", "RiderId", "Common.tblRider");
            DropIndex("Common.tblTransaction", new[] { "RiderId" });
            DropColumn("Common.tblTransaction", "RiderId");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201801160300151_AddRiderColumnToTransaction"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(AddRiderColumnToTransaction));
    }
}
