/*
 * Loads every rate of one mortality table for a given gender and tobacco basis into a dictionary
 * returned to the caller. Rows in AsRate are filtered on RateDescription, Criteria1 and Criteria2
 * through SQL parameters, not by building the values into the query text.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers.Interface.Functions;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_ULIllustrationGetMortalityTable
	{
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// Function to Get Mortality Table
		/// </summary>
		/// <remarks>
		/// <para>Function to Get Mortality Table</para>
		/// </remarks>
		/// <param name="MortalityTableDescription">MortalityTableDescription</param>
		/// <param name="Gender">Gender</param>
		/// <param name="Tobacco">Tobacco</param>
		public static Dictionary<string, object> Execute(
			IllustrationContext illusCtx,
			string MortalityTableDescription
			, string Gender
			, string Tobacco)
		{
			#region Local Variable Declaration
			Dictionary<string, object> magMap = new Dictionary<string, object>();
			#endregion
			#region Initialize Local Variable
			SqlParameter[] commandParameters = new [] {
				new SqlParameter("MortalityTableDescription", MortalityTableDescription),
				new SqlParameter("Gender", Gender),
				new SqlParameter("Tobacco", Tobacco)
			};
			#endregion
			{
				// Each key joins the description, Criteria3 and IntegerCriteria with underscores,
				// and the value is Rate. For example, description "MORT_TBL", Criteria3 "A" and
				// IntegerCriteria 45 give the key "MORT_TBL_A_45".
				magMap = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap("SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @MortalityTableDescription AND Criteria1 = @Gender AND Criteria2 = @Tobacco", commandParameters);
			}
			return magMap;
		}
	}
}
