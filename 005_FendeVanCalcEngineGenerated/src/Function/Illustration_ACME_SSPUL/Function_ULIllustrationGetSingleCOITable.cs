/*
 * Looks up single-COI rates from the AsRate table for one segment band code and one COI structure,
 * always using the rate description SLF_UL_Joint_SingleCOI. It returns them as a dictionary that
 * SelectMap builds from a two-column query: a composite key string, and the Rate.
 */
using System;
using System.Web;
using System.ComponentModel;
using System.Web.Security;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.Configuration;
using System.Security.Principal;
using System.Data.SqlClient;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// WFIS Function. Additional functions can be added via the Function Editor.
    /// </summary>
    public static class Function_ULIllustrationGetSingleCOITable
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialized, and shared by
        /// every call.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        //Function Logic Start

        public static Dictionary<string, Object> Execute(IllustrationContext illusCtx, string SegmentBandCode, string COIStructure)
        {
            //Variable Declarations
            string LC_RateDescription = string.Empty;
            Dictionary<string, Object> oSingleCOITableDataCollection = new Dictionary<string, Object>();

            //Constants - VAR[XUNQ=31dd4d52]
            LC_RateDescription = Convert.ToString("SLF_UL_Joint_SingleCOI");

            //Cursor Declarations
            SqlParameter[] mapParams =  new[] {
                new SqlParameter("RateDescription", LC_RateDescription), new SqlParameter("SegmentBandCode", SegmentBandCode), new SqlParameter("COIStructure", COIStructure) };
            // The first column joins RateDescription, Criteria1, Criteria2 and IntegerCriteria
            // with underscores, so a row with Criteria1 A, Criteria2 B and IntegerCriteria 45
            // yields SLF_UL_Joint_SingleCOI_A_B_45. Under SQL Server's default null handling, a
            // NULL in any of those columns makes the whole composed string NULL. The three filters
            // are passed as parameters, not spliced into the SQL text.
            oSingleCOITableDataCollection = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap("SELECT RateDescription + '_' + Criteria1 + '_' + Criteria2 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @RateDescription AND Criteria3 = @SegmentBandCode AND Criteria4 = @COIStructure", mapParams);

            return oSingleCOITableDataCollection;
        }
    }
}
