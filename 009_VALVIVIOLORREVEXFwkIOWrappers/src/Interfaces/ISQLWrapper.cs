/*
 * Contract for running SQL Server commands, scalar queries and bulk copies over one held
 * connection, with an optional transaction that CommencerTransaction starts and
 * TerminerTransaction or RollBackTransaction ends; disposing closes the connection.
 */
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces
{
    public interface ISQLWrapper : System.IDisposable
    {
        SqlConnection OuvrirConnection(string connectionString);
        void DefinirConnectionString(string connectionString);
        void CommencerTransaction();
        void TerminerTransaction();
        void RollBackTransaction();
        /// <summary>
        /// The SqlBulkCopy passed in supplies only column mappings and a timeout; the copy itself
        /// runs on the held connection.
        /// </summary>
        void ExecuterBulkCopy(IDataReader data, string tableDestination, SqlBulkCopy bulk);
        Task<IDataReader> ExecuterSqlCommandAwaitable(SqlCommand command, CommandBehavior behavior = System.Data.CommandBehavior.Default);
        Task<long> ExecuterNonQueryAwaitable(SqlCommand command);
        IDataReader ExecuterSqlCommand(SqlCommand command, CommandBehavior behavior = System.Data.CommandBehavior.Default);
        long ExecuterNonQuery(SqlCommand command, CommandBehavior behavior = System.Data.CommandBehavior.Default);
        object ExecuterScalar(SqlCommand command, CommandBehavior behavior = System.Data.CommandBehavior.Default);
    }
}
