/*
 * Writes access-denial entries to the IXRARIX database. InsertAccessDenied turns an
 * AccessDeniedEntity into a parameterized INSERT through GetAccessDeniedCommand, traces the SQL
 * text, then runs it with ExecuteNonQuery. Each Execute helper opens its own connection from
 * ConnexionBD.ConnexionIXRARIX and attaches it to the command it is given. All members are
 * virtual, so a subclass can replace either how the command is built or how it is executed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.AccessDenied
{
    public class AccessDeniedRepository
    {
        /// <summary>
        /// Inserts one row. Database errors are not caught here; they go up to the caller, which in
        /// AccessDeniedManager traces and swallows them.
        /// </summary>
        public virtual void InsertAccessDenied(AccessDeniedEntity entite)
        {
            SqlCommand command = GetAccessDeniedCommand(entite);
            Tracing.Information(System.Reflection.MethodBase.GetCurrentMethod().Name, "SQL = {0}", Tracing.FormatCommandToSQLString(command));
            ExecuteNonQuery(command);
        }

        /// <summary>
        /// Only builds the command and attaches no connection; an Execute helper or the caller must
        /// set Connection before the command runs.
        /// </summary>
        public virtual SqlCommand GetAccessDeniedCommand(AccessDeniedEntity entity)
        {
            string query = @"
INSERT INTO IDCT0515_JOURL_ERR_IXRARIX ( 
    ID_TYPE_ERR_IXRARIX,
    DA_ERR,
    IDENT_ORIGN,
    IDENT_REFUS,
    LISTE_ACTR,
    IN_ACTR_MULTP,
    NOM_PHYSQ_RESRC,
    NOM_PHYSQ_APLIC_ORIGN
)
VALUES (
    @ID_TYPE_ERR_IXRARIX,
    @DA_ERR,
    @IDENT_ORIGN,
    @IDENT_REFUS,
    @LISTE_ACTR,
    @IN_ACTR_MULTP,
    @NOM_PHYSQ_RESRC,
    @NOM_PHYSQ_APLIC_ORIGN
)
";

            SqlCommand command = new SqlCommand(query);
            // Turns null into DBNull.Value. It is applied only to the two optional columns, the
            // actor list and the application code.
            Func<object, object> nullValue = x =>
            {
                return x ?? DBNull.Value;
            };

            // Every entry written by this method gets error type 1. The date is the local time at
            // the moment the command is built, not the moment it runs.
            command.Parameters.Add(new SqlParameter("@ID_TYPE_ERR_IXRARIX", SqlDbType.Int) { SqlValue = 1 });
            command.Parameters.Add(new SqlParameter("@DA_ERR", SqlDbType.DateTime) { SqlValue = DateTime.Now });
            command.Parameters.Add(new SqlParameter("@IDENT_ORIGN", SqlDbType.VarChar, 50) { SqlValue = entity.UserIdentity });
            command.Parameters.Add(new SqlParameter("@IDENT_REFUS", SqlDbType.VarChar, 50) { SqlValue = entity.LastActor });
            command.Parameters.Add(new SqlParameter("@LISTE_ACTR", SqlDbType.VarChar, 500) { SqlValue = nullValue(entity.Actors) });
            command.Parameters.Add(new SqlParameter("@IN_ACTR_MULTP", SqlDbType.Bit) { SqlValue = entity.DoubleActors });
            command.Parameters.Add(new SqlParameter("@NOM_PHYSQ_RESRC", SqlDbType.VarChar, 250) { SqlValue = entity.ActionName });
            command.Parameters.Add(new SqlParameter("@NOM_PHYSQ_APLIC_ORIGN", SqlDbType.VarChar, 100) { SqlValue = nullValue(entity.ApplicationCode) });

            return command;
        }

        /// <summary>
        /// The connection is not disposed here. CommandBehavior.CloseConnection closes it when the
        /// returned reader is closed, so the caller must close or dispose the reader.
        /// </summary>
        public virtual IDataReader ExecuteReader(SqlCommand command)
        {
            SqlConnection connection = new SqlConnection(ConnexionBD.ConnexionIXRARIX);
            connection.Open();
            command.Connection = connection;
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// The connection exists only for this call and is disposed on return; the method returns
        /// the first column of the first row.
        /// </summary>
        public virtual object ExecuteScalar(SqlCommand command)
        {
            using (SqlConnection connection = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            {
                connection.Open();
                command.Connection = connection;
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Opens a fresh connection for this one call and disposes it on return or on an exception;
        /// returns the number of affected rows.
        /// </summary>
        public virtual int ExecuteNonQuery(SqlCommand command)
        {
            using (SqlConnection connection = new SqlConnection(ConnexionBD.ConnexionIXRARIX))
            {
                connection.Open();
                command.Connection = connection;
                return command.ExecuteNonQuery();
            }
        }
    }
}
