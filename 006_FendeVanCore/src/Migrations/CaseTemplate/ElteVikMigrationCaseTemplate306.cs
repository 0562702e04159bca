/*
 * Up makes no schema change. Down removes the IEElementMappingMessage and IEElementMappingEquation
 * tables together with their seven foreign keys and seven indexes.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    public partial class ElteVikMigrationCaseTemplate306 : DbMigration
    {
        public override void Up()
        {
        }

        /// <summary>
        /// Runs in a fixed order: all foreign keys first, then the indexes, and only then the two
        /// tables.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("IEElementMappingMessage", "SrcMessageID", "Message");
            DropForeignKey("IEElementMappingMessage", "IEElementMappingID", "IEElementMapping");
            // IEElementMappingEquation has five foreign keys: its source and destination each
            // point to Equation and to EquationTree, and one more points to its parent
            // IEElementMapping.
            DropForeignKey("IEElementMappingEquation", "SrcEquationTreeID", "EquationTree");
            DropForeignKey("IEElementMappingEquation", "SrcEquationID", "Equation");
            DropForeignKey("IEElementMappingEquation", "IEElementMappingID", "IEElementMapping");
            DropForeignKey("IEElementMappingEquation", "DestEquationTreeID", "EquationTree");
            DropForeignKey("IEElementMappingEquation", "DestEquationID", "Equation");
            DropIndex("IEElementMappingMessage", new[] { "SrcMessageID" });
            DropIndex("IEElementMappingMessage", new[] { "IEElementMappingID" });
            DropIndex("IEElementMappingEquation", new[] { "DestEquationTreeID" });
            DropIndex("IEElementMappingEquation", new[] { "SrcEquationTreeID" });
            DropIndex("IEElementMappingEquation", new[] { "DestEquationID" });
            DropIndex("IEElementMappingEquation", new[] { "SrcEquationID" });
            DropIndex("IEElementMappingEquation", new[] { "IEElementMappingID" });
            // Both tables are dropped only after all their constraints and indexes are gone.
            DropTable("IEElementMappingMessage");
            DropTable("IEElementMappingEquation");
        }
    }
}
