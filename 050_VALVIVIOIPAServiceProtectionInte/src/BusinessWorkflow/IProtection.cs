/*
 * Core protection workflow covering insureds, protections, equivalent age, durations,
 * illustrations and CPP needs. Most members are async and wrap their results in ReponseService,
 * but a few are synchronous and some return bare values or void. ObtenirProtections also has an
 * overload that takes an IIPAFendeVanDbContext from the caller.
 */
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface IProtection
    {
        Task<ReponseService> SupprimerAssure(SupprimerAssureRequete requete); 

        /// <summary>
        /// Ajoute un asssuré à une protection
        /// </summary>
        Task<ReponseService<IPAInsuredCoverageEx>> AjouterAssure(IAjouterAssureRequete requete);

        /// <summary>
        /// Overload pair: the second form also takes the caller's IIPAFendeVanDbContext.
        /// </summary>
        Task<ReponseService<IEnumerable<BusinessEntity.Protection>>> ObtenirProtections(ObtenirProtectionsRequete requete);
        
        Task<ReponseService<IEnumerable<BusinessEntity.Protection>>> ObtenirProtections(ObtenirProtectionsRequete requete, IIPAFendeVanDbContext contexteBD);
        
        /// <summary>
        /// Returns bare protection ids for a policy, filtered by a special-quotation flag, with no
        /// ReponseService wrapper.
        /// </summary>
        Task<IEnumerable<int>> ObtenirProtectionsRabais(int policeId, bool estCotationSpeciale);

        Task<ReponseService<BusinessEntity.Protection>> ObtenirProtection(int protectionId);

        /// <summary>
        /// Synchronous, unlike ObtenirProtections.
        /// </summary>
        ReponseService<IEnumerable<BusinessEntity.Protection>> ObtenirProtectionsAssure(IObtenirProtectionsAssureRequete requete);

        /// <summary>
        /// Synchronous count of the protections on a policy.
        /// </summary>
        ReponseService<int> ObtenirNombreProtectionsSurPolice(int policeId);

        Task<ReponseService> RemplacerAssure(IRemplacerAssureRequete requete);

        Task<ReponseService<IEnumerable<BusinessEntity.IAssure>>> ObtenirAssures(IObtenirAssuresRequete requete);

        /// <summary>
        /// Takes an ICreerProtectionRequete whose family, amount, insured type and SurprimePerm
        /// fields may be null.
        /// </summary>
        Task<ReponseService<IPACoverageEx>> CreerProtection(ICreerProtectionRequete requete);  

        Task<ReponseService<SupprimerProtectionReponse>> SupprimerProtection(SupprimerProtectionRequete requete);

        ReponseService<IObtenirAgeEquivalentReponse> ObtenirAgeEquivalent(ObtenirAgeEquivalentRequete requete);

        /// <summary>
        /// Returns a plain int duration for one coverage, so no ReponseService status comes back.
        /// </summary>
        int ObtenirDuree(IPACoverageEx protection);

        Task<ReponseService<IObtenirAgePremiereProtectionReponse>> ObtenirAgePremiereProtection(IObtenirAgePremiereProtectionRequete requete);

        /// <summary>
        /// Returns void, so no result reports success or failure.
        /// </summary>
        void SupprimerTouteCouvertures(SupprimerTouteCouverturesRequete requete);

        Task<ReponseService> DeclencherTraitementsSelonAge(DeclencherTraitementsSelonAgeRequete requete);

        Task<ReponseService<ReactualiserIllustrationReponse>> ReactualiserIllustration(ReactualiserIllustrationRequete requete);

        /// <summary>
        /// Updates the insurance supplement amount for a whole IPAPolicyEx using the given context;
        /// no result is returned.
        /// </summary>
        Task MettreAJourMontantSupplementAssurance(IPAPolicyEx police, IIPAFendeVanDbContext dbContext);

        Task<ReponseService<ValiderBesoinsCPPReponse>> ValiderBesoinsCPP(ValiderBesoinsCPPRequete requete);

        Task<ReponseService> ModifierProtection(ModifierProtectionRequete modifierProtectionRequete);

        /// <summary>
        /// The maximum annuity amount workflow, for callers that read it outside a protection request.
        /// </summary>
        IMontantRenteMaximum ObtenirMontantRenteMaximum();
    }
}
