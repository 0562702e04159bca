/*
 * Configures Entity Framework to store RenseignementProfessionnel rows in the
 * IEBT2008_RenseignementProfessionnel table of a given schema, keyed by
 * IdRenseignementProfessionnel, with Revenu held as a fixed-precision decimal.
 */
namespace VALVIVIO.IPA.Service.Core.Models.Models.Mappings
{
	using System.Data.Entity.ModelConfiguration;
	using System.ComponentModel.DataAnnotations.Schema;
	using FendeVan.Clients.Quanedor.Core.Models;
	using FendeVan.Core.Infrastructure.Helpers;
	using FendeVan.Shared.Migrations.Helpers;

	// IEBT2008_RenseignementProfessionnel
	internal class IEBT2008_RenseignementProfessionnelMap : EntityTypeConfiguration<RenseignementProfessionnel>
    {
        /// <summary>
        /// The schema is put before the table name with a dot, so "Common" gives
        /// Common.IEBT2008_RenseignementProfessionnel.
        /// </summary>
        public IEBT2008_RenseignementProfessionnelMap(string schema = "Common", bool skipDatabaseGeneratedOption = false)
        {
            // Table & Column Mappings
            this.ToTable($"{schema}.IEBT2008_RenseignementProfessionnel");

            // Primary Key
            this.HasKey(x => x.IdRenseignementProfessionnel);

            // True for skipDatabaseGeneratedOption means the caller supplies key values; false
            // lets the helper choose the option from the schema.
            this.Property(x => x.IdRenseignementProfessionnel).HasColumnName(@"IdRenseignementProfessionnel").IsRequired().HasDatabaseGeneratedOption(skipDatabaseGeneratedOption ? DatabaseGeneratedOption.None : DatabaseGeneratedOptionHelper.IdentityOption(schema));
            // Ten digits in all with two after the point, so the largest value is 99999999.99.
            this.Property(x => x.Revenu).HasPrecision(10, 2);
        }
    }
}
