using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace FendeVan.Core.Migrations.CaseTemplate
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class Init : DbMigration, IMigrationMetadata
    {
        [System.Serializable()]
        private sealed class TableColumns
        {
            internal object CaseTemplateColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        Id = c.Int(false, false, null, null, null, null, null),
                        CaseTemplateTypeId = c.Int(false, false, null, null, null, null, null),
                        CountryId = c.Int(false, false, null, null, null, null, null),
                        JurisdictionId = c.Int(),
                        CountryProsId = c.Int(),
                        PersonalInjuryLiabilityRate = c.Decimal(precision: 19, scale: 4),
                        PersonalInjuryId = c.Int(),
                        PropertyDamageLiabilityRate = c.Int(),
                        PropertyDamageId = c.Int(),
                        DefenseCounselLiabilityRate = c.Int(),
                        DefenseCounselId = c.Int(),
                        OwnerId = c.Int(),
                        Created = c.DateTime(false, null, null, null, null, null, null),
                        Modified = c.DateTime(false, null, null, null, null, null, null),
                    };
            }
            internal object ContactColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        Id = c.Int(false, false, null, null, null, null, null),
                        PersonId = c.Int(false, false, null, null, null, null, null),
                        IsUserContact = c.Boolean(false, null, null, null, null, null),
                        IsMediator = c.Boolean(false, null, null, null, null, null),
                        Title = c.String(maxLength: 100),
                        LegalRepresentativeId = c.Int(),
                        LawFirmSoftwareId = c.Int(),
                        ComingledSoftwareDataId = c.Int(),
                        Note = c.String(),
                    };
            }
            internal object BillingContactColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        Id = c.Int(false, false, null, null, null, null, null),
                        PersonId = c.Int(false, false, null, null, null, null, null),
                        IsUserContact = c.Boolean(false, null, null, null, null, null),
                        GlAccount = c.String(false, null, null, null, null, null, null),
                        PersonNote = c.String(),
                        BillSegmentId = c.Int(),
                        BankAccountPibmtId = c.Binary(false, null, null, null, null, false, null, null, null),
                    };
            }
            internal object ClientContactColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        Id = c.Int(false, false, null, null, null, null, null),
                        PersonId = c.Int(false, false, null, null, null, null, null),
                        CompanyId = c.Int(false, false, null, null, null, null, null),
                        IsUserContact = c.Boolean(false, null, null, null, null, null),
                        Title = c.String(),
                        Department = c.String(),
                        Note = c.String(),
                    };
            }
            internal object BillingCategoryColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        Id = c.Int(false, false, null, null, null, null, null),
                        BillingCategoryId = c.Int(false, false, null, null, null, null, null),
                        CaseTemplateLineOfBusinessTypeId =
                            c.Int(false, false, null, null, null, null, null),
                        Description = c.String(),
                    };
            }
            internal object ClientColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        Id = c.Int(false, false, null, null, null, null, null),
                        ParentId = c.Int(),
                        AddressId = c.Int(),
                        BillingAddressId = c.Int(),
                        CompanyTypeId = c.Int(false, false, null, null, null, null, null),
                        Status = c.Byte(),
                        PrimaryContactId = c.Int(),
                        HourlyRate = c.Decimal(precision: 19, scale: 4),
                        InvoiceTemplateId = c.Int(),
                        ReportTemplateId = c.Int(),
                        PaymentTermId = c.Int(),
                        CurrencyId = c.Int(),
                        TaxRateId = c.Int(),
                        AccountManagerId = c.Int(),
                        ClaimBillingDiscountRate =
                            c.Decimal(precision: 5, scale: 2),
                        InvestigationBillingDiscountRate =
                            c.Decimal(precision: 19, scale: 4),
                        ClaimHandlerId = c.Int(),
                        InvestigatorId = c.Int(),
                        SupervisorId = c.Int(),
                        RegionId = c.Int(),
                        OfficeId = c.Int(),
                        Priority = c.Byte(),
                        IsRelated = c.Boolean(),
                        DefaultNoteRuleId = c.Int(),
                        RolesId = c.Int(),
                        AdminContactId = c.Int(),
                        ChannelId = c.Guid(false, false, null, null, null, null, null),
                    };
            }
            internal object LookupColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        Id = c.Int(false, false, null, null, null, null, null),
                        Name = c.String(nullable: false, maxLength: 100),
                        SortOrder = c.Int(),
                        ActiveFrom = c.DateTime(),
                        ActiveTo = c.DateTime(),
                        NameAbbreviation = c.String(),
                    };
            }
            internal object NamedItemColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        Id = c.Int(false, false, null, null, null, null, null),
                        Name = c.String(nullable: false),
                    };
            }
            internal object CaseTemplateItemColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                    {
                        Id = c.Int(false, false, null, null, null, null, null),
                        CaseTemplateId = c.Int(false, false, null, null, null, null, null),
                        Description = c.String(),
                        TypeId = c.Int(false, false, null, null, null, null, null),
                    };
            }
        }
    }
}
