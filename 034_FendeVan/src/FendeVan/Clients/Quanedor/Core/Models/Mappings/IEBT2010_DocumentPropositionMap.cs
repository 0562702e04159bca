/*
 * Maps IPADocumentProposition to IEBT2010_DocumentProposition in the given schema, with its key in
 * the column idDocumentProposition. Each document must belong to a policy through PolicyId, and it
 * appears in that policy's IPA_DocumentProposition collection.
 */
namespace FendeVan.Clients.Quanedor.Core.Models.Mappings
{
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.ModelConfiguration;
    using FendeVan.Clients.Quanedor.Core.Types.Enums;
    using FendeVan.Core.Infrastructure.Helpers;
    using FendeVan.Shared.Migrations.Helpers;

    internal class IEBT2010_DocumentPropositionMap : EntityTypeConfiguration<IPADocumentProposition>
    {
        /// <summary>
        /// With skipDatabaseGeneratedOption true, the key is set by the application. Otherwise
        /// DatabaseGeneratedOptionHelper chooses the identity option from the schema. Because the
        /// policy relationship is required, a document cannot be saved without a PolicyId.
        /// </summary>
        public IEBT2010_DocumentPropositionMap(string schema = "Common", bool skipDatabaseGeneratedOption = false)
        {
            //TABLE
            this.ToTable(schema + ".IEBT2010_DocumentProposition");

            //KEY
            this.HasKey(x => x.IdDocumentProposition);

            //COLUMN MAPPING
            this.Property(x => x.IdDocumentProposition)
                .HasColumnName("idDocumentProposition")
                .IsRequired()
                .HasDatabaseGeneratedOption(
                    skipDatabaseGeneratedOption ? DatabaseGeneratedOption.None : DatabaseGeneratedOptionHelper.IdentityOption(schema));
            // Relationships
            this.HasRequired(x => x.IPAPolicyEx)
                .WithMany(p => p.IPA_DocumentProposition)
                .HasForeignKey(x => x.PolicyId);

        }
    }
}
