namespace FendeVan.Core.Migrations.Scripts
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class UpdateEntitiesRelatedToPolicyStoreProcedure : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(UpdateEntitiesRelatedToPolicyStoreProcedure));
        
        string IMigrationMetadata.Id
        {
            get { return "201802092029290_UpdateEntitiesRelatedToPolicyStoreProcedure"; }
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
