/*
 * Links each participant to a portfolio. It adds a nullable column, runs a SQL script to fill it,
 * then makes the column required with an index and a foreign key. Down removes them in reverse
 * order.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    using System.Linq;
    
    public partial class LinkParticipantToPortfolio : DbMigration
    {
        public override void Up()
        {
            // The column starts nullable so that existing rows can take it before the script fills
            // in values.
            this.AddColumn("Common.tblParticipant", "PortfolioId", c => c.Int());
            var sh = new ScriptMigrationHelper(typeof(LinkParticipantToPortfolio).Assembly);
            sh.AddScript("FendeVan.Core.Migrations.Scripts.Participants.UpdateParticipantWithPortfolioIdForCommon.sql");
            // If the helper holds no script, the column stays nullable and gets no index or
            // foreign key.
            if (!sh.GetScripts().Any())
                return;

            var index = 1;

            var scripts = sh.GetScripts();
            foreach (var v in scripts.Keys)
            {
                string s;
                scripts.TryGetValue(v, out s);
                this.Sql(s);
                index++;
            }

            // This fails if the script leaves any participant row with a null value.
            this.AlterColumn("Common.tblParticipant", "PortfolioId", c => c.Int(nullable: false));
            this.CreateIndex("Common.tblParticipant", "PortfolioId");
            this.AddForeignKey("Common.tblParticipant", "PortfolioId", "Common.tblPortfolio", "PortfolioId");
        }
        
        public override void Down()
        {
            this.DropForeignKey("Common.tblParticipant", "PortfolioId", "Common.tblPortfolio");
            this.DropIndex("Common.tblParticipant", new[] { "PortfolioId" });
            this.DropColumn("Common.tblParticipant", "PortfolioId");
        }
    }
}
