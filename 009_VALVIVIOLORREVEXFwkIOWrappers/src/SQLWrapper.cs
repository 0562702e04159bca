/*
 * Keeps one SqlConnection and an optional SqlTransaction; each execute method attaches both to the
 * given command and opens the connection if it is not open. DefinirConnectionString or
 * OuvrirConnection must run first, since the execute methods open the stored connection and
 * CommencerTransaction builds a new one from the stored string. A transaction lasts from
 * CommencerTransaction until TerminerTransaction commits or RollBackTransaction rolls back, and
 * either one closes the connection; outside a transaction the connection stays open between calls
 * until Dispose.
 */
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers
{
    public class SQLWrapper : ISQLWrapper
    {
        /// <summary>
        /// Shared by every execute method and replaced by each call to DefinirConnectionString,
        /// OuvrirConnection or CommencerTransaction.
        /// </summary>
        private SqlConnection _connection;
        /// <summary>
        /// Null while no transaction is active; commands then get a null Transaction and run
        /// outside any transaction.
        /// </summary>
        private SqlTransaction _transaction;
        private string _connectionString;

        public void DefinirConnectionString(string connectionString)
        {
            _connectionString = connectionString;
            _connection = new SqlConnection(_connectionString);
        }

        /// <summary>
        /// Stores the string and builds a new connection as DefinirConnectionString does, returning
        /// it without opening it; the execute methods open it on first use.
        /// </summary>
        public SqlConnection OuvrirConnection(string connectionString)
        {
            _connectionString = connectionString;
            _connection = new SqlConnection(_connectionString);
            return _connection;
        }

        /// <summary>
        /// A null connection counts as closed, so callers can test before any connection has been
        /// built.
        /// </summary>
        private bool ConnectionOuverte()
        {
            if (_connection != null)
                return _connection.State == ConnectionState.Open;
            else
                return false;
        }

        public void CommencerTransaction()
        {
            if (ConnectionOuverte())
                _connection.Close();
            // A fresh connection from the stored string is opened so the transaction starts on its
            // own connection, after any open one has been closed.
            _connection = new SqlConnection(_connectionString);
            _connection.Open();
            _transaction = _connection.BeginTransaction();
        }

        public void TerminerTransaction()
        {
            if (_transaction != null)
            {
                _transaction.Commit();
                // Clearing the field before closing lets later commands run without a transaction
                // and makes a second call do nothing.
                _transaction = null;
                _connection.Close();
            }
        }

        public void RollBackTransaction()
        {
            if (_transaction != null)
            {
                _transaction.Rollback();
                _transaction = null;
                _connection.Close();
            }
        }

        public void ExecuterBulkCopy(IDataReader data, string tableDestination, SqlBulkCopy bulk)
        {
            // Outside a transaction the held connection is opened here and stays open after the
            // copy.
            if (!ConnectionOuverte())
                _connection.Open();

            // Passing _transaction, possibly null, enlists the copy in the active transaction when
            // one is running.
            using (SqlBulkCopy bc = new SqlBulkCopy(_connection, SqlBulkCopyOptions.Default, _transaction))
            {
                bc.DestinationTableName = tableDestination;

                // Only the mappings and the timeout come from the caller's SqlBulkCopy; its
                // connection and other settings are not taken.
                foreach (SqlBulkCopyColumnMapping col in bulk.ColumnMappings)
                {
                    bc.ColumnMappings.Add(col);
                }

                bc.BulkCopyTimeout = bulk.BulkCopyTimeout;

                bc.WriteToServer(data);
            }
        }

        public async Task<IDataReader> ExecuterSqlCommandAwaitable(SqlCommand command, CommandBehavior behavior = CommandBehavior.Default)
        {
            if (!ConnectionOuverte())
                _connection.Open();

            command.Connection = _connection;
            command.Transaction = _transaction;

            // The caller owns the returned reader and must close it; with
            // CommandBehavior.CloseConnection, closing it also closes the shared connection.
            var result = await command.ExecuteReaderAsync(behavior);

            return result;
        }

        public async Task<long> ExecuterNonQueryAwaitable(SqlCommand command)
        {
            if (!ConnectionOuverte())
                _connection.Open();

            command.Connection = _connection;
            command.Transaction = _transaction;

            var result = await command.ExecuteNonQueryAsync();

            return result;
        }

        public IDataReader ExecuterSqlCommand(SqlCommand command, CommandBehavior behavior = CommandBehavior.Default)
        {
            if (!ConnectionOuverte())
                _connection.Open();

            command.Connection = _connection;
            command.Transaction = _transaction;

            return command.ExecuteReader(behavior);
        }

        public long ExecuterNonQuery(SqlCommand command, CommandBehavior behavior = CommandBehavior.Default)
        {
            if (!ConnectionOuverte())
                _connection.Open();

            command.Connection = _connection;
            command.Transaction = _transaction;

            // The affected row count from ExecuteNonQuery is widened to long.
            return command.ExecuteNonQuery();
        }

        public object ExecuterScalar(SqlCommand command, CommandBehavior behavior = CommandBehavior.Default)
        {
            if (!ConnectionOuverte())
                _connection.Open();

            command.Connection = _connection;
            command.Transaction = _transaction;
            // A CommandTimeout of 0 lets the query wait with no time limit, overriding any timeout
            // the caller set.
            command.CommandTimeout = 0;
            return command.ExecuteScalar();
        }

        public void Dispose()
        {
            // A closed or never-built connection is left as it is.
            if (ConnectionOuverte())
                _connection.Close();
        }
    }
}
