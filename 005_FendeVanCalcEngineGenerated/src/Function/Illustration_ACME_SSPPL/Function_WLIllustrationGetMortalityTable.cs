/*
 * Loads one mortality table as a key-to-rate map. It runs a parameterized query against the AsRate
 * table, filtered by table description, gender and tobacco value, and returns the helper's
 * resulting dictionary as is.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationGetMortalityTable
    {
        public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, string MortalityTableDescription, string Gender, string Tobacco)
        {
            System.Collections.Generic.Dictionary<string, object> result1 = new System.Collections.Generic.Dictionary<string, object>();
            System.Data.SqlClient.SqlParameter[] queryParameters = new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("MortalityTableDescription", MortalityTableDescription), new System.Data.SqlClient.SqlParameter("Gender", Gender), new System.Data.SqlClient.SqlParameter("Tobacco", Tobacco) };
            // Each row's key joins RateDescription, Criteria3 and IntegerCriteria with
            // underscores; for description M, Criteria3 A and IntegerCriteria 45 the key is
            // M_A_45. Gender matches Criteria1 and Tobacco matches Criteria2.
            result1 = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.ISqlHelper>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()).SelectMap("SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @MortalityTableDescription AND Criteria1 = @Gender AND Criteria2 = @Tobacco", queryParameters);
            return result1;
        }

        private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel());

    }
}
