using System.Data.Entity.Migrations;
using System.Linq;
using FendeVan.Core.Migrations.Common;

namespace FendeVan.Core.Migrations.Snapshot
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class LinkParticipantToPortfolio : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("Snapshot.tblParticipant", "PortfolioId", c => c.Int());

            var scriptMigrationHelper = new ScriptMigrationHelper(typeof(LinkParticipantToPortfolio).Assembly);

            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Participants.UpdateParticipantWithPortfolioIdForSnapshot.sql");

            if (!scriptMigrationHelper.GetScripts().Any()) return;

            var i = 1;
            var scripts = scriptMigrationHelper.GetScripts();
            foreach (var script in scripts.Keys)
            {
                string query;
                scripts.TryGetValue(script, out query);

                Sql(query);
                i++;
            }

            AlterColumn("Snapshot.tblParticipant", "PortfolioId", c => c.Int(nullable: false));
            CreateIndex("Snapshot.tblParticipant", "PortfolioId");
            AddForeignKey("Snapshot.tblParticipant", "PortfolioId", "Snapshot.tblPortfolio", "PortfolioId");
        }
        
        public override void Down()
        {
            DropForeignKey("Snapshot.tblParticipant", "PortfolioId", "Snapshot.tblPortfolio");
            DropIndex("Snapshot.tblParticipant", new[] { "PortfolioId" });
            DropColumn("Snapshot.tblParticipant", "PortfolioId");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201505012127312_LinkParticipantToPortfolio"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(LinkParticipantToPortfolio));
    }
}
