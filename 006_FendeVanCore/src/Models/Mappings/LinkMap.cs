/*
 * Maps product selector links onto ProductSelector.Link. Each link belongs to one section, carries
 * a required URL, name and culture, and owns role and product rows keyed by LinkId.
 */
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    using System.Data.Entity.ModelConfiguration;
    using FendeVan.Shared.Migrations.Helpers;

    public class LinkMap : EntityTypeConfiguration<Link>
    {
        public LinkMap(string schema = "ProductSelector", bool skipDatabaseGeneratedOption = false)
        {
            ToTable("ProductSelector.Link");
            HasKey(k => k.LinkId);
            
            Property(p => p.LinkId).IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            Property(p => p.SectionId).IsRequired();
            Property(p => p.Url).IsRequired();
            Property(p => p.Name).IsRequired();
            Property(p => p.Culture).IsRequired();
            // SortPosition is nullable, so links without an explicit position can be stored.
            Property(p => p.SortPosition).IsOptional();

            // No foreign key is named here; SectionMap names SectionId for this same
            // link-to-section relationship.
            HasRequired(p => p.Section).WithMany(s => s.Links);
            HasMany(p => p.LinkRoles).WithRequired().HasForeignKey(k => k.LinkId);
            HasMany(p => p.LinkProducts).WithRequired().HasForeignKey(k => k.LinkId);
        }
    }
}
