/*
 * Maps Participant to tblParticipant with a generated key, a required PortfolioId and optional
 * name and birth columns. It can also map the navigation links to Portfolio and Contacts. The skip
 * flag decides whether those two links are part of the model at all. When the flag is set, both
 * are ignored, so they can be neither loaded nor saved through a participant.
 */
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class ParticipantMap : EntityTypeConfiguration<Participant>
    {
        public ParticipantMap(string schema = "Common",
            bool skipSharedEntitiesNavigationProperties = false)
        {
            // Table & Column Mappings
            ToTable(@"tblParticipant", schema);
            // Primary Key
            HasKey(x => x.ParticipantId);
            Property(x => x.ParticipantId).HasColumnName(@"ParticipantId").IsRequired().
                HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            Property(x => x.PortfolioId).HasColumnName(@"PortfolioId").IsRequired();
            // The max lengths size the columns, for example 50 characters for names, 16 for Prefix
            // and Suffix, and one character for Gender.
            Property(x => x.FirstName).HasColumnName(@"FirstName").IsOptional().HasMaxLength(50);
            Property(x => x.LastName).HasColumnName(@"LastName").IsOptional().HasMaxLength(50);
            Property(x => x.Gender).HasColumnName(@"Gender").IsOptional().HasMaxLength(1);
            // HasDateOfBirth, Age and DateOfBirth are stored independently; nothing in this
            // mapping ties Age to DateOfBirth.
            Property(x => x.HasDateOfBirth).HasColumnName(@"HasDateOfBirth").IsOptional();
            Property(x => x.Age).HasColumnName(@"Age").IsOptional();
            Property(x => x.DateOfBirth).HasColumnName(@"DateOfBirth").IsOptional();
            Property(x => x.Prefix).HasColumnName(@"Prefix").IsOptional().HasMaxLength(16);
            Property(x => x.Suffix).HasColumnName(@"Suffix").IsOptional().HasMaxLength(16);
            Property(x => x.MiddleName).HasColumnName(@"MiddleName").IsOptional().HasMaxLength(50);
            Property(x => x.PrefixId).HasColumnName(@"PrefixId").IsOptional();
            Property(x => x.SuffixId).HasColumnName(@"SuffixId").IsOptional();
            // With the flag set, Portfolio is not modeled from this side, and PortfolioId is then
            // only a plain required column.
            if (skipSharedEntitiesNavigationProperties)
            {
                Ignore(x => x.Portfolio);
                Ignore(x => x.Contacts);
            }
            else
            {
                // Each participant needs a portfolio, and Portfolio exposes them as Participants;
                // no foreign key property is named, so EF conventions choose it.
                HasRequired(x => x.Portfolio)
                    .WithMany(x => x.Participants);
                
                // Every contact must belong to a participant through its non-null ParticipantId.
                HasMany(x => x.Contacts)
                    .WithRequired(x => x.Participant)
                    .HasForeignKey(x => x.ParticipantId);
            }
        }
    }
}
