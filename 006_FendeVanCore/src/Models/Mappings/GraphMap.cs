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
	public class GraphMap : EntityTypeConfiguration<Graph>
	{
		public GraphMap(string schema = "Common", bool skipSharedEntitiesNavigationProperties = false) 
		{
			// The schema argument picks the table's schema and whether the key is
			// identity-generated.
			this.ToTable("tblGraph", schema);
			this.HasKey(x => x.GraphId);
			this.Property(x => x.GraphId).HasColumnName("GraphId").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOptionHelper.IdentityOption(schema));
			// The policy, annuity and coverage links are all optional. A graph row may reference
			// any combination of them, or none.
			this.Property(x => x.PolicyId).HasColumnName("PolicyId").IsOptional();
			this.Property(x => x.AnnuityId).HasColumnName("AnnuityId").IsOptional();
			this.Property(x => x.CoverageId).HasColumnName("CoverageId").IsOptional();

			this.HasOptional(x => x.Policy)
					.WithMany(p => p.Graphs);
			this.HasOptional(x => x.Annuity)
					.WithMany(a => a.Graphs);
			this.HasOptional(x => x.Coverage)
					.WithMany(c => c.Graphs);
			// Same relationship as in GraphGraphOptionMap. Both declarations must keep GraphId as
			// the foreign key.
			this.HasMany(x => x.GraphGraphOptions)
					.WithRequired(p => p.Graph)
					.HasForeignKey(graph => graph.GraphId);
		}
	}
}
