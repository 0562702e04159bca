namespace FendeVan.Core.Migrations.Snapshot
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class ADD_CaseTransactionInPolicy : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ADD_CaseTransactionInPolicy));
        
        string IMigrationMetadata.Id
        {
            get { return "201506251538307_ADD_CaseTransactionInPolicy"; }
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
            AddColumn("Snapshot.tblCaseTransaction", "PolicyId", c => c.Int());
            CreateIndex("Snapshot.tblCaseTransaction", "PolicyId");
            AddForeignKey("Snapshot.tblCaseTransaction", "PolicyId", "Snapshot.tblPolicy", "PolicyId");
        }
        
        public override void Down()
        {
            DropForeignKey("Snapshot.tblCaseTransaction", "PolicyId", "Snapshot.tblPolicy");
            DropIndex("Snapshot.tblCaseTransaction", new[] { "PolicyId" });
            DropColumn("Snapshot.tblCaseTransaction", "PolicyId");
        }
    }
}
