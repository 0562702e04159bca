namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    /// <summary>
    /// Makes way for report module. 
    /// </summary>
    public partial class Added_dboTemplate_dboTemplateContent : DbMigration
    {
        /// <summary>
        /// This records a model snapshot only and changes no schema, so Down has nothing to undo.
        /// </summary>
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
