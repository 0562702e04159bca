/*
 * Runs SQL queries against the configured database and returns a column list, a single cell, a
 * two-column map or whole rows. SQL text carries [Name] placeholders that are filled from a string
 * dictionary or from public fields of an object. ReplaceParameter builds an escaped literal text
 * that is used only as a cache key and to detect an unresolvable placeholder. CreateCommand builds
 * the text actually executed, using @p parameters. Results of the string-list, map, numeric and
 * single-value queries stay in per-instance concurrent caches keyed by that text, so a repeated
 * query returns the first result without reaching the database.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.Engine.Library.Helpers
{
    public class SqlHelper : ISqlHelper
    {
        private readonly IAsHelper asHelper;
        /// <summary>
        /// Nothing shown ever removes entries, so cached results last as long as the instance; on a
        /// simultaneous miss both callers query, and TryAdd keeps whichever result arrives first.
        /// </summary>
        private readonly ConcurrentDictionary<string, Dictionary<string, object>> MapCache = new ConcurrentDictionary<string, Dictionary<string, object>>();
        private readonly ConcurrentDictionary<string, List<string>> StringArrayCache = new ConcurrentDictionary<string, List<string>>();
        private readonly ConcurrentDictionary<string, object> SingleValueCache = new ConcurrentDictionary<string, object>();
        private readonly ConcurrentDictionary<string, IList> NumericArrayCache = new ConcurrentDictionary<string, IList>();

        public SqlHelper(IAsHelper asHelper)
        {
            this.asHelper = asHelper;
        }

        public string GetConnectionString()
        {
            // The indexer returns null when no adminServerDefault entry is configured, so reading
            // ConnectionString then throws NullReferenceException.
            var connectionString = ConfigurationManager.ConnectionStrings["adminServerDefault"].ConnectionString;
            if (connectionString.IndexOf("%CurrentPath%", StringComparison.InvariantCultureIgnoreCase) > -1)
            {
                // The %CurrentPath% token becomes the directory of the executing assembly's code
                // base with the "file:\\" text removed, letting the connection string refer to
                // files relative to the assembly.
                connectionString = connectionString.Replace("%CurrentPath%", Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase)).Replace("file:\\", "");
            }
            return connectionString;
        }

        public List<string> SelectStringArray(string sql, dynamic generatedContext)
        {
            var returnValues = new List<string>();

            var newSql = ReplaceParameter(sql, generatedContext);
            // An empty substituted text means a placeholder named a field the context object
            // lacks; the query is skipped and an empty list returned.
            if (string.IsNullOrWhiteSpace(newSql))
            {
                return returnValues;
            }
            //caching...
            if (StringArrayCache.TryGetValue(newSql, out returnValues))
            {
                // A hit returns the cached list itself, so changes a caller makes to it are seen
                // by later callers of the same query.
                return returnValues;
            }

            using (var cn = new SqlConnection(GetConnectionString()))
            {
                cn.Open();
                // The original SQL is passed here because CreateCommand does its own substitution
                // into parameters.
                using (SqlCommand cmd = CreateCommand(sql, generatedContext, cn))
                {
                    using (var rdr = cmd.ExecuteReader())
                    {

                        returnValues = new List<string>();
                        while (rdr.Read())
                        {
                            // Each row contributes its first column as text; a database NULL
                            // becomes an empty string.
                            returnValues.Add(rdr.GetValue(0).ToString());
                        }

                        //caching...
                        StringArrayCache.TryAdd(newSql, returnValues);
                    }
                }
            }
            return returnValues;
        }

        /// <summary>
        /// Maps column 0, as text, to the raw column 1 value; when a key repeats, the later row's
        /// value replaces the earlier one.
        /// </summary>
        public Dictionary<string, dynamic> SelectMap(string sql, dynamic generatedContext)
        {
            var returnValues = new Dictionary<string, dynamic>();

            var newSql = ReplaceParameter(sql, generatedContext);
            if (string.IsNullOrWhiteSpace(newSql))
            {
                return returnValues;
            }
            //caching...
            if (MapCache.TryGetValue(newSql, out returnValues))
            {
                return returnValues;
            }

            using (var cn = new SqlConnection(GetConnectionString()))
            {
                cn.Open();
                using (SqlCommand cmd = CreateCommand(sql, generatedContext, cn))
                {
                    using (var rdr = cmd.ExecuteReader())
                    {

                        returnValues = new Dictionary<string, dynamic>();
                        while (rdr.Read())
                        {
                            if (returnValues.ContainsKey(rdr[0].ToString()))
                            {
                                returnValues[rdr[0].ToString()] = rdr[1];
                            }
                            else
                            {
                                returnValues.Add(rdr[0].ToString(), rdr[1]);
                            }
                            
                        }

                        //caching...
                        MapCache.TryAdd(newSql, returnValues);
                    }
                }
            }

            return returnValues;
        }

        /// <summary>
        /// Same map and cache as above, keyed by the SQL text and the parameter values. The
        /// parameters are taken off the command after the read, so the caller may pass them again.
        /// </summary>
        public Dictionary<string, dynamic> SelectMap(string sql, params SqlParameter[] parameters)
        {
            Dictionary<string, dynamic> returnValues;

            // The key is the SQL followed by "|name=value" for each parameter, e.g. "...WHERE Id =
            // @id|@id=7", so the same SQL with other values is cached separately; it shares
            // MapCache with the placeholder overload.
            var cacheKey = sql + string.Concat(parameters.Select(p => "|" + p.ParameterName + "=" + p.Value));
            if (MapCache.TryGetValue(cacheKey, out returnValues))
            {
                return returnValues;
            }

            using (var cn = new SqlConnection(GetConnectionString()))
            {
                cn.Open();
                using (var cmd = new SqlCommand(sql, cn))
                {
                    cmd.Parameters.AddRange(parameters);
                    using (var rdr = cmd.ExecuteReader())
                    {
                        returnValues = new Dictionary<string, dynamic>();
                        while (rdr.Read())
                        {
                            // Indexer assignment keeps the last value for a repeated key, as in
                            // the other overload.
                            returnValues[rdr[0].ToString()] = rdr[1];
                        }

                        MapCache.TryAdd(cacheKey, returnValues);
                    }
                    cmd.Parameters.Clear();
                }
            }

            return returnValues;
        }

        /// <summary>
        /// Reads column 0 of each row as T?, converting with Convert.ChangeType, so a decimal 12.7
        /// read as int becomes 13 and a NULL becomes null.
        /// </summary>
        public List<T?> SelectNumericArray<T>(string sql, dynamic generatedContext) where T : struct
        {
            IList returnValues = new List<T?>();

            var newSql = ReplaceParameter(sql, generatedContext);
            if (string.IsNullOrWhiteSpace(newSql))
            {
                return (List<T?>)returnValues;
            }

            //caching...
            var cacheKey = string.Format("{0}{1}", typeof(T).Name, newSql);
            // The key is prefixed with the type name, e.g. "Double" or "Int32", so the same SQL
            // read as different types is cached separately. A hit returns a new list copied from
            // the cache, while the first, uncached call returns the cached list itself.
            if (NumericArrayCache.TryGetValue(cacheKey, out returnValues))
            {
                return new List<T?>((List<T?>)returnValues);
            }

            using (var cn = new SqlConnection(GetConnectionString()))
            {
                cn.Open();
                using (SqlCommand cmd = CreateCommand(sql, generatedContext, cn))
                {
                    using (var rdr = cmd.ExecuteReader())
                    {

                        returnValues = new List<T?>();
                        while (rdr.Read())
                        {
                            returnValues.Add(rdr.IsDBNull(0) ? (T?)null : (T)Convert.ChangeType(rdr.GetValue(0), typeof(T)));
                        }

                        NumericArrayCache.TryAdd(cacheKey, returnValues);
                    }
                }
            }
            return (List<T?>)returnValues;
        }

        /// <summary>
        /// Returns each row as a dictionary from column name to raw value, DBNull included; two
        /// columns with the same name make Add throw ArgumentException.
        /// </summary>
        public List<Dictionary<string, dynamic>> SelectListOfRows(string sql, dynamic generatedContext)
        {
            var returnValues = new List<Dictionary<string, dynamic>>();

            // This method does not cache the substituted text, so every call goes to the
            // database.
            var newSql = ReplaceParameter(sql, generatedContext);
            if (string.IsNullOrWhiteSpace(newSql))
            {
                return returnValues;
            }
            using (var cn = new SqlConnection(GetConnectionString()))
            {
                cn.Open();
                using (SqlCommand cmd = CreateCommand(sql, generatedContext, cn))
                {
                    using (var rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            var row = new Dictionary<string, dynamic>();
                            for (var i = 0; i < rdr.FieldCount; ++i)
                            {
                                row.Add(rdr.GetName(i), rdr[i]);
                            }
                            returnValues.Add(row);

                        }
                    }
                }
            }
            return returnValues;
        }

        /// <summary>
        /// A missing row, a skipped query and a database NULL all give an empty string, since
        /// DBNull prints as empty.
        /// </summary>
        public string SelectString(string sql, dynamic generatedContext)
        {

            var value = Select(sql, generatedContext);

            return value == null ? string.Empty : value.ToString();

        }

        public double SelectDouble(string sql, dynamic generatedContext)
        {

            // The text is parsed with the current culture; null, skipped or blank values give 0.
            dynamic value = Select(sql, generatedContext);
            var stringValue = value == null ? null : value.ToString();
            if (!String.IsNullOrWhiteSpace(stringValue))
            {
                return double.Parse(stringValue);
            }
            else
            {
                return 0;
            }

        }

        public int SelectInt(string sql, dynamic generatedContext)
        {
            // The value's text must be a whole number such as "42", or int.Parse throws
            // FormatException.
            dynamic value = Select(sql, generatedContext);
            // A DBNull value is not null, so it is checked separately and also yields 0.
            return value == null || value is DBNull ? 0 : int.Parse(value.ToString());
        }

        public DateTime? SelectDateTime(string sql, dynamic generatedContext)
        {

            var value = Select(sql, generatedContext);
            // Turning the raw value, including null or DBNull, into a date is left to
            // asHelper.ToDate.
            return asHelper.ToDate(value);

        }
        
        /// <summary>
        /// Returns the first column of the first row, or null when there is no row or the query is
        /// skipped. The null from an empty result is cached too, so later calls with the same
        /// substituted text return null without querying.
        /// </summary>
        private dynamic Select(string sql, dynamic generatedContext)
        {
            //don't use Var, it creates a problem here
            dynamic returnValue = null;

            var newSql = ReplaceParameter(sql, generatedContext);
            if (string.IsNullOrWhiteSpace(newSql))
            {
                return returnValue;
            }
            //caching...
            if (SingleValueCache.TryGetValue(newSql, out returnValue))
            {
                return returnValue;
            }

            using (var cn = new SqlConnection(GetConnectionString()))
            {
                cn.Open();
                using (SqlCommand cmd = CreateCommand(sql, generatedContext, cn))
                {
                    using (var rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            returnValue = rdr.GetValue(0);
                            
                        }
                        //caching...
                        SingleValueCache.TryAdd(newSql, returnValue);
                    }
                }
            }

            return returnValue;

        }



        //-----------------------help functions here--------------

        private static string ReplaceParameter(string request, dynamic generatedContext)
        {

            // Scans for [Name] pairs and splices in the escaped value of each, e.g. "PlanName =
            // '[PlanName]'" with value A'B gives "PlanName = 'A''B'". A string dictionary must
            // contain every name, or indexing throws KeyNotFoundException. For an object, a name
            // with no public field makes the whole result empty, which callers read as "skip this
            // query". After each splice the markers reset and the scan continues through the new
            // text.
            int startIndex = 0;
            int endIndex = 0;


            for (int i = 0; i < request.Length; i++)
            {
                switch (request.Substring(i, 1))
                {
                    case "[":
                        startIndex = i;
                        break;
                    case "]":
                        endIndex = i;
                        break;
                }

                // A pair is complete once a "]" is seen after the latest "["; a "[" with no
                // closing "]" is left as it is.
                if (endIndex > startIndex)
                {
                    string fName = request.Substring(startIndex + 1, endIndex - startIndex - 1);
                    if (generatedContext is Dictionary<string, string>)
                    {
                        Dictionary<string, string> dic = (Dictionary<string, string>)generatedContext;
                        request = request.Substring(0, startIndex) + EscapeSqlValue(dic[fName]) + request.Substring(endIndex + 1);
                    }
                    else
                    {
                        FieldInfo fieldInfo = generatedContext.GetType().GetField(fName);

                        if (fieldInfo == null)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            object fieldValue = fieldInfo.GetValue(generatedContext);
                            request = request.Substring(0, startIndex) + EscapeSqlValue(fieldValue) + request.Substring(endIndex + 1);
                        }
                    }

                    i = startIndex;
                    startIndex = 0;
                    endIndex = 0;
                }

            }

            return request;

        }

        /// <summary>
        /// Doubling single quotes keeps a value inside a quoted SQL literal; null becomes an empty
        /// string.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            var text = value == null ? string.Empty : value.ToString();
            return text.Replace("'", "''");
        }

        private static SqlCommand CreateCommand(string sql, dynamic generatedContext, SqlConnection cn)
        {
            var cmd = new SqlCommand { Connection = cn };
            string text = sql;
            int startIndex = 0;
            int endIndex = 0;

            for (int i = 0; i < text.Length; i++)
            {
                switch (text[i])
                {
                    case '[':
                        startIndex = i;
                        break;
                    case ']':
                        endIndex = i;
                        break;
                }

                if (endIndex > startIndex)
                {
                    string fName = text.Substring(startIndex + 1, endIndex - startIndex - 1);
                    object fieldValue;
                    if (generatedContext is Dictionary<string, string>)
                    {
                        fieldValue = ((Dictionary<string, string>)generatedContext)[fName];
                    }
                    else
                    {
                        FieldInfo fieldInfo = generatedContext.GetType().GetField(fName);
                        if (fieldInfo == null)
                        {
                            cmd.CommandText = string.Empty;
                            return cmd;
                        }
                        fieldValue = fieldInfo.GetValue(generatedContext);
                    }

                    string name = "@p" + cmd.Parameters.Count.ToString(CultureInfo.InvariantCulture);
                    cmd.Parameters.AddWithValue(name, fieldValue == null ? string.Empty : fieldValue.ToString());

                    // An odd count of single quotes before the placeholder means it sits inside a
                    // string literal, so the literal is split and joined with the parameter.
                    // Example: "Name = '[N]'" has one quote before "[" and gives "Name = '' + @p0
                    // + ''", while "Id = [Id]" gives "Id = @p0". Doubled quotes count twice and so
                    // keep the parity.
                    int quotes = 0;
                    for (int q = 0; q < startIndex; q++)
                    {
                        if (text[q] == '\'')
                        {
                            quotes++;
                        }
                    }
                    string placeholder = quotes % 2 == 1 ? "' + " + name + " + '" : name;

                    text = text.Substring(0, startIndex) + placeholder + text.Substring(endIndex + 1);
                    // The scan resumes after the inserted placeholder, so parameter names are
                    // never rescanned.
                    i = startIndex + placeholder.Length - 1;
                    startIndex = 0;
                    endIndex = 0;
                }
            }

            cmd.CommandText = text;
            return cmd;
        }

        /// <summary>
        /// Produces C# source text rather than data: a Dictionary&lt;string,string&gt; initializer
        /// with one entry per [Name] in the SQL. A plain name's value is the bare name used as an
        /// expression. A name containing "Policy:" reads the field through
        /// PolicyUtil.GetPolicyField on illusCtx.Policy. Example: "[A] and [Policy:B]" gives new
        /// Dictionary&lt;string,string&gt;() {{"A" , A},{"Policy:B" ,
        /// Convert.ToString(PolicyUtil.GetPolicyField(illusCtx.Policy, "Policy:B"))}};
        /// </summary>
        public string CreateDictionaryFromSQLQuery(string conditionSQL)
        {

            int indexStart = 0;
            int indexEnd = 0;
            bool toCreate = false;
            string newCode = "new Dictionary<string,string>() {";

            for (int i = 0; i < conditionSQL.Length; i++)
            {
                if (conditionSQL.Substring(i, 1) == "[")
                {
                    indexStart = i;
                }
                else if (conditionSQL.Substring(i, 1) == "]")
                {
                    indexEnd = i;
                }


                if (indexEnd > indexStart)
                {
                    toCreate = true;
                    string fieldName = conditionSQL.Substring(indexStart + 1, indexEnd - indexStart - 1);
                    string value = fieldName;

                    if (fieldName.Contains("Policy:"))
                    {
                        value = "Convert.ToString(PolicyUtil.GetPolicyField(illusCtx.Policy, \"" + fieldName + "\"))";
                    }

                    newCode = newCode + "{\"" + fieldName + "\" , " + value + "},";

                    indexStart = 0;
                    indexEnd = 0;
                }
            }

            if (toCreate)
            {
                // Cutting at the last comma drops the trailing separator before closing the
                // initializer; with no placeholders an empty dictionary expression is returned
                // instead.
                newCode = newCode.Substring(0, newCode.LastIndexOf(',')) + "};";
            }
            else
            {
                newCode = "new Dictionary<string,string>();";
            }

            return newCode;

        }
    }
}
