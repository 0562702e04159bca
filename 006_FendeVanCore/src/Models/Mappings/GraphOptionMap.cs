/* 
 * BLToolkit EntityBuilder
 *
 * This code was generated automatically on: 2018-08-17 17:06:13.
 * It went through minimal manual editing and reviewing, but DOES NOT mean that this is a ready-to-use
 * solution. Tweak and test this piece of code especially for performance issues, escalated max-relationships
 * depth changes and client role handling.
 * 
 * Please apply to the code generation process any improvements you can manually come up with.
 */

using System.Data.Entity.ModelConfiguration;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Models.Mappings
{
	public class GraphOptionMap : EntityTypeConfiguration<GraphOption>
	{
		/// <summary>
		/// Always mapped to dbo whatever schema is passed in, so every schema shares one table of
		/// graph options.
		/// </summary>
		public GraphOptionMap(string schema = "dbo", bool skipSharedEntitiesNavigationProperties = false) 
		{
			this.ToTable("tblGraphOption", "dbo");
			this.HasKey(x => x.GraphOptionId);
			// Keys are never database-generated. Callers must supply GraphOptionId, and a
			// duplicate value fails on insert.
			this.Property(x => x.GraphOptionId).HasColumnName("GraphOptionId").IsRequired().HasDatabaseGeneratedOption(new System.Nullable<System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption>(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None));
			// There is no length limit in this mapping, so the column type follows the provider
			// default for strings.
			this.Property(x => x.GraphOptionKey).HasColumnName("GraphOptionKey").IsRequired();
			this.Property(x => x.DefaultValue).HasColumnName("DefaultValue").IsOptional();
			this.Property(x => x.ProductCode).HasColumnName("ProductCode").IsRequired();

		}
	}
}
