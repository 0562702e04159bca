/*
 * Loads additional cost-of-insurance rates for one COI calculation type from the AsRate table,
 * limited to the fixed rate description set below.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;

    public static class Function_ULIllustrationGetAdditionalCOITable
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// illusCtx is not read; the result depends only on COICalculationType and the table
        /// contents.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string COICalculationType)
        {
            string SCHECK_PERM_ADDLTBL = String.Empty;
            Dictionary<string, object> COITablesCollectionKey = new Dictionary<string, object>();

            // Constants
            SCHECK_PERM_ADDLTBL = System.Convert.ToString("SLF_UL_Joint_SingleMult");

            // Sql Call
            IDictionary<string, object> sqlParameterCollection = new Dictionary<string, object>
            {
                { "RateDescription", SCHECK_PERM_ADDLTBL },
                { "COICalculationType", COICalculationType },
            };

            // Each row becomes one entry whose key joins RateDescription, Criteria1, Criteria2,
            // Criteria4 and IntegerCriteria with underscores, and whose value is Rate. Criteria3
            // filters by calculation type, and both filter values are passed as SQL parameters
            // rather than placed in the query text.
            COITablesCollectionKey = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap("SELECT RateDescription + '_' + Criteria1 + '_' + Criteria2 + '_' + Criteria4 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @RateDescription AND Criteria3 = @COICalculationType", new SqlParameter("RateDescription", sqlParameterCollection["RateDescription"]), new SqlParameter("COICalculationType", sqlParameterCollection["COICalculationType"]));

            return COITablesCollectionKey;
        }
    }
}
