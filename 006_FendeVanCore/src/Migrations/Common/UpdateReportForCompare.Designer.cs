using System.CodeDom.Compiler;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
namespace FendeVan.Core.Migrations.Common {
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class UpdateReportForCompare : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(UpdateReportForCompare));
        string IMigrationMetadata.Id {
            get { return "201709182056266_UpdateReportForCompare"; }
        }
        string IMigrationMetadata.Source => null;

        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}
