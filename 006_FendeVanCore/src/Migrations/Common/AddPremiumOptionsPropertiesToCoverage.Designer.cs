namespace FendeVan.Core.Migrations.Common
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed partial class AddPremiumOptionsPropertiesToCoverage : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddPremiumOptionsPropertiesToCoverage));
        
        string IMigrationMetadata.Id
        {
            get { return "201505222037154_AddPremiumOptionsPropertiesToCoverage"; }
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
