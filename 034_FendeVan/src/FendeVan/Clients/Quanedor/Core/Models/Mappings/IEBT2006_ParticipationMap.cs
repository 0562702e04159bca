/*
 * Configures the Entity Framework mapping for IPAParticipation in table IEBT2006_Participation
 * under the given schema, Common by default. The key follows skipDatabaseGeneratedOption as in the
 * other maps. Besides the key, CodeOptionParticipation, CodePaiementAbrege and TauxImpot are NOT
 * NULL, while the remaining columns keep the nullability of their property types.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using FendeVan.Shared.Migrations.Helpers;
using FendeVan.Core.Infrastructure;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Infrastructure.Helpers;

namespace FendeVan.Clients.Quanedor.Core.Models.Mappings
{
	internal class IEBT2006_ParticipationMap : EntityTypeConfiguration<IPAParticipation>
	{
		#region CONSTRUCTEUR

		public IEBT2006_ParticipationMap(
			string schema = "Common",
			bool skipDatabaseGeneratedOption = false)
		{
			// 1. Table & Column Mappings
			this.ToTable($@"{schema}.IEBT2006_Participation");
			this.Property(x => x.IdParticipation).HasColumnName(@"IdParticipation").IsRequired().HasDatabaseGeneratedOption(skipDatabaseGeneratedOption ? System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None : schema.IdentityOption());
			this.Property(x => x.CodeOptionParticipation).HasColumnName(@"CodeOptionParticipation").IsRequired();
			this.Property(x => x.CodeDureeSupplement).HasColumnName(@"CodeDureeSupplement");
			// Precision 19, scale 2 allows up to 17 digits before the point and two after it.
			this.Property(x => x.MontantSupplement).HasColumnName(@"MontantSupplement").HasPrecision(19, 2);
			this.Property(x => x.EstMontantMaxSupplement).HasColumnName(@"EstMontantMaxSupplement");
			this.Property(x => x.CodePaiementAbrege).HasColumnName(@"CodePaiementAbrege").IsRequired();
			this.Property(x => x.TypeDureePaiementAbrege).HasColumnName(@"TypeDureePaiementAbrege");
			this.Property(x => x.DureePaiementAbrege).HasColumnName(@"DureePaiementAbrege");
			// Precision 5, scale 2 caps the value at 999.99 in either direction.
			this.Property(x => x.TauxImpot).HasColumnName(@"TauxImpot").IsRequired().HasPrecision(5, 2);
		}

		#endregion CONSTRUCTEUR
	}
}
