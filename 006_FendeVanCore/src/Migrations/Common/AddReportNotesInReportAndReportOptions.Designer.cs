namespace FendeVan.Core.Migrations.Common
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed partial class AddReportNotesInReportAndReportOptions : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddReportNotesInReportAndReportOptions));
        
        string IMigrationMetadata.Id
        {
            get { return "201503131703120_AddReportNotesInReportAndReportOptions"; }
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
