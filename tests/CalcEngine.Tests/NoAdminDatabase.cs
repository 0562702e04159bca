/*
 * Installs the engine library's Ninject kernel as the process-wide one, with its SQL helper
 * replaced by an instance of this class. Row-list queries on that instance return an empty list,
 * and every other query member throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Ninject;
using Ninject;

namespace CalcEngine.Tests
{
    /// <summary>
    /// The engine library's own kernel, with the admin database (adminServerDefault) answering no
    /// rows: the plan has no funds. The strategies product reads nothing else from it.
    /// </summary>
    internal class NoAdminDatabase : ISqlHelper
    {
        /// <summary>
        /// This replaces the process-wide kernel, so it must run before the code under test
        /// resolves anything, and each call discards the previous kernel.
        /// </summary>
        public static void UseLibraryKernel()
        {
            var kernel = new StandardKernel();
            kernel.Load(typeof(LibraryHelpersModule).Assembly);
            // Rebind drops any ISqlHelper binding the loaded modules made, so every resolution
            // returns this single instance.
            kernel.Rebind<ISqlHelper>().ToConstant(new NoAdminDatabase());
            NinjectKernelHelper.SetKernel(kernel);
        }

        public List<Dictionary<string, object>> SelectListOfRows(string sql, object generatedContext) => new List<Dictionary<string, object>>();

        /// <summary>
        /// Throwing makes a path that needs more than empty row lists fail at once, instead of
        /// working on made-up values.
        /// </summary>
        public string GetConnectionString() => throw new NotSupportedException();
        public List<string> SelectStringArray(string sql, object generatedContext) => throw new NotSupportedException();
        public Dictionary<string, object> SelectMap(string sql, object generatedContext) => throw new NotSupportedException();
        public Dictionary<string, object> SelectMap(string sql, params SqlParameter[] parameters) => throw new NotSupportedException();
        public List<T?> SelectNumericArray<T>(string sql, object generatedContext) where T : struct => throw new NotSupportedException();
        public string SelectString(string sql, object generatedContext) => throw new NotSupportedException();
        public double SelectDouble(string sql, object generatedContext = null) => throw new NotSupportedException();
        public int SelectInt(string sql, object generatedContext) => throw new NotSupportedException();
        public DateTime? SelectDateTime(string sql, object generatedContext) => throw new NotSupportedException();
        public string CreateDictionaryFromSQLQuery(string conditionSQL) => throw new NotSupportedException();
    }
}
