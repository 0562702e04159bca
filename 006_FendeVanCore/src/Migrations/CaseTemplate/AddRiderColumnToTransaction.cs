namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AddRiderColumnToTransaction : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddRiderColumnToTransaction));
        
        string IMigrationMetadata.Id
        {
            get { return "201801160304119_AddRiderColumnToTransaction"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("CaseTemplate.tblTransaction", "RiderId", c => c.Int());
            CreateIndex("CaseTemplate.tblTransaction", "RiderId");
            AddForeignKey("CaseTemplate.tblTransaction", "RiderId", "CaseTemplate.tblRider", "RiderId");
        }
        
        public override void Down()
        {
            DropForeignKey("CaseTemplate.tblTransaction", "RiderId", "CaseTemplate.tblRider");
            DropIndex("CaseTemplate.tblTransaction", new[] { "RiderId" });
            DropColumn("CaseTemplate.tblTransaction", "RiderId");
        }
    }
}
