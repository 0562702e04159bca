namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class InsuredToParticipant : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InsuredToParticipant));
        
        string IMigrationMetadata.Id
        {
            get { return "201504241918445_InsuredToParticipant"; }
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
            // Copy values from tblInsured to tblParticipant. Have to do this, otherwise we would lose the data in 
            // these columns... which impacts any graph projects using those fields.
            Sql(@"INSERT INTO Snapshot.tblParticipant(ParticipantId, FirstName, LastName, Gender, HasDateofBirth, Age, DateOfBirth, UwClass, TobaccoUse, InsuredHasRating, PermTableRating, PermFlatExtra, TempFlatExtra,TempFlatExtraDuration, InsuredType, Prefix, Suffix, MiddleName, PrefixId, SuffixId, IsOwner, IsJointOwner, BasedOnSpouseAge)SELECT InsuredId, FirstName, LastName, Gender, HasDateofBirth, Age, DateOfBirth, UwClass, TobaccoUse, InsuredHasRating, PermTableRating, PermFlatExtra, TempFlatExtra,TempFlatExtraDuration, InsuredType, Prefix, Suffix, MiddleName, PrefixId, SuffixId, IsOwner, IsJointOwner, BasedOnSpouseAge FROM Snapshot.tblInsured");

            AddColumn("Snapshot.tblInsured", "ParticipantId", c => c.Int(nullable: false));
            // NOW update ParticipantId = InsuredId, before the foreign key checks it
            Sql(@"UPDATE Snapshot.tblInsured SET ParticipantId = InsuredId");
            CreateIndex("Snapshot.tblInsured", "ParticipantId");
            AddForeignKey("Snapshot.tblInsured", "ParticipantId", "Snapshot.tblParticipant", "ParticipantId");
            DropColumn("Snapshot.tblInsured", "FirstName");
            DropColumn("Snapshot.tblInsured", "LastName");
            DropColumn("Snapshot.tblInsured", "Gender");
            DropColumn("Snapshot.tblInsured", "HasDateOfBirth");
            DropColumn("Snapshot.tblInsured", "Age");
            DropColumn("Snapshot.tblInsured", "DateOfBirth");
            DropColumn("Snapshot.tblInsured", "Prefix");
            DropColumn("Snapshot.tblInsured", "Suffix");
            DropColumn("Snapshot.tblInsured", "MiddleName");
            DropColumn("Snapshot.tblInsured", "PrefixId");
            DropColumn("Snapshot.tblInsured", "SuffixId");
            DropColumn("Snapshot.tblParticipant", "UWClass");
            DropColumn("Snapshot.tblParticipant", "TobaccoUse");
            DropColumn("Snapshot.tblParticipant", "InsuredHasRating");
            DropColumn("Snapshot.tblParticipant", "PermTableRating");
            DropColumn("Snapshot.tblParticipant", "PermFlatExtra");
            DropColumn("Snapshot.tblParticipant", "TempFlatExtra");
            DropColumn("Snapshot.tblParticipant", "TempFlatExtraDuration");
            DropColumn("Snapshot.tblParticipant", "InsuredType");
            DropColumn("Snapshot.tblParticipant", "IsOwner");
            DropColumn("Snapshot.tblParticipant", "IsJointOwner");
            DropColumn("Snapshot.tblParticipant", "BasedOnSpouseAge");
        }
        
        public override void Down()
        {
            AddColumn("Snapshot.tblParticipant", "BasedOnSpouseAge", c => c.Boolean());
            AddColumn("Snapshot.tblParticipant", "IsJointOwner", c => c.Boolean());
            AddColumn("Snapshot.tblParticipant", "IsOwner", c => c.Boolean());
            AddColumn("Snapshot.tblParticipant", "InsuredType", c => c.Byte(nullable: false));
            AddColumn("Snapshot.tblParticipant", "TempFlatExtraDuration", c => c.Int());
            AddColumn("Snapshot.tblParticipant", "TempFlatExtra", c => c.Decimal(nullable: false, precision: 19, scale: 4));
            AddColumn("Snapshot.tblParticipant", "PermFlatExtra", c => c.Decimal(nullable: false, precision: 19, scale: 4));
            AddColumn("Snapshot.tblParticipant", "PermTableRating", c => c.Int());
            AddColumn("Snapshot.tblParticipant", "InsuredHasRating", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.tblParticipant", "TobaccoUse", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.tblParticipant", "UWClass", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblInsured", "SuffixId", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblInsured", "PrefixId", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblInsured", "MiddleName", c => c.String(maxLength: 50));
            AddColumn("Snapshot.tblInsured", "Suffix", c => c.String(maxLength: 16));
            AddColumn("Snapshot.tblInsured", "Prefix", c => c.String(maxLength: 16));
            AddColumn("Snapshot.tblInsured", "DateOfBirth", c => c.DateTime(precision: 7));
            AddColumn("Snapshot.tblInsured", "Age", c => c.Int());
            AddColumn("Snapshot.tblInsured", "HasDateOfBirth", c => c.Boolean(nullable: false));
            AddColumn("Snapshot.tblInsured", "Gender", c => c.String(maxLength: 1));
            AddColumn("Snapshot.tblInsured", "LastName", c => c.String(maxLength: 50));
            AddColumn("Snapshot.tblInsured", "FirstName", c => c.String(maxLength: 50));
            DropForeignKey("Snapshot.tblInsured", "ParticipantId", "Snapshot.tblParticipant");
            DropIndex("Snapshot.tblInsured", new[] { "ParticipantId" });
            Sql("UPDATE i SET i.FirstName = p.FirstName, i.LastName = p.LastName, i.Gender = p.Gender, i.HasDateOfBirth = p.HasDateofBirth, i.Age = p.Age, i.DateOfBirth = p.DateOfBirth, i.Prefix = p.Prefix, i.Suffix = p.Suffix, i.MiddleName = p.MiddleName, i.PrefixId = p.PrefixId, i.SuffixId = p.SuffixId FROM Snapshot.tblInsured i INNER JOIN Snapshot.tblParticipant p ON p.ParticipantId = i.ParticipantId");
            Sql("DELETE FROM Snapshot.tblParticipant WHERE ParticipantId IN (SELECT ParticipantId FROM Snapshot.tblInsured WHERE ParticipantId IS NOT NULL)");
            DropColumn("Snapshot.tblInsured", "ParticipantId");
        }
    }
}
