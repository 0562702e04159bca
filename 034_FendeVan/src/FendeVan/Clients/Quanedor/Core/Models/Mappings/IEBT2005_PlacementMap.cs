/*
 * Configures the Entity Framework mapping for IPAPlacement in table IEBT2005_Placement under the
 * given schema, Common by default, and declares IdPlacement as the key explicitly.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;
using FendeVan.Core.Infrastructure;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Clients.Quanedor.Core.Models.Mappings
{
	internal class IEBT2005_PlacementMap : EntityTypeConfiguration<IPAPlacement>
	{
		#region CONSTRUCTEUR

		public IEBT2005_PlacementMap(
			string schema = "Common",
			bool skipDatabaseGeneratedOption = false)
		{
			// 1. Table & Column Mappings
			this.ToTable($@"{schema}.IEBT2005_Placement");

			this.HasKey(x => x.IdPlacement);

			this.Property(x => x.IdPlacement).HasColumnName(@"IdPlacement").IsRequired().HasDatabaseGeneratedOption(skipDatabaseGeneratedOption ? System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None : schema.IdentityOption());
			// With no HasColumnName, the column keeps the property name Repartition; precision 5,
			// scale 2 allows at most 999.99.
			this.Property(x => x.Repartition).HasPrecision(5, 2);
		}

		#endregion CONSTRUCTEUR
	}
}
