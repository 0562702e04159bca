/*
 * Describes column layouts for an Entity Framework 6 migration class, Init, which derives from
 * DbMigration and implements IMigrationMetadata. The nested TableColumns class holds one method
 * per column set. Each method takes a ColumnBuilder and returns an anonymous object: its property
 * names give the column names, and its values, built by calls such as c.Int or c.String, give each
 * column's type, length, precision and nullability. The methods share no state and can be called
 * in any order. Columns without nullable: false keep the builder default, which in Entity
 * Framework 6 allows nulls.
 */
namespace FendeVan.Core.Migrations.Snapshot
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed partial class Init : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Has no fields, so a serialized instance carries no data, and its methods depend only on
        /// the builder passed in.
        /// </summary>
        [System.Serializable]
        private sealed class TableColumns
        {
            /// <summary>
            /// Only Id and LicenseTypeId are required, and every other column is optional. The
            /// return type is object, so callers cannot see the anonymous type's shape at compile
            /// time.
            /// </summary>
            internal object LicenseColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                // Abbreviation is limited to a single character, and each of the two branch key
                // columns is limited to 16 characters.
                return new
                    {
                        Id = c.Int(nullable: false),
                        LicenseTypeId = c.Int(nullable: false),
                        Name = c.String(maxLength: 50),
                        ShortName = c.String(maxLength: 50),
                        Abbreviation = c.String(maxLength: 1),
                        Archived = c.Boolean(),
                        UpdatedBy = c.Int(),
                        UpdatedDate = c.DateTime(),
                        ECmanagerBranchKey = c.String(maxLength: 16),
                        ECManagerSecondBranchKey = c.String(maxLength: 16),
                        EqCurrency = c.String(maxLength: 50),
                        LloydCode = c.Int(),
                        AviationCode = c.Int(),
                    };
            }
            
            /// <summary>
            /// Name is the only string column here marked non-null, so Email and BusinessCategory
            /// stay optional.
            /// </summary>
            internal object ClientColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                // The three decimal columns use precision 18 and scale 2, which allows 16 digits
                // before the point and two after, so 1234.56 fits. Of these three, only
                // SubjectPremiumAmount is required. Both StartDate and UpdatedDate must be set.
                return new
                    {
                        Id = c.Int(nullable: false),
                        ClientTypeId = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 50),
                        LocationTypeId = c.Int(nullable: false),
                        BusinessSourceTypeId = c.Int(nullable: false),
                        InternationalAccount = c.Boolean(nullable: false),
                        BusinessCategory = c.String(maxLength: 20),
                        LocalGroupId = c.Int(),
                        RiskTypeId = c.Int(),
                        InOutwardsRatio = c.Decimal(precision: 18, scale: 2),
                        IsExcessIndicator = c.Boolean(nullable: false),
                        SubjectPremiumCurrencyTypeId = c.Int(),
                        MinimumPremium = c.Decimal(precision: 18, scale: 2),
                        TargetRate = c.Int(),
                        WithPublicLiabilityIndicator = c.Boolean(nullable: false),
                        PartnershipOrDirectorsIndicator = c.Boolean(nullable: false),
                        SubjectPremiumAmount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        AverageDaysToQuote = c.Int(),
                        Email = c.String(maxLength: 255),
                        FinancialReportingRequiredIndicator = c.Boolean(nullable: false),
                        NextReportDate = c.DateTime(),
                        AccountHandlerUserId = c.Int(nullable: false),
                        AverageClaimProcessingTime = c.Int(),
                        AccountLevel = c.Int(),
                        StartDate = c.DateTime(nullable: false),
                        UpdatedDate = c.DateTime(nullable: false),
                    };
            }
            
            /// <summary>
            /// ProductAbbreviation allows up to 200 characters, which is more than the 100 allowed
            /// for ProductName. EqProdName has no length given, so the builder's unbounded default
            /// applies.
            /// </summary>
            internal object ProductColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        Id = c.Int(nullable: false),
                        ProductName = c.String(nullable: false, maxLength: 100),
                        ProductCode = c.Int(nullable: false),
                        ProductAbbreviation = c.String(nullable: false, maxLength: 200),
                        ApplicationTypeId = c.Int(),
                        StartDate = c.DateTime(),
                        EndDate = c.DateTime(),
                        EqProdName = c.String(),
                    };
            }
            
            /// <summary>
            /// Builds two columns: an integer Id and a required binary RowVersion. c.Binary is
            /// called with only nullable set, so its length and timestamp settings keep their
            /// defaults.
            /// </summary>
            internal object RowVersionColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        Id = c.Int(nullable: false),
                        RowVersion = c.Binary(nullable: false),
                    };
            }
            
            /// <summary>
            /// There is no Id column here. The three integer code columns and Archived are
            /// required, and the three description strings have no length limit given.
            /// </summary>
            internal object IndustryColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        IndustryCode = c.Int(nullable: false),
                        DescriptionCode = c.Int(nullable: false),
                        SubDescriptionCode = c.Int(nullable: false),
                        Archived = c.Boolean(nullable: false),
                        IndustryDescription = c.String(),
                        YacheDescription = c.String(),
                        YachtSpecificDescription = c.String(),
                    };
            }
            
            /// <summary>
            /// ClientKey, LocalGroupID, StartDate and UpdatedDate are required along with Id.
            /// IsMasterClient is an optional integer rather than a boolean.
            /// </summary>
            internal object ClientKeyColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        Id = c.Int(nullable: false),
                        ClientKey = c.Int(nullable: false),
                        IsMasterClient = c.Int(),
                        AccountHandlerUserID = c.Int(),
                        ProducingUserId = c.Int(),
                        ClientTypeID = c.Int(),
                        CompanyRegistrationNumber = c.String(maxLength: 50),
                        ClientName = c.String(maxLength: 255),
                        LocalGroupID = c.Int(nullable: false),
                        ClientLocation = c.Int(),
                        InceptionDate = c.DateTime(),
                        StartDate = c.DateTime(nullable: false),
                        UpdatedDate = c.DateTime(nullable: false),
                    };
            }
            
            /// <summary>
            /// Entity, CD and ED are strings with no maximum length. All four integer and flag
            /// columns are required.
            /// </summary>
            internal object ImportLogColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        Id = c.Int(nullable: false),
                        ECManagerAgentCode = c.Int(nullable: false),
                        NoOfRecords = c.Int(nullable: false),
                        Errors = c.Boolean(nullable: false),
                        Entity = c.String(),
                        CD = c.String(),
                        ED = c.String(),
                    };
            }
            
            /// <summary>
            /// Builds four integer columns and no Id column, and BDVType is the only one that
            /// allows nulls.
            /// </summary>
            internal object ValueMappingColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        DIValue = c.Int(nullable: false),
                        DIType = c.Int(nullable: false),
                        BDVValue = c.Int(nullable: false),
                        BDVType = c.Int(),
                    };
            }
        }
    }
}
