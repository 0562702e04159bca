namespace FendeVan.Core.Migrations.Common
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
            get { return "201504241912508_InsuredToParticipant"; }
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
            // Copy all the data over to the new primary rows
            Sql("SET IDENTITY_INSERT Common.tblParticipant ON; INSERT INTO Common.tblParticipant(ParticipantId, FirstName, LastName, Gender, HasDateofBirth, Age, DateOfBirth, UwClass, TobaccoUse, InsuredHasRating, PermTableRating, PermFlatExtra, TempFlatExtra,TempFlatExtraDuration, InsuredType, Prefix, Suffix, MiddleName, PrefixId, SuffixId, IsOwner, IsJointOwner, BasedOnSpouseAge) SELECT InsuredId, FirstName, LastName, Gender, HasDateofBirth, Age, DateOfBirth, UwClass, TobaccoUse, InsuredHasRating, PermTableRating, PermFlatExtra, TempFlatExtra,TempFlatExtraDuration, InsuredType, Prefix, Suffix, MiddleName, PrefixId, SuffixId, IsOwner, IsJointOwner, BasedOnSpouseAge FROM Common.tblInsured; SET IDENTITY_INSERT Common.tblParticipant OFF;");

            AddColumn("Common.tblInsured", "ParticipantId", c => c.Int());
            CreateIndex("Common.tblInsured", "ParticipantId");
            AddForeignKey("Common.tblInsured", "ParticipantId", "Common.tblParticipant", "ParticipantId");
            DropColumn("Common.tblInsured", "FirstName");
            DropColumn("Common.tblInsured", "LastName");
            DropColumn("Common.tblInsured", "Gender");
            DropColumn("Common.tblInsured", "HasDateOfBirth");
            DropColumn("Common.tblInsured", "Age");
            DropColumn("Common.tblInsured", "DateOfBirth");
            DropColumn("Common.tblInsured", "Prefix");
            DropColumn("Common.tblInsured", "Suffix");
            DropColumn("Common.tblInsured", "MiddleName");
            DropColumn("Common.tblInsured", "PrefixId");
            DropColumn("Common.tblInsured", "SuffixId");
            DropColumn("Common.tblParticipant", "UWClass");
            DropColumn("Common.tblParticipant", "TobaccoUse");
            DropColumn("Common.tblParticipant", "InsuredHasRating");
            DropColumn("Common.tblParticipant", "PermTableRating");
            DropColumn("Common.tblParticipant", "PermFlatExtra");
            DropColumn("Common.tblParticipant", "TempFlatExtra");
            DropColumn("Common.tblParticipant", "TempFlatExtraDuration");
            DropColumn("Common.tblParticipant", "InsuredType");
            DropColumn("Common.tblParticipant", "IsOwner");
            DropColumn("Common.tblParticipant", "IsJointOwner");
            DropColumn("Common.tblParticipant", "BasedOnSpouseAge");

            Sql("UPDATE Common.tblInsured SET ParticipantId = InsuredId");

        }
        
        public override void Down()
        {
            AddColumn("Common.tblParticipant", "BasedOnSpouseAge", c => c.Boolean());
            AddColumn("Common.tblParticipant", "IsJointOwner", c => c.Boolean());
            AddColumn("Common.tblParticipant", "IsOwner", c => c.Boolean());
            AddColumn("Common.tblParticipant", "InsuredType", c => c.Byte(nullable: false));
            AddColumn("Common.tblParticipant", "TempFlatExtraDuration", c => c.Int());
            AddColumn("Common.tblParticipant", "TempFlatExtra", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("Common.tblParticipant", "PermFlatExtra", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("Common.tblParticipant", "PermTableRating", c => c.Int());
            AddColumn("Common.tblParticipant", "InsuredHasRating", c => c.Boolean(nullable: false));
            AddColumn("Common.tblParticipant", "TobaccoUse", c => c.Boolean(nullable: false));
            AddColumn("Common.tblParticipant", "UWClass", c => c.Int());
            AddColumn("Common.tblInsured", "SuffixId", c => c.Int());
            AddColumn("Common.tblInsured", "PrefixId", c => c.Int());
            AddColumn("Common.tblInsured", "MiddleName", c => c.String(maxLength: 50));
            AddColumn("Common.tblInsured", "Suffix", c => c.String(maxLength: 16));
            AddColumn("Common.tblInsured", "Prefix", c => c.String(maxLength: 16));
            AddColumn("Common.tblInsured", "DateOfBirth", c => c.DateTime());
            AddColumn("Common.tblInsured", "Age", c => c.Int());
            AddColumn("Common.tblInsured", "HasDateOfBirth", c => c.Boolean());
            AddColumn("Common.tblInsured", "Gender", c => c.String(maxLength: 1));
            AddColumn("Common.tblInsured", "LastName", c => c.String(maxLength: 50));
            AddColumn("Common.tblInsured", "FirstName", c => c.String(maxLength: 50));
            DropForeignKey("Common.tblInsured", "ParticipantId", "Common.tblParticipant");
            DropIndex("Common.tblInsured", new[] { "ParticipantId" });
            Sql("UPDATE i SET i.FirstName = p.FirstName, i.LastName = p.LastName, i.Gender = p.Gender, i.HasDateOfBirth = p.HasDateofBirth, i.Age = p.Age, i.DateOfBirth = p.DateOfBirth, i.Prefix = p.Prefix, i.Suffix = p.Suffix, i.MiddleName = p.MiddleName, i.PrefixId = p.PrefixId, i.SuffixId = p.SuffixId FROM Common.tblInsured i INNER JOIN Common.tblParticipant p ON p.ParticipantId = i.ParticipantId");
            Sql("DELETE FROM Common.tblParticipant WHERE ParticipantId IN (SELECT ParticipantId FROM Common.tblInsured WHERE ParticipantId IS NOT NULL)");
            DropColumn("Common.tblInsured", "ParticipantId");
        }
    }
}
