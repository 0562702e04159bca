/*
 * Maps the same IPA entities as IPAFendeVanDbContext, but to the Snapshot schema. Each mapping
 * class is built with "Snapshot" and inherits the base snapshot context's setup. Before the base
 * context stamps dates at save time, UpdateEntityDates calls Update on every added or modified
 * entity that implements IRecherche, so the refreshed search fields are saved with the row. The
 * null initializer leaves the database alone.
 */
namespace FendeVan.Clients.Quanedor.Core.Models.DatabaseContext
{
    using System.Data.Entity;
    using System.Linq;
    using FendeVan.Clients.Quanedor.Core.Interfaces;
    using FendeVan.Clients.Quanedor.Core.Models;
    using FendeVan.Core.Models.DatabaseContexts;
    using VALVIVIO.IPA.Service.Core.Models.Models;
using VALVIVIO.IPA.Service.Core.Models.Models.Mappings;
using FendeVan.Clients.Quanedor.Core.Models.Mappings;

    public class IPASnapshotDbContext : FendeVanSnapshotDbContext
    {
        public IPASnapshotDbContext()
        {
            // The migrations alone make and change the catalog, never this context's model.
            Database.SetInitializer<IPASnapshotDbContext>(null);
        }
        #region Propriétés IDbSet

        /// <summary>
        /// Several sets here are named after their table code, unlike in IPAFendeVanDbContext, so
        /// the same entity is reached by different property names in the two contexts.
        /// </summary>
        public IDbSet<IPACoverageEx> IPACoverageEx { get; set; }
        public IDbSet<IPAParticipantEx> IPAParticipantEx { get; set; }
        public IDbSet<IPAEntreprise> IPAEntreprise { get; set; }
        public IDbSet<IPAPolicyEx> IPAPolicyEx { get; set; }
        public IDbSet<IPAPortfolioEx> IPAPortfolioEx { get; set; }
        public IDbSet<IPAInsuredCoverageEx> IPAInsuredCoverageEx { get; set; }
        public IDbSet<IPAAgentEx> IPAAgentEx { get; set; }

        public IDbSet<IPAModificationFuture> IEBT2002_ModificationFuture { get; set; }
        public IDbSet<IPAEpargne> IEBT2003_Epargne { get; set; }
        public IDbSet<IPAVersementRetrait> IEBT2004_VersementRetrait { get; set; }
        public IDbSet<IPAPlacement> IPAPlacement { get; set; }
        public IDbSet<IPAParticipation> IEBT2006_Participation { get; set; }
        public IDbSet<IPAColonneProjection> IPAColonneProjection { get; set; }
        public IDbSet<IPAProjectionPerso> IPAProjectionPerso { get; set; }
        public IDbSet<RenseignementProfessionnel> IEBT2008_RenseignementProfessionnel { get; set; }
        public IDbSet<IPAReferenceAppariement> IEBT2009_ReferenceAppariement { get; set; }
        public IDbSet<IPADocumentProposition> IEBT2010_DocumentProposition { get; set; }
        #endregion

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Runs first, so the base snapshot model is in place before these additions.
            base.OnModelCreating(modelBuilder);

            //modif 24-07-2023 - augmentation de la précision
            modelBuilder.Entity<IPACoverageEx>().Property(x => x.PourcentageAjustementPrime).HasPrecision(8, 5);
            modelBuilder.Entity<IPACoverageEx>().Property(x => x.PoucentageAjustementCommission).HasPrecision(5, 3);

            // Passing "Snapshot" points each map at that schema, for example
            // Snapshot.IEBT2001_PersonneMorale, and has the helper choose the identity option for
            // that schema.
            modelBuilder.Configurations.Add(new IPAEntrepriseMap("Snapshot"));
            modelBuilder.Configurations.Add(new IEBT2002_ModificationFutureMap("Snapshot"));
            modelBuilder.Configurations.Add(new IEBT2003_EpargneMap("Snapshot"));
            modelBuilder.Configurations.Add(new IEBT2004_VersementRetraitMap("Snapshot"));
            modelBuilder.Configurations.Add(new IEBT2005_PlacementMap("Snapshot"));
            modelBuilder.Configurations.Add(new IEBT2006_ParticipationMap("Snapshot"));
            modelBuilder.Configurations.Add(new IEBT2007_ProjectionPersoMap("Snapshot"));
            modelBuilder.Configurations.Add(new IEBT2008_RenseignementProfessionnelMap("Snapshot"));
            modelBuilder.Configurations.Add(new IEBT2009_ReferenceAppariementMap("Snapshot"));
            modelBuilder.Configurations.Add(new IEBT2010_DocumentPropositionMap("Snapshot"));

            // These repeat the precisions set above with the same values. Entity Framework keeps
            // the last call, so a change made only in the earlier lines would be overwritten here.
            modelBuilder.Entity<IPACoverageEx>().Property(x => x.PourcentageAjustementPrime).HasPrecision(8, 5);
            modelBuilder.Entity<IPACoverageEx>().Property(x => x.PoucentageAjustementCommission).HasPrecision(5, 3);
            
            //ajout 07/10/2024 - Augmentation de précision Rente selon les recommandation Mathématique
            modelBuilder.Entity<Profession>().Property(x => x.Rente).HasPrecision(7, 2);
            // The same decimal(5,2) as in IPAFendeVanDbContext, up to 999.99.
            modelBuilder.Entity<IPAFondsPortefeuille>().Property(x => x.Repartition).HasPrecision(5, 2);
        }

        /// <summary>
        /// Every save (SaveChanges, SaveChangesAsync, and the persistence's forms that keep the
        /// dates) refreshes the search fields first.
        /// </summary>
        protected override void UpdateEntityDates(bool preserveDates)
        {
            // Deleted and unchanged entries are skipped, and so is any entity that does not
            // implement IRecherche. The query runs when the loop enumerates it.
            var changedEntries = ChangeTracker.Entries()
                .Where(x => x.Entity is IRecherche && (x.State == EntityState.Modified || x.State == EntityState.Added) );

            // Update changes the entity's own fields, so its work is picked up before the base
            // method saves the dates.
            foreach (var entry in changedEntries)
            {
                ((IRecherche)entry.Entity).Update();
            }

            base.UpdateEntityDates(preserveDates);
        }
    }
}
