namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    
    public partial class addForeignKeyFromTemplateToPolicy : DbMigration
    {
        /// <summary>
        /// Both steps are empty, so applying or reverting this migration leaves the schema
        /// unchanged.
        /// </summary>
        public override void Up()
        {
        }

        public override void Down()
        {
        }
    }
}
