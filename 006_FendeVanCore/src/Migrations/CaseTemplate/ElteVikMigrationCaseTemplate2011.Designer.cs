using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace FendeVan.Core.Migrations.CaseTemplate
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed partial class ElteVikMigrationCaseTemplate2011 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ElteVikMigrationCaseTemplate2011));
        
        string IMigrationMetadata.Id
        {
            get { return "201502152139541_IE.Core.Migration.CaseTemplate.2.0.1.1"; }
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
