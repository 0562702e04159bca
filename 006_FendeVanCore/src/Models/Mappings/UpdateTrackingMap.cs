/*
 * Maps update tracking records onto tblUpdateTracking. Each record logs an operation with optional
 * application tag, version and IP address, and can optionally link to an update and to a desktop
 * token.
 */
using System.ComponentModel.DataAnnotations.Schema;
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Core.Models.Mappings
{
    using System.Data.Entity.ModelConfiguration;
    using FendeVan.Shared.Migrations.Helpers;

    internal class UpdateTrackingMap : EntityTypeConfiguration<UpdateTracking>
    {
        public UpdateTrackingMap(string schema = "dbo", bool skipDatabaseGeneratedOption = false)
        {
            ToTable("dbo.tblUpdateTracking");
            HasKey(x => x.UpdateTrackingId);
            
            Property(x => x.UpdateTrackingId).HasColumnName("UpdateTrackingId").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
            // Both foreign keys are optional, so a record can be stored with no update or no token
            // attached.
            Property(x => x.UpdateId).HasColumnName("UpdateId").IsOptional();
            Property(x => x.DesktopTokenId).HasColumnName("DesktopTokenId").IsOptional();
            Property(x => x.ApplicationTag).HasColumnName("ApplicationTag").IsOptional();
            Property(x => x.Version).HasColumnName("Version").IsOptional();
            Property(x => x.IpAddress).HasColumnName("IpAddress").IsOptional();
            Property(x => x.Operation).HasColumnName("Operation").IsOptional();
            
            // WithMany() with no navigation means updates and tokens expose no collection of their
            // tracking rows.
            HasOptional(x => x.Update).WithMany().HasForeignKey(u => u.UpdateId);
            HasOptional(x => x.DesktopToken).WithMany().HasForeignKey(x => x.DesktopTokenId);
        }
    }
}
