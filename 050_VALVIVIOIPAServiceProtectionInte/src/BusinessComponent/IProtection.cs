using VALVIVIO.IPA.Service.Protection.BusinessWorkflow.Reponse;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Validation.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.Helper;
using FendeVan.Core.Workflows.Coverages.Notifications;
using ReactualiserIllustrationRequete = VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete.ReactualiserIllustrationRequete;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    /// <summary>
    /// Contract for managing protections: reading them, changing insured persons, altering product,
    /// family, amount and type, creating them, and refreshing an illustration. Many members take
    /// the caller's database context so that all changes share one unit of work.
    /// </summary>
    public interface IProtection
    {
        /// <summary>
        /// Obtenir les protections d'une prestation
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>Les protections de la prestation</returns>
        Task<ReponseService<IEnumerable<BusinessEntity.Protection>>> ObtenirProtections(ObtenirProtectionsRequete requete, IIPAFendeVanDbContext contexteBD);

        /// <summary>
        /// Obtenir une protection
        /// </summary>
        /// <param name="protectionId">Identifiant unique de la protection</param>
        /// <returns>Les informations de la protection</returns>
        Task<ReponseService<BusinessEntity.Protection>> ObtenirProtection(int protectionId);

        /// <summary>
        /// Obtenir une protection de la base de données.
        /// </summary>
        /// <param name="protectionId">Identifiant unique de la protection</param>
        /// <returns>Les informations de la protection</returns>
        IPACoverageEx ObtenirProtectionBD(int protectionId);

        /// <summary>
        /// Supprimer une protection d'une prestation
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>void</returns>
        Task<ReponseService<SupprimerProtectionReponse>> SupprimerProtection(SupprimerProtectionRequete requete);

        /// <summary>
        /// Supprimer un assuré
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>void</returns>
        Task<ReponseService> SupprimerAssure(SupprimerAssureRequete requete);

        /// <summary>
        /// Ajouter un assuré
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>Les informations de la couverture de l'assuré</returns>
        Task<ReponseService<IPAInsuredCoverageEx>> AjouterAssure(IAjouterAssureRequete requete);
        
        /// <summary>
        /// Obtenir les assurés d'une prestation
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>Les assurés de la prestation</returns>
        Task<ReponseService<IEnumerable<BusinessEntity.IAssure>>> ObtenirAssures(IObtenirAssuresRequete requete);

        /// <summary>
        /// Remplace un assuré par un autre pour une prestation donnée
        /// </summary>
        Task<ReponseService> RemplacerAssure(int policeId, int protectionId, int assureRetireId, int assureAjouteId, UpdateCoverageCommand command);

        /// <summary>
        /// Retourne le nombre de prestations associées à une police
        /// </summary>
        /// <param name="policeId">Identifiant unique de la transaction</param>
        /// <returns>Le nombre de protections associées à la police</returns>
        ReponseService<int> ObtenirNombreProtectionsSurPolice(int policeId);

        /// <summary>
        /// Réinitialiser la durée d'une protection
        /// </summary>
        /// <param name="contexteBD">Le contexte de la base de données</param>
        /// <param name="protection">La protection à réinitialiser la durée</param>
        /// <param name="duree">La durée à ajouter à la date d'établissement</param>
        Task<ReponseService<IReinitialiserDureeReponse>> ReinitialiserDuree(IIPAFendeVanDbContext contexteBD, IPACoverageEx protection, int? duree);

        /// <summary>
        /// Obtenir les protections d'un assuré
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>Les protections de l'assuré</returns>
        ReponseService<IEnumerable<BusinessEntity.Protection>> ObtenirProtectionsAssure(IObtenirProtectionsAssureRequete requete);

        /// <summary>
        /// Obtenir les assurés d'une prestation
        /// </summary>
        /// <param name="protectionId">Identifiant unique de la prestation</param>
        /// <returns>Les assurés de la prestation</returns>
        Task<ReponseService<IEnumerable<BusinessEntity.IAssure>>> ObtenirAssuresProtection(int protectionId);

        /// <summary>
        /// Récupérer la famille d'une protection selon son code produit.
        /// </summary>
        /// <param name="productCode">Le code produit de la protection.</param>
        /// <returns>La famille de la protection.</returns>
        PolicyProductType ObtenirFamilleProtection(CoverageProductCode productCode);
        
        /// <summary>
        /// Obtenir les informations de cotation spéciale d'une protection
        /// </summary>
        /// <param name="protectionId">Identifiant unique de la protection</param>
        /// <returns>Les informations de la cotation spéciale</returns>
        IProtectionSpecialeInfo ObtenirCotationSpecialeInfo(int protectionId);
        
        /// <summary>
        /// Permet de recalculer l'âge équivalent à partir du sexe équivalent
        /// </summary>
        /// <param name="protectionId">Identifiant unique de la protection</param>
        /// <returns>Retourne l'âge équivalent et la date de cotation</returns>
        ICalculAgeEquivResponse CalculerAgeEquivalent(int protectionId);

        /// <summary>
        /// Obtenir la durée par défaut d'une protection
        /// </summary>
        /// <param name="protection">La protection</param>
        /// <returns>Le nombre du jour max jusqu'au prochain anniversaire</returns>
        int ObtenirDureeParDefautProtection(IPACoverageEx protection);
        
        /// <summary>
        /// Obtenir l'âge de l'assuré qui avait la prestation principale la plus courte
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>L'âge du plus jeune assuré</returns>
        Task<ReponseService<IObtenirAgePremiereProtectionReponse>> ObtenirAgePremiereProtection(IObtenirAgePremiereProtectionRequete requete);

        /// <summary>
        /// Supprimer une couverture
        /// </summary>
        ReponseService SupprimerCouverture(SupprimerCouvertureRequete requete);

        /// <summary>
        /// Valider l'obligation d'envoyer le Policy id pour aller chercher l'illustration  
        /// </summary>
        /// <param name="policeId">Identifiant unique de la transaction</param>
        /// <returns>Les codes de message avec le type « E » ou une liste vide</returns>
        List<Message> ValiderParametres(int? policeId);

        /// <summary>
        /// Permet d'obtenir la liste des id des protections IPA
        /// </summary>
        /// <param name="policeId">L'identifiant de la police</param>
        /// <returns>La liste des id des protections IPA</returns>
        List<int> ObtenirProtectionIds(int policeId);

        /// <summary>
        /// Permet d'obtenir la date d'établissement des protections IPA.
        /// </summary>
        /// <param name="requete">Requétes pour réactualiser l'illustration</param>
        /// <returns>S'il y a des validations d'erreur à traitée</returns>
        ReponseService<FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage> MettreAJourDateEtablissement(ReactualiserIllustrationRequete requete);

        /// <summary>
        /// Permet d'obtenir la date d'établissement des protections IPA avec la validation de la durée
        /// </summary>
        /// <param name="requete">Illustration à réactualiser</param>
        /// <returns>Valdiations d'erreurs à traiter</returns>
        Task<ReponseService<FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage>> MettreAJourDateEtablissementAvecDureeValidation(ReactualiserIllustrationRequete requete);

        /// <summary>
        /// Demande la date de derniere actualisation
        /// </summary>
        /// <param name="police">La police/illustration à réactualiser</param>
        /// <returns>Date de derniere actualisation</returns>
        Task<DateTime> ObtenirDateDerniereActualisation(IPAPolicyEx police);

        /// <summary>
        /// Pemet d'effectuer la réactualisation pour la protection principale IDC
        /// </summary>
        /// <param name="requete">L'illustration à réactualiser</param>
        /// <param name="retour">la réponse qui sera retourner</param>
        /// <param name="dateDerniereActualisation">la date dérnière actualisation</param>
        /// <returns>Vrai si l'illustration est valide</returns>
        Task<bool> ReactualiserProtectionPrincipale(ReactualiserIllustrationRequete requete, ReponseService<ReactualiserIllustrationReponse> retour, DateTime dateDerniereActualisation);

        /// <summary>
        /// Permet de rafraichir le context de la base de données pour eviter les problèmes de simultanéisme
        /// </summary>
        /// <param name="policyId">Le identifiant de la police</param>
        /// <returns>Retourn la police avec le contexte rafraichit </returns>
        Task<IPAPolicyEx> ReloadPolice(int policyId);

        /// <summary>
        /// Pemet d'effectuer la réactualisation pour les garanties et les options obligatoires
        /// </summary>
        /// <param name="requete">l'illustration à réactualiser</param>
        /// <param name="retour">la réponse qui sera retourée</param>
        /// <param name="dateDerniereActualisation">la dernière date d'actualisation</param>
        Task ReactualiserGarantiesEtOptions(ReactualiserIllustrationRequete requete, ReponseService<ReactualiserIllustrationReponse> retour, DateTime dateDerniereActualisation);

        /// <summary>
        /// Pemet d'effectuer la réactualisation pour l'évaluation médicale selon certaines conditions
        /// </summary>
        /// <param name="requete">L'illustration à réactualiser</param>
        Task<ReponseService> ReactualiserUnderwritingClass(ReactualiserIllustrationRequete requete);

        /// <summary>
        /// Actualisation de la date derniere actualisation
        /// </summary>
        /// <param name="policyId">Identifiant unique de la transaction</param>
        Task ActualiserDateDerniereActualisation(int policyId);

        /// <summary>
        /// Permet de créer les options obligatoires
        /// </summary>
        /// <param name="police">La police</param>
        /// <param name="protectionEF">La protection</param>
        /// <param name="policyProduct">Le produit de police</param>
        /// <param name="coverageProduct">Le produit de couverture</param>
        Task CreerOptionsObligatoires(IPAPolicyEx police, IPACoverageEx protectionEF, PolicyProduct policyProduct, VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CoverageProduct coverageProduct);

        /// <summary>
        /// Ajouter un nouvel assuré
        /// </summary>
        /// <returns>Une réponse avec La couverture de l'assuré ajouté</returns>
        ReponseService<IPAInsuredCoverageEx> AjouterNouvelAssure(AjouterNouvelAssureRequete requete);

        /// <summary>
        /// Permet de connaitre si la classe physique est différente de zero pour appeler le service de validation
        /// des critère d'admissibilité et du taux d'évaluation
        /// </summary>
        /// <param name="protection">Protection TI</param>
        /// <returns>Message de validation s'il y a lieu</returns>
        IEnumerable<ValidationMessage> ValiderAdmissibiliteUnderwritingClass(IPACoverageEx protection);

        /// <summary>
        /// Adjusts the guarantees of an insured person under an update command, using the caller's
        /// context, and returns a list of integer identifiers for the caller to use.
        /// </summary>
        Task<List<int>> AjusterGarantiesSurAssure(
            Insured assure,
            UpdateCoverageCommand command,
            IIPAFendeVanDbContext contextDB);

        /// <summary>
        /// Permet de modifier la famille de la protection
        /// </summary>
        Task<ReponseService> ModifierFamilleProduit(
            IPACoverageEx protection,
            ContexteModifierProtection contexte,
            UpdateCoverageCommand command,
            List<CoverageFieldChangedNotification> notifications,
            IIPAFendeVanDbContext contexteBD);

        /// <summary>
        /// Permet de modifier le code produit de la protection
        /// </summary>
        Task<ReponseService> ModifierProduitProtection(
            IIPAFendeVanDbContext contexteBD,
            IPACoverageEx protection,
            ContexteModifierProtection contexte,
            UpdateCoverageCommand command,
            List<CoverageFieldChangedNotification> notifications);

        /// <summary>
        /// Permet de modifier le code produit de la protection
        /// </summary>
        Task<ReponseService> ModifierTypeProtection(
            IIPAFendeVanDbContext contexteBD,
            IPACoverageEx protection,
            ContexteModifierProtection contexte,
            UpdateCoverageCommand command,
            List<CoverageFieldChangedNotification> notifications,
            bool effectuerNotification = true);

        /// <summary>
        /// Permet de modifier le montant de la protection
        /// </summary>
        Task<ReponseService> ModifierMontantProtection(IPACoverageEx protection, ContexteModifierProtection contexte);

        /// <summary>
        /// Permet de modifier le type de l'offre préférentielle d'une protection
        /// </summary>
        ReponseService ModifierOffrePreferentielle(IPACoverageEx protectionEF, ContexteModifierProtection contexte);

        /// <summary>
        /// Permet de modifier la transformation d'une protection
        /// </summary>
        Task<ReponseService> ModifierEstTransformation(IPACoverageEx protectionEF, ContexteModifierProtection contexte);

        /// <summary>
        /// Permet de faire une première validation d'admissibilité sur la protection
        /// </summary>
        void EffectuerValidationsUnitaires(IPAPolicyEx policeEntite);

        /// <summary>
        /// Permet d'obtenir la famille de la protecton principal.
        /// </summary>
        PolicyProductType ObtenirFamille(ICreerProtectionRequete requete, string policyProductCode);

        /// <summary>
        /// Permet de récupéré la couverture à ajouter.
        /// </summary>
        VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CoverageProduct ObtenirCouverture(IPAPolicyEx policeEntite, string productCode);

        /// <summary>
        /// Permet d'ajouter la nouvelle protection.
        /// </summary>
        IPACoverageEx CreerProtection(CreerProtectionRequete requete);

        /// <summary>
        /// Permet d'ajouter la transaction.
        /// </summary>
        void AjouterTransactionProtection(IPACoverageEx protection, string plateforme, PolicyProductType typeProduit, decimal? amount);

        /// <summary>
        /// Permet d'ajouter la notification si la protection a été ajoutée avec succes.
        /// </summary>
        Task Notifier(ICreerProtectionRequete requete, IPAPolicyEx policeEntite, IPACoverageEx protectionAjout);
    }
}
