/*
 * Keeps a process-wide, in-memory cache of resource attributes, grouped by application and read
 * from the IXRARIX database. The list of applications comes once from the audience URIs allowed in
 * the identity configuration. For each application, ObtenirInfosRessource loads its resources
 * together with three requirement flags. MajCache rebuilds the whole cache under the write side of
 * a ReaderWriterLockSlim, while TryGetRessource searches it under the read side and loads it on
 * demand. A timer started by the static constructor calls MajCache again every hour, and a failed
 * load leaves the cache null so that the next lookup tries again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IdentityModel.Services;
using System.Text;
using System.Threading;
using System.Timers;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Caching
{
    public sealed class RessourceAttributes
    {
        /// <summary>
        /// 60 * 60 * 1000 = 3,600,000 ms, the interval given to the refresh timer.
        /// </summary>
        private const int DureeIntervalleMs = 60 * 60 * 1000; //1 heure en millisecondes

        /// <summary>
        /// The key is an audience URI in AbsoluteUri form and the value holds that application's
        /// resources. Null means the cache was never loaded or the last load failed. This field is
        /// replaced or filled only while the write lock is held.
        /// </summary>
        private static Dictionary<string, List<RessourceAttributesInfo>> mListeRessourcesInformations = null;

        private static ReaderWriterLockSlim cacheLock = new ReaderWriterLockSlim();

        private static System.Timers.Timer mTimer = null;
        /// <summary>
        /// Loaded on the first refresh and reused afterwards, so later hourly refreshes do not pick
        /// up changes to the configured audience URIs.
        /// </summary>
        private static List<string> mListeCodeApplication = null;

        /// <summary>
        /// Runs once, before the class is first used, and starts a repeating timer. The first load
        /// does not happen here; it happens on the first lookup or when the timer first fires, an
        /// hour later.
        /// </summary>
        static RessourceAttributes()
        {
            mTimer = new System.Timers.Timer(DureeIntervalleMs);
            mTimer.Elapsed += OnTimedEvent;
            mTimer.AutoReset = true;
            mTimer.Enabled = true;
        }

        /// <summary>
        /// Searches each application's list for a resource whose NomPhysique equals the name
        /// exactly and returns true with ressource set to the first match. It makes at most two
        /// passes and loads the cache before a pass whenever the cache is null; an exception from
        /// that load leaves this method. Dictionary order is not defined, so when two applications
        /// share a name, which one wins is not fixed. On a miss the method returns false, and
        /// ressource is null if any list was searched.
        /// </summary>
        public static bool TryGetRessource(string nomPhysiqueRessource, ref RessourceAttributesInfo ressource)
        {

            int i = 0;

            do
            {

                i += 1;
                // The load runs before the read lock is taken because ReaderWriterLockSlim, in its
                // default no-recursion mode, does not allow entering the write lock while the read
                // lock is held.
                if (mListeRessourcesInformations == null) MajCache();
                cacheLock.EnterReadLock();

                try
                {
                    // In a do-while, continue jumps to the loop condition after finally releases
                    // the lock, so a cache that is still null leads to the second pass and then to
                    // false.
                    if (mListeRessourcesInformations == null) continue;

                    foreach (List<RessourceAttributesInfo> listeRessources in mListeRessourcesInformations.Values)
                    {
                        // Find returns null on a miss, so ressource is overwritten for each list
                        // searched until one matches.
                        ressource = listeRessources.Find((RessourceAttributesInfo ressourceRecherche) => ressourceRecherche.NomPhysique == nomPhysiqueRessource);
                        if (ressource != null)
                        {
                            Tracing.Information(System.Reflection.MethodBase.GetCurrentMethod().Name, "Resssource {0} retrouvée.", nomPhysiqueRessource);
                            return true;
                        }
                    }

                }
                finally
                {
                    cacheLock.ExitReadLock();
                }

            } while (i < 2);

            return false;

        }

        /// <summary>
        /// Raised by the timer every hour; it rebuilds the cache even when nothing has read it.
        /// </summary>
        private static void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            MajCache();
        }

        /// <summary>
        /// Discards the current cache and rebuilds it from scratch while holding the write lock.
        /// Lookups therefore wait until the whole rebuild ends instead of seeing a partly filled
        /// dictionary. The lock is released in finally on every path.
        /// </summary>
        private static void MajCache()
        {
            Tracing.Information(System.Reflection.MethodBase.GetCurrentMethod().Name, "Mise à jour de la cache des ressources");
            cacheLock.EnterWriteLock();
            try
            {
                // A fresh dictionary is assigned first because ObtenirInfosRessource adds to this
                // field directly.
                mListeRessourcesInformations = new Dictionary<string, List<RessourceAttributesInfo>>();
                if (mListeCodeApplication == null) mListeCodeApplication = ObtenirApplications();
                foreach (string codeApplication in mListeCodeApplication)
                {
                    ObtenirInfosRessource(codeApplication);

                }
            }
            catch
            {
                // On any failure the partly filled cache is discarded and set to null, and the
                // exception is rethrown, so the next TryGetRessource call tries the load again.
                mListeRessourcesInformations = null;
                throw;
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Reads the allowed audience URIs from the federation configuration and returns their
        /// AbsoluteUri strings in configuration order, each one only once.
        /// </summary>
        private static List<string> ObtenirApplications()
        {
            List<string> listeAudienceURITmp = new List<string>();
            Tracing.Information(System.Reflection.MethodBase.GetCurrentMethod().Name, "Obtention des applications (audienceUris) de la section system.identityModel/identityConfiguration du fichier de configuration");
            foreach (Uri uri in FederatedAuthentication.FederationConfiguration.IdentityConfiguration.SecurityTokenHandlers.Configuration.AudienceRestriction.AllowedAudienceUris)
            {

                if (!listeAudienceURITmp.Contains(uri.AbsoluteUri))
                {
                    Tracing.Information(System.Reflection.MethodBase.GetCurrentMethod().Name, "Ajout de l'application {0} a la liste des applications concerné par l'authorisation", uri.AbsoluteUri);
                    listeAudienceURITmp.Add(uri.AbsoluteUri);
                }

            }

            return listeAudienceURITmp;

        }

        /// <summary>
        /// Loads the resources of one application into mListeRessourcesInformations. It must run
        /// with the write lock held and the dictionary already created, and MajCache ensures both.
        /// Each row becomes one RessourceAttributesInfo. An application with no rows gets no key at
        /// all, so lookups never see it.
        /// </summary>
        private static void ObtenirInfosRessource(string codeApplication)
        {
            List<RessourceAttributesInfo> listeRessourcesInfo = null;
            RessourceAttributesInfo ressourceInfo = null;
            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    StringBuilder sbSQL = new StringBuilder();
                    sbSQL.AppendLine("SELECT T0807.NM_PHYSQ_RESRC,");
                    sbSQL.AppendLine("       T0805.IN_REQRT_RELTN_PROPR,");
                    sbSQL.AppendLine("       T0805.IN_REQRT_POINT_ENTRE_EXTRA,");
                    sbSQL.AppendLine("       T0805.IN_REQRT_POINT_ENTRE_INTRA");
                    // NOLOCK lets this read proceed without waiting on writers, at the cost of
                    // possibly reading uncommitted rows.
                    sbSQL.AppendLine("FROM IDCT0807_RESRC T0807 WITH (NOLOCK)");
                    sbSQL.AppendLine("INNER JOIN IDCT0808_FONCN_RESRC T0808 WITH (NOLOCK)");
                    sbSQL.AppendLine("ON T0808.ID_RESRC = T0807.ID_RESRC");
                    sbSQL.AppendLine("INNER JOIN IDCT0805_FONCN T0805 WITH (NOLOCK)");
                    sbSQL.AppendLine("ON T0808.ID_FONCN = T0805.ID_FONCN");
                    sbSQL.AppendLine("INNER JOIN IDCT0806_APLIC T0806 WITH (NOLOCK)");
                    sbSQL.AppendLine("ON T0805.CO_APLIC_FONCN = T0806.CO_APLIC");
                    // The audience URI string is compared with the application's physical name
                    // column, so rows load only where the stored name equals that exact string.
                    sbSQL.AppendLine("WHERE T0806.NM_PHYSQ_APLIC = @NM_PHYSQ_APLIC");

                    cmd.CommandText = sbSQL.ToString();
                    cmd.Connection = conn;
                    cmd.Parameters.Add(new SqlParameter("@NM_PHYSQ_APLIC", SqlDbType.VarChar, 100) { Value = codeApplication });

                    Tracing.Information(System.Reflection.MethodBase.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(cmd));

                    try
                    {

                        Tracing.Information(System.Reflection.MethodBase.GetCurrentMethod().Name, "Obtention des ressources associées à l'application {0}", codeApplication);

                        conn.Open();

                        using (IDataReader reader = cmd.ExecuteReader())
                        {

                            while (reader.Read())
                            {

                                ressourceInfo = new RessourceAttributesInfo();

                                // Only the name and the three flags are read; ListeTypeActivite
                                // stays null and IndJournalisable stays false.
                                ressourceInfo.NomPhysique = reader.GetString("NM_PHYSQ_RESRC");
                                ressourceInfo.IndRequiertPTEExtranet = reader.GetBoolean("IN_REQRT_POINT_ENTRE_EXTRA");
                                ressourceInfo.IndRequiertPTEIntranet = reader.GetBoolean("IN_REQRT_POINT_ENTRE_INTRA");
                                ressourceInfo.IndRequiertRelationProprietaire = reader.GetBoolean("IN_REQRT_RELTN_PROPR");

                                // The first row of an application creates its list, and later rows
                                // are appended to that list.
                                if (!mListeRessourcesInformations.ContainsKey(codeApplication))
                                {
                                    listeRessourcesInfo = new List<RessourceAttributesInfo>();
                                    listeRessourcesInfo.Add(ressourceInfo);
                                    mListeRessourcesInformations.Add(codeApplication, listeRessourcesInfo);
                                }
                                else
                                {
                                    listeRessourcesInfo = mListeRessourcesInformations[codeApplication];
                                    listeRessourcesInfo.Add(ressourceInfo);
                                }

                            }

                            if (!mListeRessourcesInformations.ContainsKey(codeApplication) || mListeRessourcesInformations[codeApplication] == null)
                            {
                                Tracing.Information(System.Reflection.MethodBase.GetCurrentMethod().Name, "Aucune ressources trouvés");
                            }
                            else
                            {
                                Tracing.Information(System.Reflection.MethodBase.GetCurrentMethod().Name, "{0} ressources trouvés", mListeRessourcesInformations[codeApplication].Count);
                            }

                        }

                        conn.Close();

                    }
                    catch (Exception ex)
                    {
                        // A failure is traced, then rethrown wrapped in a plain Exception that
                        // names the application and keeps the original as the inner exception;
                        // MajCache then clears the cache.
                        Tracing.Erreur(System.Reflection.MethodBase.GetCurrentMethod().Name, ex, "La requete d'obtention des ressources associées à l'application {0} a échoué", codeApplication);
                        throw new Exception(string.Format("La requete d'obtention des ressources associées à l'application {0} a échoué", codeApplication), ex);
                    }

                }
            }
        }

    }
}
