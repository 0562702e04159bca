using IBCConfigurationProduit = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent.IConfigurationProduit;
using IServiceConfigurationProduit = VALVIVIO.IPA.Service.Produit.Interface.Service.IConfigurationProduit;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.ACORD2.Extensions;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Produit.Service
{
    /// <inheritdoc />
    public class ConfigurationProduit : IServiceConfigurationProduit
    {
        /// <summary>
        /// Set once in the constructor and never reassigned. Every operation of this class only
        /// forwards its call to this component.
        /// </summary>
        private readonly IBCConfigurationProduit _bcConfigurationProduit;

        /// <inheritdoc />
        public ConfigurationProduit(IBCConfigurationProduit bcConfigurationProduit)
        {
            // No null check is made here. A null component only surfaces later, as a
            // NullReferenceException on the first operation called.
            _bcConfigurationProduit = bcConfigurationProduit;
        }

        /// <summary>
        /// Permet de retourner un objet ReponseService selon le résultat de l'opération
        /// </summary>
        /// <typeparam name="T">Le type de la réponse désiré</typeparam>
        /// <param name="donnees">La valeur à mettre dans la propriété Donnees</param>
        /// <returns>Une instance d'objet ReponseService initialisé</returns>
        private static ReponseService<T> ConstruireReponse<T>(T donnees) =>
            new ReponseService<T>
            {
                EstSucces = donnees != null,
                Donnees = donnees
            };

        #region Implementations IServiceConfigurationProduit

        /// <summary>
        /// Retourne une configuration de produit spécifique de la plateforme et du type de produit spécifiés en paramètre. 
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <param name="typeProduit">Le type de produit</param>
        /// <returns>La configuration du produit de la plateforme et du type de produit spécifiés en paramètre</returns>
        public ReponseService<IPAPolicyProductConfiguration> ObtenirConfigurationPolice(string codePlateforme, PolicyProductType typeProduit) =>
            ConstruireReponse(_bcConfigurationProduit.ObtenirConfigurationPolice(codePlateforme, typeProduit));

        /// <summary>
        /// Retourne la configuration du produit (non spécifique de la Famille du produit ou du type de produit)
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <returns>La configuration du produit d'une plateforme</returns>
        public ReponseService<IPAPolicyProductConfiguration> ObtenirConfigurationPlateforme(string codePlateforme) =>
            ConstruireReponse(_bcConfigurationProduit.ObtenirConfigurationPlateforme(codePlateforme));

        /// <summary>
        /// Retourne la configuration de protection (garantie couverte) d'un produit de la plateforme et du type de produit spécifiés en paramètre.
        /// </summary>
        /// <param name="codeProtection">Le code de la protection (garantie couverte)</param>
        /// <returns>La configuration de protection d'une plateforme et d'un type de produit</returns>
        public ReponseService<CoverageConfiguration> ObtenirConfigurationProtection(string codeProtection) =>
            ConstruireReponse(_bcConfigurationProduit.ObtenirConfigurationProtection(codeProtection));

        /// <summary>
        /// Retourne la configuration de protection (garantie couverte) d'un produit de la plateforme et du type de produit spécifiés en paramètre.
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <param name="typeProduit">Le type de produit</param>
        /// <returns>La configuration de protection d'une plateforme et d'un type de produit</returns>
        public ReponseService<CoverageConfiguration> ObtenirConfigurationProtection(string codePlateforme, PolicyProductType typeProduit) =>
            ConstruireReponse(_bcConfigurationProduit.ObtenirConfigurationProtection(codePlateforme, typeProduit));

        /// <summary>
        /// Retourne la configuration de client d'une plateforme spécifiée en paramètre.
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <returns>La configuration de client d'une plateforme</returns>
        public ReponseService<InsuredConfiguration> ObtenirConfigurationClient(string codePlateforme) => 
            ConstruireReponse(_bcConfigurationProduit.ObtenirConfigurationClient(codePlateforme));

        /// <summary>
        /// Retourne la configuration de transaction d'un produit sur une plateforme spécifiée en paramètre.
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <param name="typeProduit">Le type de produit</param>
        /// <returns>La configuration de transaction d'une plateforme</returns>
        public ReponseService<TransactionConfiguration> ObtenirConfigurationTransaction(string codePlateforme, PolicyProductType typeProduit) =>
            ConstruireReponse(_bcConfigurationProduit.ObtenirConfigurationTransaction(codePlateforme, typeProduit));

        /// <summary>
        /// Retourne la liste des codes de plateforme.
        /// </summary>
        /// <returns>Liste des codes de plateforme</returns>
        public ReponseService<IEnumerable<string>> ObtenirListePlateformes() =>
            ConstruireReponse(_bcConfigurationProduit.ObtenirListePlateformes());

        /// <summary>
        /// Retourne le code de plateforme par défaut
        /// </summary>
        /// <returns>Le code de plateforme par défaut</returns>
        public ReponseService<string> ObtenirPlateformeParDefaut() => 
            ConstruireReponse(_bcConfigurationProduit.ObtenirPlateformeParDefaut());

        /// <summary>
        /// Retourne la configuration de limites d'une plateforme spécifiée en paramètre.
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <returns>La configuration de limites d'une plateforme</returns>
        public ReponseService<IPALimitConfiguration> ObtenirLimites(string codePlateforme) =>
            ConstruireReponse(_bcConfigurationProduit.ObtenirLimites(codePlateforme));

        /// <summary>
        /// Retourne la famille par défaut d'une plateforme donnée
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme</param>
        /// <returns>La famille par défaut</returns>
        public ReponseService<PolicyProductType> ObtenirFamilleParDefaut(string codePlateforme) =>
            ConstruireReponse(_bcConfigurationProduit.ObtenirFamilleParDefaut(codePlateforme));

        /// <summary>
        /// Retourne la liste des codes de famille d'une plateforme spécifiée en paramètre
        /// </summary>
        /// <param name="codePlateforme">Le code de la plateforme</param>
        /// <returns>La liste des codes de famille d'une plateforme</returns>
        public ReponseService<IEnumerable<string>> ObtenirFamilles(string codePlateforme) =>
            ConstruireReponse(_bcConfigurationProduit.ObtenirFamilles(codePlateforme));

        #endregion
    }
}
