namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public class Add_Participant : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Add_Participant));
        
        string IMigrationMetadata.Id
        {
            get { return "201504131709443_Add_Participant"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "Common.tblParticipant",
                c => new
                    {
                        ParticipantId = c.Int(nullable: false, identity: true),
                        AccessId = c.Int(nullable: false),
                        ClientId = c.String(maxLength: 50),
                        ClientSecret = c.String(maxLength: 50),
                        ApplicationType = c.String(maxLength: 1),
                        Active = c.Boolean(),
                        RefreshTokenLifeTime = c.Int(),
                        CreatedDT = c.DateTime(),
                        UpdatedBy = c.Int(),
                        Notify = c.Boolean(nullable: false),
                        LinkNotify = c.Boolean(nullable: false),
                        NotifyCount = c.Int(nullable: false),
                        FeeAmount = c.Decimal(storeType: "money"),
                        VolumeAmount = c.Decimal(storeType: "money"),
                        CategoryGroupId = c.Int(nullable: false),
                        LineOfAuthorityCodeId = c.Byte(nullable: false),
                        ReportPassword = c.String(maxLength: 16),
                        AddressPassword = c.String(maxLength: 16),
                        StateAbbreviation = c.String(maxLength: 50),
                        AllSignatories = c.Int(),
                        AnySignatory = c.Int(),
                        IsAssociation = c.Boolean(),
                        IsProducer = c.Boolean(),
                        IsParticipant = c.Boolean(),
                        IsBroker = c.Boolean(),
                        IsUnderwriter = c.Boolean(),
                        // The insured's own columns, which InsuredToParticipant copies and then drops.
                        InsuredId = c.Int(),
                        FirstName = c.String(maxLength: 50),
                        MiddleName = c.String(maxLength: 50),
                        LastName = c.String(maxLength: 50),
                        Prefix = c.String(maxLength: 10),
                        Suffix = c.String(maxLength: 10),
                        PrefixId = c.Int(),
                        SuffixId = c.Int(),
                        Gender = c.Int(),
                        HasDateOfBirth = c.Boolean(),
                        Age = c.Int(),
                        DateOfBirth = c.DateTime(),
                        UwClass = c.Int(),
                        TobaccoUse = c.Boolean(),
                        InsuredHasRating = c.Boolean(),
                        PermTableRating = c.Int(),
                        PermFlatExtra = c.Decimal(precision: 18, scale: 2),
                        TempFlatExtra = c.Decimal(precision: 18, scale: 2),
                        TempFlatExtraDuration = c.Int(),
                        InsuredType = c.Short(),
                        IsOwner = c.Boolean(),
                        IsJointOwner = c.Boolean(),
                        BasedOnSpouseAge = c.Boolean(),
                    })
                .PrimaryKey(t => t.ParticipantId);
            
        }
        
        public override void Down()
        {
            DropTable("Common.tblParticipant");
        }
    }
}
