/*
 * Stores per-request context in HttpContext.Current.Items: the policy's portfolio id and product
 * code, the product with its platform configuration, and whether the current agent may access a
 * policy. Callers enter through whatever they know: a policy id read from the database, a Policy,
 * a product code, the core's init parameter, or a portfolio fetched through the mediator. Each
 * product path ends in InnerSetCurrentUserContext, which queries both product services.
 * ResourceHelper later reads the "ProductCode" item to scope labels, and only the Policy path and
 * SetCurrentInformation's product branch write that item.
 */
using System;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Core.Models.DatabaseContexts;
using System.Linq;
using System.Data.Entity;
using VALVIVIO.IPA.Service.Calcul.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Portfolios.Queries;
using ShortBus;
using System.Web;
using System.Web.SessionState;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers
{
    public class SetCurrentInformationHelper : ISetCurrentInformationHelper, FendeVan.Core.Infrastructure.Helpers.ISetCurrentInformationHelper
    {
        private readonly VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitPolice _serviceProduitPolice;
        private readonly VALVIVIO.IPA.Service.Produit.Interface.Service.IConfigurationProduit _serviceConfigurationProduit;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        
        public SetCurrentInformationHelper(VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitPolice serviceProduitPolice,
                                           VALVIVIO.IPA.Service.Produit.Interface.Service.IConfigurationProduit serviceConfigurationProduit,
                                           IFendeVanDbContextFactory dbContextFactory)
        {
            _serviceProduitPolice = serviceProduitPolice;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _dbContextFactory = dbContextFactory;
        }
        
        public void SetCurrentUserContext(int policyID)
        {
            Policy policy = null;
            // The context is opened only for this read and is disposed before the services run;
            // AsNoTracking keeps the entity detached. policyID must match a stored policy, because
            // the Policy overload reads its members directly.
            using (var c = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.dbo))
            {
                policy = c.Policies.AsNoTracking().FirstOrDefault(p => p.PolicyId == policyID);
            }
            
            SetCurrentUserContext(policy);
        }

        public void SetCurrentUserContext(Policy police)
        {
            // Items last for the current request only, so each request must set them again.
            HttpContext.Current.Items["PortfolioId"] = police.PortfolioId;
            HttpContext.Current.Items["ProductCode"] = police.PolicyProductCode;

            InnerSetCurrentUserContext(police.PolicyProductCode);
        }

        public void SetCurrentUserContext(string policyProductCode)
        {
            // Unlike the Policy overload, this leaves "PortfolioId" and "ProductCode" unchanged.
            InnerSetCurrentUserContext(policyProductCode);
        }

        /// <summary>
        /// The core's form, which the opening of a saved illustration sends (its policies'
        /// adjustments): a policy's context when a policy is given, else the product's.
        /// </summary>
        public void SetCurrentInformation(FendeVan.Core.Models.Context.CurrentInformationInitParameter currentInformationInitParameter)
        {
            // PolicyId takes precedence over ProductCode when both are set; with neither, nothing
            // is written.
            if (currentInformationInitParameter.PolicyId.HasValue)
            {
                SetCurrentUserContext(currentInformationInitParameter.PolicyId.Value);
            }
            else if (!string.IsNullOrEmpty(currentInformationInitParameter.ProductCode))
            {
                HttpContext.Current.Items["ProductCode"] = currentInformationInitParameter.ProductCode;
                InnerSetCurrentUserContext(currentInformationInitParameter.ProductCode);
            }
        }

        public async void SetCurrentContextForEApp(int eAppId, IMediator mediator)
        {

        }

        private void InnerSetCurrentUserContext(string policyProductCode)
        {
            // Both services are called before the check, but only the product response decides
            // whether anything is stored.
            var reponseConfigurationProduit = _serviceConfigurationProduit.ObtenirConfigurationPlateforme(policyProductCode);
            var reponseProduit = _serviceProduitPolice.ObtenirProduitPourCodePateforme(policyProductCode);

            if (reponseProduit.Donnees != null)
            {
                // When a product is found, the configuration response must carry data too, since
                // its Donnees is read without a check. A missing product leaves earlier items in
                // place.
                HttpContext.Current.Items["PolicyProduct"] = reponseProduit.Donnees;

                HttpContext.Current.Items["PolicyProductGroupCode"] = reponseConfigurationProduit.Donnees.PolicyProductGroupCode;
                HttpContext.Current.Items["PolicyProductConfiguration"] = reponseConfigurationProduit.Donnees;
            }
        }

        public void SetCurrentUserContextByPortfolio(int portfolioId, IMediator mediator)
        {
            var reponsePortfolioQuery = mediator.RequestThrow(new PortfolioQuery { PortfolioId = portfolioId });

            // A portfolio without a product code writes nothing.
            if (!string.IsNullOrEmpty(reponsePortfolioQuery.Data.PolicyProductCode))
            {
                InnerSetCurrentUserContext(reponsePortfolioQuery.Data.PolicyProductCode);
            }
        }

        public void SetCurrentAgentPortfolioAuthorized(int? policyId, string agentCode, IMediator mediator)
        {
            // Without a policy id, or with a blank agent code, the agent is marked unauthorized
            // and no query is sent.
            if (policyId.HasValue == false || String.IsNullOrWhiteSpace(agentCode))
            {
                HttpContext.Current.Items["IsCurrentAgentAuthorized"] = false;
                return;
            }

            var reponsePortfolioByAgentQuery = mediator.RequestThrow(new PortfolioByAgentQuery { AgentCode = agentCode, PolicyId = policyId });
            HttpContext.Current.Items["IsCurrentAgentAuthorized"] = reponsePortfolioByAgentQuery.Data.IsAuthorized;
        }
    }
}
