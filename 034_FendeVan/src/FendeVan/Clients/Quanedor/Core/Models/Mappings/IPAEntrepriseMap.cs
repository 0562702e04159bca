/*
 * Maps IPAEntreprise to the IEBT2001_PersonneMorale table in the given schema, Common by default.
 * Every property is renamed to a column without the IPA_ prefix. IPA_PolicyId is both the required
 * IdPolice column and the foreign key of the required link to the policy, which lists these rows
 * in IPA_PersonnesMorales. The key is either set by the application or given an identity option by
 * DatabaseGeneratedOptionHelper for the schema.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Clients.Quanedor.Core.Models;
using System.ComponentModel.DataAnnotations.Schema;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Clients.Quanedor.Core.Models.Mappings
{
    internal class IPAEntrepriseMap : EntityTypeConfiguration<IPAEntreprise>
    {
        /// <summary>
        /// The table name is not derived from the class name, so IPAEntreprise rows live in
        /// IEBT2001_PersonneMorale in both the Common and Snapshot schemas.
        /// </summary>
        public IPAEntrepriseMap(string schema = "Common", bool skipDatabaseGeneratedOption = false)
        {
            //TABLE
            this.ToTable(schema + ".IEBT2001_PersonneMorale");

            //KEY
            this.HasKey(x => x.IPA_EntrepriseId);

            //COLUMN MAPPING            
            this.Property(x => x.IPA_EntrepriseId)
                .HasColumnName("IdPersonneMorale")
                .IsRequired()
                .HasDatabaseGeneratedOption(
                    skipDatabaseGeneratedOption ? DatabaseGeneratedOption.None : DatabaseGeneratedOptionHelper.IdentityOption(schema));

            // The relationship at the end uses this same property as its foreign key, so the two
            // must stay on one property.
            this.Property(x => x.IPA_PolicyId)
                .HasColumnName("IdPolice")
                .IsRequired();

            // At most 50 characters and not null. Entity Framework validation rejects a longer
            // name or a null when saving.
            this.Property(x => x.IPA_RaisonSocialeNom)
                .HasColumnName("RaisonSocialeNom")               
                .HasMaxLength(50)
                .IsRequired();

            // Required, so the property must always have a value when the row is saved.
            this.Property(x => x.IPA_TypeRaisonSociale)
                .HasColumnName("TypeRaisonSociale")
                .IsRequired();

            this.Property(x => x.IPA_EstPreneur)
                .HasColumnName("EstPreneur")
                .IsRequired();

            // Optional, with the same 50-character limit as RaisonSocialeNom.
            this.Property(x => x.IPA_NomRecherche)
                .HasColumnName("NomRecherche")
                .HasMaxLength(50);
               
            // Relationships
            this.HasRequired(x => x.IPAPolicyEx)
                .WithMany(p => p.IPA_PersonnesMorales)
                .HasForeignKey(x => x.IPA_PolicyId);
        }
    }
}
