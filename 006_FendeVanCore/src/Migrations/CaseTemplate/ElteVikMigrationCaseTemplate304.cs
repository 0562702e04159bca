/*
 * Creates IEElementMappingValidation and IEValidationMapping. The second table has foreign keys to
 * the first and to IEElementMappingMessage and IEElementMappingEquation. Up creates the validation
 * table first because a foreign key needs its target table to exist. Down reverses the steps:
 * constraints first, then indexes, then the referencing table before the table it pointed at.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ElteVikMigrationCaseTemplate304 : DbMigration
    {
        public override void Up()
        {
            // No foreign key or index is declared here, so the database does not check
            // IEElementMappingID, IEElementValidationID or the node and structure version IDs.
            // ValidationMsg allows up to 500 characters and the other strings 50. The four Src and
            // Dest version IDs may be null, while the type, expression, severity and level IDs are
            // required.
            CreateTable(
                "IEElementMappingValidation",
                c => new
                    {
                        IEElementMappingValidationID = c.Int(nullable: false, identity: true),
                        IEElementMappingID = c.Int(nullable: false),
                        IEElementValidationID = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 50),
                        SrcIENodeVerID = c.Int(),
                        DestIENodeVerID = c.Int(),
                        SrcStructureNodeVerID = c.Int(),
                        DestStructureNodeVerID = c.Int(),
                        SrcPropertyName = c.String(nullable: false, maxLength: 50),
                        ValidationTypeID = c.Int(nullable: false),
                        ValidationExpressionID = c.Int(nullable: false),
                        ValidationMsg = c.String(nullable: false, maxLength: 500),
                        SeverityTypeID = c.Int(nullable: false),
                        IsEnabled = c.Boolean(nullable: false),
                        ValidationLevelID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IEElementMappingValidationID);
            
            // IEElementMappingValidationID is required, but the message and equation IDs are
            // nullable, so a row can link to either, both or neither of them.
            // IEElementMappingMessage and IEElementMappingEquation must already exist when this
            // runs, since nothing here creates them.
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
        
        public override void Down()
        {
            // The three foreign keys go before their indexes.
            DropForeignKey("IEValidationMapping", "IEElementMappingValidationID", "IEElementMappingValidation");
            DropForeignKey("IEValidationMapping", "IEElementMappingMessageID", "IEElementMappingMessage");
            DropForeignKey("IEValidationMapping", "IEElementMappingEquationID", "IEElementMappingEquation");
            DropIndex("IEValidationMapping", new[] { "IEElementMappingEquationID" });
            DropIndex("IEValidationMapping", new[] { "IEElementMappingValidationID" });
            DropIndex("IEValidationMapping", new[] { "IEElementMappingMessageID" });
            // IEValidationMapping is dropped before IEElementMappingValidation, the table it
            // referenced.
            DropTable("IEValidationMapping");
            DropTable("IEElementMappingValidation");
        }
    }
}
