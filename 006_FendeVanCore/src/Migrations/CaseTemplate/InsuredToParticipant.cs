namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    public sealed partial class InsuredToParticipant : DbMigration
    {
        public override void Up()
        {
            Sql("INSERT INTO CaseTemplate.tblParticipant(ParticipantId, FirstName, LastName, Gender, HasDateofBirth, Age, DateOfBirth, UwClass, TobaccoUse, InsuredHasRating, PermTableRating, PermFlatExtra, TempFlatExtra,TempFlatExtraDuration, InsuredType, Prefix, Suffix, MiddleName, PrefixId, SuffixId, IsOwner, IsJointOwner, BasedOnSpouseAge) SELECT InsuredId, FirstName, LastName, Gender, HasDateofBirth, Age, DateOfBirth, UwClass, TobaccoUse, InsuredHasRating, PermTableRating, PermFlatExtra, TempFlatExtra,TempFlatExtraDuration, InsuredType, Prefix, Suffix, MiddleName, PrefixId, SuffixId, IsOwner, IsJointOwner, BasedOnSpouseAge FROM CaseTemplate.tblInsured");

            AddColumn("CaseTemplate.tblInsured", "ParticipantId", c => c.Int());
            CreateIndex("CaseTemplate.tblInsured", "ParticipantId");
            AddForeignKey("CaseTemplate.tblInsured", "ParticipantId", "CaseTemplate.tblParticipant", "ParticipantId");
            DropColumn("CaseTemplate.tblInsured", "FirstName");
            DropColumn("CaseTemplate.tblInsured", "LastName");
            DropColumn("CaseTemplate.tblInsured", "Gender");
            DropColumn("CaseTemplate.tblInsured", "HasDateOfBirth");
            DropColumn("CaseTemplate.tblInsured", "Age");
            DropColumn("CaseTemplate.tblInsured", "DateOfBirth");
            DropColumn("CaseTemplate.tblInsured", "Prefix");
            DropColumn("CaseTemplate.tblInsured", "Suffix");
            DropColumn("CaseTemplate.tblInsured", "MiddleName");
            DropColumn("CaseTemplate.tblInsured", "PrefixId");
            DropColumn("CaseTemplate.tblInsured", "SuffixId");
            DropColumn("CaseTemplate.tblParticipant", "UWClass");
            DropColumn("CaseTemplate.tblParticipant", "TobaccoUse");
            DropColumn("CaseTemplate.tblParticipant", "InsuredHasRating");
            DropColumn("CaseTemplate.tblParticipant", "PermTableRating");
            DropColumn("CaseTemplate.tblParticipant", "PermFlatExtra");
            DropColumn("CaseTemplate.tblParticipant", "TempFlatExtra");
            DropColumn("CaseTemplate.tblParticipant", "TempFlatExtraDuration");
            DropColumn("CaseTemplate.tblParticipant", "InsuredType");
            DropColumn("CaseTemplate.tblParticipant", "IsOwner");
            DropColumn("CaseTemplate.tblParticipant", "IsJointOwner");
            DropColumn("CaseTemplate.tblParticipant", "BasedOnSpouseAge");
            Sql("UPDATE CaseTemplate.tblInsured SET ParticipantId = InsuredId");
        }
        
        public override void Down()
        {
            AddColumn("CaseTemplate.tblParticipant", "BasedOnSpouseAge", c => c.Boolean());
            AddColumn("CaseTemplate.tblParticipant", "IsJointOwner", c => c.Boolean());
            AddColumn("CaseTemplate.tblParticipant", "IsOwner", c => c.Boolean());
            AddColumn("CaseTemplate.tblParticipant", "InsuredType", c => c.Byte(nullable: false));
            AddColumn("CaseTemplate.tblParticipant", "TempFlatExtraDuration", c => c.Int());
            AddColumn("CaseTemplate.tblParticipant", "TempFlatExtra", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("CaseTemplate.tblParticipant", "PermFlatExtra", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("CaseTemplate.tblParticipant", "PermTableRating", c => c.Int());
            AddColumn("CaseTemplate.tblParticipant", "InsuredHasRating", c => c.Boolean(nullable: false));
            AddColumn("CaseTemplate.tblParticipant", "TobaccoUse", c => c.Boolean(nullable: false));
            AddColumn("CaseTemplate.tblParticipant", "UWClass", c => c.Int());
            AddColumn("CaseTemplate.tblInsured", "SuffixId", c => c.Int());
            AddColumn("CaseTemplate.tblInsured", "PrefixId", c => c.Int());
            AddColumn("CaseTemplate.tblInsured", "MiddleName", c => c.String(maxLength: 50));
            AddColumn("CaseTemplate.tblInsured", "Suffix", c => c.String(maxLength: 16));
            AddColumn("CaseTemplate.tblInsured", "Prefix", c => c.String(maxLength: 16));
            AddColumn("CaseTemplate.tblInsured", "DateOfBirth", c => c.DateTime());
            AddColumn("CaseTemplate.tblInsured", "Age", c => c.Int());
            AddColumn("CaseTemplate.tblInsured", "HasDateOfBirth", c => c.Boolean());
            AddColumn("CaseTemplate.tblInsured", "Gender", c => c.String(maxLength: 1));
            AddColumn("CaseTemplate.tblInsured", "LastName", c => c.String(maxLength: 50));
            AddColumn("CaseTemplate.tblInsured", "FirstName", c => c.String(maxLength: 50));
            DropForeignKey("CaseTemplate.tblInsured", "ParticipantId", "CaseTemplate.tblParticipant");
            DropIndex("CaseTemplate.tblInsured", new[] { "ParticipantId" });
            Sql("UPDATE i SET i.FirstName = p.FirstName, i.LastName = p.LastName, i.Gender = p.Gender, i.HasDateOfBirth = p.HasDateofBirth, i.Age = p.Age, i.DateOfBirth = p.DateOfBirth, i.Prefix = p.Prefix, i.Suffix = p.Suffix, i.MiddleName = p.MiddleName, i.PrefixId = p.PrefixId, i.SuffixId = p.SuffixId FROM CaseTemplate.tblInsured i INNER JOIN CaseTemplate.tblParticipant p ON p.ParticipantId = i.ParticipantId");
            Sql("DELETE FROM CaseTemplate.tblParticipant WHERE ParticipantId IN (SELECT ParticipantId FROM CaseTemplate.tblInsured WHERE ParticipantId IS NOT NULL)");
            DropColumn("CaseTemplate.tblInsured", "ParticipantId");
        }
    }
}
