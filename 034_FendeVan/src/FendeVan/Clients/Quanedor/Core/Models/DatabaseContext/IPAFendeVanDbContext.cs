/*
 * Extends the shared FendeVanDbContext with the IPA entity sets and their mappings.
 * OnModelCreating runs the base model first. It then registers the mapping classes with their
 * default schema and sets decimal precisions that the default would not give. The explicit
 * Configuration property exposes the base settings through IIPAFendeVanDbContext.
 */
namespace FendeVan.Clients.Quanedor.Core.Models.DatabaseContext
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using FendeVan.Clients.Quanedor.Core.Models;
    using FendeVan.Core.Models.DatabaseContexts;
    using VALVIVIO.IPA.Service.Core.Models.Models;
    using VALVIVIO.IPA.Service.Core.Models.Models.Mappings;
    using FendeVan.Clients.Quanedor.Core.Models.Mappings;

    public class IPAFendeVanDbContext : FendeVanDbContext, IIPAFendeVanDbContext
    {
        public IPAFendeVanDbContext()
        {
            // The migrations alone make and change the catalog, never this context's model.
            Database.SetInitializer<IPAFendeVanDbContext>(null);
        }
        #region Propriétés IDbSet

        /// <summary>
        /// Each set must have a mapping here, or in the base or by convention, that matches an
        /// existing table, since the null initializer creates nothing.
        /// </summary>
        public IDbSet<IPAAgentEx> IPAAgentEx { get; set; }
        public IDbSet<IPAAgentAssureur> IPAAgentAssureur { get; set; }
        public IDbSet<IPABusinessCardEx> IPABusinessCardsEx { get; set; }
        public IDbSet<IPACentreFinancier> IPACentreFinancier { get; set; }
        public IDbSet<IPACentreFinancierNom> IPACentreFinancierNom { get; set; }
        public IDbSet<IPADesignationPro> IPADesignationPro { get; set; }
        public IDbSet<IPADesignationProNom> IPADesignationProNom { get; set; }
        public IDbSet<IPAReseau> IPAReseau { get; set; }
        public IDbSet<IPAReseauNom> IPAReseauNom { get; set; }
        public IDbSet<IPARoleReseau> IPARoleReseau { get; set; }
        public IDbSet<IPACoverageEx> IPACoverageEx { get; set; }
        public IDbSet<IPAPolicyEx> IPAPolicyEx { get; set; }
        public IDbSet<IPAParticipantEx> IPAParticipantEx { get; set; }
        public IDbSet<IPAEntreprise> IPAEntreprise { get; set; }
        public IDbSet<IPAReportOptionEx> IPAReportOptionEx { get; set; }
        public IDbSet<IPAPortfolioEx> IPAPortfolioEx { get; set; }
        public IDbSet<IPAInsuredCoverageEx> IPAInsuredCoverageEx { get; set; }
        public IDbSet<PreferenceUtilisateur> PreferenceUtilisateur { get; set; }
        public IDbSet<IPAVersionProduitActive> IPAVersionProduitActive { get; set; }
        public IDbSet<IPAModificationFuture> IPAModificationFuture { get; set; }
        public IDbSet<IPAEpargne> IPAEpargne { get; set; }
        public IDbSet<IPAVersementRetrait> IPAVersementRetrait { get; set; }
        public IDbSet<IPAFonds> IPAFonds { get; set; }
        public IDbSet<IPAFondsNom> IPAFondsNom { get; set; }
        public IDbSet<IPAFondsPortefeuille> IPAFondsPortefeuille { get; set; }
        public IDbSet<IPAPlacement> IPAPlacement { get; set; }
        public IDbSet<IPAParticipation> IPAParticipation { get; set; }
        public IDbSet<IPAColonneProjection> IPAColonneProjection { get; set; }
        public IDbSet<IPAProjectionPerso> IPAProjectionPerso { get; set; }
        /// <summary>
        /// Some sets are named after the table code rather than the entity. Callers use these
        /// property names, so renaming one breaks them.
        /// </summary>
        public IDbSet<RenseignementProfessionnel> IEBT2008_RenseignementProfessionnel { get; set; }
        public IDbSet<IPADocumentProposition> IPADocumentProposition { get; set; }
        public IDbSet<IPAReferenceAppariement> IEBT2009_ReferenceAppariement { get; set; }
        public IDbSet<IEBT1018_Industrie> IEBT1018_Industrie { get; set; }
        public IDbSet<IEBT1019_IndustrieNom> IEBT1019_IndustrieNom { get; set; }
        public IDbSet<Profession> IEBT1020_Profession { get; set; }
        public IDbSet<IEBT1021_ProfessionNom> IEBT1021_ProfessionNom { get; set; }
        #endregion
        /// <summary>
        /// Explicit, so the base Configuration is reachable through the interface without a second
        /// public member.
        /// </summary>
        DbContextConfiguration IIPAFendeVanDbContext.Configuration => base.Configuration;

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Runs before the additions below, so the base mappings exist first and the settings
            // below are applied after them.
            base.OnModelCreating(modelBuilder);
            // With no arguments, IPAEntrepriseMap, IEBT2004_VersementRetraitMap and
            // IEBT2010_DocumentPropositionMap use the Common schema and let
            // DatabaseGeneratedOptionHelper choose the key's identity option. IPASnapshotDbContext
            // registers the same maps with "Snapshot".
            modelBuilder.Configurations.Add(new IPAEntrepriseMap());
            modelBuilder.Configurations.Add(new IEBT2002_ModificationFutureMap());
            modelBuilder.Configurations.Add(new IEBT2003_EpargneMap());
            modelBuilder.Configurations.Add(new IEBT2004_VersementRetraitMap());
            modelBuilder.Configurations.Add(new IEBT2005_PlacementMap());
            modelBuilder.Configurations.Add(new IEBT2006_ParticipationMap());
            modelBuilder.Configurations.Add(new IEBT2007_ProjectionPersoMap());
            modelBuilder.Configurations.Add(new IEBT2008_RenseignementProfessionnelMap());
            modelBuilder.Configurations.Add(new IEBT2009_ReferenceAppariementMap());
            modelBuilder.Configurations.Add(new IEBT2010_DocumentPropositionMap());

            //modif 24-07-2023 - augmentation de la précision
            modelBuilder.Entity<IPACoverageEx>().Property(x => x.PourcentageAjustementPrime) .HasPrecision(8, 5);
            // decimal(5,3) allows 2 digits before the point and 3 after, so 12.345 fits and 123.4
            // does not. Without this line, Entity Framework 6 would use its default decimal(18,2).
            modelBuilder.Entity<IPACoverageEx>().Property(x => x.PoucentageAjustementCommission).HasPrecision(5, 3);
            // decimal(7,2) holds values up to 99999.99.
            modelBuilder.Entity<Profession>().Property(x => x.Rente).HasPrecision(7, 2);
            // decimal(5,2) holds values up to 999.99; a share of 100.00 fits.
            modelBuilder.Entity<IPAFondsPortefeuille>().Property(x => x.Repartition).HasPrecision(5, 2);
        }
    }
}
