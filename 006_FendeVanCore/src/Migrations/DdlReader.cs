using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace FendeVan.Core.Migrations
{
    /// <summary>
    /// This class converts DDL sql files and convert them via a regular expression to a list a strings. 
    /// </summary>
    public class DdlReader
    {
        /// <summary>
        /// Parses a file name specified into individual commands that can be run by SQL Server.
        /// </summary>
        /// <param name="currentAssembly">Current assembly that has the DDL script as an embedded resource.</param>
        /// <param name="filePath">Sql script</param>
        /// <returns>List of individual SQL commands</returns>
        public static string[] ParseCommands(Assembly currentAssembly, string filePath)
        {
            // Callers pass the manifest resource name, such as "Assembly.Folder.Script.sql", not a
            // file system path.
            string[] ds;
            using (Stream stream = currentAssembly.GetManifestResourceStream(filePath))
            {
                Console.WriteLine(filePath);
                // GetManifestResourceStream returns null for an unknown name, so a misspelled
                // resource fails here rather than yielding an empty script.
                if (stream == null)
                {
                    throw new Exception(filePath + " can't be read");
                }
                string fileText = new StreamReader(stream).ReadToEnd();
                // A GO splits only when it stands alone, in upper case, between line breaks. For
                // example, "A\r\nGO\r\nB" gives ["A", "B"]. A GO on the first line, in lower case,
                // or followed by spaces stays in the text.
                Regex rx = new Regex("\\r{0,1}\\nGO\\r{0,1}\\n");
                ds = rx.Split(fileText);
            }
            return ds;
        }
        
        /// <summary>
        /// Returns a complete script to a string.
        /// </summary>
        /// <param name="currentAssembly">Current assembly that has the DDL script as an embedded resource.</param>
        /// <param name="filePath">Sql script</param>
        /// <returns>String</returns>
        public static string ScriptToString(Assembly currentAssembly, string filePath)
        {
            string fileText = string.Empty;
            // Returns the whole script with any GO lines intact, for callers that run it without
            // splitting.
            using (Stream stream = currentAssembly.GetManifestResourceStream(filePath))
            {
                if (stream == null)
                {
                    throw new Exception(filePath + " can't be read");
                }
                fileText = new StreamReader(stream).ReadToEnd();
            }
            return fileText;
        }
    }
}
