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
	public class GraphGraphOptionMap : EntityTypeConfiguration<GraphGraphOption>
	{
		public GraphGraphOptionMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false) 
		{
			// Join table between graphs and graph options that carries a per-graph value.
			this.ToTable("tblGraphGraphOption", schema);
			// It uses its own surrogate key rather than a (GraphId, GraphOptionId) composite, so
			// nothing here stops the same option appearing twice on one graph.
			this.HasKey(x => x.GraphGraphOptionId);
			this.Property(x => x.GraphGraphOptionId).HasColumnName("GraphGraphOptionId").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
			this.Property(x => x.GraphId).HasColumnName("GraphId").IsRequired();
			this.Property(x => x.GraphOptionId).HasColumnName("GraphOptionId").IsRequired();
			// A null value is allowed here.
			this.Property(x => x.Value).HasColumnName("Value").IsOptional();

			// No navigation back from GraphOption, so options do not list their uses.
			this.HasRequired(x => x.GraphOption)
					.WithMany()
					.HasForeignKey(option => option.GraphOptionId);
			this.HasRequired(x => x.Graph)
					.WithMany(p => p.GraphGraphOptions)
					.HasForeignKey(ic => ic.GraphId);
		}
	}
}
