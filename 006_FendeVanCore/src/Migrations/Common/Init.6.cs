/*
 * Defines the schema changes for the Entity Framework 6 migration named Init. Up creates fifteen
 * tables across the Common, Framework and dbo schemas, and Down drops the same fifteen in reverse
 * order. Each table gets a single-column primary key on an identity integer. No foreign keys,
 * indexes or seed data are declared, so the tables are independent of one another. The class is
 * partial: its other part supplies the migration Id and the resource-backed target model that
 * Entity Framework uses to record and compare this migration.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Init : DbMigration
    {
        /// <summary>
        /// Entity Framework calls Up when updating the database to this migration. Each CreateTable
        /// takes a schema-qualified table name and a lambda whose anonymous object lists the
        /// columns, and PrimaryKey marks the key column. Columns declared without nullable: false
        /// are nullable; for example, NameEN below accepts null while NameAM does not.
        /// </summary>
        public override void Up()
        {
            // NameAM, NameRU and NameEN are integer columns, not text. DateStamp__ is
            // decimal(19,4): 19 digits in total with 4 after the point, so its largest magnitude
            // is 999999999999999.9999. EditDate and CreationDate are required, so every insert
            // must supply both.
            CreateTable(
                "Common.Country",
                c => new
                    {
                        CountryID = c.Int(nullable: false, identity: true),
                        NameAM = c.Int(nullable: false),
                        NameRU = c.Int(nullable: false),
                        NameEN = c.Int(),
                        HeaderKey__ = c.Int(),
                        DateStamp__ = c.Decimal(precision: 19, scale: 4),
                        UserStamp__ = c.Int(),
                        UserID = c.Int(),
                        StateID = c.Int(),
                        OrderNum = c.Int(),
                        OldID = c.Int(),
                        SessionID = c.Int(),
                        EditDate = c.DateTime(nullable: false),
                        CreationDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.CountryID);
            
            // Rate, BuyRate and SellRate are decimal(18,2) and keep two decimal places, so a rate
            // of 485.1234 is stored with only two digits after the point. Active is a required
            // bit, while StartDate, EndDate and CurrencyID may be null.
            CreateTable(
                "Common.CurrencyRate",
                c => new
                    {
                        CurrencyRateID = c.Int(nullable: false, identity: true),
                        Rate = c.Decimal(precision: 18, scale: 2),
                        BuyRate = c.Decimal(precision: 18, scale: 2),
                        SellRate = c.Decimal(precision: 18, scale: 2),
                        Active = c.Boolean(nullable: false),
                        StartDate = c.DateTime(),
                        EndDate = c.DateTime(),
                        Description = c.String(),
                        CurrencyID = c.Int(),
                    })
                .PrimaryKey(t => t.CurrencyRateID);
            
            // Text is required but Code is not. Neither has a maxLength, so both become unbounded
            // string columns (nvarchar(max) on SQL Server). No uniqueness on LanguageID together
            // with Code is enforced here.
            CreateTable(
                "Common.Translation",
                c => new
                    {
                        TranslationID = c.Int(nullable: false, identity: true),
                        LanguageID = c.Int(nullable: false),
                        Code = c.String(),
                        Text = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.TranslationID);
            
            // Name is capped at 100 characters and Description is unbounded. ParentID is a plain
            // nullable integer with no foreign key, so the database does not check that it points
            // at an existing DictionaryID.
            CreateTable(
                "Common.Dictionary",
                c => new
                    {
                        DictionaryID = c.Int(nullable: false, identity: true),
                        DictionaryTypeID = c.Int(nullable: false),
                        Active = c.Boolean(nullable: false),
                        IsSystem = c.Boolean(nullable: false),
                        Name = c.String(maxLength: 100),
                        ParentID = c.Int(),
                        OrderNum = c.Int(),
                        OldID = c.Int(),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.DictionaryID);
            
            // Content holds the file bytes in a required binary column with no length limit.
            // FileName is also required, so a row cannot be stored without both.
            CreateTable(
                "Framework.Document",
                c => new
                    {
                        DocumentID = c.Int(nullable: false, identity: true),
                        DocumentTypeID = c.Int(nullable: false),
                        Active = c.Boolean(nullable: false),
                        FileName = c.String(nullable: false),
                        Description = c.String(),
                        UserID = c.Int(),
                        Content = c.Binary(nullable: false),
                    })
                .PrimaryKey(t => t.DocumentID);
            
            // Name and Value are optional unbounded strings, so a setting row may exist with
            // neither filled in. ModuleID and SettingTypeID are required integers.
            CreateTable(
                "Framework.Setting",
                c => new
                    {
                        SettingID = c.Int(nullable: false, identity: true),
                        ModuleID = c.Int(nullable: false),
                        SettingTypeID = c.Int(nullable: false),
                        Active = c.Boolean(nullable: false),
                        Name = c.String(),
                        Value = c.String(),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.SettingID);
            
            // Each row pairs a RoleID with an ObjectID, and both are required. No unique key on
            // the pair is declared, so the same pair can be inserted twice.
            CreateTable(
                "Framework.Permission",
                c => new
                    {
                        PermissionID = c.Int(nullable: false, identity: true),
                        RoleID = c.Int(nullable: false),
                        ObjectID = c.Int(nullable: false),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.PermissionID);
            
            // Message, LevelID, IsError, SessionID and Source are all required; only Details and
            // UserID may be null. SessionID is required here, unlike in Common.Country and
            // Framework.Key, where it may be null.
            CreateTable(
                "Framework.Log",
                c => new
                    {
                        LogID = c.Int(nullable: false, identity: true),
                        Message = c.String(nullable: false),
                        LevelID = c.Int(nullable: false),
                        IsError = c.Boolean(nullable: false),
                        Details = c.String(),
                        UserID = c.Int(),
                        SessionID = c.Int(nullable: false),
                        Source = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.LogID);
            
            // Prefix, ZipCode, DateStamp__ and UserStamp__ are capped at 3, 6, 20 and 20
            // characters, so a seven-character zip code does not fit. DateStamp__ and UserStamp__
            // are strings here, whereas Common.Country declares them as decimal and integer, so
            // code reading these columns must follow each table's own type.
            CreateTable(
                "Common.Settlement",
                c => new
                    {
                        SettlementID = c.Int(nullable: false, identity: true),
                        RegionID = c.Int(),
                        Prefix = c.String(maxLength: 3),
                        NameAM = c.Int(nullable: false),
                        NameRU = c.Int(nullable: false),
                        NameEN = c.Int(),
                        SettlementTypeID = c.Int(),
                        StateID = c.Int(nullable: false),
                        DateStamp__ = c.String(maxLength: 20),
                        UserStamp__ = c.String(maxLength: 20),
                        CountryID = c.Int(),
                        ZipCode = c.String(maxLength: 6),
                        IsKarenIDBCode = c.Boolean(),
                    })
                .PrimaryKey(t => t.SettlementID);
            
            // The stamp columns carry a double-underscore suffix and DateStamp__ is a DateTime
            // here, a third type for that name besides Country's decimal and Settlement's string.
            // IsLegalEntity is an integer, not a boolean.
            CreateTable(
                "dbo.T_OldClientType",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        TypeName = c.String(),
                        SystemType = c.Boolean(),
                        OrderNum = c.Int(),
                        OldID = c.Int(),
                        Active = c.Boolean(),
                        UserStamp__ = c.Int(),
                        DateStamp__ = c.DateTime(),
                        OrganizationType = c.Int(),
                        IsLegalEntity = c.Int(),
                    })
                .PrimaryKey(t => t.ID);
            
            // Although the name starts with v_, this call creates an ordinary table with an
            // identity key. Apart from the key, ProductStateID, ProductDate and ProductDateHy are
            // the only required columns.
            CreateTable(
                "dbo.v_ICBS_Product",
                c => new
                    {
                        ProductID = c.Int(nullable: false, identity: true),
                        ParentProductID = c.Int(),
                        Name = c.String(maxLength: 100),
                        ProductKindID = c.Int(),
                        ProductTypeID = c.Int(),
                        PackageID = c.Int(),
                        MainAgreementVersion = c.Int(),
                        InsuranceTypeID = c.Int(),
                        InsuranceTypeGroupID = c.Int(),
                        TypeIDForPlan = c.Int(),
                        CASPackageID = c.Int(),
                        ProductStateID = c.Int(nullable: false),
                        ProductDate = c.DateTime(nullable: false),
                        ProductDateHy = c.DateTime(nullable: false),
                        SysName = c.String(maxLength: 100),
                    })
                .PrimaryKey(t => t.ProductID);
            
            // Active and DateStamp are required. UserStamp is a string of up to 20 characters,
            // matching the type used in Common.Settlement rather than the integer used in
            // Common.Country.
            CreateTable(
                "dbo.v_ICBS_State",
                c => new
                    {
                        StateID = c.Int(nullable: false, identity: true),
                        StateTypeID = c.Int(),
                        Name = c.String(maxLength: 100),
                        FirstStateSpecID = c.Int(),
                        LastStateSpecID = c.Int(),
                        Active = c.Boolean(nullable: false),
                        UserStamp = c.String(maxLength: 20),
                        DateStamp = c.DateTime(nullable: false),
                        SysName = c.String(maxLength: 100),
                        PairStateID = c.Int(),
                        MigrationSource = c.String(maxLength: 10),
                        StateSpecialization = c.Int(),
                    })
                .PrimaryKey(t => t.StateID);
            
            // Password, Pin and SSO each allow up to 250 characters, while Login, SSN and the
            // three name columns allow 100. Only the key, Active and DateStamp are required.
            CreateTable(
                "dbo.v_ICBS_User",
                c => new
                    {
                        UserID = c.Int(nullable: false, identity: true),
                        Login = c.String(maxLength: 100),
                        Password = c.String(maxLength: 250),
                        Pin = c.String(maxLength: 250),
                        ResponsibleUserID = c.Int(),
                        LastName = c.String(maxLength: 100),
                        FirstName = c.String(maxLength: 100),
                        MiddleName = c.String(maxLength: 100),
                        SSN = c.String(maxLength: 100),
                        Active = c.Boolean(nullable: false),
                        DateStamp = c.DateTime(nullable: false),
                        UserStamp = c.String(maxLength: 20),
                        WorkPlaceID = c.Int(),
                        UserStatus = c.Int(),
                        IsAgent = c.Boolean(),
                        SSO = c.String(maxLength: 250),
                    })
                .PrimaryKey(t => t.UserID);
            
            // Has the same columns and types as dbo.T_OldClientType, except that UserStamp and
            // DateStamp drop the double-underscore suffix. Both tables are created by this
            // migration as separate tables.
            CreateTable(
                "dbo.v_T_OldClientType",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        TypeName = c.String(),
                        SystemType = c.Boolean(),
                        OrderNum = c.Int(),
                        OldID = c.Int(),
                        Active = c.Boolean(),
                        UserStamp = c.Int(),
                        DateStamp = c.DateTime(),
                        OrganizationType = c.Int(),
                        IsLegalEntity = c.Int(),
                    })
                .PrimaryKey(t => t.ID);
            
            // This is the last table Up creates and the first one Down drops. EditDate and
            // CreationDate are required, while UserID and SessionID may be null.
            CreateTable(
                "Framework.Key",
                c => new
                    {
                        KeyID = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        UserID = c.Int(),
                        EditDate = c.DateTime(nullable: false),
                        CreationDate = c.DateTime(nullable: false),
                        Description = c.String(),
                        SessionID = c.Int(),
                    })
                .PrimaryKey(t => t.KeyID);
            
        }
        
        /// <summary>
        /// Entity Framework calls Down when rolling the database back past this migration. It drops
        /// every table Up created, and their rows are deleted with them.
        /// </summary>
        public override void Down()
        {
            // Drops run in the reverse of Up's creation order. Because Up declares no foreign keys
            // between these tables, no drop here is blocked by another table created in Up.
            DropTable("Framework.Key");
            DropTable("dbo.v_T_OldClientType");
            DropTable("dbo.v_ICBS_User");
            DropTable("dbo.v_ICBS_State");
            DropTable("dbo.v_ICBS_Product");
            DropTable("dbo.T_OldClientType");
            DropTable("Common.Settlement");
            DropTable("Framework.Log");
            DropTable("Framework.Permission");
            DropTable("Framework.Setting");
            DropTable("Framework.Document");
            DropTable("Common.Dictionary");
            DropTable("Common.Translation");
            DropTable("Common.CurrencyRate");
            DropTable("Common.Country");
        }
    }
}
