/*
 * Loads rates from the AsRate table for a fixed RateDescription, keeping only rows whose Criteria3
 * equals the given COICalculationType, and returns the dictionary produced by the ISqlHelper
 * SelectMap call.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationGetAdditionalCOITable
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static Dictionary<string, Object> Execute(IllustrationContext illusCtx, string COICalculationType)
        {
            string coiTableLookUpValue = String.Empty;
            Dictionary<string, Object> result = new Dictionary<string, Object>();
            coiTableLookUpValue = Convert.ToString("SLF_UL_Joint_SingleMult");
            SqlParameter[] myParams = new SqlParameter[] { 
                new SqlParameter("RateDescription", coiTableLookUpValue),
                new SqlParameter("COICalculationType", COICalculationType)};
            // Each key joins RateDescription, Criteria1, Criteria2, Criteria4 and IntegerCriteria
            // with underscores, so callers must build the same string to look up a rate; under SQL
            // Server's default null handling, a NULL criterion makes the whole key NULL.
            result = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap("SELECT RateDescription + '_' + Criteria1 + '_' + Criteria2 + '_' + Criteria4 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @RateDescription AND Criteria3 = @COICalculationType", myParams);
            return result;
        }
    }
}
