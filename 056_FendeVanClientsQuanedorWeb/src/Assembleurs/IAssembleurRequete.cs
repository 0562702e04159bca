using FendeVan.Clients.Quanedor.Web.Models;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    /// <summary>
    /// Builds service requests from screen input. Most field edits arrive as one
    /// FieldChangeInputModel, and each method picks the request type that matches the service that
    /// handles that change.
    /// </summary>
    public interface IAssembleurRequete
    {
        /// <summary>
        /// Assemblers the modifier protection requete.
        /// </summary>
        /// <param name="fieldChangeModel">The field change model.</param>
        /// <returns></returns>
        ModifierProtectionRequete AssemblerModifierProtectionRequete(FieldChangeInputModel fieldChangeModel);

        /// <summary>
        /// Assemblers the modifier assure requete.
        /// </summary>
        /// <param name="fieldChangeModel">The field change model.</param>
        /// <returns></returns>
        IModifierAssureRequete AssemblerModifierAssureRequete(FieldChangeInputModel fieldChangeModel);

        /// <summary>
        /// Assemblers the remplacer assure requete.
        /// </summary>
        /// <param name="fieldChangeModel">The field change model.</param>
        /// <returns></returns>
        IRemplacerAssureRequete AssemblerRemplacerAssureRequete(FieldChangeInputModel fieldChangeModel);

        /// <summary>
        /// Assemblers the remplacer assure soin sante requete.
        /// </summary>
        /// <param name="fieldChangeModel">The field change model.</param>
        /// <returns></returns>
        RemplacerAssureSoinsSanteRequete AssemblerRemplacerAssureSoinsSanteRequete(FieldChangeInputModel fieldChangeModel);

        /// <summary>
        /// Assemblers the ajouter assure requete.
        /// </summary>
        /// <param name="fieldChangeModel">The field change model.</param>
        /// <returns></returns>
        IAjouterAssureRequete AssemblerAjouterAssureRequete(FieldChangeInputModel fieldChangeModel);

        /// <summary>
        /// Assemblers the obtenir assures requete.
        /// </summary>
        /// <param name="policeId">The police identifier.</param>
        /// <returns></returns>
        IObtenirAssuresRequete AssemblerObtenirAssuresRequete(int policeId);

        /// <summary>
        /// Assemblers the modifier option requete.
        /// </summary>
        /// <param name="fieldChangeModel">The field change model.</param>
        /// <returns></returns>
        IModifierOptionRequete AssemblerModifierOptionRequete(FieldChangeInputModel fieldChangeModel);

        /// <summary>
        /// Assemblers the recherche utilisateur requete.
        /// </summary>
        /// <param name="langue">The langue.</param>
        /// <param name="NomUtilisateur">The nom utilisateur.</param>
        /// <param name="PrenomUtilisateur">The prenom utilisateur.</param>
        /// <param name="reseauId">Le reseau identifier.</param>
        /// <returns></returns>
        IRechercheUtilisateursRequete AssemblerRechercheUtilisateurRequete(string langue, string NomUtilisateur, string PrenomUtilisateur, int? reseauId);

        /// <summary>
        /// Assemblers the renommer illustration requete.
        /// </summary>
        /// <param name="portfolioId">The portfolio identifier.</param>
        /// <param name="nouveauNom">The nouveau nom.</param>
        /// <returns></returns>
        IModifierIllustrationRequete AssemblerRenommerIllustrationRequete(int portfolioId, string nouveauNom);

        /// <summary>
        /// Assemblers the apparier reference requete.
        /// </summary>
        /// <param name="policyId">The policy identifier.</param>
        /// <param name="numeroReferenceAppariement">The numero reference appariement.</param>
        /// <param name="transitRemunere">The transit remunere.</param>
        /// <param name="transitSource">The transit source.</param>
        /// <param name="codeOrigineCapsil">Code d'origine de Capsil.</param>
        /// <returns></returns>
        IApparierReferenceRequete AssemblerApparierReferenceRequete(int policyId, string numeroReferenceAppariement, string transitRemunere, string transitSource, string codeOrigineCapsil);

        /// <summary>
        /// Assemblers the obtenir portfolio requete.
        /// </summary>
        /// <param name="agentId">The agent identifier.</param>
        /// <param name="portfolioIds">The portfolio identifier.</param>
        /// <returns></returns>
        IObtenirPortfolioRequete AssemblerObtenirPortfolioRequete(int agentId, List<int> portfolioIds);

        /// <summary>
        /// Assemblers the modifier status.
        /// </summary>
        /// <param name="portfolioId">The portfolio identifier.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        IModifierIllustrationRequete AssemblerModifierStatus(int portfolioId, int? status);

        /// <summary>
        /// Assemblers the dupliquer illustration requete.
        /// </summary>
        /// <param name="portfolioId">The portfolio identifier.</param>
        /// <param name="nouveauNom">The nouveau nom.</param>
        /// <returns></returns>
        IDupliquerIllustrationRequete AssemblerDupliquerIllustrationRequete(int portfolioId, string nouveauNom);

        /// <summary>
        /// Assemblers the modifier vie participation requete.
        /// </summary>
        /// <param name="fieldChangeModel">The field change model.</param>
        /// <returns></returns>
        MettreAJourParticipationRequete AssemblerModifierVieParticipationRequete(FieldChangeInputModel fieldChangeModel);

        /// <summary>
        /// Assemblers the modifier epargne requete.
        /// </summary>
        /// <param name="fieldChangeModel">The field change model.</param>
        /// <returns></returns>
        MettreAJourEpargneRequete AssemblerModifierEpargneRequete(FieldChangeInputModel fieldChangeModel);

        /// <summary>
        /// Assemblers the creer illustration temporaire requete.
        /// </summary>
        /// <param name="plateforme">The plateforme.</param>
        /// <param name="regroupementId">The regroupement identifier.</param>
        /// <param name="typeProtection">The type protection.</param>
        /// <param name="montant">The montant.</param>
        /// <param name="assureIds">Les assure identifiers.</param>
        /// <param name="idPolice">Le id de la police</param>
        /// <returns></returns>
        CreerIllustrationTemporaireRequete AssemblerCreerIllustrationTemporaireRequete(string plateforme, int regroupementId, int typeProtection, decimal montant, IEnumerable<int> assureIds, int idPolice);

        /// <summary>
        /// Assemblers the creer illustration requete.
        /// </summary>
        /// <param name="codePlateforme">The code plateforme.</param>
        /// <param name="portfolioId">The portfolio identifier.</param>
        /// <param name="famille">The famille.</param>
        /// <param name="productCode">The product code.</param>
        /// <param name="optionProductCode">The option product code.</param>
        /// <param name="description">The description.</param>
        /// <param name="creerClient">if set to <c>true</c> [creer client].</param>
        /// <param name="indexeIllustration">Index de l'illustration dans la cas d'illustrations multiples (Repartition puis aplomb)</param>
        /// <returns></returns>
        CreerIllustrationRequete AssemblerCreerIllustrationRequete(string codePlateforme, int? portfolioId, PolicyProductType famille, string productCode, string optionProductCode, string description, bool creerClient, int indexeIllustration = 1);
    }
}
