namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class Add_Participant : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Add_Participant));
        
        string IMigrationMetadata.Id
        {
            get { return "201504131710293_Add_Participant"; }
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
                "Snapshot.tblParticipant",
                c => new
                    {
                        ParticipantId = c.Int(nullable: false),
                        SnapshotId = c.Int(nullable: false),
                        FirstName = c.String(maxLength: 50),
                        MiddleName = c.String(maxLength: 50),
                        Prefix = c.String(maxLength: 1),
                        HasBeneficialInterest = c.Boolean(),
                        SocialSecurityNumber = c.Int(),
                        DateOfBirth = c.DateTime(),
                        Age = c.Int(),
                        Gender = c.Boolean(nullable: false),
                        IsSmoking = c.Boolean(nullable: false),
                        BMI = c.Int(),
                        Cash = c.Decimal(precision: 19, scale: 4),
                        CurrentPAG = c.Decimal(precision: 19, scale: 4),
                        HealthRating = c.Int(),
                        HostID = c.Byte(nullable: false),
                        Prefix1 = c.String(maxLength: 16),
                        Prefix2 = c.String(maxLength: 16),
                        Suffix = c.String(maxLength: 50),
                        OccupationId = c.Int(),
                        YearsToRetirement = c.Int(),
                        IsBeingRolled = c.Boolean(),
                        IsChanged = c.Boolean(),
                        IsUsedInCalculations = c.Boolean(),
                        // The insured's own columns, which InsuredToParticipant copies and then drops.
                        InsuredId = c.Int(),
                        LastName = c.String(maxLength: 50),
                        PrefixId = c.Int(),
                        SuffixId = c.Int(),
                        HasDateOfBirth = c.Boolean(),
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
            DropTable("Snapshot.tblParticipant");
        }
    }
}
