/*
 * Creates Snapshot.tblInsuredRoleCodeType, linking insureds to role code values, and removes it on
 * rollback.
 */
namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddInsuredRoleCode : DbMigration
    {
        public override void Up()
        {
            // The composite key allows an insured several role codes but each one only once;
            // cascadeDelete removes an insured's rows when the insured is deleted.
            CreateTable(
                "Snapshot.tblInsuredRoleCodeType",
                c => new
                    {
                        InsuredId = c.Int(nullable: false),
                        RoleCodeType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InsuredId, t.RoleCodeType })
                .ForeignKey("Snapshot.tblInsured", t => t.InsuredId, cascadeDelete: true)
                .Index(t => t.InsuredId);
        }
        
        public override void Down()
        {
            // The foreign key is dropped first, then its index, and then the table.
            DropForeignKey("Snapshot.tblInsuredRoleCodeType", "InsuredId", "Snapshot.tblInsured");
            DropIndex("Snapshot.tblInsuredRoleCodeType", new[] { "InsuredId" });
            DropTable("Snapshot.tblInsuredRoleCodeType");
        }
    }
}
