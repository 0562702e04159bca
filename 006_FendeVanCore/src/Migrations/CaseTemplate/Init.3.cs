/*
 * Defines an Entity Framework schema migration that creates two tables with the same column set,
 * one named for case templates and one for their revisions, and removes both when rolled back. Up
 * builds the tables and Down drops them.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
	using System;
	using System.Data.Entity.Migrations;
	
	public partial class Init : DbMigration
	{
		public override void Up()
		{
			// Each table gets an identity Id as its only primary key. BaseObjectId is a plain
			// non-nullable int, and no foreign key is declared here.
			CreateTable(
				"dbo.CaseTemplate_Revisions",
				c => new
					{
						BaseObjectId = c.Int(nullable: false),
						Status = c.String(maxLength: 128),
						Version = c.Int(nullable: false),
						CreatorId = c.Int(nullable: false),
						CreationDate = c.DateTime(nullable: false),
						ModifierId = c.Int(nullable: false),
						ModificationDate = c.DateTime(nullable: false),
						RevisionReason = c.Int(nullable: false),
						Note = c.String(),
						ClaimTypeId = c.Int(nullable: false),
						CompanyRoleId = c.Int(),
						CrmPhase = c.Int(nullable: false),
						Name = c.String(),
						PostPaid = c.Boolean(),
						Id = c.Int(nullable: false, identity: true),
					})
				.PrimaryKey(t => t.Id);
			
			CreateTable(
				"dbo.CaseTemplates",
				c => new
					{
						BaseObjectId = c.Int(nullable: false),
						Status = c.String(maxLength: 128),
						Version = c.Int(nullable: false),
						CreatorId = c.Int(nullable: false),
						CreationDate = c.DateTime(nullable: false),
						ModifierId = c.Int(nullable: false),
						ModificationDate = c.DateTime(nullable: false),
						RevisionReason = c.Int(nullable: false),
						Note = c.String(),
						ClaimTypeId = c.Int(nullable: false),
						CompanyRoleId = c.Int(),
						CrmPhase = c.Int(nullable: false),
						Name = c.String(),
						PostPaid = c.Boolean(),
						Id = c.Int(nullable: false, identity: true),
					})
				.PrimaryKey(t => t.Id);
			
		}
		
		/// <summary>
		/// Drops the tables in the reverse order of their creation. Dropping them also deletes any
		/// rows they hold.
		/// </summary>
		public override void Down()
		{
			DropTable("dbo.CaseTemplates");
			DropTable("dbo.CaseTemplate_Revisions");
		}
	}
}
