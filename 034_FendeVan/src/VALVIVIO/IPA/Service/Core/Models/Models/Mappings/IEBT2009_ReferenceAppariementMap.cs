/*
 * Configures Entity Framework to store IPAReferenceAppariement in the
 * IEBT2009_ReferenceAppariement table of a chosen schema, keyed by IdReferenceAppariement.
 */
namespace VALVIVIO.IPA.Service.Core.Models.Models.Mappings
{
	using System.Data.Entity.ModelConfiguration;
	using System.ComponentModel.DataAnnotations.Schema;
	using FendeVan.Clients.Quanedor.Core.Models;
	using FendeVan.Core.Infrastructure.Helpers;
	using FendeVan.Shared.Migrations.Helpers;

	// IEBT2009_ReferenceAppariement
	internal class IEBT2009_ReferenceAppariementMap : EntityTypeConfiguration<IPAReferenceAppariement>
    {
        /// <summary>
        /// A schema of "Common" yields the table name Common.IEBT2009_ReferenceAppariement.
        /// </summary>
        public IEBT2009_ReferenceAppariementMap(string schema = "Common", bool skipDatabaseGeneratedOption = false)
        {
            // Table & Column Mappings
            this.ToTable($"{schema}.IEBT2009_ReferenceAppariement");

            // Primary Key
            this.HasKey(x => x.IdReferenceAppariement);

            // The key must be supplied on insert when skipDatabaseGeneratedOption is true;
            // otherwise its generation option comes from the helper for that schema.
            this.Property(x => x.IdReferenceAppariement).HasColumnName(@"IdReferenceAppariement").IsRequired().HasDatabaseGeneratedOption(skipDatabaseGeneratedOption ? DatabaseGeneratedOption.None : DatabaseGeneratedOptionHelper.IdentityOption(schema));
        }
    }
}
