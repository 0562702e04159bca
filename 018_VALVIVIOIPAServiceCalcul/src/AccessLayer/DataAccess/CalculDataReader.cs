/*
 * Runs a SQL query against the database named by the "Calcul" connection string and returns all
 * rows as a DataTable. ExecuteReadQuery opens a new connection for each call and attaches the
 * caller's parameters. When debug logging is on, it logs the connection string without its
 * password and a runnable script built by FormaterCommandeSQL. Any failure is logged and rethrown
 * unchanged.
 */
using Common.Logging;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess
{
    public class CalculDataReader : ICalculDataReader
    {
        readonly ILog _log = LogManager.GetLogger<CalculDataReader>();

        public virtual string ObtenirConnectionString()
        {
            return ConfigurationManager.ConnectionStrings["Calcul"].ConnectionString;
        }

        /// <summary>
        ///     Executes a stored procedure on the Database, returning a data table with the results.
        /// </summary>
        /// <returns> A data table </returns>
        public virtual DataTable ExecuteReadQuery(string query, List<SqlParameter> parameters)
        {
            var res = new DataTable();

            try
            {
                using (var connection = new SqlConnection(ObtenirConnectionString()))
                {
                    connection.Open();

                    using (var command = new SqlCommand(query, connection))
                    {
                        // The timeout is in seconds, so a query may run up to ten minutes before
                        // SqlClient aborts it.
                        command.CommandTimeout = 600;

                        // The caller's SqlParameter objects are attached to this command; a null
                        // list throws here and goes through the catch below.
                        command.Parameters.AddRange(parameters.ToArray());

                        // The check uses the debug level but both lines are written at Info level,
                        // so they appear only when debug is enabled.
                        if (_log.IsDebugEnabled)
                        {
                            // The builder parses the live connection string so the Password
                            // keyword can be removed before the string is written to the log.
                            var connectionStringSansSecret = new SqlConnectionStringBuilder(connection.ConnectionString);
                            connectionStringSansSecret.Remove("Password");
                            _log.Info(string.Format("Connexion string: {0}", connectionStringSansSecret.ConnectionString));
                            _log.Info(FormaterCommandeSQL(command, string.Empty, null));
                        }

                        var readerData = command.ExecuteReader();
                        res.Load(readerData);
                        readerData.Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The full exception text, stack included, is logged; then throw; rethrows the
                // same exception with its original stack trace.
                _log.Error(ex.ToString());
                throw;
            }

            return res;
        }

        /// <summary>
        /// Builds a T-SQL script for the log: a DECLARE and SET pair for each parameter, then the
        /// command text, then an optional message formatted with arguments. ExecuteReadQuery passes
        /// an empty message, so that last part is skipped.
        /// </summary>
        private string FormaterCommandeSQL(SqlCommand commande, string message, params object[] arguments)
        {
            var sb = new StringBuilder();

            foreach (SqlParameter parametre in commande.Parameters)
            {
                // Only string, DateTime, Guid and 16, 32 or 64-bit integer types get a DECLARE
                // line; every other type writes nothing here and leaves only the SET below.
                switch (parametre.DbType)
                {
                    case DbType.AnsiString:
                    case DbType.String:
                        sb.AppendFormat("DECLARE {0} AS VARCHAR(255)", parametre.ParameterName);
                        break;
                    case DbType.DateTime:
                        sb.AppendFormat("DECLARE {0} AS DATETIME", parametre.ParameterName);
                        break;
                    case DbType.Guid:
                        sb.AppendFormat("DECLARE {0} AS UNIQUEIDENTIFIER", parametre.ParameterName);
                        break;
                    case DbType.Int16:
                    case DbType.Int32:
                    case DbType.Int64:
                        sb.AppendFormat("DECLARE {0} AS int", parametre.ParameterName);
                        break;
                    case DbType.Currency:
                        break;
                    case DbType.Decimal:
                        break;
                    case DbType.Double:
                        break;
                    case DbType.Object:
                        break;
                    case DbType.SByte:
                        break;
                    case DbType.Single:
                        break;
                    default:
                        break;
                }
                sb.AppendLine();
                // Every value is quoted whatever its type; for example, an Int32 parameter @id
                // holding 5 yields "DECLARE @id AS int", a newline, then "SET @id = '5'".
                sb.AppendFormat("SET {0} = '{1}'", parametre.ParameterName, parametre.Value);
                sb.AppendLine();
            }

            sb.AppendLine("");
            sb.AppendLine(commande.CommandText);

            if (!string.IsNullOrEmpty(message))
            {
                sb.AppendLine(string.Format(message, arguments));
            }

            return string.Format("SQL = {0}", sb);
        }
    }
}
