/*
 * Maps section labels onto ProductSelector.SectionLabel, holding label text per culture for a
 * section. The label may be null, but the culture and owning section are required.
 */
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    using System.Data.Entity.ModelConfiguration;
    using FendeVan.Shared.Migrations.Helpers;

    public class SectionLabelMap : EntityTypeConfiguration<SectionLabel>
    {
        public SectionLabelMap(string schema = "ProductSelector", bool skipDatabaseGeneratedOption = false)
        {
            ToTable("ProductSelector.SectionLabel");
            HasKey(k => k.SectionLabelId);

            Property(p => p.SectionLabelId).IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            Property(p => p.SectionId).IsRequired();
            Property(p => p.Culture).IsRequired();
            Property(p => p.Label).IsOptional();

            // Each label must belong to an existing section through SectionId.
            HasRequired(p => p.Section).WithMany(n => n.SectionLabels).HasForeignKey(k => k.SectionId);
        }
    }
}
