/*
 * Maps IPAVersementRetrait to the IEBT2004_VersementRetrait table in the given schema, Common by
 * default. Entity Framework 6 splits "Schema.Table" in ToTable into the schema and the table. All
 * mapped columns are required. IPA_EpargneId is stored in IdEpargne. When
 * skipDatabaseGeneratedOption is true, the key is not generated, so the application must set
 * IdVersementRetrait itself. Otherwise DatabaseGeneratedOptionHelper chooses the key's identity
 * option from the schema.
 */
namespace FendeVan.Clients.Quanedor.Core.Models.Mappings
{
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration;
    using FendeVan.Clients.Quanedor.Core.Types.Enums;
    using FendeVan.Core.Infrastructure.Helpers;
    using FendeVan.Shared.Migrations.Helpers;

    internal class IEBT2004_VersementRetraitMap : EntityTypeConfiguration<IPAVersementRetrait>
    {
        public IEBT2004_VersementRetraitMap(string schema = "Common", bool skipDatabaseGeneratedOption = false)
        {

            // Table
            this.ToTable(schema + ".IEBT2004_VersementRetrait");

            // Primary Key
            this.Property(x => x.IdVersementRetrait)
                    .HasColumnName("IdVersementRetrait")
                    .IsRequired()
                    .HasDatabaseGeneratedOption(skipDatabaseGeneratedOption ? DatabaseGeneratedOption.None : DatabaseGeneratedOptionHelper.IdentityOption(schema));

            this.Property(x => x.IPA_EpargneId)
                    .HasColumnName("IdEpargne")
                    .IsRequired();

            this.Property(x => x.TypeInfoDepot)
                .HasColumnName("TypeInfoDepot")
                .IsRequired();

            this.Property(x => x.Duree)
                    .HasColumnName("Duree")
                    .IsRequired();

            // decimal(19,2) allows 17 digits before the point and 2 after.
            this.Property(x => x.Montant)
                    .HasColumnName("Montant")
                    .HasPrecision(19, 2)
                    .IsRequired();

        }
    }
}
