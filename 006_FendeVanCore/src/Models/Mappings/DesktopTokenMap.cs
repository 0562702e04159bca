/*
 * Maps desktop tokens onto tblDesktopToken, tying a stored hash to an agent code with hard and
 * soft expiration dates and an expiration hash, all required columns.
 */
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    using System.Data.Entity.ModelConfiguration;
    using FendeVan.Shared.Migrations.Helpers;

    internal class DesktopTokenMap : EntityTypeConfiguration<DesktopToken>
    {
        public DesktopTokenMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            ToTable("dbo.tblDesktopToken");
            HasKey(x => x.DesktopTokenId);

            // Whether the key is an identity column is left to a helper given the schema argument,
            // not fixed here.
            Property(x => x.DesktopTokenId).HasColumnName("DesktopTokenId").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            Property(x => x.AgentCode).HasColumnName("AgentCode").IsRequired();
            Property(x => x.Hash).HasColumnName("Hash").IsRequired();
            Property(x => x.ExpirationDateHardLimit).HasColumnName("ExpirationDateHardLimit").IsRequired();
            Property(x => x.ExpirationDateSoftLimit).HasColumnName("ExpirationDateSoftLimit").IsRequired();
            Property(x => x.ExpirationDateHash).HasColumnName("ExpirationDateHash").IsRequired();
        }
    }
}
