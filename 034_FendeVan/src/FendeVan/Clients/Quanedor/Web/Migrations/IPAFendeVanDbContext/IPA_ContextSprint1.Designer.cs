namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed partial class IPA_ContextSprint1 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(IPA_ContextSprint1));
        
        string IMigrationMetadata.Id
        {
            get { return "201512022211569_IPA_ContextSprint1"; }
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
