namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AddBenefitModeColumnToCoverage : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddBenefitModeColumnToCoverage));
        
        string IMigrationMetadata.Id
        {
            get { return "201802272058134_AddBenefitModeColumnToCoverage"; }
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
            AddColumn("CaseTemplate.tblCoverage", "BenefitMode", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("CaseTemplate.tblCoverage", "BenefitMode");
        }
    }
}
