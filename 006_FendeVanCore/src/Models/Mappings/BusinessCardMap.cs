/*
 * Maps BusinessCard to tblBusinessCard in the given schema, with contact and address columns of
 * fixed maximum length, a required DefaultCard flag and a required link to the owning agent. The
 * key's generation mode depends on skipDatabaseGeneratedOption, so the caller decides whether the
 * database or the entity supplies BusinessCardId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    /// <summary>
    /// Summary description for BusinessCardMap
    /// </summary>
    internal class BusinessCardMap : EntityTypeConfiguration<BusinessCard>
    {
        public BusinessCardMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            Assertion.NotNullOrEmpty(schema, "Schema should not be empty.");

            ToTable(schema + ".tblBusinessCard");

            // Primary key
            HasKey(x => x.BusinessCardId);
            // When skipDatabaseGeneratedOption is true the key is DatabaseGeneratedOption.None, so
            // Entity Framework writes whatever BusinessCardId the entity carries; otherwise the
            // helper picks the option for this schema.
            Property(x => x.BusinessCardId)
                .HasColumnName("BusinessCardId")
                .IsRequired()
                .HasDatabaseGeneratedOption(skipDatabaseGeneratedOption ? DatabaseGeneratedOption.None : DatabaseGeneratedOptionHelper.IdentityOption(schema));

            // Property
            Property(x => x.AgentId)
                .HasColumnName("AgentId")
                .IsRequired();

            // FirstName and LastName are required here, unlike on Agent where they are optional,
            // so a card cannot be saved with either name null.
            Property(x => x.FirstName)
                .HasColumnName("FirstName")
                .IsRequired()
                .HasMaxLength(200);

            Property(x => x.LastName)
                .HasColumnName("LastName")
                .IsRequired()
                .HasMaxLength(200);

            Property(x => x.Email)
                .HasColumnName("Email")
                .IsOptional()
                .HasMaxLength(200);

            Property(x => x.Company)
                .HasColumnName("Company")
                .IsOptional()
                .HasMaxLength(300);

            // Phone and fax columns allow 30 characters and the extension 7; when Entity Framework
            // validation is on, a longer value is rejected at save.
            Property(x => x.BusinessPhone)
                .HasColumnName("BusinessPhone")
                .IsOptional()
                .HasMaxLength(30);

            Property(x => x.CellPhone)
                .HasColumnName("CellPhone")
                .IsOptional()
                .HasMaxLength(30);

            Property(x => x.BusinessPhoneExt)
                .HasColumnName("BusinessPhoneExt")
                .IsOptional()
                .HasMaxLength(7);

            Property(x => x.Fax)
                .HasColumnName("Fax")
                .IsOptional()
                .HasMaxLength(30);

            Property(x => x.Title)
                .HasColumnName("Title")
                .IsOptional()
                .HasMaxLength(300);

            Property(x => x.AddressLine1)
                .HasColumnName("AddressLine1")
                .IsOptional()
                .HasMaxLength(300);

            Property(x => x.AddressLine2)
                .HasColumnName("AddressLine2")
                .IsOptional()
                .HasMaxLength(300);

            Property(x => x.City)
                .HasColumnName("City")
                .IsOptional()
                .HasMaxLength(200);

            Property(x => x.Jurisdiction)
                .HasColumnName("Jurisdiction")
                .IsOptional()
                .HasMaxLength(50);

            Property(x => x.PostalCode)
                .HasColumnName("PostalCode")
                .IsOptional()
                .HasMaxLength(30);

            // Nothing in this map limits an agent to one default card.
            Property(x => x.DefaultCard)
                .HasColumnName("DefaultCard")
                .IsRequired();

            // WithMany() takes no argument, so Agent has no collection of cards in this model; an
            // agent may own any number of cards, and each card needs an AgentId.
            HasRequired(c => c.Agent)
                .WithMany()
                .HasForeignKey(c => c.AgentId);
        }
    }
}
