namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    using System.Data.Entity.Migrations.Utilities;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed partial class ElteVikMigrationCaseTemplate301 : DbMigration, IMigrationMetadata
    {
        
        string IMigrationMetadata.Id
        {
            get { return "201608311110088_ElteVik_Migration_CaseTemplate_301"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return null; }
        }
    }
}
