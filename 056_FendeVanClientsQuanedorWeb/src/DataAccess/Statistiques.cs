/*
 * Runs statistics queries over agents, desktop tokens, portfolios, policies and coverages by
 * pairing each of ten fixed SQL texts with the injected IRequeteStatistiques. Five methods query
 * all networks over a date window. Each has a FiltreReseau twin whose SQL is the same plus an
 * IdReseau = @idReseau condition, and which passes the network id through the querier's overload
 * that takes idReseau. No method reads or reshapes rows: each returns the querier's IDataRecord
 * sequence as it is, so the column order and aliases in the SQL are the contract with callers.
 * Apart from the querier the class holds no state, so the methods may be called in any order.
 */
using FendeVan.Clients.Quanedor.Web.DataAccess.Interface;
using System;
using System.Collections.Generic;
using System.Data;

namespace FendeVan.Clients.Quanedor.Web.DataAccess
{
    /// <summary>
    /// Obtient les données statistiques.
    /// </summary>
    public class Statistiques : IStatistiques
    {
        private readonly IRequeteStatistiques _requeteStatistiques;

        private const string RequeteSommaire = @"SELECT IdReseau, 
                                                        count(distinct (case when IsGuest = 0 then Code end)) as nb_agent_authentifié_dans_le_site,
                                                        count(distinct (case when IsGuest = 1 then Code end)) as nb_agent_invités_dans_le_site
                                                 FROM [dbo].[tblAgent] as v 
                                                        LEFT JOIN [dbo].[tblDesktopToken] as t ON t.AgentCode = v.Code 
                                                            AND DesktopTokenId > 75
                                                 WHERE IdReseau IS NOT NULL 
                                                 GROUP BY IdReseau";

        private const string RequeteSommaireFiltreReseau = @"SELECT IdReseau, 
                                                                      count(distinct (case when IsGuest = 0 then Code end)) as nb_agent_authentifié_dans_le_site,
                                                                      count(distinct (case when IsGuest = 1 then Code end)) as nb_agent_invités_dans_le_site
                                                             FROM [dbo].[tblAgent] as v 
                                                                  LEFT JOIN [dbo].[tblDesktopToken] as t ON t.AgentCode = v.Code 
                                                                       AND DesktopTokenId > 75
                                                              WHERE IdReseau IS NOT NULL 
		                                                        AND IdReseau = @idReseau
                                                              GROUP BY IdReseau";

        /// <summary>
        /// Counts, per network, the distinct agents that have a token whose ExpirationDateSoftLimit
        /// lies in the window, where BETWEEN includes both ends. The comma join with t.AgentCode =
        /// v.Code acts as an inner join, so agents without such a token are absent rather than
        /// counted as zero. There is no IdReseau IS NOT NULL test, so agents whose network is NULL
        /// form one group keyed NULL. The count column has no alias, so read it by ordinal 1.
        /// </summary>
        private const string RequeteSommaireAgentsModeLocal = @"SELECT IdReseau, 
                                                                        Count(DISTINCT AgentCode)
                                                                FROM [dbo].[tblDesktopToken] as t,
                                                                     [dbo].[tblAgent] as v
                                                                WHERE t.ExpirationDateSoftLimit BETWEEN @dateDebut AND @dateFin
                                                                AND t.AgentCode =v.Code
                                                                AND DesktopTokenId > 75
                                                                GROUP BY IdReseau";

        private const string RequeteSommaireAgentsModeLocalFiltreReseau = @"SELECT IdReseau, 
                                                                                   Count(DISTINCT AgentCode)
                                                                            FROM [dbo].[tblDesktopToken] as t,
                                                                                 [dbo].[tblAgent] as v
                                                                            WHERE t.ExpirationDateSoftLimit BETWEEN @dateDebut AND @dateFin
		                                                                        AND t.AgentCode =v.Code
		                                                                        AND DesktopTokenId > 75
		                                                                        AND IdReseau = @idReseau
                                                                            GROUP BY IdReseau";

        /// <summary>
        /// Returns one row per network and product code for portfolios created in the window.
        /// Adding 0 turns the bit columns StatutIllustration and EstCotationSpeciale into integers,
        /// because SQL Server's SUM does not accept bit. The inner joins repeat a portfolio once
        /// per policy, so a portfolio joined to two policies adds one row to count(*) under each
        /// policy's product code. When CreatedDate carries a time of day, a dateFin at midnight
        /// excludes the rest of that day.
        /// </summary>
        private const string RequeteSommairePlateforme = @"SELECT count(*) as nb_illus_enregistre, 
                                                                  sum(t.StatutIllustration + 0) as nb_illus_zipé, 
                                                                  sum(p.EstCotationSpeciale + 0) as  nb_illus_cotation_speciale, 
                                                                  sum(IIF(SynchronizationDate IS NOT NULL, 1, 0)) as nb_illus_synchro,
                                                                  p.PolicyProductCode,
                                                                  IdReseau
                                                            FROM [Snapshot].[tblPortfolio] as t
                                                                  INNER JOIN [dbo].[tblAgent] as v ON t.AgentId = v.AgentId
                                                                  INNER JOIN [Snapshot].[tblPolicy] as p ON t.PortfolioId = p.PortfolioId
                                                             WHERE t.CreatedDate BETWEEN @dateDebut AND @dateFin
                                                            GROUP BY IdReseau, p.PolicyProductCode";

        /// <summary>
        /// Performs the same aggregation as RequeteSommairePlateforme for one network only. The
        /// rows are still split by PolicyProductCode, so several rows may come back, all with the
        /// same IdReseau.
        /// </summary>
        private const string RequeteSommairePlateformeFiltreReseau = @"SELECT count(*) as nb_illus_enregistre, 
                                                                              sum(t.StatutIllustration + 0) as nb_illus_zipé, 
                                                                              sum(p.EstCotationSpeciale + 0) as  nb_illus_cotation_speciale, 
                                                                              sum(IIF(SynchronizationDate IS NOT NULL, 1, 0)) as nb_illus_synchro,
                                                                              p.PolicyProductCode,
                                                                              IdReseau
                                                                        FROM [Snapshot].[tblPortfolio] as t
                                                                             INNER JOIN [dbo].[tblAgent] as v ON t.AgentId = v.AgentId
                                                                             INNER JOIN [Snapshot].[tblPolicy] as p ON t.PortfolioId = p.PortfolioId
                                                                        WHERE t.CreatedDate BETWEEN @dateDebut AND @dateFin
		                                                                      AND IdReseau = @idReseau
                                                                        GROUP BY IdReseau, p.PolicyProductCode";

        /// <summary>
        /// Returns one unaggregated row per coverage of a portfolio created in the window, rather
        /// than counts. The test on c.CoverageType keeps type 1 coverages, and type 2 or 4
        /// coverages that have a parent. Policies with no coverage drop out, since a NULL type
        /// passes neither branch. pc is the parent coverage and is NULL for rows without one.
        /// ProductCode and CoverageId each appear twice, so a lookup by name finds only one of
        /// each. Use ordinals 0 and 6 for the coverage and parent product codes, and 7 and 8 for
        /// their ids.
        /// </summary>
        private const string RequeteProtections = @"SELECT c.ProductCode,
                                                           IdReseau,
                                                           t.StatutIllustration, c.EstCotationSpeciale, c.EstTransformation, c.OffrePreferentielle, pc.ProductCode, 
                                                           c.CoverageId,
                                                           pc.CoverageId                                                           
                                                    FROM [Snapshot].[tblPortfolio] as t
                                                         INNER JOIN [dbo].[tblAgent] as v ON v.AgentId = t.AgentId
                                                         INNER JOIN [Snapshot].[tblPolicy] as p ON p.PortfolioId = t.PortfolioId
                                                         LEFT JOIN [Snapshot].[tblCoverage] as c ON c.PolicyId = p.PolicyId
                                                         LEFT JOIN [Snapshot].[tblCoverage] as pc ON pc.CoverageId = c.ParentCoverageId
                                                    WHERE t.CreatedDate BETWEEN @dateDebut AND @dateFin
                                                          AND (c.CoverageType = 1 OR (c.CoverageType IN (2, 4) AND c.ParentCoverageId IS NOT NULL))";

        /// <summary>
        /// This is the network-filtered form of RequeteProtections. Despite its different layout,
        /// the nine columns keep the same order, so the same ordinals apply to both queries.
        /// </summary>
        private const string RequeteProtectionsFiltreReseau = @"SELECT c.ProductCode,
                                                                       IdReseau,
                                                                       t.StatutIllustration, 
                                                                       c.EstCotationSpeciale, 
                                                                       c.EstTransformation, 
                                                                       c.OffrePreferentielle, 
                                                                       pc.ProductCode, 
                                                                       c.CoverageId,
                                                                       pc.CoverageId                                                           
                                                                FROM [Snapshot].[tblPortfolio] as t
                                                                     INNER JOIN [dbo].[tblAgent] as v ON v.AgentId = t.AgentId
                                                                     INNER JOIN [Snapshot].[tblPolicy] as p ON p.PortfolioId = t.PortfolioId
                                                                     LEFT JOIN [Snapshot].[tblCoverage] as c ON c.PolicyId = p.PolicyId
                                                                     LEFT JOIN [Snapshot].[tblCoverage] as pc ON pc.CoverageId = c.ParentCoverageId
                                                                WHERE t.CreatedDate BETWEEN @dateDebut AND @dateFin
                                                                      AND IdReseau = @idReseau
                                                                      AND (c.CoverageType = 1 OR (c.CoverageType IN (2, 4) AND c.ParentCoverageId IS NOT NULL))";

        /// <summary>
        /// Lists agents with at least one portfolio created in the window. The subquery counts
        /// portfolios per agent and sums StatutIllustration as an integer. The WHERE on
        /// P.CreatedDate removes the NULL rows that the LEFT JOIN gives agents without portfolios,
        /// so those agents never appear rather than showing 0. The inner join to tblBusinessCard
        /// drops agents without a card and repeats an agent once per card. The name columns come
        /// from LEFT JOINs and are NULL when the French or English name is missing. The last two
        /// columns are both named Nom: ordinal 19 is French and 20 is English.
        /// </summary>
        private const string RequeteAgents = @"SELECT A.FirstName as 'First Name',
                                                       A.LastName as 'Last Name',
                                                       nombre_illustrations,
                                                       nb_illus_dsignp,
                                                       CF.CodeCentreFinancier as 'Agency Code', 
                                                       CFNF.Nom as 'Agency Name FR', 
                                                       CFNE.Nom as 'Agency Name EN',
                                                       A.IdReseau,
                                                       BC.Company,
                                                       BC.BusinessPhone,
                                                       BC.BusinessPhoneExt,
                                                       BC.CellPhone,
                                                       BC.Fax,
                                                       BC.Email,
                                                       BC.AdresseLigne1,
                                                       BC.AdresseLigne2,
                                                       BC.Ville,
                                                       BC.CodePostal,
                                                       BC.CodeProvince,
                                                       DPNF.Nom,
                                                       DPNE.Nom
                                                FROM (SELECT A.AgentId,
                                                             count(*) as nombre_illustrations, 
                                                             sum(StatutIllustration + 0) as nb_illus_dsignp
                                                      FROM [tblAgent] AS A 
                                                           LEFT JOIN [Snapshot].[tblPortfolio] AS P ON P.AgentId = a.AgentId
                                                      WHERE P.CreatedDate BETWEEN @dateDebut AND @dateFin
                                                      GROUP BY A.AgentId) AS S
                                                     INNER JOIN [dbo].[tblAgent] AS A on A.AgentId = S.AgentId
                                                     INNER JOIN [dbo].[tblBusinessCard] AS BC on BC.AgentId = A.AgentId
                                                     LEFT JOIN [dbo].[IEBT1002_CentreFinancier] AS CF on CF.IdCentreFinancier = BC.IdCentreFinancier
                                                     LEFT JOIN [dbo].[IEBT1003_CentreFinancierNom] AS CFNF on CFNF.IdCentreFinancier = BC.IdCentreFinancier and CFNF.CodeLangue = 'fr'
                                                     LEFT JOIN [dbo].[IEBT1003_CentreFinancierNom] AS CFNE on CFNE.IdCentreFinancier = BC.IdCentreFinancier and CFNE.CodeLangue = 'en'                
                                                     LEFT JOIN [dbo].[IEBT1004_DesignationPro] AS DP on DP.IdDesignationPro = BC.IdDesignationPro
                                                     LEFT JOIN [dbo].[IEBT1005_DesignationProNom] AS DPNF on DPNF.IdDesignationPro = DP.IdDesignationPro AND DPNF.CodeLangue = 'fr'
                                                     LEFT JOIN [dbo].[IEBT1005_DesignationProNom] AS DPNE on DPNE.IdDesignationPro = DP.IdDesignationPro AND DPNE.CodeLangue = 'en' ";

        /// <summary>
        /// Returns the same 21 columns as RequeteAgents. The network test applies to the outer
        /// query, after the subquery has grouped every agent, so the counts are unchanged and only
        /// the selected network's agents are kept.
        /// </summary>
        private const string RequeteAgentsFiltreReseau = @"SELECT A.FirstName as 'First Name',
                                                                   A.LastName as 'Last Name',
                                                                   nombre_illustrations,
                                                                   nb_illus_dsignp,
                                                                   CF.CodeCentreFinancier as 'Agency Code', 
                                                                   CFNF.Nom as 'Agency Name FR', 
                                                                   CFNE.Nom as 'Agency Name EN',
                                                                   A.IdReseau,
                                                                   BC.Company,
                                                                   BC.BusinessPhone,
                                                                   BC.BusinessPhoneExt,
                                                                   BC.CellPhone,
                                                                   BC.Fax,
                                                                   BC.Email,
                                                                   BC.AdresseLigne1,
                                                                   BC.AdresseLigne2,
                                                                   BC.Ville,
                                                                   BC.CodePostal,
                                                                   BC.CodeProvince,
                                                                   DPNF.Nom,
                                                                   DPNE.Nom
                                                            FROM (SELECT A.AgentId,
                                                                         count(*) as nombre_illustrations, 
                                                                         sum(StatutIllustration + 0) as nb_illus_dsignp
                                                                  FROM [tblAgent] AS A 
                                                                       LEFT JOIN [Snapshot].[tblPortfolio] AS P ON P.AgentId = a.AgentId
                                                                  WHERE P.CreatedDate BETWEEN @dateDebut AND @dateFin
                                                                  GROUP BY A.AgentId) AS S
                                                                 INNER JOIN [dbo].[tblAgent] AS A on A.AgentId = S.AgentId
                                                                 INNER JOIN [dbo].[tblBusinessCard] AS BC on BC.AgentId = A.AgentId
                                                                 LEFT JOIN [dbo].[IEBT1002_CentreFinancier] AS CF on CF.IdCentreFinancier = BC.IdCentreFinancier
                                                                 LEFT JOIN [dbo].[IEBT1003_CentreFinancierNom] AS CFNF on CFNF.IdCentreFinancier = BC.IdCentreFinancier and CFNF.CodeLangue = 'fr'
                                                                 LEFT JOIN [dbo].[IEBT1003_CentreFinancierNom] AS CFNE on CFNE.IdCentreFinancier = BC.IdCentreFinancier and CFNE.CodeLangue = 'en'                
                                                                 LEFT JOIN [dbo].[IEBT1004_DesignationPro] AS DP on DP.IdDesignationPro = BC.IdDesignationPro
                                                                 LEFT JOIN [dbo].[IEBT1005_DesignationProNom] AS DPNF on DPNF.IdDesignationPro = DP.IdDesignationPro AND DPNF.CodeLangue = 'fr'
                                                                 LEFT JOIN [dbo].[IEBT1005_DesignationProNom] AS DPNE on DPNE.IdDesignationPro = DP.IdDesignationPro AND DPNE.CodeLangue = 'en' 
                                                            WHERE A.IdReseau = @idReseau";

        /// <summary>
        /// The querier is stored without a null check, so a null argument fails with a
        /// NullReferenceException only when a statistics method is called.
        /// </summary>
        public Statistiques(IRequeteStatistiques requeteStatistiques)
        {
            _requeteStatistiques = requeteStatistiques;
        }

        /// <summary>
        /// Obtient le sommaire (nombre d'agents) pour les statistiques.
        /// </summary>
        /// <param name="dateDebut">La date entre laquelle l'agent s'est authentifié sur un poste de travail.</param>
        /// <param name="dateFin">La date entre laquelle l'agent s'est authentifié sur un poste de travail.</param>
        public IEnumerable<IDataRecord> ObtenirSommaire(DateTime dateDebut, DateTime dateFin)
        {
            // Returns the querier's sequence unchanged. With RequeteStatistiques the sequence is
            // lazy: the connection opens when enumeration starts and closes when enumeration ends
            // or is abandoned. Every item is the same live reader, so copy a row's values before
            // moving to the next row.
            return _requeteStatistiques.Obtenir(RequeteSommaire, dateDebut, dateFin);
        }

        /// <summary>
        /// Obtient le sommaire (Nombre d'agents distincts mode local) pour les statistiques.
        /// </summary>
        /// <param name="dateDebut">La date entre laquelle l'agent s'est authentifié sur un poste de travail.</param>
        /// <param name="dateFin">La date entre laquelle l'agent s'est authentifié sur un poste de travail.</param>
        public IEnumerable<IDataRecord> ObtenirSommaireAgentsModeLocal(DateTime dateDebut, DateTime dateFin)
        {
            // Yields one row per network that has at least one agent whose token expires in the
            // window, possibly including a NULL network. A network absent from the rows has no
            // such agent.
            return _requeteStatistiques.Obtenir(RequeteSommaireAgentsModeLocal, dateDebut, dateFin);
        }

        /// <summary>
        /// Obtient le sommaire pour les statistiques.
        /// </summary>
        /// <param name="dateDebut">Début de la période pour la création du portfolio.</param>
        /// <param name="dateFin">Fin de la période pour la création du portfolio.</param>
        public IEnumerable<IDataRecord> ObtenirSommairePlateforme(DateTime dateDebut, DateTime dateFin)
        {
            // Rows are keyed by network and product code, so per-network totals require adding
            // together all rows of that network.
            return _requeteStatistiques.Obtenir(RequeteSommairePlateforme, dateDebut, dateFin);
        }

        /// <summary>
        /// Obtient les protections pour les statistiques.
        /// </summary>
        /// <param name="dateDebut">Début de la période pour la création du portfolio.</param>
        /// <param name="dateFin">Fin de la période pour la création du portfolio.</param>
        public IEnumerable<IDataRecord> ObtenirProtections(DateTime dateDebut, DateTime dateFin)
        {
            // Returns raw coverage rows, possibly many per portfolio, because this method does no
            // counting. Read the duplicated column names by ordinal.
            return _requeteStatistiques.Obtenir(RequeteProtections, dateDebut, dateFin);
        }

        /// <summary>
        /// Obtient la liste des agents pour les statistiques.
        /// </summary>
        /// <param name="dateDebut">Début de la période pour la création du portfolio.</param>
        /// <param name="dateFin">Fin de la période pour la création du portfolio.</param>
        public IEnumerable<IDataRecord> ObtenirAgents(DateTime dateDebut, DateTime dateFin)
        {
            // An agent with several business cards appears once per card, and each of those rows
            // repeats the same illustration counts.
            return _requeteStatistiques.Obtenir(RequeteAgents, dateDebut, dateFin);
        }



        /// <summary>
        /// Obtient le sommaire (nombre d'agents) pour les statistiques.
        /// </summary>
        /// <param name="dateDebut">La date entre laquelle l'agent s'est authentifié sur un poste de travail.</param>
        /// <param name="dateFin">La date entre laquelle l'agent s'est authentifié sur un poste de travail.</param>
        /// <param name="idReseau">Filtre de réseau.</param>
        public IEnumerable<IDataRecord> ObtenirSommaireFiltreReseau(DateTime dateDebut, DateTime dateFin, int idReseau)
        {
            // Uses the overload taking idReseau, which binds @idReseau along with the two dates.
            // The dates are still unused by this query.
            return _requeteStatistiques.Obtenir(RequeteSommaireFiltreReseau, dateDebut, dateFin, idReseau);
        }

        /// <summary>
        /// Obtient le sommaire (Nombre d'agents distincts mode local) pour les statistiques.
        /// </summary>
        /// <param name="dateDebut">La date entre laquelle l'agent s'est authentifié sur un poste de travail.</param>
        /// <param name="dateFin">La date entre laquelle l'agent s'est authentifié sur un poste de travail.</param>
        /// <param name="idReseau">Filtre de réseau.</param>
        public IEnumerable<IDataRecord> ObtenirSommaireAgentsModeLocalFiltreReseau(DateTime dateDebut, DateTime dateFin, int idReseau)
        {
            // Returns at most one row, holding the distinct count for idReseau. No row means that
            // network had no agent with a token expiring in the window.
            return _requeteStatistiques.Obtenir(RequeteSommaireAgentsModeLocalFiltreReseau, dateDebut, dateFin, idReseau);
        }

        /// <summary>
        /// Obtient le sommaire pour les statistiques.
        /// </summary>
        /// <param name="dateDebut">Début de la période pour la création du portfolio.</param>
        /// <param name="dateFin">Fin de la période pour la création du portfolio.</param>
        /// <param name="idReseau">Filtre de réseau.</param>
        public IEnumerable<IDataRecord> ObtenirSommairePlateformeFiltreReseau(DateTime dateDebut, DateTime dateFin, int idReseau)
        {
            // Several rows may come back for the one network, one per product code.
            return _requeteStatistiques.Obtenir(RequeteSommairePlateformeFiltreReseau, dateDebut, dateFin, idReseau);
        }

        /// <summary>
        /// Obtient les protections pour les statistiques.
        /// </summary>
        /// <param name="dateDebut">Début de la période pour la création du portfolio.</param>
        /// <param name="dateFin">Fin de la période pour la création du portfolio.</param>
        /// <param name="idReseau">Filtre de réseau.</param>
        public IEnumerable<IDataRecord> ObtenirProtectionsFiltreReseau(DateTime dateDebut, DateTime dateFin, int idReseau)
        {
            // Returns the same columns and ordinals as ObtenirProtections, restricted to
            // portfolios of agents in idReseau.
            return _requeteStatistiques.Obtenir(RequeteProtectionsFiltreReseau, dateDebut, dateFin, idReseau);
        }

        /// <summary>
        /// Obtient la liste des agents pour les statistiques.
        /// </summary>
        /// <param name="dateDebut">Début de la période pour la création du portfolio.</param>
        /// <param name="dateFin">Fin de la période pour la création du portfolio.</param>
        /// <param name="idReseau">Filtre de réseau.</param>
        public IEnumerable<IDataRecord> ObtenirAgentsFiltreReseau(DateTime dateDebut, DateTime dateFin, int idReseau)
        {
            // Returns the same columns as ObtenirAgents, listing only agents whose own IdReseau
            // equals idReseau.
            return _requeteStatistiques.Obtenir(RequeteAgentsFiltreReseau, dateDebut, dateFin, idReseau);
        }
    }
}
