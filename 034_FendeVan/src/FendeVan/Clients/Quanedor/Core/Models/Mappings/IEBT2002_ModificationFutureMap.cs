/*
 * Configures the Entity Framework mapping for IPAModificationFuture: the table name is the schema
 * argument, a dot and IEBT2002_ModificationFuture, so the default gives
 * Common.IEBT2002_ModificationFuture.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Clients.Quanedor.Core.Models.Mappings
{
    internal class IEBT2002_ModificationFutureMap : EntityTypeConfiguration<IPAModificationFuture>
    {
        #region CONSTRUCTEUR

        public IEBT2002_ModificationFutureMap(
            string schema = "Common",
            bool skipDatabaseGeneratedOption = false)
        {
            // 1. Table & Column Mappings
            this.ToTable($@"{schema}.IEBT2002_ModificationFuture");
            // When skipDatabaseGeneratedOption is true, the key gets DatabaseGeneratedOption.None
            // and the application must supply key values; otherwise the option comes from
            // schema.IdentityOption().
            this.Property(x => x.IdModificationFuture).HasColumnName(@"IdModificationFuture").IsRequired().HasDatabaseGeneratedOption(skipDatabaseGeneratedOption ? System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None : schema.IdentityOption());
            // Precision 19, scale 2 allows two decimals and up to 17 digits before the point.
            this.Property(x => x.Montant).HasColumnName(@"Montant").IsRequired().HasPrecision(19, 2);
        }

        #endregion CONSTRUCTEUR
    }
}
