/*
 * Reads income-bracket rows from IPAT1012_RENTE_MAXIMALE through ADO.NET and passes each reader to
 * the injected IMontantRenteMaximum to build TrancheMontantRente values. Every public method opens
 * its own connection from the "Calcul" connection string, runs fixed SQL text, and disposes
 * connection, command and reader through using blocks. Two methods return one bracket per product
 * family (lowest or highest income threshold). One returns a scalar rente for the family code
 * written into its query. One returns the pair of brackets that surround a given income within a
 * family.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.AccessLayers;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Assembleurs;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Support.AccessLayer.DataAccess
{
    public class MontantRenteMaximumBD : IMontantRenteMaximumBD
    {
        #region Constantes
        /// <summary>
        /// Assembler that maps readers to business objects; set once by the constructor and shared
        /// by all queries.
        /// </summary>
        private readonly IMontantRenteMaximum _montantRenteMaximum;


        /// <summary>
        /// ROW_NUMBER restarts for each CO_FAML_PRODT and orders by ascending MO_TRANC_REVN, so
        /// rank 1 is the smallest threshold of each family and exactly one row per family is
        /// returned. For example, thresholds 1000, 2000 and 3000 give the 1000 row. The columns
        /// come out in the order AssemblerTranchesMaximalesMontantRentes reads them: family,
        /// income, maximum rente, employment insurance.
        /// </summary>
        private const string SQL_PREMIERE_TRANCHE_PAR_FAMILLE = @"WITH tranches AS (
                                                                        SELECT r.CO_FAML_PRODT,
                                                                               r.MO_TRANC_REVN,
	                                                                           r.MO_RENTE_MAXML,
	                                                                           r.MO_RENTE_ASURN_EMPLO,
                                                                               ROW_NUMBER() OVER(PARTITION BY r.CO_FAML_PRODT ORDER BY r.MO_TRANC_REVN ASC) AS rang
                                                                          FROM IPAT1012_RENTE_MAXIMALE r)
                                                                    SELECT t.CO_FAML_PRODT,
                                                                           t.MO_TRANC_REVN,
                                                                           t.MO_RENTE_MAXML,
                                                                           t.MO_RENTE_ASURN_EMPLO
                                                                      FROM tranches t
                                                                    WHERE t.rang = 1";

        /// <summary>
        /// Same shape as the previous query, but the descending order makes rank 1 the highest
        /// threshold of each family; with 1000, 2000 and 3000 it keeps 3000.
        /// </summary>
        private const string SQL_DERNIERE_TRANCHE_PAR_FAMILLE = @"WITH tranches AS (
                                                                        SELECT r.CO_FAML_PRODT,
                                                                               r.MO_TRANC_REVN,
	                                                                           r.MO_RENTE_MAXML,
	                                                                           r.MO_RENTE_ASURN_EMPLO,
                                                                               ROW_NUMBER() OVER(PARTITION BY r.CO_FAML_PRODT ORDER BY r.MO_TRANC_REVN DESC) AS rang
                                                                          FROM IPAT1012_RENTE_MAXIMALE r)
                                                                    SELECT t.CO_FAML_PRODT,
                                                                           t.MO_TRANC_REVN,
                                                                           t.MO_RENTE_MAXML,
                                                                           t.MO_RENTE_ASURN_EMPLO
                                                                      FROM tranches t
                                                                    WHERE t.rang = 1";

        private const string SQL_MONTANT_RENTE_MAX_ASSURANCE_SALAIRE = @"SELECT TOP (1) MO_RENTE_MAXML
                                                                            FROM IPAT1012_RENTE_MAXIMALE
                                                                            WHERE @montant <= MO_TRANC_REVN AND CO_FAML_PRODT = 1037442000
                                                                            ORDER BY MO_TRANC_REVN ASC";

        private const string SQL_MONTANT_RENTE_MAX_INFERIEUR = @"SELECT TOP (1) MO_RENTE_MAXML,
                                                                            MO_TRANC_REVN,
                                                                            MO_RENTE_MAXML_REGRP_CONTR,
                                                                            MO_RENTE_ASURN_EMPLO
                                                                            FROM IPAT1012_RENTE_MAXIMALE
                                                                            WHERE @montant >= MO_TRANC_REVN  AND CO_FAML_PRODT = @famille
                                                                            ORDER BY MO_TRANC_REVN DESC";

        private const string SQL_MONTANT_RENTE_MAX_SUPERIEUR = @"SELECT TOP (1) MO_RENTE_MAXML,
                                                                            MO_TRANC_REVN,
                                                                            MO_RENTE_MAXML_REGRP_CONTR,
                                                                            MO_RENTE_ASURN_EMPLO
                                                                            FROM IPAT1012_RENTE_MAXIMALE
                                                                            WHERE @montant < MO_TRANC_REVN AND CO_FAML_PRODT = @famille
                                                                            ORDER BY MO_TRANC_REVN ASC";
        #endregion

        /// <summary>
        /// Chaine de connexion SQL
        /// </summary>
        public virtual string ChaineConnexion
        {
            get
            {
                // Looked up in configuration on every access; virtual, so a subclass can supply
                // another string.
                return ConfigurationManager.ConnectionStrings["Calcul"].ConnectionString;
            }
        }
        #region Constructeurs
        public MontantRenteMaximumBD(IMontantRenteMaximum montantRenteMaximum)
        {
            _montantRenteMaximum = montantRenteMaximum;
        }
        #endregion

        #region Methodes
        public Dictionary<int, TrancheMontantRente> ObtenirTranchesMaximalesMontantRentes()
        {
            using (var connexion = new SqlConnection(ChaineConnexion))
            {
                connexion.Open();
                using (var requete = connexion.CreateCommand())
                {
                    // The descending query is used here, so each dictionary value is the family's
                    // highest bracket.
                    requete.CommandText = SQL_DERNIERE_TRANCHE_PAR_FAMILLE;
                    using (var lecteur = requete.ExecuteReader())
                    {
                        // The assembler reads every row before the using block disposes the
                        // reader; the keys are family codes.
                        var tranches = _montantRenteMaximum.AssemblerTranchesMaximalesMontantRentes(lecteur);
                        return tranches;
                    }
                }
            }
        }

        public Dictionary<int, TrancheMontantRente> ObtenirTranchesMinimalesMontantRentes()
        {
            using (var connexion = new SqlConnection(ChaineConnexion))
            {
                connexion.Open();
                using (var requete = connexion.CreateCommand())
                {
                    // Same assembler and column order as the previous method, but each value is
                    // the family's lowest bracket.
                    requete.CommandText = SQL_PREMIERE_TRANCHE_PAR_FAMILLE;
                    using (var lecteur = requete.ExecuteReader())
                    {
                        var tranches = _montantRenteMaximum.AssemblerTranchesMaximalesMontantRentes(lecteur);
                        return tranches;
                    }
                }
            }
        }

        public int ObtenirMontantRenteMaxAssuranceSalaire(int montantRevenu)
        {
            using (var connexion = new SqlConnection(ChaineConnexion))
            {
                connexion.Open();
                using (var requete = connexion.CreateCommand())
                {
                    requete.CommandText = SQL_MONTANT_RENTE_MAX_ASSURANCE_SALAIRE;
                    requete.Parameters.AddWithValue("@montant", montantRevenu);
                    // When no threshold is at or above the amount, ExecuteScalar returns null and
                    // the cast to int throws.
                    int renteMax = (int)requete.ExecuteScalar();
                    return renteMax;
                }
            }
        }

        public (TrancheMontantRente trancheMontantRenteMin, TrancheMontantRente trancheMontantRenteMax) ObtenirMontantRenteMax(int montantRevenu, int famille)
        {
            using (var connexion = new SqlConnection(ChaineConnexion))
            {
                connexion.Open();
                using (var requete = connexion.CreateCommand())
                {
                    // Both queries use @montant and @famille, so the parameters are added once and
                    // reused; only CommandText changes between the two executions.
                    requete.Parameters.AddWithValue("@montant", montantRevenu);
                    requete.Parameters.AddWithValue("@famille", famille);
                    requete.CommandText = SQL_MONTANT_RENTE_MAX_INFERIEUR;
                    TrancheMontantRente trancheInferieure;
                    using (var lecteur = requete.ExecuteReader())
                    {
                        // The first reader is disposed before the second ExecuteReader, because
                        // SqlCommand refuses to execute while another reader is still open on the
                        // same connection.
                        trancheInferieure = _montantRenteMaximum.AssemblerTranche(lecteur);
                    }
                    requete.CommandText = SQL_MONTANT_RENTE_MAX_SUPERIEUR;
                    TrancheMontantRente trancheSupérieure;
                    using (var lecteur = requete.ExecuteReader())
                    {
                        trancheSupérieure = _montantRenteMaximum.AssemblerTranche(lecteur);
                    }
                    // The lower bracket is returned as the first (min) element and the upper
                    // bracket as the second (max).
                    return (trancheInferieure, trancheSupérieure);
                }
            }
        }
        #endregion
    }
}
