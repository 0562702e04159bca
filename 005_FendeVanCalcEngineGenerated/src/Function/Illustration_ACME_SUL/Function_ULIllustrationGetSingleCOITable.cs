/*
 * Loads one rate table for the fixed description SLF_UL_Joint_SingleCOI, narrowed by the segment
 * band code and COI structure passed in, and returns whatever SelectMap builds from the two
 * selected columns.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.CalcEngine.Generated;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_ULIllustrationGetSingleCOITable
 {
  private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
  public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string SegmentBandCode, string COIStructure)
  {
   string vRateDescription = string.Empty;
   Dictionary<string, object> vRateData = new Dictionary<string, object>();
   vRateDescription = Convert.ToString("SLF_UL_Joint_SingleCOI");
   SqlParameter[] sqlParameters = new []
   {
    		new SqlParameter("RateDescription", vRateDescription), 		new SqlParameter("SegmentBandCode", SegmentBandCode), 		new SqlParameter("COIStructure", COIStructure)
   };
   // Each row's first column is RateDescription, Criteria1, Criteria2 and IntegerCriteria joined
   // with underscores, and its second is Rate. For example, Criteria1 "A", Criteria2 "B" and
   // IntegerCriteria 45 give "SLF_UL_Joint_SingleCOI_A_B_45". The SQL helper is resolved from the
   // Ninject kernel on every call.
   vRateData = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.ISqlHelper>().SelectMap(@"SELECT RateDescription + '_' + Criteria1 + '_' + Criteria2 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @RateDescription AND Criteria3 = @SegmentBandCode AND Criteria4 = @COIStructure", sqlParameters);
   return vRateData;
  }
 }
}
