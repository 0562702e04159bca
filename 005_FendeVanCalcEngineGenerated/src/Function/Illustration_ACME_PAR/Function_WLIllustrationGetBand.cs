/*
 * Assigns a segment amount to one of six numbered bands. It fetches the minimum and maximum bounds
 * for the product code from Function_WLIllustrationGetBandsRules, converts each to double, and
 * tests the amount against each inclusive range in turn. The checks run from band 01 to band 06
 * with no early exit, so if ranges ever overlapped, the highest matching band would win. An amount
 * that lies in no range keeps the default "00".
 */
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR  {
    using FendeVan.Engine.Library.Helpers.Interface;
    
    public static class Function_WLIllustrationGetBand {
	    /// <summary>
	    /// Resolved from the Ninject kernel once, when the class initialises, and shared by every
	    /// call.
	    /// </summary>
	    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	    
	    public static string Execute(IllustrationContext illusCtx, string SegmentProductCode, double SegmentAmount) {
	        string result = string.Empty;
	        Dictionary<string, object> RulesDataReturningCollection = new Dictionary<string, object>();
	        double BandMaximumAmount_01_FromMap = 0;
	        double BandMinimumAmount_01_FromMap = 0;
	        double BandMaximumAmount_02_FromMap = 0;
	        double BandMinimumAmount_02_FromMap = 0;
	        double BandMaximumAmount_03_FromMap = 0;
	        double BandMinimumAmount_03_FromMap = 0;
	        double BandMaximumAmount_04_FromMap = 0;
	        double BandMinimumAmount_04_FromMap = 0;
	        double BandMaximumAmount_05_FromMap = 0;
	        double BandMinimumAmount_05_FromMap = 0;
	        double BandMaximumAmount_06_FromMap = 0;
	        double BandMinimumAmount_06_FromMap = 0;
	        // This default survives whenever no range matches. That covers negative amounts,
	        // amounts above the top ceiling, and fractional amounts that fall between one band's
	        // maximum and the next band's minimum. For example, 49999.5 lies between 49999 and
	        // 50000 in the default table and so returns "00".
	        result = "00";

	        // The bounds depend on the product code: codes "08" and "80" get an alternative table,
	        // and every other code gets the default table. The returned values are strings keyed
	        // with a _FromMap suffix, so the keys read below must match them exactly.
	        RulesDataReturningCollection = Function.Illustration_ACME_PAR.Function_WLIllustrationGetBandsRules.Execute(illusCtx, SegmentProductCode);
	        BandMaximumAmount_01_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(RulesDataReturningCollection, "BandMaximumAmount_01_FromMap"));
	        BandMinimumAmount_01_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(RulesDataReturningCollection, "BandMinimumAmount_01_FromMap"));
	        BandMaximumAmount_02_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(RulesDataReturningCollection, "BandMaximumAmount_02_FromMap"));
	        BandMinimumAmount_02_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(RulesDataReturningCollection, "BandMinimumAmount_02_FromMap"));
	        BandMaximumAmount_03_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(RulesDataReturningCollection, "BandMaximumAmount_03_FromMap"));
	        BandMinimumAmount_03_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(RulesDataReturningCollection, "BandMinimumAmount_03_FromMap"));
	        BandMaximumAmount_04_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(RulesDataReturningCollection, "BandMaximumAmount_04_FromMap"));
	        BandMinimumAmount_04_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(RulesDataReturningCollection, "BandMinimumAmount_04_FromMap"));
	        BandMaximumAmount_05_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(RulesDataReturningCollection, "BandMaximumAmount_05_FromMap"));
	        BandMinimumAmount_05_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(RulesDataReturningCollection, "BandMinimumAmount_05_FromMap"));
	        BandMaximumAmount_06_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(RulesDataReturningCollection, "BandMaximumAmount_06_FromMap"));
	        BandMinimumAmount_06_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(RulesDataReturningCollection, "BandMinimumAmount_06_FromMap"));
	        // Both ends of each range are inclusive. With the default table, 49999 lands in band
	        // 01 and 50000 in band 02.
	        if (((SegmentAmount >= BandMinimumAmount_01_FromMap) && (SegmentAmount <= BandMaximumAmount_01_FromMap))) {
	            result = "01";
	        }
	        if (((SegmentAmount >= BandMinimumAmount_02_FromMap) && (SegmentAmount <= BandMaximumAmount_02_FromMap))) {
	            result = "02";
	        }
	        if (((SegmentAmount >= BandMinimumAmount_03_FromMap) && (SegmentAmount <= BandMaximumAmount_03_FromMap))) {
	            result = "03";
	        }
	        if (((SegmentAmount >= BandMinimumAmount_04_FromMap) && (SegmentAmount <= BandMaximumAmount_04_FromMap))) {
	            result = "04";
	        }
	        if (((SegmentAmount >= BandMinimumAmount_05_FromMap) && (SegmentAmount <= BandMaximumAmount_05_FromMap))) {
	            result = "05";
	        }
	        // Band 06 stops at 999999999 in both tables, so any larger amount falls through every
	        // check and returns "00".
	        if (((SegmentAmount >= BandMinimumAmount_06_FromMap) && (SegmentAmount <= BandMaximumAmount_06_FromMap))) {
	            result = "06";
	        }

	        return result;
	    }
    }
}
