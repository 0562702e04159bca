/*
 * Contract for running SQL text and shaping the result as a string, number, date, list, single row
 * map or list of row maps. Most members take a generatedContext object alongside the SQL, and the
 * SqlParameter overload of SelectMap is the alternative. GetConnectionString supplies the
 * connection string that PlanTool opens directly.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace FendeVan.Engine.Library.Helpers.Interface
{
    public interface ISqlHelper
    {
        string GetConnectionString();
        List<string> SelectStringArray(string sql, Object generatedContext);
        Dictionary<String, Object> SelectMap(string sql, Object generatedContext);
        /// <summary>
        /// For SQL written with @Name parameters instead of [Name] tokens.
        /// </summary>
        Dictionary<String, Object> SelectMap(string sql, params SqlParameter[] parameters);
        List<Nullable<T>> SelectNumericArray<T>(string sql, Object generatedContext) where T : struct;
        String SelectString(string sql, Object generatedContext);
        /// <summary>
        /// The only select member whose generatedContext can be omitted; it defaults to null.
        /// </summary>
        double SelectDouble(string sql, Object generatedContext = null);
        int SelectInt(string sql, Object generatedContext);
        DateTime? SelectDateTime(string sql, Object generatedContext);
        List<Dictionary<String, Object>> SelectListOfRows(string sql, Object generatedContext);
        string CreateDictionaryFromSQLQuery(string conditionSQL);
    }
}
