/*
 * Looks up the AsRate rows for one mortality table description, gender and tobacco value, and
 * returns each rate under a composite string key.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers;
using Ninject;
using static FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
	public static class Function_WLIllustrationGetMortalityTable
	{
		private static readonly IAsHelper AsHelper = GetKernel().Get<IAsHelper>();
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string MortalityTableDescription, string Gender, string Tobacco)
		{
			Dictionary<string, object> resultTable = new Dictionary<string, object>();
			// The parameter names match the @-placeholders in the query, so each input is bound by
			// name rather than spliced into the SQL text.
			SqlParameter[] parameters = {
				new SqlParameter("MortalityTableDescription", MortalityTableDescription),
				new SqlParameter("Gender", Gender),
				new SqlParameter("Tobacco", Tobacco),
			};

			// Each key joins RateDescription, Criteria3 and IntegerCriteria with underscores, so a
			// row with description "T", Criteria3 "A" and IntegerCriteria 45 yields key "T_A_45".
			resultTable = GetKernel().Get<ISqlHelper>().SelectMap(@"SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @MortalityTableDescription AND Criteria1 = @Gender AND Criteria2 = @Tobacco", parameters);

			return resultTable;
		}
	}
}
