/*
 * Maps the IPAProjectionPerso entity for Entity Framework onto the IEBT2007_ProjectionPerso table
 * in a caller-chosen schema.
 */
namespace VALVIVIO.IPA.Service.Core.Models.Models.Mappings
{
	using System.Data.Entity.ModelConfiguration;
	using System.ComponentModel.DataAnnotations.Schema;
	using FendeVan.Clients.Quanedor.Core.Models;
	using FendeVan.Core.Infrastructure.Helpers;
	using FendeVan.Shared.Migrations.Helpers;

	// IEBT2007_ProjectionPerso
	internal class IEBT2007_ProjectionPersoMap : EntityTypeConfiguration<IPAProjectionPerso>
    {
        /// <summary>
        /// With the defaults the table resolves to Common.IEBT2007_ProjectionPerso.
        /// </summary>
        public IEBT2007_ProjectionPersoMap(string schema = "Common", bool skipDatabaseGeneratedOption = false)
        {
            // Table & Column Mappings
            this.ToTable($"{schema}.IEBT2007_ProjectionPerso");

            // Passing true for skipDatabaseGeneratedOption forces None, so inserts must supply the
            // id; otherwise the helper picks the option from the schema name.
            this.Property(x => x.IdProjectionPerso).HasColumnName(@"IdProjectionPerso").IsRequired().HasDatabaseGeneratedOption(skipDatabaseGeneratedOption ? DatabaseGeneratedOption.None : DatabaseGeneratedOptionHelper.IdentityOption(schema));
        }
    }
}
