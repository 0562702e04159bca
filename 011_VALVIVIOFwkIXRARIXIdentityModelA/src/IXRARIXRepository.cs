/*
 * Reads authorization data from the IXRARIX SQL Server database by building parameterized T-SQL
 * text at run time and mapping the rows into business entities. Each public method opens its own
 * SqlConnection from ConnexionBD.ConnexionIXRARIX and fills one SqlCommand. It traces the command
 * through Tracing, then reads one or more result sets in the same order the statements were
 * appended. Lists of entry points become OR-ed groups or IN lists whose parameter names carry a
 * numeric suffix, so the SQL text and the parameter collection are grown in the same loop. The
 * class keeps no state between calls; the only shared piece is GetRequeteHierarchiePTESysteme,
 * whose statement reuses the @ID_SYSTMn parameters that the calling method has already added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity.AutorisationPEExtranet;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.BusinessEntity.AutorisationPEIntranet;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Caching;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization
{
    /// <summary>
    /// Repository with no fields, so one instance can serve any number of calls; every method
    /// creates, uses and disposes its own connection and command.
    /// </summary>
    internal class IXRARIXRepository
    {
        public IXRARIXRepository()
        {
        }

        /// <summary>
        /// Returns, through listePEAutorise, the requested entry points that the user reaches
        /// through client access: IDCT0107 links the entry point to a client, and IDCT0204 links
        /// that client to ID_USGR. When indObtenirHierarchie is true, the hierarchy rows of the
        /// systems involved are also returned through listeHierarchiePTE. When
        /// indPresenceCloisonnement is true, the entry point's type and system must also be granted
        /// to the application named nomPhysiqueApplication through IDCT0120 and IDCT0806. Entry
        /// points are matched on the triple key (system key, system id, entry-point type), never on
        /// ID_POINT_ENTR.
        /// </summary>
        public void GetPTEAutoriseAccesClient(
            string codeUsager,
            string nomPhysiqueApplication,
            List<PointEntreeSystemeEntity> listePointEntreeSysteme,
            ref List<PointEntreeSystemeEntity> listePEAutorise,
            bool indObtenirHierarchie,
            bool indPresenceCloisonnement,
            ref List<HierarchiePointEntreeEntity> listeHierarchiePTE)
        {
            // Both ref lists are replaced rather than appended to, so whatever the caller passed
            // in is dropped; they are non-null even when the query finds nothing.
            listePEAutorise = new List<PointEntreeSystemeEntity>();
            listeHierarchiePTE = new List<HierarchiePointEntreeEntity>();

            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand cmd = new SqlCommand())
            {
                StringBuilder Sql = new StringBuilder();
                // SET NOCOUNT ON keeps row-count messages out of the stream, so the reader sees
                // only the SELECT result sets that the NextResult call below steps through.
                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                Sql.AppendLine("SELECT T0102.ID_POINT_ENTR,");
                Sql.AppendLine("       T0102.ID_SYSTM,");
                Sql.AppendLine("       T0102.CLE_SYSTM,");
                Sql.AppendLine("       T0102.CO_TYPE_POINT_ENTR");
                // WITH (NOLOCK) reads without taking shared locks, so rows from transactions that
                // are not yet committed can be returned.
                Sql.AppendLine("FROM IDCT0102_POINT_ENTR_SYSTM T0102 WITH (NOLOCK)");
                // The application partitioning joins are added only when the flag is set. The
                // WHERE clause below switches on the same flag, because it references T0806, and
                // T0806 exists only when these joins are present.
                if (indPresenceCloisonnement)
                {
                    Sql.AppendLine("INNER JOIN dbo.IDCT0120_DROIT_ACCES_APLIC T0120 WITH (NOLOCK)");
                    Sql.Append("        ON T0120.CO_TYPE_POINT_ENTR = T0102.CO_TYPE_POINT_ENTR AND ");
                    Sql.AppendLine("T0120.ID_SYSTM = T0102.ID_SYSTM");
                    Sql.AppendLine("INNER JOIN dbo.IDCT0806_APLIC T0806 WITH (NOLOCK)");
                    Sql.AppendLine("        ON T0806.CO_APLIC = T0120.CO_APLIC");
                }
                // Client path: entry point to client link (T0107), then client to user access
                // (T0204). These are inner joins, so an entry point without a client link for this
                // user drops out.
                Sql.AppendLine("INNER JOIN IDCT0107_CLIEN_POINT_ENTR T0107 WITH (NOLOCK)");
                Sql.AppendLine("        ON T0107.ID_POINT_ENTR = T0102.ID_POINT_ENTR");
                Sql.AppendLine("INNER JOIN dbo.IDCT0204_ACCES_CLIEN_IDC T0204 WITH (NOLOCK)");
                Sql.AppendLine("        ON T0204.ID_CLIEN_IDC = T0107.ID_CLIEN_IDC");
                
                // With partitioning, both the application physical name and the user must match;
                // without it, only the user filter applies.
                if (indPresenceCloisonnement)
                {
                    Sql.AppendLine("WHERE T0806.NM_PHYSQ_APLIC = @NM_PHYSQ_APLIC");
                    Sql.AppendLine("AND T0204.ID_USGR = @ID_USGR");
                }
                else
                {
                    Sql.AppendLine("WHERE T0204.ID_USGR = @ID_USGR");
                }

                // Opens the parenthesis that wraps every entry-point group, so the OR between
                // groups stays inside the AND with the user filter.
                Sql.Append("AND ");
                Sql.Append("(");
                int nbre = listePointEntreeSysteme.Count;
                // Builds one AND-ed group per entry point, numbered from 1 and joined by OR. For
                // two entries the text reads "( T0102.CLE_SYSTM = @CLE_SYSTM1 AND T0102.ID_SYSTM =
                // @ID_SYSTM1 AND T0102.CO_TYPE_POINT_ENTR = @CO_TYPE_POINT_ENTR1 )", then a line
                // break, then "  OR ( ... @CLE_SYSTM2 ... )".
                for (int i = 1; i <= nbre; i++)
                {
                    if (i > 1) Sql.Append("  OR ");
                    Sql.Append("( ");
                    Sql.AppendFormat("T0102.CLE_SYSTM = @CLE_SYSTM{0} ", i);
                    Sql.AppendFormat("AND T0102.ID_SYSTM = @ID_SYSTM{0} ", i);
                    Sql.AppendFormat("AND T0102.CO_TYPE_POINT_ENTR = @CO_TYPE_POINT_ENTR{0}", i);

                    // Every group except the last ends its line. The last group stays open, so the
                    // closing ");" appended after the loop follows it directly.
                    if (i < listePointEntreeSysteme.Count)
                        Sql.AppendLine(" )");
                    else
                        Sql.Append(" )");

                    // The parameters are added in the same iteration as their placeholders, so
                    // suffix i names the same entry, listePointEntreeSysteme[i - 1], in both the
                    // SQL text and the parameter set. The @ID_SYSTMn parameters added here are
                    // also the ones the hierarchy statement reads.
                    cmd.Parameters.Add(new SqlParameter(string.Format("@CLE_SYSTM{0}", i), SqlDbType.VarChar, 60) { Value = listePointEntreeSysteme[i - 1].CleSysteme });
                    cmd.Parameters.Add(new SqlParameter(string.Format("@CO_TYPE_POINT_ENTR{0}", i), SqlDbType.VarChar, 5) { Value = listePointEntreeSysteme[i - 1].CodeTypePointEntree });
                    cmd.Parameters.Add(new SqlParameter(string.Format("@ID_SYSTM{0}", i), SqlDbType.Int) { Value = listePointEntreeSysteme[i - 1].IdSysteme });
                }

                // Closes the group parenthesis and ends the first statement, so that a hierarchy
                // statement appended next starts a separate result set.
                Sql.AppendLine(");");
                Sql.AppendLine();
                // @NM_PHYSQ_APLIC is added whatever the flag is. When partitioning is off, the
                // text never references it and it goes unused.
                cmd.Parameters.Add(new SqlParameter("@ID_USGR", SqlDbType.VarChar, 36) { Value = codeUsager });
                cmd.Parameters.Add(new SqlParameter("@NM_PHYSQ_APLIC", SqlDbType.VarChar, 100) { Value = nomPhysiqueApplication });

                // The hierarchy query is appended as a second statement of the same batch. It
                // declares no parameters of its own and depends on the @ID_SYSTM1..n added in the
                // loop above, so it has to be built from the same list.
                if (indObtenirHierarchie)
                {
                    Sql.Append(GetRequeteHierarchiePTESysteme(listePointEntreeSysteme));
                    
                    Sql.AppendLine(";");
                }

                // The command gets its text and connection only after the whole batch and every
                // parameter are in place.
                cmd.CommandText = Sql.ToString();
                cmd.Connection = conn;

                // Traces the finished command before it runs, labelled with the current method
                // name, using Tracing.FormatCommandToSQLString.
                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(cmd));

                conn.Open();
                // The first result set holds the authorized entry points, read by column name.
                // ID_POINT_ENTR is selected but is not copied into the entity.
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    PointEntreeSystemeEntity item = null;
                    while (reader.Read())
                    {
                        item = new PointEntreeSystemeEntity();
                        item.CleSysteme = reader.GetString("CLE_SYSTM");
                        item.CodeTypePointEntree = reader.GetString("CO_TYPE_POINT_ENTR");
                        item.IdSysteme = reader.GetInt32("ID_SYSTM");
                        listePEAutorise.Add(item);
                    }

                    // Steps to the second result set only when the hierarchy statement was
                    // appended, which keeps reading aligned with the batch that was built.
                    if (indObtenirHierarchie)
                    {
                        // Hierarchy rows arrive ordered by system id and then by hierarchy level,
                        // from the ORDER BY in GetRequeteHierarchiePTESysteme, and the list keeps
                        // that order.
                        reader.NextResult();
                        HierarchiePointEntreeEntity itemHie = null;
                        while (reader.Read())
                        {
                            itemHie = new HierarchiePointEntreeEntity();
                            itemHie.CodeNiveau = reader.GetInt32("CO_NIV_HIERC");
                            itemHie.CodeTypePTE = reader.GetString("CO_TYPE_POINT_ENTR");
                            itemHie.Delimiteur = reader.GetString("DELMT_CLE_HIERC");
                            itemHie.IdSysteme = reader.GetInt32("ID_SYSTM");
                            listeHierarchiePTE.Add(itemHie);
                        }
                    }

                    // The connection is also closed when the using block disposes it.
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Same parameters, ref-list replacement and result sets as GetPTEAutoriseAccesClient, but
        /// the entry points are reached through network access. IDCT0209 links the entry point to a
        /// network, and IDCT0206 links that network to the user.
        /// </summary>
        public void GetPTEAutoriseAccesReseau(
            string codeUsager,
            string nomPhysiqueApplication,
            List<PointEntreeSystemeEntity> listePointEntreeSysteme,
            ref List<PointEntreeSystemeEntity> listePEAutorise,
            bool indObtenirHierarchie,
            bool indPresenceCloisonnement,
            ref List<HierarchiePointEntreeEntity> listeHierarchiePTE)
        {
            // The caller's lists are replaced by fresh empty ones before any query runs, so an
            // exception during the query leaves them empty.
            listePEAutorise = new List<PointEntreeSystemeEntity>();
            listeHierarchiePTE = new List<HierarchiePointEntreeEntity>();

            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand cmd = new SqlCommand())
            {
                StringBuilder Sql = new StringBuilder();
                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                Sql.AppendLine("SELECT T0102.ID_POINT_ENTR,");
                Sql.AppendLine("       T0102.ID_SYSTM,");
                Sql.AppendLine("       T0102.CLE_SYSTM,");
                Sql.AppendLine("       T0102.CO_TYPE_POINT_ENTR");
                Sql.AppendLine("FROM IDCT0102_POINT_ENTR_SYSTM T0102 WITH (NOLOCK)");
                // Partitioning joins on the application rights; the IDCT0806 join in this method
                // carries no NOLOCK hint, unlike the other tables in the query.
                if (indPresenceCloisonnement)
                {
                    Sql.AppendLine("INNER JOIN dbo.IDCT0120_DROIT_ACCES_APLIC T0120 WITH (NOLOCK) ");
                    Sql.Append("        ON T0120.CO_TYPE_POINT_ENTR = T0102.CO_TYPE_POINT_ENTR AND ");
                    Sql.AppendLine("T0120.ID_SYSTM = T0102.ID_SYSTM ");
                    Sql.AppendLine("INNER JOIN dbo.IDCT0806_APLIC T0806 ");
                    Sql.AppendLine("        ON T0806.CO_APLIC = T0120.CO_APLIC ");
                }
                // Network path: entry point to network (T0209), then network to user access
                // (T0206), filtered below on T0206.ID_USGR.
                Sql.AppendLine("INNER JOIN dbo.IDCT0209_RESEAU_POINT_ENTR T0209 WITH (NOLOCK) ");
                Sql.AppendLine("        ON T0209.ID_POINT_ENTR = T0102.ID_POINT_ENTR ");
                Sql.AppendLine("INNER JOIN dbo.IDCT0206_ACCES_RESEAU T0206 WITH (NOLOCK) ");
                Sql.AppendLine("        ON T0206.ID_RESEAU = T0209.ID_RESEAU ");
                 
                // The WHERE clause follows the same flag as the joins above, because T0806 is only
                // joined when partitioning is on.
                if (indPresenceCloisonnement)
                {
                    Sql.AppendLine("WHERE T0806.NM_PHYSQ_APLIC = @NM_PHYSQ_APLIC");
                    Sql.AppendLine("AND T0206.ID_USGR = @ID_USGR");
                }
                else
                {
                    Sql.AppendLine("WHERE T0206.ID_USGR = @ID_USGR");
                }

                // The parenthesis is opened on the same Append, then filled with the triple-key
                // groups numbered from 1, as in GetPTEAutoriseAccesClient.
                Sql.Append("AND (");
                int nbre = listePointEntreeSysteme.Count;
                for (int i = 1; i <= nbre; i++)
                {
                    if (i > 1) Sql.Append("  OR ");
                    Sql.Append("( ");
                    Sql.AppendFormat("T0102.CLE_SYSTM = @CLE_SYSTM{0} ", i);
                    Sql.AppendFormat("AND T0102.ID_SYSTM = @ID_SYSTM{0} ", i);
                    Sql.AppendFormat("AND T0102.CO_TYPE_POINT_ENTR = @CO_TYPE_POINT_ENTR{0}", i);

                    // The last group gets no line break, so the closing ");" stays on its line.
                    if (i < listePointEntreeSysteme.Count)
                        Sql.AppendLine(" )");
                    else
                        Sql.Append(" )");

                    // Suffix i binds each placeholder to listePointEntreeSysteme[i - 1]. The
                    // @ID_SYSTMn parameters are read again by the hierarchy statement.
                    cmd.Parameters.Add(new SqlParameter(string.Format("@CLE_SYSTM{0}", i), SqlDbType.VarChar, 60) { Value = listePointEntreeSysteme[i - 1].CleSysteme });
                    cmd.Parameters.Add(new SqlParameter(string.Format("@CO_TYPE_POINT_ENTR{0}", i), SqlDbType.VarChar, 5) { Value = listePointEntreeSysteme[i - 1].CodeTypePointEntree });
                    cmd.Parameters.Add(new SqlParameter(string.Format("@ID_SYSTM{0}", i), SqlDbType.Int) { Value = listePointEntreeSysteme[i - 1].IdSysteme });
                }

                Sql.AppendLine(");");
                Sql.AppendLine();
                // Both scalar parameters are always added; @NM_PHYSQ_APLIC is referenced only when
                // partitioning is on.
                cmd.Parameters.Add(new SqlParameter("@ID_USGR", SqlDbType.VarChar, 36) { Value = codeUsager });
                cmd.Parameters.Add(new SqlParameter("@NM_PHYSQ_APLIC", SqlDbType.VarChar, 100) { Value = nomPhysiqueApplication });

                // Appends the hierarchy statement, which reuses the @ID_SYSTMn parameters added in
                // the loop above.
                if (indObtenirHierarchie)
                {
                    Sql.Append(GetRequeteHierarchiePTESysteme(listePointEntreeSysteme));
                    Sql.Append("; ");
                }

                cmd.CommandText = Sql.ToString();
                cmd.Connection = conn;

                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(cmd));

                conn.Open();
                // Two result sets at most: the authorized entry points first, then the hierarchy
                // rows when they were requested.
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    PointEntreeSystemeEntity item;
                    while (reader.Read())
                    {
                        item = new PointEntreeSystemeEntity();
                        item.CleSysteme = reader.GetString("CLE_SYSTM");
                        item.CodeTypePointEntree = reader.GetString("CO_TYPE_POINT_ENTR");
                        item.IdSysteme = reader.GetInt32("ID_SYSTM");
                        listePEAutorise.Add(item);
                    }

                    if (indObtenirHierarchie)
                    {
                        // NextResult is called only when the second statement exists, matching the
                        // batch that was built.
                        reader.NextResult();
                        HierarchiePointEntreeEntity itemHie;
                        while (reader.Read())
                        {
                            itemHie = new HierarchiePointEntreeEntity();
                            itemHie.CodeNiveau = reader.GetInt32("CO_NIV_HIERC");
                            itemHie.CodeTypePTE = reader.GetString("CO_TYPE_POINT_ENTR");
                            itemHie.Delimiteur = reader.GetString("DELMT_CLE_HIERC");
                            itemHie.IdSysteme = reader.GetInt32("ID_SYSTM");
                            listeHierarchiePTE.Add(itemHie);
                        }
                    }
                }

                // Runs after the reader has been disposed; the enclosing using also disposes the
                // connection.
                conn.Close();
            }
        }


        /// <summary>
        /// Same contract as the other GetPTEAutoriseAcces methods. Here the path is entry-point
        /// authorization (T0106), then intermediary-system access (T0105), then folder-group access
        /// (T0205), which carries the user id.
        /// </summary>
        public void GetPTEAutoriseAccesGroupeDossierIntrm(
            string codeUsager,
            string nomPhysiqueApplication,
            List<BusinessEntity.PointEntreeSystemeEntity> listePointEntreeSysteme,
            ref List<BusinessEntity.PointEntreeSystemeEntity> listePEAutorise,
            bool indObtenirHierarchie,
            bool indPresenceCloisonnement,
            ref List<HierarchiePointEntreeEntity> listeHierarchiePTE)
        {
            // Both ref lists start empty, so a query with no rows yields empty lists, not null.
            listePEAutorise = new List<PointEntreeSystemeEntity>();
            listeHierarchiePTE = new List<HierarchiePointEntreeEntity>();

            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand cmd = new SqlCommand())
            {
                StringBuilder Sql = new StringBuilder();
                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                Sql.AppendLine("SELECT T0102.ID_POINT_ENTR,");
                Sql.AppendLine("       T0102.ID_SYSTM,");
                Sql.AppendLine("       T0102.CLE_SYSTM,");
                Sql.AppendLine("       T0102.CO_TYPE_POINT_ENTR");
                Sql.AppendLine("FROM IDCT0102_POINT_ENTR_SYSTM T0102 WITH (NOLOCK)");
                // Optional application partitioning, joined exactly as in the other methods of
                // this family.
                if (indPresenceCloisonnement)
                {
                    Sql.AppendLine("INNER JOIN dbo.IDCT0120_DROIT_ACCES_APLIC T0120 WITH (NOLOCK)");
                    Sql.Append("        ON T0120.CO_TYPE_POINT_ENTR = T0102.CO_TYPE_POINT_ENTR AND ");
                    Sql.AppendLine("T0120.ID_SYSTM = T0102.ID_SYSTM ");
                    Sql.AppendLine("INNER JOIN dbo.IDCT0806_APLIC T0806");
                    Sql.AppendLine("        ON T0806.CO_APLIC = T0120.CO_APLIC");
                }
                // Inner joins, so an entry point is kept only if the full chain T0106 to T0105 to
                // T0205 exists for this user. T0106 is read here without the NOLOCK hint.
                Sql.AppendLine("INNER JOIN IDCT0106_AUTOR_POINT_ENTR T0106");
                Sql.AppendLine("        ON T0106.ID_POINT_ENTR = T0102.ID_POINT_ENTR");
                Sql.AppendLine("INNER JOIN dbo.IDCT0105_ACCES_INTRM_SYSTM T0105 WITH (NOLOCK)");
                Sql.AppendLine("        ON T0105.ID_INTRM_SYSTM = T0106.ID_INTRM_SYSTM");
                Sql.AppendLine("INNER JOIN dbo.IDCT0205_ACCES_GROUP_DOSSR T0205 WITH (NOLOCK)");
                Sql.AppendLine("        ON T0205.ID_GROUP_DOSSR_INTRM = T0105.ID_GROUP_DOSSR_INTRM");
                
                // The user filter is applied to the folder-group access table T0205.
                if (indPresenceCloisonnement)
                {
                    Sql.AppendLine("WHERE T0806.NM_PHYSQ_APLIC = @NM_PHYSQ_APLIC");
                    Sql.AppendLine("AND T0205.ID_USGR = @ID_USGR");
                }
                else
                {
                    Sql.AppendLine("WHERE T0205.ID_USGR = @ID_USGR");
                }

                // Opens the wrapper for the OR-ed entry-point groups that follow.
                Sql.Append("AND ");
                Sql.Append("(");
                int nbre = listePointEntreeSysteme.Count;
                // One group per entry point, numbered from 1; two entries give "( ... @CLE_SYSTM1
                // ... )", a line break, then "  OR ( ... @CLE_SYSTM2 ... )".
                for (int i = 1; i <= nbre; i++)
                {
                    if (i > 1) Sql.Append("  OR ");
                    Sql.Append("( ");
                    Sql.AppendFormat("T0102.CLE_SYSTM = @CLE_SYSTM{0} ", i);
                    Sql.AppendFormat("AND T0102.ID_SYSTM = @ID_SYSTM{0} ", i);
                    Sql.AppendFormat("AND T0102.CO_TYPE_POINT_ENTR = @CO_TYPE_POINT_ENTR{0}", i);

                    if (i < listePointEntreeSysteme.Count)
                        Sql.AppendLine(" )");
                    else
                        Sql.Append(" )");

                    // Each parameter is bound to listePointEntreeSysteme[i - 1], the same entry
                    // the placeholder with suffix i refers to.
                    cmd.Parameters.Add(new SqlParameter(string.Format("@CLE_SYSTM{0}", i), SqlDbType.VarChar, 60) { Value = listePointEntreeSysteme[i - 1].CleSysteme });
                    cmd.Parameters.Add(new SqlParameter(string.Format("@CO_TYPE_POINT_ENTR{0}", i), SqlDbType.VarChar, 5) { Value = listePointEntreeSysteme[i - 1].CodeTypePointEntree });
                    cmd.Parameters.Add(new SqlParameter(string.Format("@ID_SYSTM{0}", i), SqlDbType.Int) { Value = listePointEntreeSysteme[i - 1].IdSysteme });
                }

                // Ends the first statement; anything appended next forms a separate result set.
                Sql.AppendLine("); ");
                Sql.AppendLine();
                cmd.Parameters.Add(new SqlParameter("@ID_USGR", SqlDbType.VarChar, 36) { Value = codeUsager });
                cmd.Parameters.Add(new SqlParameter("@NM_PHYSQ_APLIC", SqlDbType.VarChar, 100) { Value = nomPhysiqueApplication });

                // Adds the hierarchy statement, which depends on the @ID_SYSTMn already added to
                // the command.
                if (indObtenirHierarchie)
                {
                    Sql.Append(GetRequeteHierarchiePTESysteme(listePointEntreeSysteme));
                    Sql.AppendLine("; ");
                }

                cmd.CommandText = Sql.ToString();
                cmd.Connection = conn;

                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(cmd));

                conn.Open();
                // Reads the entry points, then the hierarchy rows when they were requested, in
                // batch order.
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    PointEntreeSystemeEntity item;
                    while (reader.Read())
                    {
                        item = new PointEntreeSystemeEntity();
                        item.CleSysteme = reader.GetString("CLE_SYSTM");
                        item.CodeTypePointEntree = reader.GetString("CO_TYPE_POINT_ENTR");
                        item.IdSysteme = reader.GetInt32("ID_SYSTM");
                        listePEAutorise.Add(item);
                    }

                    if (indObtenirHierarchie)
                    {
                        // Moves to the hierarchy result set, which exists only when the second
                        // statement was appended.
                        reader.NextResult();
                        HierarchiePointEntreeEntity itemHie;
                        while (reader.Read())
                        {
                            itemHie = new HierarchiePointEntreeEntity();
                            itemHie.CodeNiveau = reader.GetInt32("CO_NIV_HIERC");
                            itemHie.CodeTypePTE = reader.GetString("CO_TYPE_POINT_ENTR");
                            itemHie.Delimiteur = reader.GetString("DELMT_CLE_HIERC");
                            itemHie.IdSysteme = reader.GetInt32("ID_SYSTM");
                            listeHierarchiePTE.Add(itemHie);
                        }
                    }
                }

                conn.Close();
            }
        }


        /// <summary>
        /// Combines the client path and the folder-group path in one query: an entry point is kept
        /// when the user reaches it through either one. The parameters, ref-list handling and
        /// result sets are the same as in the single-path methods.
        /// </summary>
        public void GetPTEAutoriseAccesClientEtGrpDossrIntrm(
            string codeUsager,
            string nomPhysiqueApplication,
            List<BusinessEntity.PointEntreeSystemeEntity> listePointEntreeSysteme,
            ref List<BusinessEntity.PointEntreeSystemeEntity> listePEAutorise,
            bool indObtenirHierarchie,
            bool indPresenceCloisonnement,
            ref List<HierarchiePointEntreeEntity> listeHierarchiePTE)
        {
            listePEAutorise = new List<PointEntreeSystemeEntity>();
            listeHierarchiePTE = new List<HierarchiePointEntreeEntity>();

            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand cmd = new SqlCommand())
            {
                StringBuilder Sql = new StringBuilder();
                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                // DISTINCT is needed because an entry point reachable through several client or
                // folder-group rows would otherwise appear once per matching join row.
                Sql.AppendLine("SELECT DISTINCT T0102.ID_POINT_ENTR,");
                Sql.AppendLine("                T0102.ID_SYSTM,");
                Sql.AppendLine("                T0102.CLE_SYSTM,");
                Sql.AppendLine("                T0102.CO_TYPE_POINT_ENTR");
                Sql.AppendLine("FROM IDCT0102_POINT_ENTR_SYSTM T0102 WITH (NOLOCK)");
                // Optional application partitioning, inner-joined so it always restricts the
                // result when present.
                if (indPresenceCloisonnement)
                {
                    Sql.AppendLine("INNER JOIN dbo.IDCT0120_DROIT_ACCES_APLIC T0120 WITH (NOLOCK)");
                    Sql.Append("        ON T0120.CO_TYPE_POINT_ENTR = T0102.CO_TYPE_POINT_ENTR ");
                    Sql.AppendLine("AND T0120.ID_SYSTM = T0102.ID_SYSTM");
                    Sql.AppendLine("INNER JOIN dbo.IDCT0806_APLIC T0806 ");
                    Sql.AppendLine("        ON T0806.CO_APLIC = T0120.CO_APLIC");
                }
                // LEFT JOINs keep entry points that have no row on one of the paths. The OR in the
                // WHERE clause then requires the user id on at least one of them; inner joins here
                // would demand both paths at once.
                Sql.AppendLine("LEFT JOIN IDCT0107_CLIEN_POINT_ENTR T0107 WITH (NOLOCK)");
                Sql.AppendLine("       ON T0107.ID_POINT_ENTR = T0102.ID_POINT_ENTR");
                Sql.AppendLine("LEFT JOIN dbo.IDCT0204_ACCES_CLIEN_IDC T0204 WITH (NOLOCK)");
                Sql.AppendLine("       ON T0204.ID_CLIEN_IDC = T0107.ID_CLIEN_IDC");
                Sql.AppendLine("LEFT JOIN IDCT0106_AUTOR_POINT_ENTR T0106 WITH (NOLOCK)");
                Sql.AppendLine("       ON T0106.ID_POINT_ENTR = T0102.ID_POINT_ENTR");
                Sql.AppendLine("LEFT JOIN dbo.IDCT0105_ACCES_INTRM_SYSTM T0105 WITH (NOLOCK)");
                Sql.AppendLine("       ON T0105.ID_INTRM_SYSTM = T0106.ID_INTRM_SYSTM");
                Sql.AppendLine("LEFT JOIN dbo.IDCT0205_ACCES_GROUP_DOSSR T0205 WITH (NOLOCK)");
                Sql.AppendLine("       ON T0205.ID_GROUP_DOSSR_INTRM = T0105.ID_GROUP_DOSSR_INTRM");
                
                // The user condition is the same in both branches; only the application filter is
                // added or left out.
                if (indPresenceCloisonnement)
                {
                    Sql.AppendLine("WHERE T0806.NM_PHYSQ_APLIC = @NM_PHYSQ_APLIC");
                    // The parentheses keep the OR inside the AND with the application filter.
                    // Without them, a row matching only T0204's user would pass without the
                    // application check.
                    Sql.AppendLine("AND ( T0205.ID_USGR = @ID_USGR OR T0204.ID_USGR = @ID_USGR )");
                }
                else
                {
                    Sql.AppendLine("WHERE ( T0205.ID_USGR = @ID_USGR OR T0204.ID_USGR = @ID_USGR )");
                }

                // Triple-key groups numbered from 1 and joined by OR, as in the other methods.
                Sql.Append("AND (");
                int nbre = listePointEntreeSysteme.Count;
                for (int i = 1; i <= nbre; i++)
                {
                    if (i > 1) Sql.Append("  OR ");
                    Sql.Append("( ");
                    Sql.AppendFormat("T0102.CLE_SYSTM = @CLE_SYSTM{0} ", i);
                    Sql.AppendFormat("AND T0102.ID_SYSTM = @ID_SYSTM{0} ", i);
                    Sql.AppendFormat("AND T0102.CO_TYPE_POINT_ENTR = @CO_TYPE_POINT_ENTR{0}", i);

                    if (i < listePointEntreeSysteme.Count)
                        Sql.AppendLine(" )");
                    else
                        Sql.Append(" )");

                    // Suffix i ties each placeholder to entry i - 1 in the input list.
                    cmd.Parameters.Add(new SqlParameter(string.Format("@CLE_SYSTM{0}", i), SqlDbType.VarChar, 60) { Value = listePointEntreeSysteme[i - 1].CleSysteme });
                    cmd.Parameters.Add(new SqlParameter(string.Format("@CO_TYPE_POINT_ENTR{0}", i), SqlDbType.VarChar, 5) { Value = listePointEntreeSysteme[i - 1].CodeTypePointEntree });
                    cmd.Parameters.Add(new SqlParameter(string.Format("@ID_SYSTM{0}", i), SqlDbType.Int) { Value = listePointEntreeSysteme[i - 1].IdSysteme });
                }

                Sql.AppendLine(");");
                Sql.AppendLine();
                // @ID_USGR is referenced twice in the WHERE clause but declared once, since one
                // named parameter can be used any number of times.
                cmd.Parameters.Add(new SqlParameter("@ID_USGR", SqlDbType.VarChar, 36) { Value = codeUsager });
                cmd.Parameters.Add(new SqlParameter("@NM_PHYSQ_APLIC", SqlDbType.VarChar, 100) { Value = nomPhysiqueApplication });

                // Appends the hierarchy statement; it relies on the @ID_SYSTMn added in the loop.
                if (indObtenirHierarchie)
                {
                    Sql.Append(GetRequeteHierarchiePTESysteme(listePointEntreeSysteme));
                    Sql.Append("; ");
                }

                cmd.CommandText = Sql.ToString();
                cmd.Connection = conn;

                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(cmd));

                conn.Open();
                // The first set holds distinct entry points; the second, if requested, holds the
                // hierarchy rows.
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    PointEntreeSystemeEntity item;
                    while (reader.Read())
                    {
                        item = new PointEntreeSystemeEntity();
                        item.CleSysteme = reader.GetString("CLE_SYSTM");
                        item.CodeTypePointEntree = reader.GetString("CO_TYPE_POINT_ENTR");
                        item.IdSysteme = reader.GetInt32("ID_SYSTM");
                        listePEAutorise.Add(item);
                    }

                    if (indObtenirHierarchie)
                    {
                        // Advances to the hierarchy set only when it was requested.
                        reader.NextResult();
                        HierarchiePointEntreeEntity itemHie;
                        while (reader.Read())
                        {
                            itemHie = new HierarchiePointEntreeEntity();
                            itemHie.CodeNiveau = reader.GetInt32("CO_NIV_HIERC");
                            itemHie.CodeTypePTE = reader.GetString("CO_TYPE_POINT_ENTR");
                            itemHie.Delimiteur = reader.GetString("DELMT_CLE_HIERC");
                            itemHie.IdSysteme = reader.GetInt32("ID_SYSTM");
                            listeHierarchiePTE.Add(itemHie);
                        }
                    }
                }

                conn.Close();
            }
        }

        /// <summary>
        /// Extends GetPTEAutoriseAccesClientEtGrpDossrIntrm with the network path. An entry point
        /// is kept if the user reaches it through client access, folder-group access or network
        /// access.
        /// </summary>
        public void GetPTEAutoriseAccesClientGrpDossrIntrmEtReseau(
            string codeUsager,
            string nomPhysiqueApplication,
            List<BusinessEntity.PointEntreeSystemeEntity> listePointEntreeSysteme,
            ref List<BusinessEntity.PointEntreeSystemeEntity> listePEAutorise,
            bool indObtenirHierarchie,
            bool indPresenceCloisonnement,
            ref List<HierarchiePointEntreeEntity> listeHierarchiePTE)
        {
            listePEAutorise = new List<PointEntreeSystemeEntity>();
            listeHierarchiePTE = new List<HierarchiePointEntreeEntity>();

            // Same connection and command lifetime as the other methods: both are disposed when
            // the block ends.
            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand cmd = new SqlCommand())
            {
                StringBuilder Sql = new StringBuilder();
                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                // DISTINCT removes the repeats that come from three independent LEFT JOIN chains
                // multiplying rows for the same entry point.
                Sql.AppendLine("SELECT DISTINCT T0102.ID_POINT_ENTR,");
                Sql.AppendLine("                T0102.ID_SYSTM,");
                Sql.AppendLine("                T0102.CLE_SYSTM,");
                Sql.AppendLine("                T0102.CO_TYPE_POINT_ENTR");
                Sql.AppendLine("FROM IDCT0102_POINT_ENTR_SYSTM T0102 WITH (NOLOCK)");
                // Optional application partitioning, as in the other methods.
                if (indPresenceCloisonnement)
                {
                    Sql.AppendLine("INNER JOIN dbo.IDCT0120_DROIT_ACCES_APLIC T0120 WITH (NOLOCK)");
                    Sql.Append("        ON T0120.CO_TYPE_POINT_ENTR = T0102.CO_TYPE_POINT_ENTR AND ");
                    Sql.AppendLine("T0120.ID_SYSTM = T0102.ID_SYSTM");
                    Sql.AppendLine("INNER JOIN dbo.IDCT0806_APLIC T0806");
                    Sql.AppendLine("        ON T0806.CO_APLIC = T0120.CO_APLIC");
                }
                // Three LEFT JOIN chains, one per access path; each can be missing without
                // dropping the entry point.
                Sql.AppendLine("LEFT JOIN IDCT0107_CLIEN_POINT_ENTR T0107 WITH (NOLOCK)");
                Sql.AppendLine("       ON T0107.ID_POINT_ENTR = T0102.ID_POINT_ENTR");
                Sql.AppendLine("LEFT JOIN dbo.IDCT0204_ACCES_CLIEN_IDC T0204 WITH (NOLOCK)");
                Sql.AppendLine("       ON T0204.ID_CLIEN_IDC = T0107.ID_CLIEN_IDC");
                Sql.AppendLine("LEFT JOIN IDCT0106_AUTOR_POINT_ENTR T0106 WITH (NOLOCK)");
                Sql.AppendLine("       ON T0106.ID_POINT_ENTR = T0102.ID_POINT_ENTR");
                Sql.AppendLine("LEFT JOIN dbo.IDCT0105_ACCES_INTRM_SYSTM T0105 WITH (NOLOCK)");
                Sql.AppendLine("       ON T0105.ID_INTRM_SYSTM = T0106.ID_INTRM_SYSTM");
                Sql.AppendLine("LEFT JOIN dbo.IDCT0205_ACCES_GROUP_DOSSR T0205 WITH (NOLOCK)");
                Sql.AppendLine("       ON T0205.ID_GROUP_DOSSR_INTRM = T0105.ID_GROUP_DOSSR_INTRM");
                // Network chain, joined after the client and folder-group chains and tested on
                // T0206.ID_USGR.
                Sql.AppendLine("LEFT JOIN dbo.IDCT0209_RESEAU_POINT_ENTR T0209 WITH (NOLOCK)");
                Sql.AppendLine("       ON T0209.ID_POINT_ENTR = T0102.ID_POINT_ENTR");
                Sql.AppendLine("LEFT JOIN dbo.IDCT0206_ACCES_RESEAU T0206 WITH (NOLOCK)");
                Sql.AppendLine("       ON T0206.ID_RESEAU = T0209.ID_RESEAU");
                
                // Switches on the same flag as the partitioning joins, since only that branch
                // references T0806.
                if (indPresenceCloisonnement)
                {
                    Sql.AppendLine("WHERE T0806.NM_PHYSQ_APLIC = @NM_PHYSQ_APLIC");
                    // One parenthesised OR over the three user columns, so matching any single
                    // path is enough and the application filter still applies to all three.
                    Sql.AppendLine("AND ( T0204.ID_USGR = @ID_USGR OR T0205.ID_USGR = @ID_USGR OR T0206.ID_USGR = @ID_USGR )");
                }
                else
                {
                    Sql.AppendLine("WHERE ( T0204.ID_USGR = @ID_USGR OR T0205.ID_USGR = @ID_USGR OR T0206.ID_USGR = @ID_USGR )");
                }

                // Opens the wrapper around the entry-point groups.
                Sql.Append("AND (");
                int nbre = listePointEntreeSysteme.Count;
                for (int i = 1; i <= nbre; i++)
                {
                    if (i > 1) Sql.Append("  OR ");
                    Sql.Append("( ");
                    Sql.AppendFormat("T0102.CLE_SYSTM = @CLE_SYSTM{0} ", i);
                    Sql.AppendFormat("AND T0102.ID_SYSTM = @ID_SYSTM{0} ", i);
                    Sql.AppendFormat("AND T0102.CO_TYPE_POINT_ENTR = @CO_TYPE_POINT_ENTR{0}", i);

                    if (i < listePointEntreeSysteme.Count)
                        Sql.AppendLine(" )");
                    else
                        Sql.Append(" )");

                    // Binds entry i - 1 of the list to the placeholders with suffix i.
                    cmd.Parameters.Add(new SqlParameter(string.Format("@CLE_SYSTM{0}", i), SqlDbType.VarChar, 60) { Value = listePointEntreeSysteme[i - 1].CleSysteme });
                    cmd.Parameters.Add(new SqlParameter(string.Format("@CO_TYPE_POINT_ENTR{0}", i), SqlDbType.VarChar, 5) { Value = listePointEntreeSysteme[i - 1].CodeTypePointEntree });
                    cmd.Parameters.Add(new SqlParameter(string.Format("@ID_SYSTM{0}", i), SqlDbType.Int) { Value = listePointEntreeSysteme[i - 1].IdSysteme });
                }

                Sql.AppendLine(");");
                Sql.AppendLine();
                // One @ID_USGR serves all three references in the WHERE clause.
                cmd.Parameters.Add(new SqlParameter("@ID_USGR", SqlDbType.VarChar, 36) { Value = codeUsager });
                cmd.Parameters.Add(new SqlParameter("@NM_PHYSQ_APLIC", SqlDbType.VarChar, 100) { Value = nomPhysiqueApplication });

                if (indObtenirHierarchie)
                {
                    // Appends the hierarchy statement, reusing the @ID_SYSTMn parameters.
                    Sql.Append(GetRequeteHierarchiePTESysteme(listePointEntreeSysteme));
                    Sql.AppendLine(";");
                }

                cmd.CommandText = Sql.ToString();
                cmd.Connection = conn;

                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(cmd));

                conn.Open();
                // Reads the distinct entry points, then the optional hierarchy set.
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    PointEntreeSystemeEntity item;
                    while (reader.Read())
                    {
                        item = new PointEntreeSystemeEntity();
                        item.CleSysteme = reader.GetString("CLE_SYSTM");
                        item.CodeTypePointEntree = reader.GetString("CO_TYPE_POINT_ENTR");
                        item.IdSysteme = reader.GetInt32("ID_SYSTM");
                        listePEAutorise.Add(item);
                    }

                    if (indObtenirHierarchie)
                    {
                        // Hierarchy rows are present only when they were requested.
                        reader.NextResult();
                        HierarchiePointEntreeEntity itemHie;
                        while (reader.Read())
                        {
                            itemHie = new HierarchiePointEntreeEntity();
                            itemHie.CodeNiveau = reader.GetInt32("CO_NIV_HIERC");
                            itemHie.CodeTypePTE = reader.GetString("CO_TYPE_POINT_ENTR");
                            itemHie.Delimiteur = reader.GetString("DELMT_CLE_HIERC");
                            itemHie.IdSysteme = reader.GetInt32("ID_SYSTM");
                            listeHierarchiePTE.Add(itemHie);
                        }
                    }
                }

                conn.Close();
            }
        }

        /// <summary>
        /// Checks, in one round trip of six SELECT statements, which identifiers from an external
        /// request exist in the database, and returns them in an extranet EntitesValidationEntity.
        /// An input that matches nothing leaves its property unset or leaves its list without that
        /// value. The result reflects only what exists, so the caller can compare it with what it
        /// sent.
        /// </summary>
        public BusinessEntity.AutorisationPEExtranet.EntitesValidationEntity GetEntitesValidationAutorisationPTEExterne(
            string typeAcces,
            string nomPhysiqueApplication,
            string targetRessource,
            List<string> listeCleSysteme,
            List<int> listeNoSysteme,
            List<string> listeCodeTypePTE)
        {
            // The result object is created before any query runs and is returned with whatever the
            // result sets supplied.
            BusinessEntity.AutorisationPEExtranet.EntitesValidationEntity item = new BusinessEntity.AutorisationPEExtranet.EntitesValidationEntity();

            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand command = new SqlCommand())
            {
                #region Code Type d'accès

                // The six statements must stay in this order. The reader below steps through the
                // result sets with NextResult in the same sequence, and any reordering would make
                // each column-name read look at the wrong set.
                StringBuilder Sql = new StringBuilder();

                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                Sql.AppendLine("SELECT T0404.MN_DOMN,");
                Sql.AppendLine("       T0404.VA_CODE,");
                Sql.AppendLine("       T0404.CO_LANG,");
                Sql.AppendLine("       T0404.DE_CODE");
                Sql.AppendLine("FROM dbo.IDCT0404_DOMN_VALR T0404 WITH (NOLOCK)");
                // Only rows of domain 'PROFILROLE' are searched for the access type.
                Sql.AppendLine("WHERE T0404.MN_DOMN = 'PROFILROLE'");
                Sql.AppendLine("AND T0404.CO_LANG = @CO_LANG");
                Sql.AppendLine("AND T0404.VA_CODE = @VA_CODE;");

                // The language code is fixed to "2" for this lookup, and the type code is matched
                // through @VA_CODE.
                command.Parameters.Add(new SqlParameter("@CO_LANG", SqlDbType.VarChar, 1) { Value = "2" });
                command.Parameters.Add(new SqlParameter("@VA_CODE", SqlDbType.VarChar, 15) { Value = typeAcces });

                #endregion

                #region Code Application

                // Each statement repeats SET NOCOUNT ON; only the first one is needed for the
                // batch, and the repeats have no further effect.
                Sql.AppendLine();
                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                Sql.AppendLine("SELECT T0806.CO_APLIC");
                Sql.AppendLine("FROM dbo.IDCT0806_APLIC T0806 WITH (NOLOCK)");
                Sql.AppendLine("WHERE T0806.NM_PHYSQ_APLIC = @NM_PHYSQ_APLIC;");
                // Application code, looked up from the physical name.
                command.Parameters.Add(new SqlParameter("@NM_PHYSQ_APLIC", SqlDbType.VarChar, 100) { Value = nomPhysiqueApplication });

                #endregion

                #region Id Ressource

                Sql.AppendLine();
                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                Sql.AppendLine("SELECT T0807.ID_RESRC");
                Sql.AppendLine("FROM dbo.IDCT0807_RESRC T0807 WITH (NOLOCK)");
                Sql.AppendLine("WHERE T0807.NM_PHYSQ_RESRC = @NM_PHYSQ_RESRC;");
                // Resource lookup by physical name. Every matching ID_RESRC is kept, so the list
                // can hold more than one id.
                command.Parameters.Add(new SqlParameter("@NM_PHYSQ_RESRC", SqlDbType.VarChar, 200) { Value = targetRessource });

                #endregion

                #region Cle Systeme

                Sql.AppendLine();
                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                // DISTINCT because the same system key can appear on many entry points, and only
                // whether it exists matters here.
                Sql.AppendLine("SELECT DISTINCT T0102.CLE_SYSTM");
                Sql.AppendLine("FROM IDCT0102_POINT_ENTR_SYSTM T0102 WITH (NOLOCK)");
                Sql.Append("WHERE T0102.CLE_SYSTM IN ( ");
                // With a non-empty list, this builds "@CLE_SYSTM1, @CLE_SYSTM2, ..." numbered from
                // 1. With an empty list, a lone literal is written instead so that "IN ( )" is
                // never left empty.
                if (listeCleSysteme.Count > 0)
                {
                    int nbr = listeCleSysteme.Count;
                    for (int i = 1; i <= nbr; i++)
                    {
                        if (i == 1)
                            Sql.AppendFormat("@CLE_SYSTM{0}", i);
                        else
                            Sql.AppendFormat(", @CLE_SYSTM{0}", i);

                        // Parameter i carries listeCleSysteme[i - 1]. The numbering restarts at 1
                        // in every region, but the prefixes differ, so names never collide.
                        command.Parameters.Add(new SqlParameter(string.Format("@CLE_SYSTM{0}", i), SqlDbType.VarChar, 60) { Value = listeCleSysteme[i - 1] });
                    }
                }
                else
                {
                    Sql.Append("''");
                }

                Sql.AppendLine(" );");

                #endregion

                #region No Systeme

                // System ids are checked against the system table IDCT0406.
                Sql.AppendLine();
                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                Sql.AppendLine("SELECT T0406.ID_SYSTM ");
                Sql.AppendLine("FROM dbo.IDCT0406_SYSTM T0406 WITH (NOLOCK)");
                Sql.Append("WHERE T0406.ID_SYSTM IN ( ");

                // With an empty list the statement becomes "IN ( NULL )", which no comparison
                // satisfies, so that result set is empty.
                if (listeNoSysteme.Count > 0)
                {
                    int nbr = listeNoSysteme.Count;
                    for (int i = 1; i <= nbr; i++)
                    {
                        if (i == 1)
                            Sql.AppendFormat("@ID_SYSTM{0}", i);
                        else
                            Sql.AppendFormat(", @ID_SYSTM{0}", i);

                        command.Parameters.Add(new SqlParameter(string.Format("@ID_SYSTM{0}", i), SqlDbType.Int) { Value = listeNoSysteme[i - 1] });
                    }
                }
                else
                {
                    Sql.Append("NULL");
                }

                Sql.AppendLine(" );");

                #endregion

                #region PTE

                // Entry-point types are checked against the type table IDCT0403.
                Sql.AppendLine();
                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                Sql.AppendLine("SELECT T0403.CO_TYPE_POINT_ENTR");
                Sql.AppendLine("FROM dbo.IDCT0403_TYPE_POINT_ENTR T0403 WITH (NOLOCK)");
                Sql.Append("WHERE T0403.CO_TYPE_POINT_ENTR IN ( ");
                // Same IN-list pattern as above, with @CO_TYPE_POINT_ENTRn numbered from 1.
                if (listeCodeTypePTE.Count > 0)
                {
                    int nbr = listeCodeTypePTE.Count;
                    for (int i = 1; i <= nbr; i++)
                    {
                        if (i == 1)
                            Sql.AppendFormat("@CO_TYPE_POINT_ENTR{0}", i);
                        else
                            Sql.AppendFormat(", @CO_TYPE_POINT_ENTR{0}", i);

                        command.Parameters.Add(new SqlParameter(string.Format("@CO_TYPE_POINT_ENTR{0}", i), SqlDbType.VarChar, 5) { Value = listeCodeTypePTE[i - 1] });
                    }
                }
                else
                {
                    Sql.Append("''");
                }

                Sql.AppendLine(" );");

                #endregion

                // Command text and connection are set only after all six statements and their
                // parameters are assembled.
                command.CommandText = Sql.ToString();
                command.Connection = conn;

                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(command));

                conn.Open();
                // Reads the six result sets in the order the regions were appended.
                using (IDataReader reader = command.ExecuteReader())
                {
                    // For the first two sets only the first row is read; any further rows are
                    // ignored.
                    if (reader.Read())
                        item.TypeAcces = reader.GetString("VA_CODE");

                    reader.NextResult();
                    // Application code from the second set, taken only if a row exists.
                    if (reader.Read())
                        item.CodeApplication = reader.GetString("CO_APLIC");

                    reader.NextResult();
                    // Every resource row is kept, because several resources can share a physical
                    // name.
                    while (reader.Read())
                        item.ListeIdRessource.Add(reader.GetInt32("ID_RESRC"));

                    // System keys that exist, each appearing once thanks to DISTINCT.
                    reader.NextResult();
                    while (reader.Read())
                        item.ListeCleSysteme.Add(reader.GetString("CLE_SYSTM"));

                    reader.NextResult();
                    while (reader.Read())
                        item.ListeIdSysteme.Add(reader.GetInt32("ID_SYSTM"));

                    reader.NextResult();
                    // Entry-point types that exist among those requested.
                    while (reader.Read())
                        item.ListeCodeTypePTE.Add(reader.GetString("CO_TYPE_POINT_ENTR"));
                }

                conn.Close();
            }

            return item;
        }

        /// <summary>
        /// Returns, as a string, the smallest CO_MOD_ACCES among the links between user groups and
        /// entry-point groups that cover any of the given entry points. The result can be narrowed
        /// to the given user groups. When nothing matches, MIN yields NULL, ExecuteScalar returns
        /// DBNull.Value, and its ToString gives an empty string, so the caller receives
        /// string.Empty.
        /// </summary>
        public string GetCodeModeAccesPermissif(List<PointEntreeSystemeEntity> listePointEntreeSysteme, List<int> listeGroupeUtils)
        {
            string returnValue = string.Empty;

            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand command = new SqlCommand())
            {
                StringBuilder Sql = new StringBuilder();
                Sql.AppendLine("SET NOCOUNT ON;").AppendLine();
                // MIN collapses all matching links into a single row, which is why ExecuteScalar
                // is enough to read it.
                Sql.AppendLine("SELECT MIN(T0110.CO_MOD_ACCES) AS CO_MOD_ACCES");
                Sql.AppendLine("FROM dbo.IDCT0102_POINT_ENTR_SYSTM T0102 WITH (NOLOCK)");

                #region Inner Join

                // Join path: entry point, then its membership in entry-point groups (T0109), then
                // the group (T0108), then the user groups linked to that group (T0110), which
                // carry CO_MOD_ACCES.
                Sql.AppendLine("INNER JOIN dbo.IDCT0109_PTE_GROUP_PTE T0109 WITH (NOLOCK)");
                Sql.AppendLine("     ON T0109.ID_POINT_ENTR = T0102.ID_POINT_ENTR");
                Sql.AppendLine("INNER JOIN dbo.IDCT0108_GROUP_POINT_ENTR T0108 WITH (NOLOCK)");
                Sql.AppendLine("     ON T0109.ID_GROUP_POINT_ENTR = T0108.ID_GROUP_POINT_ENTR");
                Sql.AppendLine("INNER JOIN IDCT0110_GROUP_UTILS_GROUP_PTE T0110 WITH (NOLOCK)");
                Sql.AppendLine("     ON T0110.ID_GROUP_POINT_ENTR = T0108.ID_GROUP_POINT_ENTR");

                #endregion

                #region Where

                Sql.Append("WHERE (");
                int nbr;
                nbr = listePointEntreeSysteme.Count;
                // Groups are written without line breaks, e.g. "(T0102.CLE_SYSTM = @CLE_SYSTM1 AND
                // ... AND T0102.ID_SYSTM = @ID_SYSTM1 )OR (...)", numbered from 1.
                for (int i = 1; i <= nbr; i++)
                {
                    if (i > 1) Sql.Append("OR ");
                    Sql.Append("(");
                    Sql.AppendFormat("T0102.CLE_SYSTM = @CLE_SYSTM{0} ", i);
                    Sql.AppendFormat("AND T0102.CO_TYPE_POINT_ENTR = @CO_TYPE_POINT_ENTR{0} ", i);
                    Sql.AppendFormat("AND T0102.ID_SYSTM = @ID_SYSTM{0} ", i);
                    Sql.Append(")");

                    command.Parameters.Add(new SqlParameter(string.Format("@CLE_SYSTM{0}", i), SqlDbType.VarChar, 60) { Value = listePointEntreeSysteme[i - 1].CleSysteme });
                    command.Parameters.Add(new SqlParameter(string.Format("@CO_TYPE_POINT_ENTR{0}", i), SqlDbType.VarChar, 5) { Value = listePointEntreeSysteme[i - 1].CodeTypePointEntree });
                    command.Parameters.Add(new SqlParameter(string.Format("@ID_SYSTM{0}", i), SqlDbType.Int) { Value = listePointEntreeSysteme[i - 1].IdSysteme });
                }

                // Closes the OR wrapper, so the optional group filter below is AND-ed with all the
                // entry points as a whole.
                Sql.AppendLine(")");

                // With no user groups the filter is left out, and links of every user group count
                // towards the minimum.
                if (listeGroupeUtils.Any<int>())
                {
                    Sql.Append("AND T0110.ID_GROUP_UTILS IN ( ");
                    nbr = listeGroupeUtils.Count;
                    // Builds "IN ( @ID_GROUP_UTILS1, @ID_GROUP_UTILS2 )" for two groups, each
                    // bound to listeGroupeUtils[i - 1].
                    for (int i = 1; i <= nbr; i++)
                    {
                        if (i == 1)
                            Sql.AppendFormat("@ID_GROUP_UTILS{0}", i);
                        else
                            Sql.AppendFormat(", @ID_GROUP_UTILS{0}", i);

                        command.Parameters.Add(new SqlParameter(string.Format(CultureInfo.InvariantCulture, "@ID_GROUP_UTILS{0}", i), SqlDbType.Int) { Value = listeGroupeUtils[i - 1] });
                    }

                    Sql.AppendLine(" )");
                }

                #endregion

                // The command text is complete only after the optional group filter has been
                // appended.
                command.CommandText = Sql.ToString();
                command.Connection = conn;

                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(command));

                conn.Open();
                // ExecuteScalar returns the first column of the single MIN row, and ToString turns
                // it into the string the method returns.
                returnValue = command.ExecuteScalar().ToString();
                conn.Close();
            }

            return returnValue;
        }

        /// <summary>
        /// Intranet counterpart of GetEntitesValidationAutorisationPTEExterne. It checks, in one
        /// batch of five SELECTs, which resource, user groups, system keys, systems and entry-point
        /// types exist. The values found are returned in an intranet EntitesValidationEntity.
        /// </summary>
        public BusinessEntity.AutorisationPEIntranet.EntitesValidationEntity GetEntitesValidationAutorisationPTEInterne(string targetRessource, List<int> listeIdGroupe, List<string> listeCleSysteme, List<int> listeNoSysteme, List<string> listeCodeTypePTE)
        {
            BusinessEntity.AutorisationPEIntranet.EntitesValidationEntity items = new BusinessEntity.AutorisationPEIntranet.EntitesValidationEntity();
            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand cmd = new SqlCommand())
            {
                #region Id Ressource

                // These statements are appended without line breaks. Each fragment ends with a
                // space so tokens stay apart, and each statement ends with ";" so the batch splits
                // into five result sets.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SET NOCOUNT ON; ");
                strSql.Append("SELECT T0807.ID_RESRC ");
                strSql.Append("FROM dbo.IDCT0807_RESRC T0807 WITH (NOLOCK) ");
                strSql.Append("WHERE T0807.NM_PHYSQ_RESRC = @NM_PHYSQ_RESRC; ");

                cmd.Parameters.Add(new SqlParameter("@NM_PHYSQ_RESRC", SqlDbType.VarChar, 200) { Value = targetRessource });

                #endregion

                #region Id Groupe

                // User groups that exist in IDCT0111 among those requested.
                strSql.Append("SET NOCOUNT ON; ");
                strSql.Append("SELECT T0111.ID_GROUP_UTILS ");
                strSql.Append("FROM dbo.IDCT0111_GROUP_UTILS T0111 WITH (NOLOCK) ");
                strSql.Append("WHERE T0111.ID_GROUP_UTILS IN ( ");
                // Builds "@ID_GROUP_UTILS1, @ID_GROUP_UTILS2, ..." numbered from 1, or writes a
                // single literal when the list is empty so the IN list is never empty.
                if (listeIdGroupe.Count > 0)
                {
                    int nbr = listeIdGroupe.Count;
                    for (int i = 1; i <= nbr; i++)
                    {
                        if (i == 1)
                            strSql.AppendFormat("@ID_GROUP_UTILS{0}", i);
                        else
                            strSql.AppendFormat(", @ID_GROUP_UTILS{0}", i);

                        cmd.Parameters.Add(new SqlParameter(string.Format("@ID_GROUP_UTILS{0}", i), SqlDbType.Int) { Value = listeIdGroupe[i - 1] });
                    }
                }
                else
                {
                    strSql.Append("''");
                }

                strSql.Append("); ");

                #endregion

                #region Id PTE

                // This set returns ID_POINT_ENTR for every entry point whose system key is in the
                // list. It matches on the key alone, not on system id or type, so one key can
                // yield several ids.
                strSql.Append("SET NOCOUNT ON; ");
                strSql.Append("SELECT T0102.ID_POINT_ENTR ");
                strSql.Append("FROM IDCT0102_POINT_ENTR_SYSTM T0102 WITH (NOLOCK) ");
                strSql.Append("WHERE T0102.CLE_SYSTM IN ( ");
                // Same IN-list construction with @CLE_SYSTMn, numbered from 1.
                if (listeCleSysteme.Count > 0)
                {
                    int nbr = listeCleSysteme.Count;
                    for (int i = 1; i <= nbr; i++)
                    {
                        if (i == 1)
                            strSql.AppendFormat("@CLE_SYSTM{0}", i);
                        else
                            strSql.AppendFormat(", @CLE_SYSTM{0}", i);

                        cmd.Parameters.Add(new SqlParameter(string.Format("@CLE_SYSTM{0}", i), SqlDbType.VarChar, 60) { Value = listeCleSysteme[i - 1] });
                    }
                }
                else
                {
                    strSql.Append("''");
                }

                strSql.Append("); ");

                #endregion

                #region No Systeme

                strSql.Append("SET NOCOUNT ON; ");
                strSql.Append("SELECT T0406.ID_SYSTM  ");
                strSql.Append("FROM dbo.IDCT0406_SYSTM T0406 WITH (NOLOCK) ");
                strSql.Append("WHERE T0406.ID_SYSTM IN ( ");
                // An empty system list gives "IN ( NULL)", which matches no row.
                if (listeNoSysteme.Count > 0)
                {
                    int nbr = listeNoSysteme.Count;
                    for (int i = 1; i <= nbr; i++)
                    {
                        if (i == 1)
                            strSql.AppendFormat("@ID_SYSTM{0}", i);
                        else
                            strSql.AppendFormat(", @ID_SYSTM{0}", i);

                        cmd.Parameters.Add(new SqlParameter(string.Format("@ID_SYSTM{0}", i), SqlDbType.VarChar) { Value = listeNoSysteme[i - 1] });
                    }
                }
                else
                {
                    strSql.Append("NULL");
                }

                strSql.Append("); ");

                #endregion

                #region PTE

                strSql.Append("SET NOCOUNT ON; ");
                strSql.Append("SELECT T0403.CO_TYPE_POINT_ENTR ");
                strSql.Append("FROM dbo.IDCT0403_TYPE_POINT_ENTR T0403 WITH (NOLOCK) ");
                strSql.Append("WHERE T0403.CO_TYPE_POINT_ENTR IN ( ");
                // Entry-point types, built as "@CO_TYPE_POINT_ENTR1, ..." or a single literal when
                // the list is empty.
                if (listeCodeTypePTE.Count > 0)
                {
                    int nbr = listeCodeTypePTE.Count;
                    for (int i = 1; i <= nbr; i++)
                    {
                        if (i == 1)
                            strSql.AppendFormat("@CO_TYPE_POINT_ENTR{0}", i);
                        else
                            strSql.AppendFormat(", @CO_TYPE_POINT_ENTR{0}", i);

                        cmd.Parameters.Add(new SqlParameter(string.Format("@CO_TYPE_POINT_ENTR{0}", i), SqlDbType.VarChar, 5) { Value = listeCodeTypePTE[i - 1] });
                    }
                }
                else
                {
                    strSql.Append("''");
                }

                strSql.Append("); ");

                #endregion

                // The command receives the five-statement batch and its connection.
                cmd.CommandText = strSql.ToString();
                cmd.Connection = conn;

                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(cmd));

                conn.Open();

                // Result sets are read in batch order: resources, groups, entry-point ids,
                // systems, types.
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        items.ListeIdRessource.Add(reader.GetInt32("ID_RESRC"));

                    // NextResult moves to the groups set; every row of every set is collected.
                    reader.NextResult();
                    while (reader.Read())
                        items.ListeIdGroupe.Add(reader.GetInt32("ID_GROUP_UTILS"));

                    reader.NextResult();
                    while (reader.Read())
                        items.ListeIdPTESysteme.Add(reader.GetInt32("ID_POINT_ENTR"));

                    reader.NextResult();
                    while (reader.Read())
                        items.ListeIdSysteme.Add(reader.GetInt32("ID_SYSTM"));

                    reader.NextResult();
                    while (reader.Read())
                        items.ListeCodeTypePTE.Add(reader.GetString("CO_TYPE_POINT_ENTR"));

                }
                conn.Close();
            }

            return items;
        }



        /// <summary>
        /// Returns the ids of the entry points that exist for the given triple keys. One SELECT per
        /// entry is joined with UNION, so an id found by several entries appears once, and an entry
        /// with no match simply contributes no row.
        /// </summary>
        public List<PointEntreAutoriseEntity> GetPTESystemeExistant(List<PointEntreeSystemeEntity> listePE)
        {
            // Stays null only if the query fails before the reader opens; the exception then
            // leaves the method, so a normal return always gives a list.
            List<PointEntreAutoriseEntity> listePointEntreAutorise = null;

            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand command = new SqlCommand())
            {
                StringBuilder strSql = new StringBuilder();

                #region Query

                // The first SELECT is written here; further ones are added inside the loop.
                strSql.AppendLine("SET NOCOUNT ON;");
                strSql.AppendLine();
                strSql.AppendLine("SELECT T0102.ID_POINT_ENTR");
                strSql.AppendLine("FROM dbo.IDCT0102_POINT_ENTR_SYSTM T0102 WITH (NOLOCK)");

                #endregion

                // The WHERE keyword is written once; each later SELECT in the loop writes its own.
                strSql.Append("WHERE ");
                if (listePE.Count > 0)
                {
                    int nbr = listePE.Count;
                    for (int i = 1; i <= nbr; i++)
                    {
                        #region Query

                        // From the second entry on, a new SELECT is appended after UNION. For
                        // entries 1 and 2 the text reads "WHERE ( T0102.CLE_SYSTM = @CLE_SYSTM1
                        // ... )", a line break, then "   UNION  Select T0102.ID_POINT_ENTR FROM
                        // ... WHERE ( ... @CLE_SYSTM2 ... )".
                        if (i > 1)
                        {
                            strSql.Append("   UNION ");
                            strSql.Append(" Select T0102.ID_POINT_ENTR ");
                            strSql.Append(" FROM dbo.IDCT0102_POINT_ENTR_SYSTM T0102 WITH (NOLOCK) ");
                            strSql.Append(" WHERE ");
                        }

                        #endregion

                        strSql.Append("( ");

                        strSql.AppendFormat("T0102.CLE_SYSTM = @CLE_SYSTM{0} ", i);
                        strSql.AppendFormat("AND T0102.ID_SYSTM = @ID_SYSTM{0} ", i);
                        strSql.AppendFormat("AND T0102.CO_TYPE_POINT_ENTR = @CO_TYPE_POINT_ENTR{0} ", i);

                        // A line break after each group except the last, so the final ";" follows
                        // the last group directly.
                        if (i < listePE.Count)
                            strSql.AppendLine(")");
                        else
                            strSql.Append(")");

                        command.Parameters.Add(new SqlParameter(string.Format("@CLE_SYSTM{0}", i), SqlDbType.VarChar, 60) { Value = listePE[i - 1].CleSysteme });
                        // With DbType.Int32 as the second argument the SqlParameter(string,
                        // object) constructor is chosen; the initializer then replaces that value
                        // with IdSysteme, so the parameter type is inferred from the int.
                        command.Parameters.Add(new SqlParameter(string.Format("@ID_SYSTM{0}", i), DbType.Int32) { Value = listePE[i - 1].IdSysteme });
                        command.Parameters.Add(new SqlParameter(string.Format("@CO_TYPE_POINT_ENTR{0}", i), SqlDbType.VarChar, 5) { Value = listePE[i - 1].CodeTypePointEntree });
                    }
                }

                // Ends the single statement; there is only one result set.
                strSql.AppendLine(";");

                command.CommandText = strSql.ToString();
                command.Connection = conn;

                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(command));

                conn.Open();

                // The list is created as soon as the reader is open, so no matches give an empty
                // list.
                using (IDataReader reader = command.ExecuteReader())
                {
                    listePointEntreAutorise = new List<PointEntreAutoriseEntity>();
                    PointEntreAutoriseEntity item;
                    while (reader.Read())
                    {
                        item = new PointEntreAutoriseEntity();
                        item.IdPointEntree = reader.GetInt32("ID_POINT_ENTR");
                        listePointEntreAutorise.Add(item);
                    }
                }

                conn.Close();
            }

            return listePointEntreAutorise;
        }

        /// <summary>
        /// Returns the distinct ids of the given entry points that belong to an entry-point group
        /// linked to a user group, restricted to listeGroupeUtils when that list is not empty. It
        /// uses the same joins as GetCodeModeAccesPermissif but returns ids rather than an access
        /// mode.
        /// </summary>
        public List<PointEntreAutoriseEntity> GetPointEntreeAutorise(List<PointEntreeSystemeEntity> listePointEntreeSysteme, List<int> listeGroupeUtils)
        {
            List<PointEntreAutoriseEntity> listePointEntreeAutorise = new List<PointEntreAutoriseEntity>();

            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand command = new SqlCommand())
            {
                StringBuilder Sql = new StringBuilder();

                #region Select

                Sql.Append("SET NOCOUNT ON; ");
                // DISTINCT, because an entry point in several groups, or linked to several user
                // groups, would repeat once per link.
                Sql.Append("SELECT DISTINCT T0102.ID_POINT_ENTR ");
                Sql.Append("FROM dbo.IDCT0102_POINT_ENTR_SYSTM T0102 WITH (NOLOCK) ");
                Sql.Append("INNER JOIN dbo.IDCT0109_PTE_GROUP_PTE T0109 WITH (NOLOCK) ");
                Sql.Append("ON T0109.ID_POINT_ENTR = T0102.ID_POINT_ENTR ");
                Sql.Append("INNER JOIN dbo.IDCT0108_GROUP_POINT_ENTR T0108 WITH (NOLOCK) ");
                Sql.Append("ON T0109.ID_GROUP_POINT_ENTR = T0108.ID_GROUP_POINT_ENTR ");
                Sql.Append("INNER JOIN IDCT0110_GROUP_UTILS_GROUP_PTE T0110 WITH (NOLOCK) ");
                Sql.Append("ON T0110.ID_GROUP_POINT_ENTR = T0108.ID_GROUP_POINT_ENTR ");

                #endregion

                #region Where

                // Opens the WHERE with the parenthesis that wraps all entry-point groups.
                Sql.Append("WHERE ");
                Sql.Append("( ");
                int nbr;
                nbr = listePointEntreeSysteme.Count;
                // One group per entry point, numbered from 1 and separated by "OR ", with no line
                // breaks.
                for (int i = 1; i <= nbr; i++)
                {
                    if (i > 1) Sql.Append("OR ");
                    Sql.Append("(");
                    Sql.AppendFormat("T0102.CLE_SYSTM = @CLE_SYSTM{0} ", i);
                    Sql.AppendFormat("AND T0102.CO_TYPE_POINT_ENTR = @CO_TYPE_POINT_ENTR{0} ", i);
                    Sql.AppendFormat("AND T0102.ID_SYSTM = @ID_SYSTM{0} ", i);
                    Sql.Append(")");

                    command.Parameters.Add(new SqlParameter(string.Format("@CLE_SYSTM{0}", i), SqlDbType.VarChar, 60) { Value = listePointEntreeSysteme[i - 1].CleSysteme });
                    command.Parameters.Add(new SqlParameter(string.Format("@CO_TYPE_POINT_ENTR{0}", i), SqlDbType.VarChar, 5) { Value = listePointEntreeSysteme[i - 1].CodeTypePointEntree });
                    command.Parameters.Add(new SqlParameter(string.Format("@ID_SYSTM{0}", i), SqlDbType.Int) { Value = listePointEntreeSysteme[i - 1].IdSysteme });
                }

                // Closes the OR wrapper, so the group filter is AND-ed with the whole set of entry
                // points.
                Sql.Append(") ");

                // With no user groups there is no group filter, and every linked entry point
                // counts.
                if (listeGroupeUtils.Count > 0)
                {
                    Sql.Append("AND T0110.ID_GROUP_UTILS IN ( ");
                    nbr = listeGroupeUtils.Count;
                    for (int i = 1; i <= nbr; i++)
                    {
                        if (i == 1)
                            Sql.AppendFormat("@ID_GROUP_UTILS{0}", i);
                        else
                            Sql.AppendFormat(", @ID_GROUP_UTILS{0}", i);

                        command.Parameters.Add(new SqlParameter(string.Format(CultureInfo.InvariantCulture, "@ID_GROUP_UTILS{0}", i), SqlDbType.Int) { Value = listeGroupeUtils[i - 1] });
                    }

                    // Closes the IN list of user-group parameters.
                    Sql.Append(") ");
                }

                #endregion

                command.CommandText = Sql.ToString();
                command.Connection = conn;

                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(command));

                conn.Open();
                // Each row gives one distinct entry-point id.
                using (IDataReader reader = command.ExecuteReader())
                {
                    PointEntreAutoriseEntity item = null;
                    while (reader.Read())
                    {
                        item = new PointEntreAutoriseEntity();
                        item.IdPointEntree = reader.GetInt32("ID_POINT_ENTR");
                        listePointEntreeAutorise.Add(item);
                    }
                }

                conn.Close();
            }

            return listePointEntreeAutorise;
        }

        /// <summary>
        /// Lists every (application, entry-point type, system) right granted to the application
        /// with the given physical name. The collection is empty when there are none.
        /// </summary>
        public DroitAccesApplicationEntityCollection GetDroitAccesApplicationByNomPhysqApplc(string nomPhysiqueApplication)
        {
            DroitAccesApplicationEntityCollection listeDAA = new DroitAccesApplicationEntityCollection();

            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand Command = new SqlCommand())
            {
                StringBuilder Sql = new StringBuilder();

                // A plain SELECT with no SET NOCOUNT and no locking hints; it produces a single
                // result set.
                Sql.AppendLine("SELECT T0120.CO_APLIC,");
                Sql.AppendLine("       T0120.CO_TYPE_POINT_ENTR,");
                Sql.AppendLine("       T0120.ID_SYSTM");
                Sql.AppendLine("FROM dbo.IDCT0120_DROIT_ACCES_APLIC T0120");
                Sql.AppendLine("INNER JOIN dbo.IDCT0806_APLIC T0806");
                Sql.AppendLine("        ON T0120.CO_APLIC = T0806.CO_APLIC");
                Sql.AppendLine("WHERE T0806.NM_PHYSQ_APLIC = @NM_PHYSQ_APLIC");

                // The physical name is the only input, matched through the join to IDCT0806.
                Command.Parameters.Add(new SqlParameter("@NM_PHYSQ_APLIC", SqlDbType.VarChar, 100) { Value = nomPhysiqueApplication });

                Command.CommandText = Sql.ToString();
                Command.Connection = conn;

                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(Command));

                conn.Open();
                // One entity per right row, in the order returned by the server.
                using (IDataReader DR = Command.ExecuteReader())
                {
                    DroitAccesApplicationEntity DAA;
                    while (DR.Read())
                    {
                        DAA = new DroitAccesApplicationEntity();

                        DAA.CodeApplication = DR.GetString("CO_APLIC");
                        DAA.CodeTypePE = DR.GetString("CO_TYPE_POINT_ENTR");
                        DAA.IdSysteme = DR.GetInt32("ID_SYSTM");
                        listeDAA.Add(DAA);
                    }
                }

                conn.Close();
            }

            return listeDAA;
        }

        /// <summary>
        /// Tells whether any of the roles may reach the resource: true when at least one row
        /// exists. A role reaches a resource through a function mapped to it, either directly
        /// (T0804.ID_FONCN equals the function) or through a function group (T0812) that the
        /// function belongs to.
        /// </summary>
        public bool GetDroitAccesRessourceByListeRoles(string ressource, List<string> roles)
        {
            bool isOk = false;
           
                // XCData.Value gives back the literal text. $CO_ROLE is a marker that is replaced
                // below with the list of role parameter names.
                string sql = new XCData(@"
SET NOCOUNT ON;
SELECT 1 FROM IDCT0807_RESRC T0807 With (NOLOCK) 
    INNER JOIN IDCT0808_FONCN_RESRC T0808 With (NOLOCK) ON T0808.ID_RESRC = T0807.ID_RESRC 
    INNER JOIN IDCT0805_FONCN T0805 With (NOLOCK) ON T0805.ID_FONCN = T0808.ID_FONCN
    LEFT JOIN IDCT0812_REGRP_FONCN T0812 With (NOLOCK) ON T0812.ID_FONCN = T0808.ID_FONCN
    INNER JOIN IDCT0804_ACCES_ROLE_IXRARIX T0804 With (NOLOCK) ON T0804.ID_FONCN = T0805.ID_FONCN OR T0804.ID_FONCN = T0812.ID_REGRP_FONCN

    WHERE T0807.NM_PHYSQ_RESRC = @NM_PHYSQ_RESRC 
    AND T0804.CO_ROLE IN ($CO_ROLE)
").Value;

                StringBuilder roleString = new StringBuilder();
                // Numbering is zero-based here: roles ["A","B"] produce "@CO_ROLE0, @CO_ROLE1",
                // and the loop below names the parameters the same way.
                for (int i = 0; i <= roles.Count - 1; i++)
                {
                    roleString.AppendFormat("@CO_ROLE{0}", i);
                    if (i < roles.Count - 1) roleString.Append(", ");
                }

                // The marker is replaced only with parameter names, never with role values; the
                // values travel as parameters.
                sql = sql.Replace("$CO_ROLE", roleString.ToString());

                using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
                {
                    using (SqlCommand Command = new SqlCommand(sql, conn))
                    {
                        Command.Parameters.Add(new SqlParameter("@NM_PHYSQ_RESRC", SqlDbType.VarChar, 200) { Value = ressource });
                        // Adds one parameter per role with the same zero-based suffix used in the
                        // text, each bound to roles[i].
                        for (int i = 0; i <= roles.Count - 1; i++)
                        {
                            string paramName = $"@CO_ROLE{i}";
                            Command.Parameters.Add(new SqlParameter(paramName, SqlDbType.VarChar, 20) { Value = roles[i] });
                        }

                        Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(Command));

                        conn.Open();
                        using (IDataReader DR = Command.ExecuteReader())
                        {
                            // Read returns true when a first row exists; the selected 1 itself is
                            // never read.
                            isOk = DR.Read();
                        }
                        conn.Close();
                    }
                }
         
            return isOk;
        }

        /// <summary>
        /// Fills ressource.ListeTypeActivite with the activity types of the functions mapped to the
        /// resource named ressource.NomPhysique, through T0814, T0805, T0808 and T0807. The list is
        /// replaced, and a type shared by several functions appears once per function.
        /// </summary>
        public void GetTypesActivitesByNomPhysiqueRessource(ref RessourceAttributesInfo ressource)
        {
            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand Command = new SqlCommand())
            {
                StringBuilder Sql = new StringBuilder();
                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                Sql.AppendLine("SELECT T0814.CO_TYPE_ACTIV");
                Sql.AppendLine("FROM IDCT0814_FONC_TYPE_ACTIV T0814 WITH (NOLOCK)");
                Sql.AppendLine("INNER JOIN IDCT0805_FONCN T0805 WITH (NOLOCK)");
                Sql.AppendLine("        ON T0814.ID_FONCN = T0805.ID_FONCN");
                Sql.AppendLine("INNER JOIN IDCT0808_FONCN_RESRC T0808 WITH (NOLOCK)");
                Sql.AppendLine("        ON T0808.ID_FONCN = T0805.ID_FONCN");
                Sql.AppendLine("INNER JOIN IDCT0807_RESRC T0807 WITH (NOLOCK)");
                Sql.AppendLine("        ON T0807.ID_RESRC = T0808.ID_RESRC");
                Sql.AppendLine("WHERE T0807.NM_PHYSQ_RESRC = @NM_PHYSQ_RESRC");

                // The resource's own NomPhysique is used as the filter value.
                Command.Parameters.Add(new SqlParameter("@NM_PHYSQ_RESRC", SqlDbType.VarChar, 100) { Value = ressource.NomPhysique });

                Command.CommandText = Sql.ToString();
                Command.Connection = conn;

                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(Command));

                conn.Open();
                using (IDataReader DR = Command.ExecuteReader())
                {
                    // The new list is assigned once the reader is open, so a resource with no
                    // functions ends with an empty list.
                    ressource.ListeTypeActivite = new List<string>();
                    while (DR.Read())
                        ressource.ListeTypeActivite.Add(DR.GetString("CO_TYPE_ACTIV"));
                }

                conn.Close();
            }
        }

        /// <summary>
        /// Returns true when the user has at least one non-shared link to any of the given entry
        /// points. A link is non-shared when IN_LIEN_PARTG is 0 on both the intermediary access
        /// (T0105) and the folder-group access (T0205). The path runs entry-point authorization,
        /// intermediary system, intermediary access, folder group, then user access.
        /// </summary>
        public bool GetTypesRelationsPartagees(string codeUsager, List<PointEntreeSystemeEntity> listePointsEntree)
        {
            int NombreRelationsNonPartagees = 0;
            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand Command = new SqlCommand())
            {
                StringBuilder Sql = new StringBuilder();

                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                Sql.AppendLine("SELECT COUNT(*) As NombreRelationsNonPartagees");
                Sql.AppendLine("FROM IDCT0102_POINT_ENTR_SYSTM T0102");
                Sql.AppendLine("INNER JOIN IDCT0106_AUTOR_POINT_ENTR T0106 ");
                Sql.AppendLine("   ON T0102.ID_POINT_ENTR = T0106.ID_POINT_ENTR");
                Sql.AppendLine("INNER JOIN IDCT0104_INTRM_SYSTM T0104 ");
                Sql.AppendLine("   ON T0104.ID_INTRM_SYSTM = T0106.ID_INTRM_SYSTM");
                Sql.AppendLine("INNER JOIN IDCT0105_ACCES_INTRM_SYSTM T0105 ");
                Sql.AppendLine("   ON T0105.ID_INTRM_SYSTM = T0104.ID_INTRM_SYSTM");
                Sql.AppendLine("INNER JOIN IDCT0103_GROUP_DOSSR_INTRM T0103 ");
                Sql.AppendLine("   ON T0103.ID_GROUP_DOSSR_INTRM = T0105.ID_GROUP_DOSSR_INTRM");
                Sql.AppendLine("INNER JOIN IDCT0205_ACCES_GROUP_DOSSR T0205 ");
                Sql.AppendLine("   ON T0205.ID_GROUP_DOSSR_INTRM = T0103.ID_GROUP_DOSSR_INTRM");
                // Both flags must be 0; a link that is shared on either side is not counted.
                Sql.AppendLine("WHERE T0105.[IN_LIEN_PARTG] = 0");
                Sql.AppendLine("AND T0205.[IN_LIEN_PARTG] = 0");
                Sql.AppendLine("AND T0205.[ID_USGR] = @ID_USGR");

                // Opens the wrapper for the entry-point groups; the user parameter is added just
                // below.
                Sql.Append("AND (");

                Command.Parameters.Add(new SqlParameter("@ID_USGR", SqlDbType.VarChar, 36) { Value = codeUsager });

                // Suffixes start at 0 in this method, so the first entry uses @CLE_SYSTM0,
                // @CO_TYPE_POINT_ENTR0 and @ID_SYSTM0.
                int i = 0;
                foreach (PointEntreeSystemeEntity item in listePointsEntree)
                {
                    if (i > 0)
                        Sql.Append("  OR ");

                    Sql.Append("( ");

                    Sql.AppendFormat("T0102.CLE_SYSTM = @CLE_SYSTM{0} ", i);
                    Sql.AppendFormat("AND T0102.CO_TYPE_POINT_ENTR = @CO_TYPE_POINT_ENTR{0} ", i);
                    Sql.AppendFormat("AND T0102.ID_SYSTM = @ID_SYSTM{0} ", i);

                    // Every group but the last ends its line, and the closing ")" is appended
                    // after the loop.
                    if (i < listePointsEntree.Count - 1)
                        Sql.AppendLine(")");
                    else
                        Sql.Append(")");

                    // Each parameter is bound to the current item with the same suffix i written
                    // into the text.
                    Command.Parameters.Add(new SqlParameter(string.Format("@CLE_SYSTM{0}", i), SqlDbType.VarChar, 60) { Value = item.CleSysteme });
                    Command.Parameters.Add(new SqlParameter(string.Format("@CO_TYPE_POINT_ENTR{0}", i), SqlDbType.VarChar, 5) { Value = item.CodeTypePointEntree });
                    Command.Parameters.Add(new SqlParameter(string.Format("@ID_SYSTM{0}", i), SqlDbType.Int) { Value = item.IdSysteme });

                    i += 1;
                }

                Sql.AppendLine(")");

                Command.CommandText = Sql.ToString();
                Command.Connection = conn;

                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(Command));

                conn.Open();
                using (IDataReader DR = Command.ExecuteReader())
                {
                    // COUNT(*) returns exactly one row, so the loop assigns the count once.
                    while (DR.Read())
                        NombreRelationsNonPartagees = DR.GetInt32("NombreRelationsNonPartagees");
                }

                conn.Close();
            }
            // Any count above zero means at least one non-shared relation exists.
            return NombreRelationsNonPartagees > 0;
        }

        /// <summary>
        /// Returns true when the user has at least one folder-group access row whose activity type
        /// is 'AUCUN' or one of ressource.ListeTypeActivite, the list that
        /// GetTypesActivitesByNomPhysiqueRessource fills. With an empty list, only 'AUCUN' rows
        /// count.
        /// </summary>
        public bool GetTypesRelationsTypeesByCodeUsager(string codeUsager, RessourceAttributesInfo ressource)
        {
            int NombreRelationsNonTypees = 0;
            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand Command = new SqlCommand())
            {
                StringBuilder Sql = new StringBuilder();

                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                Sql.AppendLine("SELECT COUNT(*) As NombreRelationsNonTypees");
                Sql.AppendLine("FROM IDCT0205_ACCES_GROUP_DOSSR T0205");
                Sql.AppendLine("WHERE T0205.ID_USGR = @ID_USGR");

                // With types ["X","Y"] the clause becomes "AND ( T0205.CO_TYPE_ACTIV = 'AUCUN' OR
                // T0205.CO_TYPE_ACTIV = @CO_TYPE_ACTIV0 OR T0205.CO_TYPE_ACTIV = @CO_TYPE_ACTIV1
                // )".
                Sql.Append("AND ( T0205.CO_TYPE_ACTIV = 'AUCUN' ");
                int i = 0;
                foreach (string item in ressource.ListeTypeActivite)
                {
                    Sql.AppendFormat("OR T0205.CO_TYPE_ACTIV = @CO_TYPE_ACTIV{0} ", i);
                    // The parameter suffix comes from i.ToString(), matching the {0} written into
                    // the text.
                    Command.Parameters.Add(new SqlParameter(String.Format("@CO_TYPE_ACTIV{0}", i.ToString()), SqlDbType.VarChar, 5) { Value = item });
                    i += 1;
                }
                Sql.AppendLine(")");

                // The user parameter is added after the activity parameters; order does not matter
                // because they are bound by name.
                Command.Parameters.Add(new SqlParameter("@ID_USGR", SqlDbType.VarChar, 36) { Value = codeUsager });

                Command.CommandText = Sql.ToString();
                Command.Connection = conn;

                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(Command));

                conn.Open();
                using (IDataReader DR = Command.ExecuteReader())
                {
                    // A single COUNT row is read; a value above zero makes the method return true.
                    while (DR.Read())
                        NombreRelationsNonTypees = DR.GetInt32("NombreRelationsNonTypees");
                }

                conn.Close();
            }
            return NombreRelationsNonTypees > 0;
        }

        /// <summary>
        /// Like GetTypesRelationsTypeesByCodeUsager, but the activity-type condition applies to
        /// both the folder-group access (T0205) and the intermediary access (T0105). The rows must
        /// also lead to one of the given entry points through the authorization chain.
        /// </summary>
        public bool GetTypesRelationsTypeesByListePointsEntree(
            string codeUsager, 
            List<PointEntreeSystemeEntity> listePointsEntree, 
            RessourceAttributesInfo ressource)
        {
            int NombreRelationsNonTypees = 0;
            using (SqlConnection conn = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            using (SqlCommand Command = new SqlCommand())
            {
                StringBuilder Sql = new StringBuilder();

                Sql.AppendLine("SET NOCOUNT ON;");
                Sql.AppendLine();
                Sql.AppendLine("SELECT COUNT(*) As NombreRelationsNonTypees");
                Sql.AppendLine("FROM IDCT0102_POINT_ENTR_SYSTM T0102");
                Sql.AppendLine("INNER JOIN IDCT0106_AUTOR_POINT_ENTR T0106");
                Sql.AppendLine("        ON T0102.ID_POINT_ENTR = T0106.ID_POINT_ENTR");
                Sql.AppendLine("INNER JOIN IDCT0104_INTRM_SYSTM T0104");
                Sql.AppendLine("        ON T0104.ID_INTRM_SYSTM = T0106.ID_INTRM_SYSTM");
                Sql.AppendLine("INNER JOIN IDCT0105_ACCES_INTRM_SYSTM T0105");
                Sql.AppendLine("        ON T0105.ID_INTRM_SYSTM = T0104.ID_INTRM_SYSTM");
                Sql.AppendLine("INNER JOIN IDCT0103_GROUP_DOSSR_INTRM T0103");
                Sql.AppendLine("        ON T0103.ID_GROUP_DOSSR_INTRM = T0105.ID_GROUP_DOSSR_INTRM");
                Sql.AppendLine("INNER JOIN IDCT0205_ACCES_GROUP_DOSSR T0205");
                Sql.AppendLine("        ON T0205.ID_GROUP_DOSSR_INTRM = T0103.ID_GROUP_DOSSR_INTRM");
                Sql.AppendLine("WHERE T0205.ID_USGR = @ID_USGR");

                Sql.Append("AND ( T0205.CO_TYPE_ACTIV = 'AUCUN' ");
                // i keeps counting across both activity loops so the names never collide. With two
                // types, the T0205 clause uses @CO_TYPE_ACTIV0 and 1 and the T0105 clause uses
                // @CO_TYPE_ACTIV2 and 3, each pair bound to the same two values.
                int i = 0;
                foreach (string item in ressource.ListeTypeActivite)
                {
                    Sql.AppendFormat("OR T0205.CO_TYPE_ACTIV = @CO_TYPE_ACTIV{0} ", i);
                    Command.Parameters.Add(new SqlParameter(String.Format("@CO_TYPE_ACTIV{0}", i.ToString()), SqlDbType.VarChar, 5) { Value = item });
                    i += 1;
                }

                Sql.AppendLine(")");

                // Second activity clause, applied to the intermediary access, with its own
                // parameter names continuing from the first loop.
                Sql.Append("AND ( T0105.CO_TYPE_ACTIV = 'AUCUN' ");
                foreach (string item in ressource.ListeTypeActivite)
                {
                    Sql.AppendFormat("OR T0105.CO_TYPE_ACTIV = @CO_TYPE_ACTIV{0} ", i);
                    Command.Parameters.Add(new SqlParameter(String.Format("@CO_TYPE_ACTIV{0}", i.ToString()), SqlDbType.VarChar, 5) { Value = item });
                    i += 1;
                }

                // The counter restarts at 0 for the entry points. Their parameters use other
                // prefixes, and the OR and line-break logic below expects the first item to be 0.
                i = 0;
                Sql.AppendLine(")");


                // Opens the wrapper for the triple-key groups, numbered from 0.
                Sql.Append("AND (");

                foreach (PointEntreeSystemeEntity item in listePointsEntree)
                {
                    if (i > 0)
                        Sql.Append("  OR ");

                    Sql.Append("( ");

                    Sql.AppendFormat("T0102.CLE_SYSTM = @CLE_SYSTM{0} ", i);
                    Sql.AppendFormat("AND T0102.CO_TYPE_POINT_ENTR = @CO_TYPE_POINT_ENTR{0} ", i);
                    Sql.AppendFormat("AND T0102.ID_SYSTM = @ID_SYSTM{0} ", i);

                    // Every group except the last ends its line, using Count - 1 because numbering
                    // starts at 0.
                    if (i < listePointsEntree.Count - 1)
                        Sql.AppendLine(")");
                    else
                        Sql.Append(")");

                    Command.Parameters.Add(new SqlParameter(string.Format("@CLE_SYSTM{0}", i), SqlDbType.VarChar, 60) { Value = item.CleSysteme });
                    Command.Parameters.Add(new SqlParameter(string.Format("@CO_TYPE_POINT_ENTR{0}", i), SqlDbType.VarChar, 5) { Value = item.CodeTypePointEntree });
                    Command.Parameters.Add(new SqlParameter(string.Format("@ID_SYSTM{0}", i), SqlDbType.Int) { Value = item.IdSysteme });

                    i += 1;
                }

                // Closes the entry-point wrapper, which completes the single statement.
                Sql.AppendLine(")");

                Command.Parameters.Add(new SqlParameter("@ID_USGR", SqlDbType.VarChar, 36) { Value = codeUsager });

                Command.CommandText = Sql.ToString();
                Command.Connection = conn;

                Tracing.Information(System.Reflection.MethodInfo.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(Command));

                conn.Open();
                using (IDataReader DR = Command.ExecuteReader())
                {
                    // Reads the single COUNT row; a value above zero means the method returns
                    // true.
                    while (DR.Read())
                        NombreRelationsNonTypees = DR.GetInt32("NombreRelationsNonTypees");
                }

                conn.Close();
            }
            return NombreRelationsNonTypees > 0;
        }

        #region Private Methods

        private string GetRequeteHierarchiePTESysteme(List<PointEntreeSystemeEntity> listePointEntreeSysteme)
        {
            StringBuilder requete = new StringBuilder();
            int nbr = 0;

            #region Query
            
            requete.AppendLine("SELECT DISTINCT T0413.CO_NIV_HIERC,");
            requete.AppendLine("                T0413.CO_TYPE_POINT_ENTR,");
            requete.AppendLine("                T0413.DELMT_CLE_HIERC,");
            requete.AppendLine("                T0413.ID_SYSTM");
            requete.AppendLine("FROM dbo.IDCT0413_HIERC_CLE_SYSTM T0413 WITH (NOLOCK)");
            requete.AppendLine("INNER JOIN dbo.IDCT0406_SYSTM T0406 WITH (NOLOCK)");
            requete.AppendLine("        ON T0413.ID_SYSTM = T0406.ID_SYSTM");
            // Only systems flagged as supporting hierarchy contribute rows; the others are left
            // out even when requested.
            requete.AppendLine("WHERE T0406.IN_SUPRT_HIERC = 1");
            requete.Append("AND T0406.ID_SYSTM IN ");
            requete.Append("(");
            nbr = listePointEntreeSysteme.Count;
            // The names are numbered from 1, the same as the caller's loop, so each one refers to
            // a parameter that already exists on the command.
            for (int i = 1; i <= nbr; i++)
            {
                if (i > 1) requete.Append(", ");
                requete.AppendFormat("@ID_SYSTM{0}", i);
            }

            requete.AppendLine(")");
            // No terminating semicolon here; each caller appends its own after this text.
            requete.Append("ORDER BY T0413.ID_SYSTM, T0413.CO_NIV_HIERC");

            #endregion
            return requete.ToString();
        }

        #endregion
    }
}
