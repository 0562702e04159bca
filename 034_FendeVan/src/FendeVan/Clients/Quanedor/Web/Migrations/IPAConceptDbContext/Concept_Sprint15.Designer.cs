using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAConceptDbContext
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class Concept_Sprint15 : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Concept_Sprint15));
        
        string IMigrationMetadata.Id
        {
            get { return "201701182031379_Concept_Sprint15"; }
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
