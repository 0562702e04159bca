/*
 * Up creates IEValidationMapping with the same columns, keys and indexes that the CaseTemplate304
 * migration gives it. Down reaches beyond Up. It removes the foreign keys and indexes of
 * IEValidationMapping, IEElementMappingMessage and IEElementMappingEquation. It then drops four
 * tables, including IEElementMappingValidation and the message and equation tables, which Up does
 * not create.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ElteVikMigrationCaseTemplate307 : DbMigration
    {
        public override void Up()
        {
            // The three foreign keys need IEElementMappingEquation, IEElementMappingMessage and
            // IEElementMappingValidation to exist already, since none of them is created here.
            // Only IEElementMappingValidationID is required; the message and equation links may be
            // null.
            CreateTable(
                "IEValidationMapping",
                c => new
                    {
                        IEValidationMappingID = c.Int(nullable: false, identity: true),
                        IEElementMappingMessageID = c.Int(),
                        IEElementMappingValidationID = c.Int(nullable: false),
                        IENodeAttVerID = c.Int(),
                        SrcStructureAttVerID = c.Int(nullable: false),
                        IEElementMappingEquationID = c.Int(),
                    })
                .PrimaryKey(t => t.IEValidationMappingID)
                .ForeignKey("IEElementMappingEquation", t => t.IEElementMappingEquationID)
                .ForeignKey("IEElementMappingMessage", t => t.IEElementMappingMessageID)
                .ForeignKey("IEElementMappingValidation", t => t.IEElementMappingValidationID)
                .Index(t => t.IEElementMappingMessageID)
                .Index(t => t.IEElementMappingValidationID)
                .Index(t => t.IEElementMappingEquationID);
        }

        /// <summary>
        /// Removes all ten foreign keys before any index or table, so none of the constraints
        /// listed here still points at a table when that table is dropped.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("IEValidationMapping", "IEElementMappingValidationID", "IEElementMappingValidation");
            DropForeignKey("IEValidationMapping", "IEElementMappingMessageID", "IEElementMappingMessage");
            DropForeignKey("IEValidationMapping", "IEElementMappingEquationID", "IEElementMappingEquation");
            DropForeignKey("IEElementMappingMessage", "SrcMessageID", "Message");
            DropForeignKey("IEElementMappingMessage", "IEElementMappingID", "IEElementMapping");
            DropForeignKey("IEElementMappingEquation", "SrcEquationTreeID", "EquationTree");
            DropForeignKey("IEElementMappingEquation", "SrcEquationID", "Equation");
            DropForeignKey("IEElementMappingEquation", "IEElementMappingID", "IEElementMapping");
            DropForeignKey("IEElementMappingEquation", "DestEquationTreeID", "EquationTree");
            DropForeignKey("IEElementMappingEquation", "DestEquationID", "Equation");
            // The ten indexes are removed after every foreign key that used their columns.
            DropIndex("IEElementMappingMessage", new[] { "SrcMessageID" });
            DropIndex("IEElementMappingMessage", new[] { "IEElementMappingID" });
            DropIndex("IEElementMappingEquation", new[] { "DestEquationTreeID" });
            DropIndex("IEElementMappingEquation", new[] { "SrcEquationTreeID" });
            DropIndex("IEElementMappingEquation", new[] { "DestEquationID" });
            DropIndex("IEElementMappingEquation", new[] { "SrcEquationID" });
            DropIndex("IEElementMappingEquation", new[] { "IEElementMappingID" });
            DropIndex("IEValidationMapping", new[] { "IEElementMappingEquationID" });
            DropIndex("IEValidationMapping", new[] { "IEElementMappingValidationID" });
            DropIndex("IEValidationMapping", new[] { "IEElementMappingMessageID" });
            // IEElementMappingValidation can be dropped ahead of IEValidationMapping, which
            // referenced it, because the foreign key between them was removed above.
            DropTable("IEElementMappingValidation");
            DropTable("IEValidationMapping");
            // The message and equation tables go last, after IEValidationMapping and its
            // references to them are gone.
            DropTable("IEElementMappingMessage");
            DropTable("IEElementMappingEquation");
        }
    }
}
