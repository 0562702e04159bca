/*
 * Extends the shared IFendeVanDbContext with this client's own Entity Framework sets. Code can
 * query the shared sets and these through one disposable context object, and consumers can depend
 * on this interface rather than on a concrete DbContext.
 */
using VALVIVIO.IPA.Service.Core.Models.Models;
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace FendeVan.Clients.Quanedor.Core.Models.DatabaseContext
{
    public interface IIPAFendeVanDbContext 
        : FendeVan.Core.Models.DatabaseContexts.IFendeVanDbContext
        , IDisposable
    {
        IDbSet<PreferenceUtilisateur> PreferenceUtilisateur { get; set; }
        IDbSet<IPAVersionProduitActive> IPAVersionProduitActive { get; set; }
        IDbSet<IPAAgentAssureur> IPAAgentAssureur { get; set; }
        IDbSet<IPAAgentEx> IPAAgentEx { get; set; }
        IDbSet<IPABusinessCardEx> IPABusinessCardsEx { get; set; }
        /// <summary>
        /// Several entities appear beside a matching ...Nom set: centre financier, désignation pro,
        /// fonds and réseau here, and industrie and profession further down.
        /// </summary>
        IDbSet<IPACentreFinancier> IPACentreFinancier { get; set; }
        IDbSet<IPACentreFinancierNom> IPACentreFinancierNom { get; set; }
        IDbSet<IPACoverageEx> IPACoverageEx { get; set; }
        IDbSet<IPADesignationPro> IPADesignationPro { get; set; }
        IDbSet<IPADesignationProNom> IPADesignationProNom { get; set; }
        IDbSet<IPAEntreprise> IPAEntreprise { get; set; }
        IDbSet<IPAFonds> IPAFonds { get; set; }
        IDbSet<IPAFondsNom> IPAFondsNom { get; set; }
        IDbSet<IPAFondsPortefeuille> IPAFondsPortefeuille { get; set; }
        IDbSet<IPAInsuredCoverageEx> IPAInsuredCoverageEx { get; set; }
        IDbSet<IPAParticipantEx> IPAParticipantEx { get; set; }
        IDbSet<IPAPlacement> IPAPlacement { get; set; }
        IDbSet<IPAPolicyEx> IPAPolicyEx { get; set; }
        IDbSet<IPAPortfolioEx> IPAPortfolioEx { get; set; }
        IDbSet<IPAReportOptionEx> IPAReportOptionEx { get; set; }
        IDbSet<IPAReseau> IPAReseau { get; set; }
        IDbSet<IPAReseauNom> IPAReseauNom { get; set; }
        IDbSet<IPARoleReseau> IPARoleReseau { get; set; }
        IDbSet<IPAModificationFuture> IPAModificationFuture { get; set; }
        IDbSet<IPAEpargne> IPAEpargne { get; set; }
        IDbSet<IPAParticipation> IPAParticipation { get; set; }
        IDbSet<IPAVersementRetrait> IPAVersementRetrait { get; set; }
        IDbSet<IPAProjectionPerso> IPAProjectionPerso { get; set; }
        IDbSet<IPAColonneProjection> IPAColonneProjection { get; set; }

        /// <summary>
        /// From here on, some property names do not follow their entity type names. For example,
        /// IEBT1020_Profession holds Profession entities and IEBT2009_ReferenceAppariement holds
        /// IPAReferenceAppariement, as IPABusinessCardsEx above holds IPABusinessCardEx. Find a set
        /// by its property name, not by its type.
        /// </summary>
        IDbSet<RenseignementProfessionnel> IEBT2008_RenseignementProfessionnel { get; set; }
        IDbSet<IPAReferenceAppariement> IEBT2009_ReferenceAppariement { get; set; }
        IDbSet<IPADocumentProposition> IPADocumentProposition { get; set; }
        IDbSet<IEBT1018_Industrie> IEBT1018_Industrie { get; set; }
        IDbSet<IEBT1019_IndustrieNom> IEBT1019_IndustrieNom { get; set; }
        IDbSet<Profession> IEBT1020_Profession { get; set; }
        IDbSet<IEBT1021_ProfessionNom> IEBT1021_ProfessionNom { get; set; }

        /// <summary>
        /// Gives access to the Entity Framework DbContextConfiguration. Through it callers can
        /// switch settings such as lazy loading, proxy creation or automatic change detection for
        /// this context instance.
        /// </summary>
        DbContextConfiguration Configuration { get; }
    }
}
