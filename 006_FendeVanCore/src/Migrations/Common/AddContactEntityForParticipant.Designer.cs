using System.CodeDom.Compiler;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
namespace FendeVan.Core.Migrations.Common {
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class AddContactEntityForParticipant : IMigrationMetadata {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddContactEntityForParticipant));
        string IMigrationMetadata.Id {
            get { return "201709111721068_AddContactEntityForParticipant"; }
        }
        string IMigrationMetadata.Source => null;

        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
    }
}
