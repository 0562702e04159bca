using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using IBCGestionCodeDePlan = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent.IGestionCodeDePlan;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using IServiceGestionCodeDePlan = VALVIVIO.IPA.Service.Produit.Interface.Service.IGestionCodeDePlan;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Produit.Service
{
    /// <inheritdoc />
    public class GestionCodeDePlan : IServiceGestionCodeDePlan
    {
        /// <summary>
        /// This is the only dependency. Both operations forward to it unchanged, including the date
        /// and platform arguments.
        /// </summary>
        private readonly IBCGestionCodeDePlan _bcGestionCodeDePlan;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="bcGestionCodeDePlan">Business component Gestion Code De Plan</param>
        public GestionCodeDePlan(IBCGestionCodeDePlan bcGestionCodeDePlan)
        {
            // No null check is made. A null component fails on the first call, not at
            // construction.
            _bcGestionCodeDePlan = bcGestionCodeDePlan;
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

        #region Implementations IServiceGestionCodeDePlan

        /// <summary>
        ///     Retourner le gestion Code essentiellement pour obtenir le Gestion code plan parent tout juste apres la MEP des Gestions code plan (Code De Plan)S
        /// </summary>
        /// <param name="productCode">Le product code</param>
        /// <param name="date">La date en cours</param>
        /// <param name="plateForme">La plateforme</param>
        /// <returns>IPAGestionCodePlan</returns>
        public ReponseService<IPAGestionCodePlan> ObtenirDefinition(CoverageProductCode productCode, DateTime date, string plateForme) =>
            ConstruireReponse(_bcGestionCodeDePlan.ObtenirDefinition(productCode, date, plateForme));

        /// <summary>
        ///     Retourne la liste des code de plan du Siebel en BD
        /// </summary>
        /// <param name="plateforme">Plateforme</param>
        /// <param name="productCode">Code de plan</param>
        /// <returns>Liste de code de plan avec l'information correspondantes</returns>
        public ReponseService<IEnumerable<GestionCodePlanInfo>> ObtenirListeGestionCodePlanInfo(string plateforme, CoverageProductCode productCode) =>
            ConstruireReponse(_bcGestionCodeDePlan.ObtenirListeGestionCodePlanInfo(plateforme, productCode));

        #endregion
    }
}
