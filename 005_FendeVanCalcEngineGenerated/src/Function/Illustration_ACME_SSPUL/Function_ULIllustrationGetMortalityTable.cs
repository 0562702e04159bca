/*
 * Loads a mortality table's rates for one gender and tobacco code from the AsRate table. It does
 * this through a parameterised SQL query run by the kernel's ISqlHelper and returns the dictionary
 * that SelectMap builds.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    using System.Collections.Generic;
    using Ninject;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Exceptions;
    using FendeVan.Engine.Library.Helpers.Interface;
	using System.Data.SqlClient;
	using FendeVan.Engine.Library.Infrastructure.Ninject;
	using FendeVan.Engine.Library.Rate;
	using FendeVan.Engine.Library.Rate.Interface;

public static class Function_ULIllustrationGetMortalityTable
{
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

	public static Dictionary<string, object> Execute(
		IllustrationContext illusCtx,

                string MortalityTableDescription, 
                string Gender, 
                string Tobacco)
	{
        //Constant/Literal Declarations

        //Variable Declarations
        Dictionary<string, object> Rates = new Dictionary<string, object>();
        // The three arguments are bound as SQL parameters, so their text is never spliced into the
        // query string.
        SqlParameter[] SQLParameters = new System.Data.SqlClient.SqlParameter[]
                {
                    new System.Data.SqlClient.SqlParameter("MortalityTableDescription", MortalityTableDescription),
                    new System.Data.SqlClient.SqlParameter("Gender", Gender),
                    new System.Data.SqlClient.SqlParameter("Tobacco", Tobacco)
                };

        // The first selected column joins RateDescription, Criteria3 and IntegerCriteria with
        // underscores; for example, MORT_TBL, X and 45 give MORT_TBL_X_45. Under SQL Server's
        // default null handling, a null Criteria3 or IntegerCriteria makes that column null.
        Rates = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap("SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @MortalityTableDescription AND Criteria1 = @Gender AND Criteria2 = @Tobacco", SQLParameters);

        // Return Values
        return Rates;
        }
    }
}
