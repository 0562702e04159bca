namespace FendeVan.Core.Migrations.Common
{

    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;

    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class Init : DbMigration, IMigrationMetadata
    {

    }

}
