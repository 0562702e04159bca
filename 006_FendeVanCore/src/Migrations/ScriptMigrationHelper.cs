/*
 * Reads SQL scripts from an assembly's embedded resources and collects them in one dictionary,
 * keyed by the resource name with "AssemblyName." text removed. A script can be added whole, split
 * at GO lines into numbered commands, or joined with others into a single entry. Callers read the
 * collection back through GetScripts. Every add uses Dictionary.Add, so a key that is already
 * present throws.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace FendeVan.Core.Migrations
{
    public class ScriptMigrationHelper
    {
        #region Member Variables

        /// <summary>
        /// GetScripts returns this instance itself, so changes made by a caller show up in this
        /// helper.
        /// </summary>
        private readonly Dictionary<string, string> _sqlScripts = new Dictionary<string, string>();
        private readonly Assembly _currentAssembly;

        #endregion

        #region Constructors

        public ScriptMigrationHelper(Assembly currentAssembly)
        {
            _currentAssembly = currentAssembly;
        }

        #endregion

        #region Business Functions

        public Dictionary<string, string> GetScripts()
        {
            return _sqlScripts;
        }

        public void AddScript(string filePath)
        {
            AddScript(_currentAssembly, filePath);
        }

        public void AddScript(Assembly assembly, string filePath)
        {
            // The resource is read when it is added, so a missing resource throws here and nothing
            // is stored.
            _sqlScripts.Add(ReturnScriptKey(assembly, filePath), DdlReader.ScriptToString(assembly, filePath));
        }

        public void SplitScriptByGoStatementAndAddCommandToScriptList(string filePath)
        {
            SplitScriptByGoStatementAndAddCommandToScriptList(_currentAssembly, filePath);
        }

        public void SplitScriptByGoStatementAndAddCommandToScriptList(Assembly assembly, string filePath)
        {
            int i = 0;
            foreach (var command in DdlReader.ParseCommands(assembly, filePath))
            {
                // Each command gets the file key plus a zero-based index, for example
                // "Migrations.Scripts.X.sql_0" and "Migrations.Scripts.X.sql_1".
                _sqlScripts.Add(string.Format("{0}_{1}", ReturnScriptKey(assembly, filePath), i), command);
                i++;
            }
        }

        public void MergeScriptsAndAdd(params string[] filePaths)
        {
            MergeScriptsAndAdd(_currentAssembly, filePaths);
        }

        public void MergeScriptsAndAdd(Assembly assembly, string[] filePaths)
        {
            StringBuilder keyBuilder = new StringBuilder();
            StringBuilder fileBuilder = new StringBuilder();

            foreach (string filePath in filePaths)
            {
                // Keys are joined with "|", giving for example "A.sql|B.sql".
                keyBuilder.AppendFormat("{0}{1}", (keyBuilder.Length > 0 ? "|" : string.Empty),
                                        ReturnScriptKey(assembly, filePath));
                // A newline after each script keeps the last line of one script from running into
                // the first line of the next.
                fileBuilder.AppendFormat("{0}{1}", DdlReader.ScriptToString(assembly, filePath), Environment.NewLine);
            }

            // With no file paths, this adds an entry with an empty key and empty text.
            _sqlScripts.Add(keyBuilder.ToString(), fileBuilder.ToString());
        }
        #endregion

        #region Helper Functions

        private string ReturnScriptKey(Assembly assembly, string filePath)
        {
            string assemblyName = assembly.GetName().Name;

            // Removes every occurrence of "AssemblyName.", not only the prefix. For an assembly
            // named FendeVan.Core, "FendeVan.Core.Migrations.Scripts.X.sql" becomes
            // "Migrations.Scripts.X.sql".
            return filePath.Replace(string.Format("{0}.", assemblyName), string.Empty);

        }

        #endregion
    }
}
