/*
 * Maps SectionRole to the SectionRole table, by default in the ProductSelector schema, linking
 * sections to roles through a composite key.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.Mappings
{
    public class SectionRoleMap : EntityTypeConfiguration<SectionRole>
    {
        public SectionRoleMap(string schema = "ProductSelector", bool skipDatabaseGeneratedOption = false)
        {
            Assertion.NotNullOrEmpty(schema, "Schema should not be empty.");

            ToTable(schema + ".SectionRole");

            // Columns take the property names by convention, and the key pair lets a role appear
            // once per section; Role gets no collection back, because WithMany() below has no
            // argument.
            HasKey(k => new {k.SectionId, k.RoleId});
            Property(p => p.SectionId).IsRequired();
            Property(p => p.RoleId).IsRequired();

            HasRequired(p => p.Section)
                .WithMany(n => n.SectionRoles)
                .HasForeignKey(k => k.SectionId);

            HasRequired(p => p.Role)
                .WithMany()
                .HasForeignKey(k => k.RoleId);
        }
    }
}
