/*
 * Looks up portfolios by id through the policies that belong to them. Five public variants call
 * one private query and differ in three switches: the schema read, whether portfolios with
 * StatutIllustration 1 are dropped, and whether the request's AgentId must match the portfolio's
 * agent. The query loads policies with their insureds and participants, the portfolio and its
 * business card, and the legal persons. It then passes their portfolios to the portfolio
 * assembler.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.Assembleur;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    public partial class Illustration
    {
        public ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioSnapshotParID(IObtenirPortfolioRequete requete)
        {
            // The snapshot variants read the saved copies (Snapshot, the context they are read
            // with) and the common variants read Live. Only the snapshot variant PourToutAgent
            // skips the agent filter.
            return ObtenirPortfolioParID(SchemaName.Snapshot, false, requete, false);
        }
        public ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioSnapshotParIDPourToutAgent(IObtenirPortfolioRequete requete)
        {
            return ObtenirPortfolioParID(SchemaName.Snapshot, false, requete, true);
        }

        /// <summary>
        /// The NonPropose variants keep only portfolios whose StatutIllustration is not 1.
        /// </summary>
        public ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioSnapshotNonProposeParID(IObtenirPortfolioRequete requete)
        {
            return ObtenirPortfolioParID(SchemaName.Snapshot, true, requete, false);
        }

        public ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioCommonParID(IObtenirPortfolioRequete requete)
        {
            return ObtenirPortfolioParID(SchemaName.Live, false, requete, false);
        }

        public ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioCommonNonProposeParID(IObtenirPortfolioRequete requete)
        {
            return ObtenirPortfolioParID(SchemaName.Live, true, requete, false);
        }

        /// <summary>
        /// Because the query reads policies, a portfolio with no policy is not returned, and a
        /// portfolio with several policies is passed once per policy.
        /// </summary>
        private ReponseService<IEnumerable<IObtenirPortfolioReponse>> ObtenirPortfolioParID(SchemaName schemaName, bool nonProposeSeulement, IObtenirPortfolioRequete requete, bool inclureTousLesAgents)
        {
            using (IPASnapshotDbContext contexteBD = (IPASnapshotDbContext)_dbContextFactory.Get(schemaName))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                List<IPAPolicyEx> illustrations = null;
                // Without the agent filter, every matching policy is returned, whoever owns its
                // portfolio.
                if(inclureTousLesAgents)
                {
                    illustrations = contexteBD
                    .IPAPolicyEx
                    .AsNoTracking()
                    .Include(ic => ic.Insureds.Select(s => s.Participant))
                    .Include(ic => ic.Portfolio.BusinessCard)
                    .Include(ic => ic.IPA_PersonnesMorales)
                    .Where(w => requete.PortfolioIds.Contains(w.PortfolioId))
                    .ToList();
                }
                else
                {
                    // Here a portfolio id owned by another agent yields nothing, and no error is
                    // raised.
                    illustrations = contexteBD
                    .IPAPolicyEx
                    .AsNoTracking()
                    .Include(ic => ic.Insureds.Select(s => s.Participant))
                    .Include(ic => ic.Portfolio.BusinessCard)
                    .Include(ic => ic.IPA_PersonnesMorales)
                    .Where(w => requete.PortfolioIds.Contains(w.PortfolioId) && w.Portfolio.AgentId == requete.AgentId)
                    .ToList();
                }
                // This filter runs in memory on the loaded policies, after the database query.
                if (nonProposeSeulement)
                {
                    illustrations = illustrations.Where(w => ((IPAPortfolioEx)w.Portfolio).StatutIllustration != 1).ToList();
                }

                // Each Portfolio is loaded by the Include above; one that is not an IPAPortfolioEx
                // becomes a null entry through the as cast.
                return new ReponseService<IEnumerable<IObtenirPortfolioReponse>>()
                {
                    EstSucces = true,
                    Donnees = _assembleurPortfolio.AssemblerObtenirPortfolioReponse(illustrations
                                                                                            .Select(s => s.Portfolio as IPAPortfolioEx)
                                                                                            .ToList())
                };
            }
        }
    }
}
