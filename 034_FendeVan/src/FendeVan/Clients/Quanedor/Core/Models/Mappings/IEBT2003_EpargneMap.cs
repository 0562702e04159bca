/*
 * Configures the Entity Framework mapping for IPAEpargne in the schema-prefixed table
 * IEBT2003_Epargne, with Common as the default schema. Each property gets an explicit column of
 * the same name; IsRequired makes a column NOT NULL, and the others keep the nullability inferred
 * from the property type. Amounts use precision 19, scale 2, and the Taux columns use precision 5,
 * scale 2.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;
using FendeVan.Core.Infrastructure;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Clients.Quanedor.Core.Models.Mappings
{
	internal class IEBT2003_EpargneMap : EntityTypeConfiguration<IPAEpargne>
	{
		#region CONSTRUCTEUR

		public IEBT2003_EpargneMap(
			string schema = "Common",
			bool skipDatabaseGeneratedOption = false)
		{
			// 1. Table & Column Mappings
			this.ToTable($@"{schema}.IEBT2003_Epargne");
			// The key option follows the same rule as the other maps: None when
			// skipDatabaseGeneratedOption is true, else whatever schema.IdentityOption() returns.
			this.Property(x => x.IdEpargne).HasColumnName(@"IdEpargne").IsRequired().HasDatabaseGeneratedOption(skipDatabaseGeneratedOption ? System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None : schema.IdentityOption());
			this.Property(x => x.ModeDepot).HasColumnName(@"ModeDepot").IsRequired();
			this.Property(x => x.MontantSpecifie).HasColumnName(@"MontantSpecifie").HasPrecision(19, 2);
			this.Property(x => x.DureeDepot).HasColumnName(@"DureeDepot");
			this.Property(x => x.ValeurFonds).HasColumnName(@"ValeurFonds").HasPrecision(19, 2);
			this.Property(x => x.DureeFonds).HasColumnName(@"DureeFonds");
			// Precision 5, scale 2 holds values from -999.99 to 999.99, so a value such as 1234.5
			// does not fit.
			this.Property(x => x.TauxImpot).HasColumnName(@"TauxImpot").IsRequired().HasPrecision(5, 2);
			this.Property(x => x.TauxCompteTransitoire).HasColumnName(@"TauxCompteTransitoire").IsRequired().HasPrecision(5, 2);
			this.Property(x => x.TauxRendementInitial).HasColumnName(@"TauxRendementInitial").IsRequired().HasPrecision(5, 2);
			this.Property(x => x.TauxRendementDuree).HasColumnName(@"TauxRendementDuree").IsRequired();
			this.Property(x => x.TauxRendementFinal).HasColumnName(@"TauxRendementFinal").HasPrecision(5, 2);
			this.Property(x => x.InclureVersements).HasColumnName(@"InclureVersements").IsRequired();
			this.Property(x => x.InclureRetraits).HasColumnName(@"InclureRetraits").IsRequired();
			this.Property(x => x.CalculerRetraitNet).HasColumnName(@"CalculerRetraitNet").IsRequired();
		}

		#endregion CONSTRUCTEUR
	}
}
