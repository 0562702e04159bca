/*
 * Maps product selector sections onto ProductSelector.Section. Sections form a tree through an
 * optional parent and own role rows, links and per-culture labels, all keyed back by SectionId.
 */
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    using System.Data.Entity.ModelConfiguration;
    using FendeVan.Shared.Migrations.Helpers;

    public class SectionMap : EntityTypeConfiguration<Section>
    {
        public SectionMap(string schema = "ProductSelector", bool skipDatabaseGeneratedOption = false)
        {
            ToTable("ProductSelector.Section");
            HasKey(k => k.SectionId);

            Property(p => p.SectionId).IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            // A null ParentSectionId marks a top-level section; otherwise it points at another
            // Section row.
            Property(p => p.ParentSectionId).IsOptional();
            Property(p => p.SectionName).IsRequired();
            Property(p => p.SectionType).IsRequired();
            Property(p => p.SortPosition).IsOptional();

            HasOptional(p => p.ParentSection).WithMany(s => s.SubSections).HasForeignKey(k => k.ParentSectionId);
            HasMany(p => p.SectionRoles).WithRequired().HasForeignKey(k => k.SectionId);
            // This call also names the foreign key for the relationship that LinkMap declares
            // without one.
            HasMany(p => p.Links).WithRequired(r => r.Section).HasForeignKey(k => k.SectionId);
            HasMany(p => p.SectionLabels).WithRequired().HasForeignKey(k => k.SectionId);
        }
    }
}
