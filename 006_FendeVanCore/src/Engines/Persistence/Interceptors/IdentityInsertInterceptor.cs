/*
 * Rewrites EF6 command text just before execution: reader and non-query commands can gain
 * IDENTITY_INSERT wrapping. Scalar and post-execution hooks do nothing. Both rewriting hooks first
 * check the context type through ShouldExecute. They then require "INSERT" in the text and no
 * existing "SET IDENTITY_INSERT". AddIdentityInsertStatement takes the text before the first "("
 * as the table name.
 */
using System;
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Linq;
using System.Reflection;
using Common.Logging;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Engines.Persistence.Interceptors
{
    /// <summary>
    /// Wraps INSERT commands in SET IDENTITY_INSERT ON/OFF so explicit identity values can be
    /// written. It only acts on commands whose first DbContext is
    /// IdentityInsertFendeVanDbContext.
    /// </summary>
    public class IdentityInsertInterceptor : IDbCommandInterceptor
    {
        private readonly ILog _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// If this stayed null, ShouldExecute would let commands from every context through.
        /// </summary>
        private readonly Type _dbContextAllowedType = null;
        private readonly string _insertStatementToVerify;

        public IdentityInsertInterceptor()
        {
            _log.DebugFormat("{0}", MethodBase.GetCurrentMethod());
            // To inspect SQL command before it is executed, we need to inspect 
            // the executed SQL statement & prefix that with Identity_Insert command 
            // 
            // since we only know about affected DbContext after statement is complete, 
            // we must verify that we are in at correct context via ShouldExecute() in 
            // interceptionContext.
            _dbContextAllowedType = typeof(IdentityInsertFendeVanDbContext);
            _insertStatementToVerify = "INSERT";
        }

        public void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            if (!ShouldExecute(interceptionContext)) return;
            // The match is case-insensitive and may fall anywhere in the command, not only at its
            // start.
            if (command.CommandText.IndexOf(_insertStatementToVerify, StringComparison.InvariantCultureIgnoreCase) == -1) return;
            // Commands that already set IDENTITY_INSERT are left as they are, so the wrapping is
            // never applied twice.
            if (command.CommandText.IndexOf("SET IDENTITY_INSERT", StringComparison.InvariantCultureIgnoreCase) > -1) return;

            command.CommandText = AddIdentityInsertStatement(command.CommandText);
        }

        public void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            if (!ShouldExecute(interceptionContext)) return;
            if (command.CommandText.IndexOf(_insertStatementToVerify, StringComparison.InvariantCultureIgnoreCase) == -1) return;
            if (command.CommandText.IndexOf("SET IDENTITY_INSERT", StringComparison.InvariantCultureIgnoreCase) > -1) return;

            command.CommandText = AddIdentityInsertStatement(command.CommandText);
        }

        public void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
        }

        public void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
        }

        public void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
        {
        }

        public void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
        {
        }

        private string AddIdentityInsertStatement(string commandText)
        {
            // Commands that mention tblUsageMetric are never wrapped.
            if (commandText.IndexOf("tblUsageMetric", StringComparison.InvariantCultureIgnoreCase) > -1) return commandText;

            // Example: "INSERT [dbo].[tblCase]([Id], [Name]) VALUES (@0, @1)" cuts to "INSERT
            // [dbo].[tblCase]", and the replace and trim leave "[dbo].[tblCase]". Text with no "("
            // is returned unchanged.
            var tableName = commandText.IndexOf("(", StringComparison.InvariantCultureIgnoreCase);
            if (tableName < 0) return commandText;
            var tableNameText = commandText.Substring(0, tableName);

            // Don't do anything if we cannot extract table name
            if (String.IsNullOrWhiteSpace(tableNameText)) return commandText;

            var identityCommand = new System.Text.StringBuilder();
            // Replace is case-sensitive, so only an upper-case "INSERT" is removed from the table
            // name.
            tableNameText = tableNameText.Replace("INSERT", String.Empty).Trim();

            // The result has three parts, each on its own line: SET ON, the original command, then
            // SET OFF for the same table.
            identityCommand.AppendFormat("SET IDENTITY_INSERT {0} ON{1}", tableNameText, Environment.NewLine);
            identityCommand.AppendFormat("{0}", commandText);
            identityCommand.AppendFormat("{1}SET IDENTITY_INSERT {0} OFF", tableNameText, Environment.NewLine);

            return identityCommand.ToString();
        }

        private bool ShouldExecute<T>(DbCommandInterceptionContext<T> interceptionContext)
        {
            // Only the first context is checked, and the type must match exactly, so subclasses of
            // the allowed context are not treated as matches.
            var firstContext = interceptionContext.DbContexts.FirstOrDefault();

            if (_dbContextAllowedType == null)
            {
                return true;
            }
            else if (firstContext == null)
            {
                return false;
            }

            return firstContext.GetType() == _dbContextAllowedType;
        }
    }
}
