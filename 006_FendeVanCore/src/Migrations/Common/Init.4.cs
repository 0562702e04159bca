/*
 * Defines the initial schema for the commission, product, pattern and agreement data as an Entity
 * Framework 6 code-based migration. Up creates 36 tables, each with an identity or composite
 * primary key, plus four foreign keys and their indexes. Down removes all of it. The migrator
 * finds this step through the Id, Source and Target that the other part of the partial Init class
 * exposes via IMigrationMetadata. It runs Up when moving the database forward past that Id and
 * Down when moving back before it, so the two methods must stay exact mirrors or a rollback leaves
 * objects behind or fails.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Init : DbMigration
    {
        /// <summary>
        /// Each CreateTable records a create operation. The lambda's anonymous object supplies the
        /// columns, one per property name, and the chained PrimaryKey, ForeignKey and Index calls
        /// attach to that same table. Columns built with nullable: false reject NULL, while those
        /// without the argument accept it. A c.String() with no maxLength becomes nvarchar(max) on
        /// SQL Server, which cannot serve as an index key column.
        /// </summary>
        public override void Up()
        {
            // identity: true makes SQL Server number the key itself (1, 2, 3 by default), so
            // inserts must leave CommissionLevelClassifierId out. The other three Id columns are
            // plain required ints with no foreign key, so any integer is accepted, including one
            // that matches no row.
            CreateTable(
                "dbo.CommissionLevelClassifier",
                c => new
                    {
                        CommissionLevelClassifierId = c.Int(nullable: false, identity: true),
                        CommissionLevelId = c.Int(nullable: false),
                        ClassifierParameterGroupValueId = c.Int(nullable: false),
                        ClassifierParameterGroupId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CommissionLevelClassifierId);
            
            // The length limits give nvarchar(50) for values, names and descriptions, nvarchar(16)
            // for the two codes and a single character for Status. SQL Server rejects longer input
            // with a truncation error instead of storing it. Every column except the key and the
            // group id is optional, and LastUpdate here is an int, not the DateTime used in
            // Commission.
            CreateTable(
                "dbo.ClassifierParameterGroupValue",
                c => new
                    {
                        ClassifierParameterGroupValueId = c.Int(nullable: false, identity: true),
                        ClassifierParameterGroupId = c.Int(nullable: false),
                        AlphaParamValue = c.String(maxLength: 50),
                        Description = c.String(maxLength: 50),
                        Status = c.String(maxLength: 1),
                        Active = c.Boolean(),
                        NumericParamValue = c.Int(),
                        DateParamValue = c.DateTime(),
                        Code = c.String(maxLength: 16),
                        CodeIIS = c.String(maxLength: 16),
                        Name = c.String(maxLength: 50),
                        LastUpdate = c.Int(),
                        LastUpdateBy = c.Int(),
                    })
                .PrimaryKey(t => t.ClassifierParameterGroupValueId);
            
            // c.Single maps to the 4-byte real type with about seven significant digits, so a
            // Multiplier such as 0.1 is stored only approximately.
            CreateTable(
                "dbo.PeriodLookup",
                c => new
                    {
                        PeriodLookupId = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Multiplier = c.Single(),
                    })
                .PrimaryKey(t => t.PeriodLookupId);
            
            // OpcionName is the only column here declared unicode: false, so it becomes varchar
            // and characters outside the database code page cannot be kept. LastUpdate and
            // LastUpdateBy are required, while Created and CreatedBy may be NULL, and CreatedBy is
            // a string where LastUpdateBy is an int.
            CreateTable(
                "dbo.Commission",
                c => new
                    {
                        CommissionId = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Description = c.String(),
                        CommissionLevelId = c.Int(nullable: false),
                        LastUpdateBy = c.Int(nullable: false),
                        LastUpdate = c.DateTime(nullable: false),
                        CreatedBy = c.String(),
                        Created = c.DateTime(),
                        OpcionName = c.String(unicode: false),
                        DCRegisterCode = c.Int(),
                        DictionaryTypeId = c.Int(nullable: false),
                        CompanyId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CommissionId);
            
            // Percent, Amount and PeriodCount use c.Double, which maps to float. Binary floating
            // point cannot hold a value such as 0.1 exactly, unlike the decimal columns in
            // CommissionComponentValues and AgreementCommission. ParentCommissionLevelId and
            // LevelRootId may be NULL and have no constraint, so they are not checked against
            // CommissionLevelId.
            CreateTable(
                "dbo.CommissionLevel",
                c => new
                    {
                        CommissionLevelId = c.Int(nullable: false, identity: true),
                        CommissionLevelTypeId = c.Int(nullable: false),
                        Percent = c.Double(nullable: false),
                        Start = c.DateTime(nullable: false),
                        Finish = c.DateTime(nullable: false),
                        PeriodLookupId = c.Int(nullable: false),
                        Amount = c.Double(nullable: false),
                        LastUpdateBy = c.Int(nullable: false),
                        LastUpdate = c.DateTime(nullable: false),
                        RateLevelHierarchyId = c.Int(),
                        LevelRootId = c.Int(),
                        CommissionId = c.Int(nullable: false),
                        ParentCommissionLevelId = c.Int(),
                        PeriodCount = c.Double(nullable: false),
                        CommissionComponentId = c.Int(nullable: false),
                        TypeId = c.Int(nullable: false),
                        CalculationMethodId = c.Int(nullable: false),
                        IsManual = c.Boolean(nullable: false),
                        DecisionYearRangeFrom = c.Int(),
                        DecisionYearRangeTo = c.Int(),
                        IsExternal = c.Boolean(nullable: false),
                        DoesAddAmount = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.CommissionLevelId);
            
            // decimal(18, 2) holds up to 16 digits before the point and exactly two after, so 12.5
            // is stored as 12.50. ValuePercent and ValueAmount are both optional, while Version
            // and IsActive must be given on every insert.
            CreateTable(
                "dbo.CommissionComponentValues",
                c => new
                    {
                        CommissionComponentValueId = c.Int(nullable: false, identity: true),
                        CommissionComponentId = c.Int(nullable: false),
                        Version = c.Int(nullable: false),
                        ValuePercent = c.Decimal(precision: 18, scale: 2),
                        ValueAmount = c.Decimal(precision: 18, scale: 2),
                        IsActive = c.Boolean(nullable: false),
                        DecisionYearFrom = c.Int(),
                        DecisionYearTo = c.Int(),
                    })
                .PrimaryKey(t => t.CommissionComponentValueId);
            
            // MetricId is a required uniqueidentifier with no default, so every insert must supply
            // a Guid value. Active is a required bit.
            CreateTable(
                "dbo.Maintainer",
                c => new
                    {
                        MaintainerId = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Description = c.String(),
                        IDN = c.String(),
                        MetricId = c.Guid(nullable: false),
                        Active = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.MaintainerId);
            
            // The foreign key sits on the nullable ProductPattern_ProductPatternId and points at
            // OpportunityPlanPattern, not at the ProductPattern table. The required
            // ProductPatternId has no constraint at all. A NULL in the constrained column passes,
            // but a non-null value must match an existing OpportunityPlanPatternId. With no
            // cascade, deleting a referenced pattern fails. The index on the column serves joins
            // and the delete check.
            CreateTable(
                "dbo.OpportunityPlanCondition",
                c => new
                    {
                        OpportunityPlanConditionId = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        FriendlyName = c.String(),
                        Description = c.String(),
                        Code = c.String(),
                        IIsCode = c.String(),
                        Pattern = c.String(),
                        DefaultValue = c.Decimal(precision: 18, scale: 2),
                        ProductPatternId = c.Int(nullable: false),
                        ProductPattern_ProductPatternId = c.Int(),
                    })
                .PrimaryKey(t => t.OpportunityPlanConditionId)
                .ForeignKey("dbo.OpportunityPlanPattern", t => t.ProductPattern_ProductPatternId)
                .Index(t => t.ProductPattern_ProductPatternId);
            
            // Two foreign keys point here, from OpportunityPlanCondition and ProductCommission,
            // and neither cascades. A row can therefore only be deleted once no row in either
            // table references it.
            CreateTable(
                "dbo.OpportunityPlanPattern",
                c => new
                    {
                        OpportunityPlanPatternId = c.Int(nullable: false, identity: true),
                        OpportunityPlanPatternName = c.String(),
                        Description = c.String(),
                        Status = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.OpportunityPlanPatternId);
            
            // IsSM and IsSS are required bits, and Agreement carries the same pair. MetricId is
            // required here, while on Agreement it is optional.
            CreateTable(
                "dbo.Product",
                c => new
                    {
                        ProductId = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Description = c.String(),
                        IDN = c.String(),
                        UERP_Code_num = c.String(),
                        InsuranceProductCode = c.String(),
                        IsSM = c.Boolean(nullable: false),
                        IsSS = c.Boolean(nullable: false),
                        MetricId = c.Guid(nullable: false),
                        Active = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.ProductId);
            
            // OpportunityPlanPatternId is an optional foreign key, so NULL is allowed and any
            // other value must exist in OpportunityPlanPattern. Deleted is a required bit next to
            // optional DeletedDate and DeletedBy. The schema does not tie them together, so a row
            // with Deleted = 0 can still carry a DeletedDate.
            CreateTable(
                "dbo.ProductCommission",
                c => new
                    {
                        ProductCommissionId = c.Int(nullable: false, identity: true),
                        StartDate = c.DateTime(nullable: false),
                        EndDate = c.DateTime(nullable: false),
                        Algorythm = c.String(),
                        AlgorythmStorage = c.String(),
                        Created = c.DateTime(),
                        CreatedBy = c.Int(),
                        PermissionType = c.Int(),
                        PermissionChange = c.DateTime(),
                        Deleted = c.Boolean(nullable: false),
                        DeletedDate = c.DateTime(),
                        DeletedBy = c.Int(),
                        OpportunityPlanPatternId = c.Int(),
                        DCRegisterCode = c.Int(),
                    })
                .PrimaryKey(t => t.ProductCommissionId)
                .ForeignKey("dbo.OpportunityPlanPattern", t => t.OpportunityPlanPatternId)
                .Index(t => t.OpportunityPlanPatternId);
            
            // The link between products and product commissions uses its own identity key, not a
            // composite one, so nothing in the database stops the same ProductId and
            // ProductCommissionId pair from being stored twice.
            CreateTable(
                "dbo.ProductCommissionUse",
                c => new
                    {
                        ProductCommissionUseId = c.Int(nullable: false, identity: true),
                        ProductId = c.Int(nullable: false),
                        ProductCommissionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ProductCommissionUseId);
            
            // Like ProductCommissionUse, this link table has a surrogate key and no unique or
            // foreign constraint on its two ids, so duplicate pairs and ids that match no row are
            // accepted.
            CreateTable(
                "dbo.CommissionLevelPaymentUse",
                c => new
                    {
                        CommissionLevelPaymentUseId = c.Int(nullable: false, identity: true),
                        CommissionLevelId = c.Int(nullable: false),
                        PaymentTimeId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CommissionLevelPaymentUseId);
            
            // Name and Description are required and limited to 50 characters here, whereas most
            // tables in Up leave such text optional and unbounded.
            CreateTable(
                "dbo.ClassifierParameterGroup",
                c => new
                    {
                        ClassifierParameterGroupId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 50),
                        Description = c.String(nullable: false, maxLength: 50),
                        LastUpdate = c.Int(nullable: false),
                        LastUpdateBy = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ClassifierParameterGroupId);
            
            // Condition, Result and AlgorythmStorage are unbounded optional text. Type and
            // WithPaymentDate are required, so an insert that omits them fails.
            CreateTable(
                "dbo.AditionalAmountOption",
                c => new
                    {
                        AditionalAmountOptionId = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Description = c.String(),
                        Type = c.Int(nullable: false),
                        WithPaymentDate = c.Boolean(nullable: false),
                        Condition = c.String(),
                        Result = c.String(),
                        InternalId = c.String(),
                        AlgorythmStorage = c.String(),
                        ShortDescription = c.String(),
                        DCRegisterCode = c.Int(),
                        OpportunityChanceCase = c.Int(),
                    })
                .PrimaryKey(t => t.AditionalAmountOptionId);
            
            // DefaultValue is an optional decimal(18, 2), the same shape as in
            // OpportunityPlanCondition and ProductPatternContainerCondition. CategoryId and
            // ForProductType are required ints with no constraint.
            CreateTable(
                "dbo.AgreementCondition",
                c => new
                    {
                        AgreementConditionId = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Description = c.String(),
                        DCRegisterCode = c.Int(),
                        FriendlyName = c.String(),
                        IIsCode = c.String(),
                        CategoryId = c.Int(nullable: false),
                        Pattern = c.String(),
                        DefaultValue = c.Decimal(precision: 18, scale: 2),
                        ForProductType = c.Int(nullable: false),
                        ActConditionId = c.String(),
                    })
                .PrimaryKey(t => t.AgreementConditionId);
            
            // Only the key, ProductId and StatusId are required. The six code and name pairs are
            // optional nvarchar(max) text.
            CreateTable(
                "dbo.AgreementProductMapping",
                c => new
                    {
                        AgreementProductMappingId = c.Int(nullable: false, identity: true),
                        ProductId = c.Int(nullable: false),
                        InsuranceProductCode = c.String(),
                        InsuranceProductName = c.String(),
                        ProductSchedule = c.String(),
                        StackingId = c.String(),
                        StackingName = c.String(),
                        FundId = c.String(),
                        FundName = c.String(),
                        StatusId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.AgreementProductMappingId);
            
            // Apart from the identity key, all 14 columns are optional nvarchar(max) text, so a
            // row may consist of nothing but its generated id.
            CreateTable(
                "dbo.AgreementProductSchedule",
                c => new
                    {
                        AgreementProductScheduleId = c.Int(nullable: false, identity: true),
                        TariffProductSchedule = c.String(),
                        ClassSADescription = c.String(),
                        ClassSAClass = c.String(),
                        ClassSACode = c.String(),
                        TypeOfInsurance = c.String(),
                        TypeOfAnnuity = c.String(),
                        AccumulationTechnology = c.String(),
                        AccumulationTechnologyCode = c.String(),
                        AccumulationTechnology2 = c.String(),
                        AccumulationTechnology2Code = c.String(),
                        LOBCode = c.String(),
                        Fund = c.String(),
                        FundCode = c.String(),
                        PortfolioCode = c.String(),
                    })
                .PrimaryKey(t => t.AgreementProductScheduleId);
            
            // Value is a required int stored beside the identity key, so code that reads a status
            // by Value cannot assume it equals AgreementStatusId.
            CreateTable(
                "dbo.AgreementStatus",
                c => new
                    {
                        AgreementStatusId = c.Int(nullable: false, identity: true),
                        StatusName = c.String(),
                        Value = c.Int(nullable: false),
                        StatusCodeat = c.String(),
                    })
                .PrimaryKey(t => t.AgreementStatusId);
            
            // Every int column is required, so an insert must provide Type, OpportunityChanceCase,
            // DateInterval, Status, DCRegisterCode and PaymentCode. Only Name and Description may
            // be NULL.
            CreateTable(
                "dbo.Pattern",
                c => new
                    {
                        PatternId = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Description = c.String(),
                        Type = c.Int(nullable: false),
                        OpportunityChanceCase = c.Int(nullable: false),
                        DateInterval = c.Int(nullable: false),
                        Status = c.Int(nullable: false),
                        DCRegisterCode = c.Int(nullable: false),
                        PaymentCode = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PatternId);
            
            // PatternId links each condition to a Pattern row by value only. Because no foreign
            // key is declared, deleting a Pattern leaves its conditions in place.
            CreateTable(
                "dbo.PatternCondition",
                c => new
                    {
                        PatternConditionId = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Description = c.String(),
                        DCRegisterCode = c.Int(nullable: false),
                        PatternId = c.Int(nullable: false),
                        FriendlyName = c.String(),
                        IIsCode = c.String(),
                        AlgorythmStorage = c.String(),
                        Algorythm = c.String(),
                    })
                .PrimaryKey(t => t.PatternConditionId);
            
            // PatternId and ConditionId are required ints with no constraint, so the database does
            // not check that either names an existing row.
            CreateTable(
                "dbo.PatternContainer",
                c => new
                    {
                        PatternContainerId = c.Int(nullable: false, identity: true),
                        PatternId = c.Int(nullable: false),
                        ConditionId = c.Int(nullable: false),
                        Name = c.String(),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.PatternContainerId);
            
            // Rows here carry PatternResultId and PatternConditionId, not a PatternContainerId.
            // CustomParameterId is also required, so each insert needs a value for it.
            CreateTable(
                "dbo.PatternContainerCondition",
                c => new
                    {
                        PatternContainerConditionId = c.Int(nullable: false, identity: true),
                        PatternResultId = c.Int(nullable: false),
                        PatternConditionId = c.Int(nullable: false),
                        PatternValue = c.String(),
                        CustomParameterId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PatternContainerConditionId);
            
            // StartDate and EndDate are both required. No check constraint orders them, so an
            // EndDate earlier than StartDate is accepted.
            CreateTable(
                "dbo.PatternDates",
                c => new
                    {
                        PatternDatesId = c.Int(nullable: false, identity: true),
                        PatternId = c.Int(nullable: false),
                        StartDate = c.DateTime(nullable: false),
                        EndDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.PatternDatesId);
            
            // ChildCount is a required int stored on the row. It is not computed by the database,
            // so it changes only when a caller writes it.
            CreateTable(
                "dbo.PatternParameterGroup",
                c => new
                    {
                        PatternParameterGroupId = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Description = c.String(),
                        Code = c.String(),
                        CodeIIS = c.String(),
                        ChildCount = c.Int(nullable: false),
                        LastUpdate = c.DateTime(nullable: false),
                        LastUpdateBy = c.Int(nullable: false),
                        ClassifierParameterGroupId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PatternParameterGroupId);
            
            // The same value columns that are optional in ClassifierParameterGroupValue are all
            // required here, with the same 50- and 16-character limits. This table has no column
            // naming a group.
            CreateTable(
                "dbo.PatternParameterGroupValue",
                c => new
                    {
                        PatternParameterGroupValueId = c.Int(nullable: false, identity: true),
                        AlphaParamValue = c.String(nullable: false, maxLength: 50),
                        NumericParamValue = c.Int(nullable: false),
                        Code = c.String(nullable: false, maxLength: 16),
                        CodeIIS = c.String(nullable: false, maxLength: 16),
                        Name = c.String(nullable: false, maxLength: 50),
                        DateParamValue = c.DateTime(nullable: false),
                        LastUpdate = c.Int(nullable: false),
                        LastUpdateBy = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PatternParameterGroupValueId);
            
            // PatternId is required but unconstrained. PatternResultAlgorythm and
            // PatternContainerCondition both refer to rows here through PatternResultId.
            CreateTable(
                "dbo.PatternResult",
                c => new
                    {
                        PatternResultId = c.Int(nullable: false, identity: true),
                        PatternId = c.Int(nullable: false),
                        Name = c.String(),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.PatternResultId);
            
            // Algorythm and AlgorythmStorage are optional unbounded text. PatternResultId must be
            // given but is not checked against PatternResult.
            CreateTable(
                "dbo.PatternResultAlgorythm",
                c => new
                    {
                        PatternResultAlgorythmId = c.Int(nullable: false, identity: true),
                        PatternResultId = c.Int(nullable: false),
                        Name = c.String(),
                        Description = c.String(),
                        Algorythm = c.String(),
                        AlgorythmStorage = c.String(),
                    })
                .PrimaryKey(t => t.PatternResultAlgorythmId);
            
            // ProductId is required but has no foreign key to Product, so removing a product
            // leaves its patterns in place.
            CreateTable(
                "dbo.ProductPattern",
                c => new
                    {
                        ProductPatternId = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        Description = c.String(),
                        ProductId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ProductPatternId);
            
            // ProductPatternId is required but unconstrained. Rows in
            // ProductPatternContainerCondition reach a container through the nullable
            // ProductPatternContainer_ProductPatternContainerId foreign key.
            CreateTable(
                "dbo.ProductPatternContainer",
                c => new
                    {
                        ProductPatternContainerId = c.Int(nullable: false, identity: true),
                        ProductPatternContainerName = c.String(),
                        Description = c.String(),
                        ProductPatternId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ProductPatternContainerId);
            
            // Of the four foreign keys in Up, this is the only cascading one: deleting an
            // OpportunityPlanCondition deletes every row here whose OpportunityPlanConditionId
            // points to it. The container key is nullable and does not cascade, so a container
            // cannot be deleted while rows still reference it. Each foreign key column gets its
            // own index.
            CreateTable(
                "dbo.ProductPatternContainerCondition",
                c => new
                    {
                        ProductPatternContainerConditionId = c.Int(nullable: false, identity: true),
                        ConditionResults = c.String(),
                        FriendlyName = c.String(),
                        Pattern = c.String(),
                        DefaultValue = c.Decimal(precision: 18, scale: 2),
                        OpportunityPlanConditionId = c.Int(nullable: false),
                        ProductPatternContainer_ProductPatternContainerId = c.Int(),
                    })
                .PrimaryKey(t => t.ProductPatternContainerConditionId)
                .ForeignKey("dbo.OpportunityPlanCondition", t => t.OpportunityPlanConditionId, cascadeDelete: true)
                .ForeignKey("dbo.ProductPatternContainer", t => t.ProductPatternContainer_ProductPatternContainerId)
                .Index(t => t.OpportunityPlanConditionId)
                .Index(t => t.ProductPatternContainer_ProductPatternContainerId);
            
            // ParentAgreementId is an optional int with no constraint back to AgreementId, so the
            // database accepts a parent id that matches no agreement. Number is limited to 50
            // characters, and DCRegisterCode, IsSM and IsSS are required.
            CreateTable(
                "dbo.Agreement",
                c => new
                    {
                        AgreementId = c.Int(nullable: false, identity: true),
                        ParentAgreementId = c.Int(),
                        ProductId = c.Int(nullable: false),
                        MaintainerId = c.Int(nullable: false),
                        AgreementStatusId = c.Int(nullable: false),
                        Number = c.String(maxLength: 50),
                        OpportunityPlanPatternId = c.Int(),
                        ProductCommissionId = c.Int(),
                        DCRegisterCode = c.Int(nullable: false),
                        IsSM = c.Boolean(nullable: false),
                        IsSS = c.Boolean(nullable: false),
                        AgreementProductMappingId = c.Int(),
                        AgreementProductScheduleId = c.Int(),
                        CreatedBy = c.Int(),
                        LastUpdateBy = c.Int(),
                        DeletedBy = c.Int(),
                        PermissionType = c.Int(),
                        Description = c.String(),
                        MetricId = c.Guid(),
                        DecisionYearFrom = c.Int(),
                        DecisionYearTo = c.Int(),
                    })
                .PrimaryKey(t => t.AgreementId);
            
            // The composite key on CommissionComponentId and ProductId allows one row per pair and
            // rejects a second insert of the same pair. Neither column is an identity, so callers
            // must supply both. UsageType is a tinyint, limited to 0 through 255.
            CreateTable(
                "dbo.CommissionComponentProduct",
                c => new
                    {
                        CommissionComponentId = c.Int(nullable: false),
                        ProductId = c.Int(nullable: false),
                        UsageType = c.Byte(nullable: false),
                    })
                .PrimaryKey(t => new { t.CommissionComponentId, t.ProductId });
            
            // Percent and Amount are decimal(19, 4): 15 digits before the point and four after, so
            // 1234.5 is stored as 1234.5000. CalculationMethod is a required tinyint (0 to 255).
            // CommissionLevelId and PeriodLookupId are optional and unconstrained.
            CreateTable(
                "dbo.AgreementCommission",
                c => new
                    {
                        AgreementCommissionId = c.Int(nullable: false, identity: true),
                        AgreementId = c.Int(nullable: false),
                        CommissionId = c.Int(nullable: false),
                        CommissionLevelId = c.Int(),
                        IsManual = c.Boolean(nullable: false),
                        IsExternal = c.Boolean(nullable: false),
                        PeriodLookupId = c.Int(),
                        Percent = c.Decimal(precision: 19, scale: 4),
                        Amount = c.Decimal(precision: 19, scale: 4),
                        DecisionYearFrom = c.Int(),
                        DecisionYearTo = c.Int(),
                        CalculationMethod = c.Byte(nullable: false),
                        DoesAddAmount = c.Boolean(),
                        IsPaid = c.Boolean(),
                        IsCorrection = c.Boolean(),
                        MetricId = c.Guid(),
                    })
                .PrimaryKey(t => t.AgreementCommissionId);
            
            // Keyed on the pair, so each commission is linked to a product at most once. No
            // identity column exists, so both values come from the caller.
            CreateTable(
                "dbo.CommissionProduct",
                c => new
                    {
                        CommissionId = c.Int(nullable: false),
                        ProductId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CommissionId, t.ProductId });
            
            // The composite key allows one RoleType per agreement and maintainer pair. Giving the
            // same maintainer a second role on one agreement means updating RoleType, since a
            // second row with the same pair is rejected.
            CreateTable(
                "dbo.AgreementMaintainer",
                c => new
                    {
                        AgreementId = c.Int(nullable: false),
                        MaintainerId = c.Int(nullable: false),
                        RoleType = c.Byte(nullable: false),
                    })
                .PrimaryKey(t => new { t.AgreementId, t.MaintainerId });
            
        }
        
        /// <summary>
        /// Undoes Up in three phases: foreign keys, then indexes, then tables. Every row in these
        /// tables is lost.
        /// </summary>
        public override void Down()
        {
            // Foreign keys go first because SQL Server refuses to drop a table that a foreign key
            // still references. The dependent table, column and principal table must match the
            // ForeignKey calls in Up, since Entity Framework builds the constraint name from those
            // three values.
            DropForeignKey("dbo.ProductPatternContainerCondition", "ProductPatternContainer_ProductPatternContainerId", "dbo.ProductPatternContainer");
            DropForeignKey("dbo.ProductPatternContainerCondition", "OpportunityPlanConditionId", "dbo.OpportunityPlanCondition");
            DropForeignKey("dbo.OpportunityPlanCondition", "ProductPattern_ProductPatternId", "dbo.OpportunityPlanPattern");
            DropForeignKey("dbo.ProductCommission", "OpportunityPlanPatternId", "dbo.OpportunityPlanPattern");
            // DropIndex derives the default index name from the table and column names, so these
            // arrays must list the same columns as the Index calls in Up.
            DropIndex("dbo.ProductPatternContainerCondition", new[] { "ProductPatternContainer_ProductPatternContainerId" });
            DropIndex("dbo.ProductPatternContainerCondition", new[] { "OpportunityPlanConditionId" });
            DropIndex("dbo.ProductCommission", new[] { "OpportunityPlanPatternId" });
            DropIndex("dbo.OpportunityPlanCondition", new[] { "ProductPattern_ProductPatternId" });
            // Tables are dropped in the exact reverse of their creation order in Up. With the four
            // foreign keys already gone, none of these drops depends on another.
            DropTable("dbo.AgreementMaintainer");
            DropTable("dbo.CommissionProduct");
            DropTable("dbo.AgreementCommission");
            DropTable("dbo.CommissionComponentProduct");
            DropTable("dbo.Agreement");
            DropTable("dbo.ProductPatternContainerCondition");
            DropTable("dbo.ProductPatternContainer");
            DropTable("dbo.ProductPattern");
            DropTable("dbo.PatternResultAlgorythm");
            DropTable("dbo.PatternResult");
            DropTable("dbo.PatternParameterGroupValue");
            DropTable("dbo.PatternParameterGroup");
            DropTable("dbo.PatternDates");
            DropTable("dbo.PatternContainerCondition");
            DropTable("dbo.PatternContainer");
            DropTable("dbo.PatternCondition");
            DropTable("dbo.Pattern");
            DropTable("dbo.AgreementStatus");
            DropTable("dbo.AgreementProductSchedule");
            DropTable("dbo.AgreementProductMapping");
            DropTable("dbo.AgreementCondition");
            DropTable("dbo.AditionalAmountOption");
            DropTable("dbo.ClassifierParameterGroup");
            DropTable("dbo.CommissionLevelPaymentUse");
            DropTable("dbo.ProductCommissionUse");
            DropTable("dbo.ProductCommission");
            DropTable("dbo.Product");
            // OpportunityPlanPattern can only be dropped here because its incoming keys from
            // ProductCommission and OpportunityPlanCondition were removed at the start of Down.
            DropTable("dbo.OpportunityPlanPattern");
            DropTable("dbo.OpportunityPlanCondition");
            DropTable("dbo.Maintainer");
            DropTable("dbo.CommissionComponentValues");
            DropTable("dbo.CommissionLevel");
            DropTable("dbo.Commission");
            DropTable("dbo.PeriodLookup");
            DropTable("dbo.ClassifierParameterGroupValue");
            // CommissionLevelClassifier was created first in Up, so it is dropped last, which
            // leaves the database with none of the 36 tables.
            DropTable("dbo.CommissionLevelClassifier");
        }
    }
}
