#pragma warning disable 1591

namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed partial class AddSortPositionToSectionAndLink : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddSortPositionToSectionAndLink));

        string IMigrationMetadata.Id
        {
            get { return "201505061833121_AddSortPositionToSectionAndLink"; }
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
#pragma warning restore 1591
