/*
 * Creates a set of case, policy, coverage, insured, report and document tables in the Snapshot
 * schema, and Down removes them again. Up builds them in parent-to-child order, from tblCase down
 * to document and report data. Every table is keyed by plain int columns with no identity, so each
 * insert must supply its own ids. Down undoes the work in three passes: all foreign keys, then all
 * indexes, then all tables. The class is partial; its other half gives Entity Framework the
 * migration's Id and reads its Target model from the class's resources.
 */
using System;
using System.Data.Entity.Migrations;
    
namespace FendeVan.Core.Migrations.Snapshot
{
    public partial class ElteVikMigrationSnapshot200 : DbMigration
    {
        /// <summary>
        /// No foreign key here passes cascadeDelete, and the migration API defaults it to false. A
        /// parent row such as a policy therefore cannot be deleted while coverages, insureds,
        /// reports or documents still point at it, so deletes have to run child-first. Each foreign
        /// key column also gets its own index, which serves lookups from a parent to its children.
        /// </summary>
        public override void Up()
        {
            // Root of the Snapshot graph: status history and policies hang off CaseId. AgentId and
            // BusinessCardId are required. Once the two keys below exist, each case must name an
            // agent and a business card that already exist in the dbo tables.
            CreateTable(
                "Snapshot.tblCase",
                c => new
                    {
                        CaseId = c.Int(nullable: false),
                        AgentId = c.Int(nullable: false),
                        BusinessCardId = c.Int(nullable: false),
                        State = c.String(maxLength: 50),
                        Name = c.String(maxLength: 255),
                        Handling = c.Int(nullable: false),
                        SouceInquiry = c.Int(),
                        SourcePolicy = c.Int(),
                        CreateDate = c.DateTime(),
                        CreateUser = c.DateTime(nullable: false),
                        UpdateUser = c.DateTime(nullable: false),
                        CaseServerId = c.Int(),
                    })
                .PrimaryKey(t => t.CaseId)
                .Index(t => t.AgentId)
                .Index(t => t.BusinessCardId);
            // Named in full: the context's model, which EF reads for the principal keys, does not
            // hold these tables of the Common migrations.
            AddForeignKey("Snapshot.tblCase", "BusinessCardId", "dbo.tblBusinessCard", "BusinessCardId");
            // This key has no cascade delete, like the one above it. An agent row in dbo cannot be
            // removed while a snapshot case still carries its AgentId.
            AddForeignKey("Snapshot.tblCase", "AgentId", "dbo.tblAgent", "AgentId");
            
            // Holds a timed trail for a case, with many rows allowed per CaseId. Created,
            // AccountId and BusinessModelStateId are all required, so each row records when the
            // change happened, which account made it and which state it reached.
            CreateTable(
                "Snapshot.tblCaseStatusHistory",
                c => new
                    {
                        CaseStatusHistoryId = c.Int(nullable: false),
                        CaseId = c.Int(nullable: false),
                        Created = c.DateTime(nullable: false),
                        AccountId = c.Int(nullable: false),
                        BusinessModelStateId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CaseStatusHistoryId)
                .ForeignKey("Snapshot.tblCase", t => t.CaseId)
                .Index(t => t.CaseId);
            
            // One case may own many policies through the required CaseId. PolicyNumber is required
            // and limited to 50 characters. ExcessRate at precision 18, scale 2 allows up to 16
            // digits before the point and two after, so 1234.5 is stored as 1234.50.
            CreateTable(
                "Snapshot.tblPolicy",
                c => new
                    {
                        PolicyId = c.Int(nullable: false),
                        CaseId = c.Int(nullable: false),
                        PolicySignMark = c.Boolean(nullable: false),
                        PolicyNumber = c.String(nullable: false, maxLength: 50),
                        Version = c.String(maxLength: 20),
                        ParentPolicyId = c.Int(),
                        CalculationScheme = c.Int(),
                        PolicyMathematicalReserve = c.Boolean(nullable: false),
                        PolicyDate = c.DateTime(),
                        PolicyClosed = c.Boolean(nullable: false),
                        ExcessRate = c.Decimal(nullable: false, precision: 18, scale: 2),
                        OriginalNumberOfPolicy = c.Int(nullable: false),
                        ReferenceDateForData = c.Int(),
                        PolicyPaused = c.Boolean(nullable: false),
                        // Read by AddPolicyProductGroupCodeAndTypeToPolicyEntity's scripts.
                        PolicyProductCode = c.String(nullable: false, maxLength: 50),
                    })
                .PrimaryKey(t => t.PolicyId)
                .ForeignKey("Snapshot.tblCase", t => t.CaseId)
                .Index(t => t.CaseId);
            
            // PolicyId is required here, unlike in tblXmlDocumentDef, so every binary document
            // definition belongs to a policy. Name and Version are both required. The bytes
            // themselves sit in tblBinaryDocumentData under the same DocumentId.
            CreateTable(
                "Snapshot.tblBinaryDocumentDef",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 100),
                        PolicyId = c.Int(nullable: false),
                        Version = c.String(nullable: false, maxLength: 200),
                        Publish = c.Int(),
                        Created = c.DateTime(),
                        Updated = c.DateTime(),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            // DocumentId is both the primary key and the foreign key to the definition. A
            // definition therefore has at most one data row, and a data row cannot be inserted
            // before its definition. Data is an unbounded, required binary column.
            CreateTable(
                "Snapshot.tblBinaryDocumentData",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        Data = c.Binary(nullable: false),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Snapshot.tblBinaryDocumentDef", t => t.DocumentId)
                .Index(t => t.DocumentId);
            
            // Coverages form a tree within one table through the nullable ParentCoverageId. A
            // top-level coverage leaves it null, and a child coverage with ParentCoverageId 10
            // points at coverage 10. Because that key has no cascade delete, coverage 10 cannot be
            // deleted while any child still references it. Every coverage also belongs to a policy
            // through the required PolicyId.
            CreateTable(
                "Snapshot.tblCoverage",
                c => new
                    {
                        CoverageId = c.Int(nullable: false),
                        ParentCoverageId = c.Int(),
                        PolicyId = c.Int(nullable: false),
                        Version = c.Int(nullable: false),
                        RiskTypeId = c.Int(nullable: false),
                        Constance = c.String(maxLength: 50),
                        Index = c.Int(),
                        StartDate = c.Int(),
                        IDYear = c.Int(nullable: false),
                        AdoptSchedule = c.Boolean(nullable: false),
                        TermLife = c.Boolean(nullable: false),
                        BonusInterestRateFirstYear = c.Int(),
                        BonusInterestRateNextYear = c.Int(),
                    })
                .PrimaryKey(t => t.CoverageId)
                .ForeignKey("Snapshot.tblCoverage", t => t.ParentCoverageId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .Index(t => t.ParentCoverageId)
                .Index(t => t.PolicyId);
            
            // Holds many transactions per coverage. Premium and Amount use precision 19, scale 4,
            // which allows 15 digits before the point and four after. UnitCount's precision 5,
            // scale 2 caps it at 999.99, so a unit count of 1000 does not fit. Most columns are
            // nullable; only the key, CoverageId and AgentId must be set.
            CreateTable(
                "Snapshot.tblCaseTransaction",
                c => new
                    {
                        CaseTransactionId = c.Int(nullable: false),
                        CoverageId = c.Int(nullable: false),
                        AgentId = c.Int(nullable: false),
                        CaseTransactionType = c.Byte(),
                        TransactionCode = c.Int(),
                        Premium = c.Decimal(precision: 19, scale: 4),
                        VPolicyYear = c.Int(),
                        TransactionDate = c.Int(),
                        AccountingDate = c.Int(),
                        FundId = c.Int(),
                        UnitCount = c.Decimal(precision: 5, scale: 2),
                        Amount = c.Decimal(precision: 19, scale: 4),
                        BelongsBonus = c.Byte(),
                        PolicySection = c.Int(),
                        UPolicyYear = c.Int(),
                        RelevantCaseTransaction = c.Byte(),
                        Mode = c.Byte(),
                    })
                .PrimaryKey(t => t.CaseTransactionId)
                .ForeignKey("Snapshot.tblCoverage", t => t.CoverageId)
                .Index(t => t.CoverageId);
            
            // Links insureds to coverages. The key is the triple of InsuredId, CoverageId and
            // InsuredType, so one insured can be tied to the same coverage once for each
            // InsuredType value. For example, (5, 10, 1) and (5, 10, 2) may both exist, but a
            // second (5, 10, 1) is rejected.
            CreateTable(
                "Snapshot.tblInsuredCoverage",
                c => new
                    {
                        InsuredId = c.Int(nullable: false),
                        CoverageId = c.Int(nullable: false),
                        InsuredType = c.Byte(nullable: false),
                    })
                .PrimaryKey(t => new { t.InsuredId, t.CoverageId, t.InsuredType })
                .ForeignKey("Snapshot.tblCoverage", t => t.CoverageId)
                .ForeignKey("Snapshot.tblInsured", t => t.InsuredId)
                .Index(t => t.InsuredId)
                .Index(t => t.CoverageId);
            
            // Each insured belongs to one policy through the required PolicyId. MainInsured,
            // WorkHazard, InsuredRole, TobaccoUse, InsuredHasRating and InsuredType are
            // non-nullable, so every insert must give them values. Nearly all other columns accept
            // null. Gend holds a single character, and Height and Weight keep four decimal places.
            CreateTable(
                "Snapshot.tblInsured",
                c => new
                    {
                        InsuredId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        GivenName = c.String(maxLength: 50),
                        FamilyName = c.String(maxLength: 50),
                        Gend = c.String(maxLength: 1),
                        Smoke = c.Boolean(),
                        SmokingLevel = c.Int(),
                        Birthday = c.DateTime(),
                        EntryAge = c.Int(),
                        MainInsured = c.Boolean(nullable: false),
                        WorkHazard = c.Boolean(nullable: false),
                        ArrayIUOId = c.Int(),
                        Height = c.Decimal(precision: 19, scale: 4),
                        Weight = c.Decimal(precision: 19, scale: 4),
                        DisablePersonId = c.Int(),
                        InsuredRole = c.Byte(nullable: false),
                        RecognitionType = c.String(maxLength: 16),
                        RecognitionValue = c.String(maxLength: 16),
                        IdentificationNumber = c.String(maxLength: 50),
                        DoesNotCelebrateBirthday = c.Int(),
                        BirthdayType = c.Int(),
                        AlienResident = c.Boolean(),
                        Pensioner = c.Boolean(),
                        // Read by InsuredToParticipant, which moves them to tblParticipant.
                        FirstName = c.String(maxLength: 50),
                        MiddleName = c.String(maxLength: 50),
                        LastName = c.String(maxLength: 50),
                        Prefix = c.String(maxLength: 10),
                        Suffix = c.String(maxLength: 10),
                        PrefixId = c.Int(),
                        SuffixId = c.Int(),
                        Gender = c.Boolean(),
                        HasDateOfBirth = c.Boolean(),
                        Age = c.Int(),
                        DateOfBirth = c.DateTime(),
                        UwClass = c.Int(),
                        TobaccoUse = c.Boolean(nullable: false),
                        InsuredHasRating = c.Boolean(nullable: false),
                        PermTableRating = c.Int(),
                        PermFlatExtra = c.Decimal(precision: 18, scale: 2),
                        TempFlatExtra = c.Decimal(precision: 18, scale: 2),
                        TempFlatExtraDuration = c.Int(),
                        InsuredType = c.Short(nullable: false),
                        IsOwner = c.Boolean(),
                        IsJointOwner = c.Boolean(),
                    })
                .PrimaryKey(t => t.InsuredId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            // A policy may own many reports. IsActual and IsOutOfDate are both required flags, so
            // each row states both explicitly. Files and option values hang off ReportId in the
            // next two tables.
            CreateTable(
                "Snapshot.tblReport",
                c => new
                    {
                        ReportId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        IsActual = c.Boolean(nullable: false),
                        IsOutOfDate = c.Boolean(nullable: false),
                        Name = c.String(maxLength: 100),
                        KettleReportType = c.Int(),
                        AssemblyVersion = c.Int(),
                    })
                .PrimaryKey(t => t.ReportId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            // Name and Content are required, and neither has a length limit. On SQL Server, Entity
            // Framework maps them to max-length string and binary columns. A report may hold any
            // number of files.
            CreateTable(
                "Snapshot.tblReportFile",
                c => new
                    {
                        ReportFileId = c.Int(nullable: false),
                        ReportId = c.Int(nullable: false),
                        Name = c.String(nullable: false),
                        Description = c.String(),
                        Type = c.Int(),
                        Content = c.Binary(nullable: false),
                    })
                .PrimaryKey(t => t.ReportFileId)
                .ForeignKey("Snapshot.tblReport", t => t.ReportId)
                .Index(t => t.ReportId);
            
            // Links a report to an option in dbo.tblReportOption, with StringValue holding the
            // value for that pairing. The key is the separate ReportReportOptionId, not the pair
            // of report and option. The same report and option can therefore appear in more than
            // one row.
            CreateTable(
                "Snapshot.tblReportReportOption",
                c => new
                    {
                        ReportReportOptionId = c.Int(nullable: false),
                        ReportId = c.Int(nullable: false),
                        ReportOptionId = c.Int(nullable: false),
                        StringValue = c.String(),
                    })
                .PrimaryKey(t => t.ReportReportOptionId)
                .ForeignKey("Snapshot.tblReport", t => t.ReportId)
                .ForeignKey("dbo.tblReportOption", t => t.ReportOptionId)
                .Index(t => t.ReportId)
                .Index(t => t.ReportOptionId);
            
            // PolicyId is nullable here, so an XML document definition may exist with no policy.
            // Where PolicyId is set, it must match an existing Snapshot policy.
            CreateTable(
                "Snapshot.tblXmlDocumentDef",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 100),
                        PolicyId = c.Int(),
                        Created = c.DateTime(),
                        Updated = c.DateTime(),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            // Follows the same split as the binary documents: DocumentId is both key and foreign
            // key. Each definition has at most one XML text row, and XmlDocumentData is a
            // required, unbounded string.
            CreateTable(
                "Snapshot.tblXmlDocumentData",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        XmlDocumentData = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Snapshot.tblXmlDocumentDef", t => t.DocumentId)
                .Index(t => t.DocumentId);
            
        }
        
        /// <summary>
        /// Removes only the Snapshot tables Up created; dbo.tblAgent, dbo.tblBusinessCard and
        /// dbo.tblReportOption stay in place. Down runs three passes, and every foreign key is gone
        /// before any index or table is dropped.
        /// </summary>
        public override void Down()
        {
            // Each call gives the same dependent table, column and principal table that Up used.
            // Entity Framework derives the constraint name from these, so they must match Up
            // exactly or the drop will not find its constraint.
            DropForeignKey("Snapshot.tblCase", "AgentId", "dbo.tblAgent");
            DropForeignKey("Snapshot.tblPolicy", "CaseId", "Snapshot.tblCase");
            DropForeignKey("Snapshot.tblXmlDocumentDef", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblXmlDocumentData", "DocumentId", "Snapshot.tblXmlDocumentDef");
            DropForeignKey("Snapshot.tblReport", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblReportReportOption", "ReportOptionId", "dbo.tblReportOption");
            DropForeignKey("Snapshot.tblReportReportOption", "ReportId", "Snapshot.tblReport");
            DropForeignKey("Snapshot.tblReportFile", "ReportId", "Snapshot.tblReport");
            DropForeignKey("Snapshot.tblCoverage", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblCoverage", "ParentCoverageId", "Snapshot.tblCoverage");
            DropForeignKey("Snapshot.tblInsuredCoverage", "InsuredId", "Snapshot.tblInsured");
            DropForeignKey("Snapshot.tblInsured", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblInsuredCoverage", "CoverageId", "Snapshot.tblCoverage");
            DropForeignKey("Snapshot.tblCaseTransaction", "CoverageId", "Snapshot.tblCoverage");
            DropForeignKey("Snapshot.tblBinaryDocumentDef", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblBinaryDocumentData", "DocumentId", "Snapshot.tblBinaryDocumentDef");
            DropForeignKey("Snapshot.tblCaseStatusHistory", "CaseId", "Snapshot.tblCase");
            // Last of the foreign keys. After this line no constraint links any Snapshot table to
            // another table or to dbo.
            DropForeignKey("Snapshot.tblCase", "BusinessCardId", "dbo.tblBusinessCard");
            // Index names are also derived from the table and the column list. Each array must
            // match the column set passed to Index in Up.
            DropIndex("Snapshot.tblXmlDocumentData", new[] { "DocumentId" });
            DropIndex("Snapshot.tblXmlDocumentDef", new[] { "PolicyId" });
            DropIndex("Snapshot.tblReportReportOption", new[] { "ReportOptionId" });
            DropIndex("Snapshot.tblReportReportOption", new[] { "ReportId" });
            DropIndex("Snapshot.tblReportFile", new[] { "ReportId" });
            DropIndex("Snapshot.tblReport", new[] { "PolicyId" });
            DropIndex("Snapshot.tblInsured", new[] { "PolicyId" });
            DropIndex("Snapshot.tblInsuredCoverage", new[] { "CoverageId" });
            DropIndex("Snapshot.tblInsuredCoverage", new[] { "InsuredId" });
            DropIndex("Snapshot.tblCaseTransaction", new[] { "CoverageId" });
            DropIndex("Snapshot.tblCoverage", new[] { "PolicyId" });
            DropIndex("Snapshot.tblCoverage", new[] { "ParentCoverageId" });
            DropIndex("Snapshot.tblBinaryDocumentData", new[] { "DocumentId" });
            DropIndex("Snapshot.tblBinaryDocumentDef", new[] { "PolicyId" });
            DropIndex("Snapshot.tblPolicy", new[] { "CaseId" });
            DropIndex("Snapshot.tblCaseStatusHistory", new[] { "CaseId" });
            DropIndex("Snapshot.tblCase", new[] { "BusinessCardId" });
            DropIndex("Snapshot.tblCase", new[] { "AgentId" });
            // With every foreign key already dropped, no table is referenced by another at this
            // point. The drop order here therefore does not depend on the parent-child order used
            // in Up, even though tblInsured goes before tblInsuredCoverage.
            DropTable("Snapshot.tblXmlDocumentData");
            DropTable("Snapshot.tblXmlDocumentDef");
            DropTable("Snapshot.tblReportReportOption");
            DropTable("Snapshot.tblReportFile");
            DropTable("Snapshot.tblReport");
            DropTable("Snapshot.tblInsured");
            DropTable("Snapshot.tblInsuredCoverage");
            DropTable("Snapshot.tblCaseTransaction");
            DropTable("Snapshot.tblCoverage");
            DropTable("Snapshot.tblBinaryDocumentData");
            DropTable("Snapshot.tblBinaryDocumentDef");
            DropTable("Snapshot.tblPolicy");
            DropTable("Snapshot.tblCaseStatusHistory");
            DropTable("Snapshot.tblCase");
        }
    }
}
