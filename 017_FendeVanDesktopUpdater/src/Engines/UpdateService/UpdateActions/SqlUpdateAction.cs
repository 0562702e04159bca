/*
 * Applies SQL scripts held as a tree of actions: Execute runs this node's script and then each
 * child's, so running the root applies the whole tree depth-first. Each script is split into
 * batches at lines holding only GO. Each non-blank batch runs on its own newly opened connection
 * chosen by DatabaseTarget, so no transaction spans batches.
 */
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Common.Logging;
using System.Configuration;

namespace FendeVan.Desktop.Updater.Engines.UpdateService.UpdateActions
{
    public class SqlUpdateAction : BaseUpdateAction<SqlUpdateAction>
    {
        private readonly ILog _log = LogManager.GetLogger<SqlUpdateAction>();

        /// <summary>
        /// Multiline lets ^ and $ match at line boundaries, and the match is case-sensitive.
        /// Example: A, newline, GO, newline, B splits into A and B, each keeping a newline, and
        /// they run as two queries. Pieces that are only whitespace are dropped.
        /// </summary>
        private readonly Regex sqlSplitter = new Regex("^[\\s]*GO[\\s]*$", RegexOptions.Multiline);

        public SqlUpdateDatabaseTargetEnum DatabaseTarget { get; set; }

        public string Content { get; set; }

        /// <summary>
        /// Sets this node as the new child's parent and adds the child to Children. The manifest
        /// argument is not used.
        /// </summary>
        public SqlUpdateAction AddChild(string name, SqlUpdateDatabaseTargetEnum databaseTarget, string content,
            UpdateManifest manifest)
        {
            var updateAction = new SqlUpdateAction
            {
                Parent = this,
                Content = content,
                Name = name,
                DatabaseTarget = databaseTarget
            };
            Children.Add(updateAction);
            return updateAction;
        }

        public override void Execute()
        {
            if (!string.IsNullOrWhiteSpace(Content))
            {
                var array = sqlSplitter.Split(Content);
                foreach (var query in from x in array
                                   where !string.IsNullOrWhiteSpace(x)
                                   select x)
                {
                    ExecuteSqlQuery(query);
                }
            }
            foreach (var item in Children)
            {
                item.Execute();
            }
        }

        /// <summary>
        /// A SqlException is logged and rethrown, which stops Execute before any later batch or
        /// child runs. The scalar result is discarded.
        /// </summary>
        private void ExecuteSqlQuery(string sqlQuery)
        {
            using (var sqlConnection = GetSqlConnection())
            {
                using (var sqlCommand = new SqlCommand(sqlQuery))
                {
                    sqlCommand.Connection = sqlConnection;
                    try
                    {
                        sqlConnection.Open();
                        sqlCommand.ExecuteScalar();
                    }
                    catch (SqlException ex)
                    {
                        _log.Error(ex);
                        throw;
                    }
                }
            }
        }

        private SqlConnection GetSqlConnection()
        {
            // Both targets read the same "FendeVan" connection string; any other value gives null.
            switch (DatabaseTarget)
            {
                case SqlUpdateDatabaseTargetEnum.RulesDatabase:
                    return new SqlConnection(ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString);
                case SqlUpdateDatabaseTargetEnum.UserDatabase:
                    return new SqlConnection(ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString);
            }
            return null;
        }

        public enum SqlUpdateDatabaseTargetEnum
        {
            RulesDatabase,
            UserDatabase
        }
    }
}
