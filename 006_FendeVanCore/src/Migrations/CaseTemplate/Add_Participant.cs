/*
 * Creates the CaseTemplate.tblParticipant table in Up, and Down drops the whole table along with
 * any rows stored in it. The primary key ParticipantId is a plain integer with no identity, so
 * every insert must supply its value.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Add_Participant : DbMigration
    {
        public override void Up()
        {
            // Only ParticipantId, InsuredId, BirthYear, DeathYear and ModelingLevelId are
            // non-nullable, and every other column allows null. BirthYear and DeathYear are stored
            // as bits and IsConsideredForPremium as an integer, so stored values follow those
            // types. Both premium columns keep 15 digits before the point and 4 after, for example
            // 123.4567.
            CreateTable(
                "CaseTemplate.tblParticipant",
                c => new
                    {
                        ParticipantId = c.Int(nullable: false),
                        InsuredId = c.Int(nullable: false),
                        FirstName = c.String(maxLength: 50),
                        LastName = c.String(maxLength: 50),
                        Gender = c.String(maxLength: 1),
                        BirthDateEnabled = c.Boolean(),
                        BirthDay = c.Int(),
                        BirthDate = c.DateTime(),
                        BirthMonth = c.Int(),
                        BirthYear = c.Boolean(nullable: false),
                        DeathYear = c.Boolean(nullable: false),
                        IsConsideredForPremium = c.Int(),
                        PremiumPer1000 = c.Decimal(precision: 19, scale: 4),
                        PremiumPerMonth = c.Decimal(precision: 19, scale: 4),
                        PortfolioId = c.Int(),
                        ModelingLevelId = c.Byte(nullable: false),
                        ApplicationCode = c.String(maxLength: 16),
                        AccountNumber = c.String(maxLength: 16),
                        RateClass = c.String(maxLength: 50),
                        InsuranceLimit = c.Int(),
                        MaximumFaceMultiple = c.Int(),
                        IsOwner = c.Boolean(),
                        IsBeneficiaryReceiver = c.Boolean(),
                        IsApiMigrated = c.Boolean(),
                    })
                .PrimaryKey(t => t.ParticipantId);
            
        }
        
        public override void Down()
        {
            DropTable("CaseTemplate.tblParticipant");
        }
    }
}
