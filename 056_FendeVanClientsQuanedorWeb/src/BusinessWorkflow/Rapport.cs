using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessWorkflow.Interface;
using System;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using IIllustration = VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow.IIllustration;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    /// <summary>
    /// Classe du workflow métier pour la gestion des rapports
    /// </summary>
    public class Rapport : IRapport
    {
        private readonly IIllustration bwIllustration;
        private readonly IAssembleurRapportRequete asRapportRequete;

        /// <summary>
        /// Constructeur de la classe Rapport
        /// </summary>
        /// <param name="bwIllustration">Instance de IIllustration</param>
        /// <param name="asRapportRequete">Instance de IAssembleurRapportRequete</param>
        public Rapport( IIllustration bwIllustration, IAssembleurRapportRequete asRapportRequete)
        {
            this.bwIllustration = bwIllustration;
            this.asRapportRequete = asRapportRequete;
        }

        /// <summary>
        /// Méthode qui permet d'obtenir le nom du rapport
        /// </summary>
        /// <param name="policeId">Id de la police pour laquelle on veut obtenir le nom du rapport</param>
        /// <param name="typeRapport">Le type de rapport</param>
        /// <param name="langueUtilisee">La langue de l'utilisateur</param>
        /// <returns>Le nom du rapport demandé</returns>
        public async Task<string> ObtenirNomRapport(int policeId, string typeRapport, string langueUtilisee)
        {
            // The request is built by the assembler from the policy, report type and language,
            // with no further checks in this method.
            var reponseService = await bwIllustration.ObtenirNomRapport(asRapportRequete.AssemblerObtenirNomRapportRequete(policeId, typeRapport, langueUtilisee));

            // Only a successful response returns the name; any failure throws a fixed message, and
            // the service messages are not included in the exception.
            if (reponseService.EstSucces)
            {
                return reponseService.Donnees.NomRapport;
            }

            throw new Exception("Erreur lors de l'appel au service Obtenir nom rapport.");
        }

    }
}
