namespace FendeVan.Core.Migrations.Snapshot
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class AddBenefitModeColumnToCoverage : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddBenefitModeColumnToCoverage));
        
        string IMigrationMetadata.Id
        {
            get { return "201802272102020_AddBenefitModeColumnToCoverage"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
