namespace FendeVan.Core.Migrations.Snapshot
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class addForeignKeyFromTemplateToPolicy : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// The template's key to its saved policy, which Init (2017) drops.
        /// </summary>
        public override void Up()
        {
            AddForeignKey("dbo.tblTemplate", "PolicyId", "Snapshot.tblPolicy", "PolicyId");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.tblTemplate", "PolicyId", "Snapshot.tblPolicy");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201506161534024_addForeignKeyFromTemplateToPolicy"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(addForeignKeyFromTemplateToPolicy));
    }
}
