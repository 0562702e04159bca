/*
 * Maps the Insured entity onto tblInsured in the given schema, with InsuredId as a key whose
 * generation setting comes from DatabaseGeneratedOptionHelper for that schema. It defines
 * underwriting columns such as class, tobacco use, table rating and permanent or temporary flat
 * extras. It then links each insured to a Policy and a Participant, and to collections of coverage
 * and annuity link rows keyed by InsuredId.
 */
using FendeVan.Core.Models.Constants;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class InsuredMap : EntityTypeConfiguration<Insured>
    {
        public InsuredMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            // Properties
            ToTable("tblInsured", schema);

            // Primary Key
            HasKey(x => x.InsuredId);

            // Property 
            Property(x => x.InsuredId)
                .HasColumnName("InsuredId")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));

            Property(x => x.PolicyId)
                .HasColumnName("PolicyId")
                .IsOptional();

            Property(x => x.ParticipantId)
                .HasColumnName("ParticipantId")
                .IsOptional();

            // The property UwClass is stored in a column spelled UWClass, so renaming either side
            // needs this mapping kept in step.
            Property(x => x.UwClass)
                .HasColumnName("UWClass")
                .IsOptional();

            Property(x => x.TobaccoUse)
                .HasColumnName("TobaccoUse")
                .IsRequired();

            Property(x => x.PermTableRating)
                .HasColumnName("PermTableRating")
                .IsOptional();

            // decimal(19,4): up to 15 digits before the point and 4 after, so 12345.6789 fits
            // exactly; TempFlatExtra below uses the same precision.
            Property(x => x.PermFlatExtra)
                .HasColumnName("PermFlatExtra")
                .IsOptional()
                .HasPrecision(19, 4);

            Property(x => x.TempFlatExtra)
                .HasColumnName("TempFlatExtra")
                .IsOptional()
                .HasPrecision(19, 4);

            // The duration is read together with TempFlatExtraDurationUnitType below, which gives
            // its unit; both are nullable, as is the temporary flat extra itself.
            Property(x => x.TempFlatExtraDuration)
                .HasColumnName("TempFlatExtraDuration")
                .IsOptional();

            Property(x => x.TempFlatExtraDurationUnitType)
                .HasColumnName("TempFlatExtraDurationUnitType")
                .IsOptional();

            Property(x => x.InsuredType)
                .HasColumnName("InsuredType")
                .IsRequired();

            Property(x => x.IsOwner)
                .HasColumnName("IsOwner")
                .IsOptional();

            Property(x => x.IsJointOwner)
                .HasColumnName("IsJointOwner")
                .IsOptional();

            Property(x => x.MappingIdentifier)
                .HasColumnName("MappingIdentifier")
                .IsOptional();

            // Navigations
            HasRequired(x => x.Policy).WithMany(p => p.Insureds);

            HasMany(x => x.InsuredCoverages)
                .WithRequired()
                .HasForeignKey(ic => ic.InsuredId);

            // InsuredAnnuities follows the InsuredCoverages pattern: each link row needs an
            // insured and refers to it through InsuredId.
            HasMany(x => x.InsuredAnnuities)
                .WithRequired()
                .HasForeignKey(ic => ic.InsuredId);

            // Participant has no inverse collection, hence the empty WithMany(); ParticipantId
            // serves as the foreign key.
            HasRequired(x => x.Participant).WithMany()
                .HasForeignKey(x => new { x.ParticipantId });
        }
    }
}
