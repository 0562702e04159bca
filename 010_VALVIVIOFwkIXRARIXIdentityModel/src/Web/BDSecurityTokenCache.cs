/*
 * Stores WIF session security tokens in a SQL Server database: each token is serialized into table
 * SEST0101_SECRT_TOKN_CACH under a three-part key (context id, key generation, endpoint id). Table
 * SEST0102_RELAT_TOKN_ID maps keys from before a token reissue to the key issued after it.
 * BeforeReIssue and AfterReIssue must be called as a pair: the first turns the old token's key
 * into a "ctx|gen|ep" string, and the second parses that string back and records the old-to-new
 * mapping. Get and AddOrUpdate look for the exact key first and then follow one mapping. Each
 * database method opens its own connection from the "SecurityTokenCache" connection string, logs
 * any exception and returns false or leaves its output untouched rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IdentityModel.Tokens;
using System.Reflection;
using System.Text;
using System.Xml;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Serializer;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Utility;

// Accès d'une cache dans une base de données pour le session cookie
// Classe BDSecurityTokenCache implémentant la classe SessionSecurityTokenCache
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Web
{
    /// <summary>
    /// Stateless apart from the configured lifetime, since every database call opens and closes its
    /// own connection; the lookup and mapping logic below depends only on the rows in the two
    /// tables.
    /// </summary>
    public class BDSecurityTokenCache : SessionSecurityTokenCache, IDSFSecurityTokenCache
    {
        #region Création de la classe BDSecurityTokenCache

        // Durée de vie par défaut (en minutes) d'un élément inutilisé dans la cache
        private const int MinuteCacheUnusedItemLifeTime = 15;

        /// <summary>
        /// Set once in the constructor and only read afterwards through CacheUnusedItemLifeTime.
        /// </summary>
        private TimeSpan mCacheUnusedItemLifeTime;

        #region constructeur

        // Configuration du module
        public BDSecurityTokenCache()
        {
            // The app setting is read as a number of whole minutes, for example "30" gives
            // 00:30:00 and "90" gives 01:30:00.
            int cacheUnusedItemLifeTime;
            if (int.TryParse(ConfigurationManager.AppSettings["BDSecurityTokenCacheUnusedItemLifetime"], out cacheUnusedItemLifeTime))
            {
                mCacheUnusedItemLifeTime = new TimeSpan(0, cacheUnusedItemLifeTime, 0);
            }
            else
            {
                // Used when the setting is missing or is not an integer, for example "" or "15m",
                // which both fall back to 15 minutes.
                mCacheUnusedItemLifeTime = new TimeSpan(0, MinuteCacheUnusedItemLifeTime, 0);
            }
        }

        #endregion

        #region Implement Methods and Properties

        // Retourne la clé de l'élément de la cache
        public string BeforeReIssue(SessionSecurityToken token)
        {
            // Null is rejected here because GetFormatKey and the tracing call both dereference the
            // token.
            if (token == null)
            {
                throw new ArgumentNullException("token est null");
            }

            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Appel de la fonction BeforeReIssue avec clé : {0}.", token.ToStringFormat());

            // The returned "ctx|gen|ep" string is the only state carried to AfterReIssue, which
            // splits it on '|' to recover the old key.
            return GetFormatKey(token);
        }

        // Réalise le lien entre les anciennes et les nouvelles clés
        public void AfterReIssue(string beforeReIssueInfo, SessionSecurityToken newToken)
        {
            // The six parts start empty and are filled through ref by the GetKey overloads below.
            string contextIdBefore = string.Empty;
            string keyGenerationBefore = string.Empty;
            string endPointIdBefore = string.Empty;
            string contextIdAfter = string.Empty;
            string keyGenerationAfter = string.Empty;
            string endPointIdAfter = string.Empty;

            // Parses the string produced by BeforeReIssue; an empty or null string throws here,
            // before anything is written.
            GetKey(beforeReIssueInfo, ref contextIdBefore, ref keyGenerationBefore, ref endPointIdBefore);
            // The new token's key parts are read directly from the token, in the same way
            // GetFormatKey builds the old ones.
            GetKey(newToken, ref contextIdAfter, ref keyGenerationAfter, ref endPointIdAfter);
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Appel de la fonction AfterReIssue avec beforeReIssueInfo({0}) et la nouvelle clé (contextId:={1};keyGeneration:={2};endPointId:={3}).", beforeReIssueInfo, contextIdAfter, keyGenerationAfter, endPointIdAfter);

            // Ajouter les clés dans la cache de relation (SEST0102_RELAT_TOKN_ID)
            InsertMappingKeys(contextIdBefore, keyGenerationBefore, endPointIdBefore, contextIdAfter, keyGenerationAfter, endPointIdAfter);

            // Mise à jour des clés si une relation précédente existe 
            UpdateMappingKeys(contextIdBefore, keyGenerationBefore, endPointIdBefore, contextIdAfter, keyGenerationAfter, endPointIdAfter);
        }

        // Durée de vie minimal dans la cache
        public TimeSpan CacheUnusedItemLifeTime
        {
            // Exposes the configured or default lifetime; this class reads it nowhere else.
            get
            {
                return mCacheUnusedItemLifeTime;
            }
        }

        // Tentative d'obtenir la valeur du SessionSecurityToken dans la cache actuel
        private bool TryGetEntry(SessionSecurityTokenCacheKey key, ref SessionSecurityToken value)
        {
            string contextId = string.Empty;
            string keyGeneration = string.Empty;
            string endPointId = string.Empty;

            // Breaks the WIF cache key into the same three strings that serve as the database key
            // columns.
            GetKey(key, ref contextId, ref keyGeneration, ref endPointId);
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Obtenir la clé (contextId:={0};keyGeneration:={1};endPointId:={2}) à partir de la cache.", contextId, keyGeneration, endPointId);

            // TryGetEntry therefore follows the same direct-then-mapped lookup as Get.
            return TryGetKeyCache(contextId, keyGeneration, endPointId, ref value);
        }

        #endregion

        #region Recherche de clé

        // Essai d'obtenir la valeur de la clé
        private bool TryGetKeyCache(string contextId, string keyGeneration, string endPointId, ref SessionSecurityToken token)
        {
            string contextIdAfter = string.Empty;
            string keyGenerationAfter = string.Empty;
            string endPointIdAfter = string.Empty;

            // The exact key is tried first, so a token row stored under the requested key wins
            // over any mapping for that key.
            if (GetKeyExist(contextId, keyGeneration, endPointId, ref token))
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "La clé (contextId:={0};keyGeneration:={1};endPointId:={2}) a été retrouvée dans la cache.", contextId, keyGeneration, endPointId);
                return true;
            }
            else if (GetMappingKeysExist(contextId, keyGeneration, endPointId, ref contextIdAfter, ref keyGenerationAfter, ref endPointIdAfter))
            {
                // Only one mapping hop is followed; AfterReIssue's UpdateMappingKeys re-points
                // older mappings to the newest key, which keeps a chain A→B→C stored as A→C and
                // B→C.
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "La clé (contextId:={0};keyGeneration:={1};endPointId:={2}) est mappée sur la clé (contextId:={3};keyGeneration:={4};endPointId:={5}).", contextId, keyGeneration, endPointId, contextIdAfter, keyGenerationAfter, endPointIdAfter);
                // Returns false if the mapped key's token row has since been deleted, leaving
                // token unchanged.
                return GetKeyExist(contextIdAfter, keyGenerationAfter, endPointIdAfter, ref token);
            }
            else
            {
                // Also reached when the database calls failed, because GetKeyExist and
                // GetMappingKeysExist both return false after logging an exception.
                Tracing.Error(MethodBase.GetCurrentMethod().Name, null, "La cache relié à la clé (contextId:={0};keyGeneration:={1};endPointId:={2}) n'existe plus et aucun ReIssuedTokenMapping n'a été trouvé.", contextId, keyGeneration, endPointId);
                return false;
            }
        }

        // Essai d'obtenir la valeur des propriétés en fonction de la clé
        private void GetKey(SessionSecurityTokenCacheKey key, ref string contextId, ref string keyGeneration, ref string endpointId)
        {
            Tracing.Verbose(MethodBase.GetCurrentMethod().Name, key.ToStringFormat());

            // The GetSafe* helpers supply the three strings used as database key columns; the same
            // helpers are applied to tokens in the next overload and in GetFormatKey.
            contextId = key.GetSafeContextId();
            keyGeneration = key.GetSafeKeyGeneration();
            endpointId = key.GetSafeEndpointId();
        }

        // Essai d'obtenir la valeur des propriétés en fonction du token
        private void GetKey(SessionSecurityToken token, ref string contextId, ref string keyGeneration, ref string endpointId)
        {
            Tracing.Verbose(MethodBase.GetCurrentMethod().Name, token.ToStringFormat());

            contextId = token.GetSafeContextId();
            keyGeneration = token.GetSafeKeyGeneration();
            endpointId = token.GetSafeEndpointId();
        }

        // Obtenir les clés du nouveau token
        private void GetKey(string completeKey, ref string contextId, ref string keyGeneration, ref string endPointId)
        {
            // Null or empty input throws NotImplementedException, which AfterReIssue does not
            // catch.
            if (string.IsNullOrEmpty(completeKey))
            {
                throw new NotImplementedException("Clé beforeReIssueInfo vide");
            }

            // Fields are taken by position: "c1|g2|ep" gives contextId "c1", keyGeneration "g2",
            // endPointId "ep"; input with fewer than two '|' separators throws
            // IndexOutOfRangeException on the missing index.
            contextId = completeKey.Split('|')[0];
            keyGeneration = completeKey.Split('|')[1];
            endPointId = completeKey.Split('|')[2];
        }

        // Retourne les clés du token
        private string GetFormatKey(SessionSecurityToken token)
        {
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Appel de la fonction GetFormatKey. Token : {0}", token.ToStringFormat());

            // The '|' separator and the field order here must match the positions read back by
            // GetKey(string).
            string key = string.Format("{0}|{1}|{2}", token.GetSafeContextId(), token.GetSafeKeyGeneration(), token.GetSafeEndpointId());
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Appel de la fonction GetFormatKey. Clé formaté : {0}", key);
            return key;
        }

        // Récupérer la valeur du token dans la cache
        private bool GetKeyExist(string contextId, string keyGeneration, string endPointId, ref SessionSecurityToken token)
        {
            // Stays false when an exception is caught, so a database failure looks the same as a
            // missing row to callers.
            bool result = false;
            SqlConnection connection = null;
            SqlCommand command = null;
            StringBuilder sSQL = null;

            try
            {
                // A missing "SecurityTokenCache" connection string makes this line throw, and the
                // catch below turns that into a false result.
                connection = new SqlConnection(ConfigurationManager.ConnectionStrings["SecurityTokenCache"].ConnectionString);
                connection.Open();

                sSQL = new StringBuilder();
                sSQL.Append("SELECT CONTX_ID, KEY_GENRT, END_POINT_ID, TOKN_CONTN, DA_CREAT ");
                // NOLOCK reads without taking shared locks, so the lookup does not wait on
                // concurrent writers but may see uncommitted rows.
                sSQL.Append("FROM SEST0101_SECRT_TOKN_CACH WITH(NOLOCK) ");
                sSQL.Append("WHERE CONTX_ID = @CONTX_ID ");
                sSQL.Append("AND KEY_GENRT = @KEY_GENRT ");
                sSQL.Append("AND END_POINT_ID = @END_POINT_ID ");

                command = new SqlCommand(sSQL.ToString(), connection);

                command.Parameters.Add("@CONTX_ID", SqlDbType.VarChar, 32);
                command.Parameters["@CONTX_ID"].Value = contextId;

                command.Parameters.Add("@KEY_GENRT", SqlDbType.VarChar, 32);
                command.Parameters["@KEY_GENRT"].Value = keyGeneration;

                command.Parameters.Add("@END_POINT_ID", SqlDbType.VarChar, 50);
                command.Parameters["@END_POINT_ID"].Value = endPointId;

                using (IDataReader reader = command.ExecuteReader())
                {
                    // Only the first matching row is read; the three key columns are expected to
                    // identify a single token.
                    if (reader.Read())
                    {
                        byte[] serialize;
                        SessionSecurityTokenSerializer serializerToken;

                        // A first GetBytes call with a null buffer returns the stored length,
                        // which sizes the array; checked throws OverflowException if the length
                        // exceeds int range.
                        serialize = new byte[checked((int)reader.GetBytes("TOKN_CONTN", 0, null, 0, int.MaxValue))];
                        serializerToken = new SessionSecurityTokenSerializer();
                        // A second call copies the bytes into the array sized from the length
                        // returned above.
                        reader.GetBytes("TOKN_CONTN", 0, serialize, 0, int.MaxValue);

                        // The token is assigned only on success, so callers keep their previous
                        // value (null in Get) whenever no row is found or an error occurs.
                        token = serializerToken.Deserialize(serialize);

                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are swallowed here; the finally block still releases the command and the
                // connection.
                Tracing.Error(MethodBase.GetCurrentMethod().Name, ex, "Erreur sur la BD SecurityTokenCache");
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }

            return result;
        }

        // Insérer le token dans la cache
        private void InsertSecretTokenCache(string contextId, string keyGeneration, string endPointId, SessionSecurityToken value)
        {
            SqlConnection connection = null;
            SqlCommand command = null;
            StringBuilder sSQL = null;
            // A new serializer is created per call; GetKeyExist and UpdateSecretTokenCache
            // likewise create their own.
            SessionSecurityTokenSerializer serializer = new SessionSecurityTokenSerializer();

            try
            {
                connection = new SqlConnection(ConfigurationManager.ConnectionStrings["SecurityTokenCache"].ConnectionString);
                connection.Open();

                sSQL = new StringBuilder();
                sSQL.Append("INSERT INTO SEST0101_SECRT_TOKN_CACH ");
                sSQL.Append("(CONTX_ID, KEY_GENRT, END_POINT_ID, TOKN_CONTN, DA_CREAT) ");
                sSQL.Append("VALUES(@CONTX_ID, @KEY_GENRT, @END_POINT_ID, @TOKN_CONTN, @DA_CREAT)");

                command = new SqlCommand(sSQL.ToString(), connection);

                command.Parameters.Add("@CONTX_ID", SqlDbType.VarChar, 32);
                command.Parameters["@CONTX_ID"].Value = contextId;

                command.Parameters.Add("@KEY_GENRT", SqlDbType.VarChar, 32);
                command.Parameters["@KEY_GENRT"].Value = keyGeneration;

                command.Parameters.Add("@END_POINT_ID", SqlDbType.VarChar, 50);
                command.Parameters["@END_POINT_ID"].Value = endPointId;

                command.Parameters.Add("@TOKN_CONTN", SqlDbType.Binary);
                // The token is stored as the serializer's byte array, which GetKeyExist later
                // passes back to Deserialize.
                command.Parameters["@TOKN_CONTN"].Value = serializer.Serialize(value);

                command.Parameters.Add("@DA_CREAT", SqlDbType.DateTime);
                // The creation time is the server's local clock time, not UTC.
                command.Parameters["@DA_CREAT"].Value = DateTime.Now;

                // Nothing here prevents a second row for a key that already has one; AddOrUpdate
                // calls this only after the update path did not succeed.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Tracing.Error(MethodBase.GetCurrentMethod().Name, ex, "Erreur sur la BD SecurityTokenCache");
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
        }

        // Mettre à jour le token dans la cache
        private bool UpdateSecretTokenCache(string contextId, string keyGeneration, string endPointId, SessionSecurityToken value)
        {
            // Unlike the other methods, this one relies on using blocks to dispose the command and
            // the connection.
            try
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["SecurityTokenCache"].ConnectionString))
                using (SqlCommand command = new SqlCommand("UPDATE SEST0101_SECRT_TOKN_CACH SET TOKN_CONTN = @TOKN_CONTN WHERE CONTX_ID = @CONTX_ID AND KEY_GENRT = @KEY_GENRT AND END_POINT_ID = @END_POINT_ID", connection))
                {
                    command.Parameters.Add("@TOKN_CONTN", SqlDbType.Binary);
                    // Sets only TOKN_CONTN; DA_CREAT keeps the time of the original insert.
                    command.Parameters["@TOKN_CONTN"].Value = new SessionSecurityTokenSerializer().Serialize(value);
                    command.Parameters.Add("@CONTX_ID", SqlDbType.VarChar, 32);
                    command.Parameters["@CONTX_ID"].Value = contextId;
                    command.Parameters.Add("@KEY_GENRT", SqlDbType.VarChar, 32);
                    command.Parameters["@KEY_GENRT"].Value = keyGeneration;
                    command.Parameters.Add("@END_POINT_ID", SqlDbType.VarChar, 50);
                    command.Parameters["@END_POINT_ID"].Value = endPointId;

                    connection.Open();
                    // Returns false when no row has this exact key, for example one found only
                    // through a mapping, which makes AddOrUpdate insert a row instead.
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                Tracing.Error(MethodBase.GetCurrentMethod().Name, ex, "Erreur sur la BD SecurityTokenCache");
                // A failure is reported as false as well, so AddOrUpdate then attempts an insert.
                return false;
            }
        }

        // Supprimer le token de la cache
        private bool DeleteSecretTokenCache(string contextId, string keyGeneration, string endPointId)
        {
            // Stays false when an exception is caught, which Remove reports the same way as a
            // missing row.
            bool result = false;
            SqlConnection connection = null;
            SqlCommand command = null;
            StringBuilder sSQL = null;

            try
            {
                connection = new SqlConnection(ConfigurationManager.ConnectionStrings["SecurityTokenCache"].ConnectionString);
                connection.Open();

                sSQL = new StringBuilder();
                sSQL.Append("DELETE FROM SEST0101_SECRT_TOKN_CACH ");
                sSQL.Append("WHERE CONTX_ID = @CONTX_ID ");
                sSQL.Append("AND KEY_GENRT = @KEY_GENRT ");
                sSQL.Append("AND END_POINT_ID = @END_POINT_ID ; ");

                // The same batch also drops mappings that point to this key, since the token they
                // would lead to no longer exists.
                sSQL.Append("DELETE FROM SEST0102_RELAT_TOKN_ID ");
                sSQL.Append("WHERE CONTX_ID_AFTR = @CONTX_ID_AFTR ");
                sSQL.Append("AND KEY_GENRT_AFTR = @KEY_GENRT_AFTR ");
                sSQL.Append("AND END_POINT_ID_AFTR = @END_POINT_ID_AFTR ");

                command = new SqlCommand(sSQL.ToString(), connection);

                command.Parameters.Add("@CONTX_ID", SqlDbType.VarChar, 32);
                command.Parameters["@CONTX_ID"].Value = contextId;

                command.Parameters.Add("@KEY_GENRT", SqlDbType.VarChar, 32);
                command.Parameters["@KEY_GENRT"].Value = keyGeneration;

                command.Parameters.Add("@END_POINT_ID", SqlDbType.VarChar, 50);
                command.Parameters["@END_POINT_ID"].Value = endPointId;

                // The mapping's target columns receive the same three values as the token key
                // being deleted.
                command.Parameters.Add("@CONTX_ID_AFTR", SqlDbType.VarChar, 32);
                command.Parameters["@CONTX_ID_AFTR"].Value = contextId;

                command.Parameters.Add("@KEY_GENRT_AFTR", SqlDbType.VarChar, 32);
                command.Parameters["@KEY_GENRT_AFTR"].Value = keyGeneration;

                command.Parameters.Add("@END_POINT_ID_AFTR", SqlDbType.VarChar, 50);
                command.Parameters["@END_POINT_ID_AFTR"].Value = endPointId;

                // Any nonzero row count from the batch counts as success.
                if (command.ExecuteNonQuery() == 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Tracing.Error(MethodBase.GetCurrentMethod().Name, ex, "Erreur sur la BD SecurityTokenCache");
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }

            return result;
        }

        #endregion

        #region Recherche de mapping de clé

        // Récupérer la valeur des clés dans la cache de relation
        private bool GetMappingKeysExist(string contextIdBefore, string keyGenerationBefore, string endPointIdBefore, ref string contextIdAfter, ref string keyGenerationAfter, ref string endPointIdAfter)
        {
            // On failure or when no row matches, the three output strings keep the values the
            // caller passed in.
            bool result = false;
            SqlConnection connection = null;
            SqlCommand command = null;
            StringBuilder sSQL = null;

            try
            {
                connection = new SqlConnection(ConfigurationManager.ConnectionStrings["SecurityTokenCache"].ConnectionString);
                connection.Open();

                sSQL = new StringBuilder();
                sSQL.Append("SELECT CONTX_ID_BEFR, KEY_GENRT_BEFR, END_POINT_ID_BEFR, CONTX_ID_AFTR, KEY_GENRT_AFTR, END_POINT_ID_AFTR ");
                // Rows are looked up by their before-reissue key; a key that has only been a
                // target of a mapping finds nothing here.
                sSQL.Append("FROM SEST0102_RELAT_TOKN_ID WITH(NOLOCK) ");
                sSQL.Append("WHERE CONTX_ID_BEFR = @CONTX_ID_BEFR ");
                sSQL.Append("AND KEY_GENRT_BEFR = @KEY_GENRT_BEFR ");
                sSQL.Append("AND END_POINT_ID_BEFR = @END_POINT_ID_BEFR ");

                command = new SqlCommand(sSQL.ToString(), connection);

                command.Parameters.Add("@CONTX_ID_BEFR", SqlDbType.VarChar, 32);
                command.Parameters["@CONTX_ID_BEFR"].Value = contextIdBefore;

                command.Parameters.Add("@KEY_GENRT_BEFR", SqlDbType.VarChar, 32);
                command.Parameters["@KEY_GENRT_BEFR"].Value = keyGenerationBefore;

                command.Parameters.Add("@END_POINT_ID_BEFR", SqlDbType.VarChar, 50);
                command.Parameters["@END_POINT_ID_BEFR"].Value = endPointIdBefore;

                using (IDataReader reader = command.ExecuteReader())
                {
                    // If several mappings share the same before key, only the first row returned
                    // is used.
                    if (reader.Read())
                    {
                        contextIdAfter = reader.GetString("CONTX_ID_AFTR");
                        keyGenerationAfter = reader.GetString("KEY_GENRT_AFTR");
                        // The endpoint column is read through GetStringNullable, unlike the two
                        // columns above it.
                        endPointIdAfter = reader.GetStringNullable("END_POINT_ID_AFTR");

                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors make the method return false, and TryGetKeyCache then logs that neither
                // the token nor a mapping was found.
                Tracing.Error(MethodBase.GetCurrentMethod().Name, ex, "Erreur sur la BD SecurityTokenCache");
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }

            return result;
        }

        // Insérer les clés dans la cache de relation
        private void InsertMappingKeys(string contextIdBefore, string keyGenerationBefore, string endPointIdBefore, string contextIdAfter, string keyGenerationAfter, string endPointIdAfter)
        {
            SqlConnection connection = null;
            SqlCommand command = null;
            StringBuilder sSQL = null;

            try
            {
                connection = new SqlConnection(ConfigurationManager.ConnectionStrings["SecurityTokenCache"].ConnectionString);
                connection.Open();

                sSQL = new StringBuilder();
                // Each reissue adds one row pairing the old key with the new one.
                sSQL.Append("INSERT INTO SEST0102_RELAT_TOKN_ID ");
                sSQL.Append("(CONTX_ID_BEFR, KEY_GENRT_BEFR, END_POINT_ID_BEFR, CONTX_ID_AFTR, KEY_GENRT_AFTR, END_POINT_ID_AFTR) ");
                sSQL.Append("VALUES(@CONTX_ID_BEFR, @KEY_GENRT_BEFR, @END_POINT_ID_BEFR, @CONTX_ID_AFTR, @KEY_GENRT_AFTR, @END_POINT_ID_AFTR) ");

                command = new SqlCommand(sSQL.ToString(), connection);

                command.Parameters.Add("@CONTX_ID_BEFR", SqlDbType.VarChar, 32);
                command.Parameters["@CONTX_ID_BEFR"].Value = contextIdBefore;

                command.Parameters.Add("@KEY_GENRT_BEFR", SqlDbType.VarChar, 32);
                command.Parameters["@KEY_GENRT_BEFR"].Value = keyGenerationBefore;

                command.Parameters.Add("@END_POINT_ID_BEFR", SqlDbType.VarChar, 50);
                command.Parameters["@END_POINT_ID_BEFR"].Value = endPointIdBefore;

                command.Parameters.Add("@CONTX_ID_AFTR", SqlDbType.VarChar, 32);
                command.Parameters["@CONTX_ID_AFTR"].Value = contextIdAfter;

                command.Parameters.Add("@KEY_GENRT_AFTR", SqlDbType.VarChar, 32);
                command.Parameters["@KEY_GENRT_AFTR"].Value = keyGenerationAfter;

                command.Parameters.Add("@END_POINT_ID_AFTR", SqlDbType.VarChar, 50);
                command.Parameters["@END_POINT_ID_AFTR"].Value = endPointIdAfter;

                // Nothing here removes earlier mappings for the same before key, and a failure
                // only logs.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Tracing.Error(MethodBase.GetCurrentMethod().Name, ex, "Erreur sur la BD SecurityTokenCache");
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
        }

        // Mettre jour les clés dans la cache de relation
        private void UpdateMappingKeys(string contextIdBefore, string keyGenerationBefore, string endPointIdBefore, string contextIdAfter, string keyGenerationAfter, string endPointIdAfter)
        {
            SqlConnection connection = null;
            SqlCommand command = null;
            StringBuilder sSQL = null;

            try
            {
                connection = new SqlConnection(ConfigurationManager.ConnectionStrings["SecurityTokenCache"].ConnectionString);
                connection.Open();

                sSQL = new StringBuilder();
                sSQL.Append("UPDATE SEST0102_RELAT_TOKN_ID ");
                // Rows whose target is the old key are re-pointed to the new key, so lookups still
                // need only one hop.
                sSQL.Append("SET CONTX_ID_AFTR = @CONTX_ID_AFTR1, ");
                sSQL.Append("KEY_GENRT_AFTR = @KEY_GENRT_AFTR1, ");
                sSQL.Append("END_POINT_ID_AFTR = @END_POINT_ID_AFTR1 ");
                sSQL.Append("WHERE CONTX_ID_AFTR = @CONTX_ID_AFTR2 ");
                sSQL.Append("AND KEY_GENRT_AFTR = @KEY_GENRT_AFTR2 ");
                sSQL.Append("AND END_POINT_ID_AFTR = @END_POINT_ID_AFTR2 ");

                command = new SqlCommand(sSQL.ToString(), connection);

                // The "1" parameters hold the new key, written into the target columns.
                command.Parameters.Add("@CONTX_ID_AFTR1", SqlDbType.VarChar, 32);
                command.Parameters["@CONTX_ID_AFTR1"].Value = contextIdAfter;

                command.Parameters.Add("@KEY_GENRT_AFTR1", SqlDbType.VarChar, 32);
                command.Parameters["@KEY_GENRT_AFTR1"].Value = keyGenerationAfter;

                command.Parameters.Add("@END_POINT_ID_AFTR1", SqlDbType.VarChar, 50);
                command.Parameters["@END_POINT_ID_AFTR1"].Value = endPointIdAfter;

                // The "2" parameters hold the old key, matched against the current target columns;
                // the row just inserted targets the new key and so is left alone unless both keys
                // are equal.
                command.Parameters.Add("@CONTX_ID_AFTR2", SqlDbType.VarChar, 32);
                command.Parameters["@CONTX_ID_AFTR2"].Value = contextIdBefore;

                command.Parameters.Add("@KEY_GENRT_AFTR2", SqlDbType.VarChar, 32);
                command.Parameters["@KEY_GENRT_AFTR2"].Value = keyGenerationBefore;

                command.Parameters.Add("@END_POINT_ID_AFTR2", SqlDbType.VarChar, 50);
                command.Parameters["@END_POINT_ID_AFTR2"].Value = endPointIdBefore;

                // Example: with an existing row A→B, reissuing B to C first inserts B→C, then this
                // update turns A→B into A→C.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Tracing.Error(MethodBase.GetCurrentMethod().Name, ex, "Erreur sur la BD SecurityTokenCache");
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }

                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
        }

        #endregion

        #endregion

        #region Surcharge des membres de la classe

        // Appel de la propriété AddOrUpdate
        public override void AddOrUpdate(SessionSecurityTokenCacheKey key, SessionSecurityToken value, DateTime expiryTime)
        {
            string contextId = string.Empty;
            string keyGeneration = string.Empty;
            string endPointId = string.Empty;

            // The key parts are derived once and reused for both the update and the insert below.
            GetKey(key, ref contextId, ref keyGeneration, ref endPointId);
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Ajout de la clé (contextId:={0};keyGeneration:={1};endPointId:={2}) à la cache.", contextId, keyGeneration, endPointId);

            SessionSecurityTokenCacheKey sessionSecurityTokenCacheKey = key;
            SessionSecurityToken sessionSecurityToken = null;

            // An existing row for this key gets the new token; a key reachable only through a
            // mapping has no row of its own, so one is inserted for it.
            if (TryGetEntry(sessionSecurityTokenCacheKey, ref sessionSecurityToken))
            {
                Tracing.Information(MethodBase.GetCurrentMethod().Name, "La clé (contextId:={0};keyGeneration:={1};endPointId:={2}) éxiste déjà dans la cache.", contextId, keyGeneration, endPointId);
                // expiryTime is not passed to the database; the stored row holds only the token
                // and its creation time.
                if (UpdateSecretTokenCache(contextId, keyGeneration, endPointId, value))
                {
                    return;
                }
            }

            // Reached when the key is not found, when it is found only through a mapping, or when
            // the update failed.
            InsertSecretTokenCache(contextId, keyGeneration, endPointId, value);
        }

        // Appel de la propriété GetAll
        public override IEnumerable<SessionSecurityToken> GetAll(string endpointId, UniqueId contextId)
        {
            // Logs at error level and returns an empty list, so callers always see no tokens for
            // any endpoint or context.
            Tracing.Error(MethodBase.GetCurrentMethod().Name, null, "Appel de la fonction TryGetAllEntries (fonction non implémenté).");
            return new List<SessionSecurityToken>();
        }

        // Appel de la propriété Get
        public override SessionSecurityToken Get(SessionSecurityTokenCacheKey key)
        {
            string contextId = string.Empty;
            string keyGeneration = string.Empty;
            string endPointId = string.Empty;
            SessionSecurityToken sessionSecurityToken = null;

            GetKey(key, ref contextId, ref keyGeneration, ref endPointId);
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Obtenir la clé (contextId:={0};keyGeneration:={1};endPointId:={2}) à partir de la cache.", contextId, keyGeneration, endPointId);

            // The boolean result is ignored; a miss or a database error leaves
            // sessionSecurityToken null.
            TryGetKeyCache(contextId, keyGeneration, endPointId, ref sessionSecurityToken);

            // Null is returned when the key is not found directly or through a mapping.
            return sessionSecurityToken;
        }

        // Appel de la propriété RemoveAll
        public override void RemoveAll(string endpointId, UniqueId contextId)
        {
            // Only logs an error; no rows are deleted for this endpoint and context.
            Tracing.Error(MethodBase.GetCurrentMethod().Name, null, "Appel de la fonction RemoveAll (fonction non implémenté).");
        }

        // Appel de la propriété RemoveAll
        public override void RemoveAll(string endpointId)
        {
            // Only logs an error; no rows are deleted for this endpoint.
            Tracing.Error(MethodBase.GetCurrentMethod().Name, null, "Appel de la fonction RemoveAll (fonction non implémenté).");
        }

        // Appel de la propriété Remove
        public override void Remove(SessionSecurityTokenCacheKey key)
        {
            string contextId = string.Empty;
            string keyGeneration = string.Empty;
            string endPointId = string.Empty;

            GetKey(key, ref contextId, ref keyGeneration, ref endPointId);
            Tracing.Information(MethodBase.GetCurrentMethod().Name, "Suppression de la clé (contextId:={0};keyGeneration:={1};endPointId:={2}) dans la cache.", contextId, keyGeneration, endPointId);

            // A false result covers both a key with no rows and a database error caught inside
            // DeleteSecretTokenCache.
            if (!DeleteSecretTokenCache(contextId, keyGeneration, endPointId))
            {
                Tracing.Error(MethodBase.GetCurrentMethod().Name, null, "La suppression de la clé (contextId:={0};keyGeneration:={1};endPointId:={2}) n'as pas été effectué puisque le cache n'existe plus.", contextId, keyGeneration, endPointId);
            }
        }

        #endregion
    }
}
// Fin du namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Web
