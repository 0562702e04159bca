using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace FendeVan.Core.Migrations.Common
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class AddBenefitModeColumnToCoverage : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("Common.tblCoverage", "BenefitMode", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("Common.tblCoverage", "BenefitMode");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201802272100221_AddBenefitModeColumnToCoverage"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(AddBenefitModeColumnToCoverage));
    }
}
