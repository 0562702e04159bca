namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AddParentCoverageProductProperty : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddParentCoverageProductProperty));
        
        string IMigrationMetadata.Id
        {
            get { return "201801051907359_AddParentCoverageProductProperty"; }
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
            AddColumn("CaseTemplate.tblCoverage", "ParentCoverageProductProductCode", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("CaseTemplate.tblCoverage", "ParentCoverageProductProductCode");
        }
    }
}
