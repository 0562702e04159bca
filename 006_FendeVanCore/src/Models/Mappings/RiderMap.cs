/*
 * Maps annuity riders to tblRider. Each rider belongs to exactly one annuity through AnnuityId and
 * may own transactions that point back to it through RiderId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    public class RiderMap : EntityTypeConfiguration<Rider>
    {
        public RiderMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false)
        {
            this.ToTable("tblRider", schema);
            this.HasKey(x => x.RiderId);

            this.Property(x => x.RiderId)
                .HasColumnName("RiderId")
                .IsRequired()
                .HasDatabaseGeneratedOption(schema.IdentityOption());
            this.Property(x => x.AnnuityId)
                .HasColumnName("AnnuityId")
                .IsRequired();
            this.Property(x => x.RiderCode)
                .HasColumnName("RiderCode")
                .IsRequired();
            this.Property(x => x.RiderTypeCode)
                .HasColumnName("RiderTypeCode")
                .IsRequired();
            // Only the subtype code is nullable; the rider code and type code are required.
            this.Property(x => x.RiderSubTypeCode)
                .HasColumnName("RiderSubTypeCode")
                .IsOptional();
            
            // HasForeignKey binds the AnnuityId mapped above, so the annuity link and the column
            // are one value.
            this.HasRequired(x => x.Annuity).WithMany(x => x.Riders).HasForeignKey(x => x.AnnuityId);
            // WithOptional makes RiderId on the transaction side nullable, so transactions can
            // exist without any rider.
            this.HasMany(x => x.Transactions).WithOptional(ct => ct.Rider).HasForeignKey(ct => ct.RiderId);

        }
    }
}
