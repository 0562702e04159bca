/*
 * Builds each illustrated year's total NCPI amount from the component NCPI amounts and CTB
 * premiums stored in the shared PremiumsDataCollection dictionary, with an optional ROPD part.
 * Execute reads the year count, the component lists, the ROPD trigger, and the ROPD death benefit,
 * NSP rate and ROPD NAAR lists by key. When the trigger equals 1, it first calls
 * Function_WLIllustrationCalcROPDNAAR to fill the NAAR list, then recomputes each year's ROPD NCPI
 * amount as NAAR times rate rounded to two decimals; otherwise the ROPD amounts are used as
 * stored. It then sums the base, term, additional term and CTB lists into a before-ROPD subtotal
 * and adds the ROPD amount to get the final total. Four lists are written back into the dictionary
 * it returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
	/// <summary>
	/// Like the death benefit step, a static class whose per-call data lives entirely in the
	/// dictionary passed to Execute.
	/// </summary>
	public static class Function_WLIllustrationCalcTotalNCPI
	{
	    /// <summary>
	    /// One helper instance resolved from the Ninject kernel at type initialization and shared
	    /// by all calls. A failed resolution makes every use of the class throw
	    /// TypeInitializationException.
	    /// </summary>
	    static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	    /// <summary>
	    /// Expects earlier steps to have stored every key read below. illusCtx is forwarded to the
	    /// ROPD NAAR calculation, and the same dictionary is returned with four entries replaced.
	    /// </summary>
	    public static Dictionary<String, object> Execute(IllustrationContext illusCtx, Dictionary<String, object> PremiumsDataCollection) 
	    {
	        double CONSTKEY_UNKNOWNDATE = AsHelper.ToDouble(999999999999);
	        int CONSTKEY_PLANTYPE_BASE = AsHelper.ToInt(1);
	        double CONSTKEY_NUM_TRUE = AsHelper.ToDouble(1);
	        double CONSTKEY_NUM_FALSE = AsHelper.ToDouble(0);
	        int CONSTKEY_NUM_ZERO = AsHelper.ToInt(0);
	        int CONSTKEY_NUM_NEGATIVEONE = AsHelper.ToInt(-1);
	        double CONSTKEY_NUM_NEGATIVETWO = AsHelper.ToDouble(-1);
	        string CONSTKEY_STRING_CHECKED = Convert.ToString("CHECKED");
	        string CONSTKEY_STRING_UNCHECKED = Convert.ToString("UNCHECKED");
	        bool CONSTKEY_BOOL_FALSE = AsHelper.ToBool(true);
	        bool CONSTKEY_BOOL_TRUE = AsHelper.ToBool(false);
	        string CONSTKEY_RIDERSTATUSCODE_ATTACHED = Convert.ToString("01");
	        string CONSTKEY_RIDERSTATUSCODE_DETACHED = Convert.ToString("00");
	        int CONSTKEY_MAX_TESTS = AsHelper.ToInt(1);
	        int CONSTKEY_MIN_TESTS = AsHelper.ToInt(0);
	        string CONSTKEY_STRING_NA = Convert.ToString("NA");
	        double CONSTKEY_NUM_PI = AsHelper.ToDouble(3.141592);
	        int CONSTKEY_CONSTKEY_PLANTYPE_TERM = AsHelper.ToInt(2);
	        string CONSTKEY_PRODUCTCODE_CI = Convert.ToString("01");
	        string CONSTKEY_PRODUCTCODE_WOP = Convert.ToString("02");
	        string CONSTKEY_PRODUCTCODE_DB = Convert.ToString("01");
	        string CONSTKEY_PRODUCTCODE_ADB = Convert.ToString("03");
	        string CONSTKEY_PRODUCTCODE_BASE = Convert.ToString("01");
	        string CONSTKEY_PRODUCTCODE_ROPD = Convert.ToString("12");
	        string CONSTKEY_PRODUCTCODE_HWD = Convert.ToString("99");
	        string CONSTKEY_PARTS_TERMTYPECODE_T10 = Convert.ToString("T10");
	        string CONSTKEY_PARTS_TERMTYPECODE_T10RPB = Convert.ToString("T10RPB");
	        string CONSTKEY_PARTS_TERMTYPECODE_T15 = Convert.ToString("T15");
	        string CONSTKEY_PARTS_TERMTYPECODE_T20 = Convert.ToString("T20");
	        string CONSTKEY_PARTS_TERMTYPECODE_T30 = Convert.ToString("T30");
	        string CONSTKEY_PARTS_PRODUCTCODE_CI = Convert.ToString("01");
	        string CONSTKEY_PARTS_PRODUCTCODE_WOP = Convert.ToString("02");
	        string CONSTKEY_PARTS_PRODUCTCODE_ADB = Convert.ToString("03");
	        string CONSTKEY_PARTS_PRODUCTCODE_DB = Convert.ToString("01");
	        string CONSTKEY_PARTS_PRODUCTCODE_CSB = Convert.ToString("03");
	        string CONSTKEY_PARTS_PRODUCTCODE_CTABASE = Convert.ToString("02");
	        string CONSTKEY_PARTS_PRODUCTCODE_BASE = Convert.ToString("04");
	        string CONSTKEY_PARTS_TYPECODE_NA = Convert.ToString("00");
	        int CONSTKEY_NUM_SUMMARYAGEDEFAULT = AsHelper.ToInt(100);
	        int CONSTKEY_NUM_MAXISSUEAGE = AsHelper.ToInt(85);
	        int CONSTKEY_NUM_MINISSUEAGE = AsHelper.ToInt(70);
	        int CONSTKEY_NUM_MINPREMPAYOUTAGE = AsHelper.ToInt(70);
	        int CONSTKEY_NUM_MINLIMITEDPAYOUTAGE = AsHelper.ToInt(20);
	        int CONSTKEY_NUM_MAXLIMITEDPAYOUTAGE = AsHelper.ToInt(55);
	        int CONSTKEY_NUM_MINPAYMENTDURATION = AsHelper.ToInt(10);
	        int CONSTKEY_NUM_MAXPAYMENTDURATION = AsHelper.ToInt(60);
	        int CONSTKEY_NUM_WLMAXISSUEAGE = AsHelper.ToInt(60);
	        int CONSTKEY_NUM_WLMAXPAYOUTAGE = AsHelper.ToInt(70);
	        int CONSTKEY_NUM_WLMINPAYOUTAGE = AsHelper.ToInt(70);
	        int CONSTKEY_NUM_WLMINLIMITEDPAYOUTAGE = AsHelper.ToInt(25);
	        int CONSTKEY_NUM_WLMAXLIMITEDPAYOUTAGE = AsHelper.ToInt(17);
	        int CONSTKEY_NUM_WLMAXAGE = AsHelper.ToInt(18);
	        int CONSTKEY_NUM_WLINTERESTDAYSWORKING = AsHelper.ToInt(16);
	        int CONSTKEY_NUM_WLMINPAYMENTDURATION = AsHelper.ToInt(9);
	        double CONSTKEY_NUM_WLINTERESTMULTIPLIER = AsHelper.ToDouble(1.035);
	        int CONSTKEY_NUM_WLMAXPAYMENTDURATION = AsHelper.ToInt(8);
	        double CONSTKEY_NUM_WLUPPERLIMITFACTOR = AsHelper.ToDouble(0.09);
	        string CONSTKEY_STRING_WPCODE = Convert.ToString("37");
	        string CONSTKEY_WPCODE_DB_ANN_PRE = Convert.ToString("01");
	        string CONSTKEY_STRING_WPAAD = Convert.ToString("35");
	        string CONSTKEY_STRING_WPWOP = Convert.ToString("20");
	        string CONSTKEY_STRING_WPPWV = Convert.ToString("07");
	        string CONSTKEY_WPCODE_NONE = Convert.ToString("00");
	        string CONSTKEY_WPCODE_DB_TERM_PRE = Convert.ToString("01");
	        string CONSTKEY_WPCODE_DB_TERM_ANN_PRE = Convert.ToString("02");
	        string CONSTKEY_WPCODE_DB_TERM_NONE = Convert.ToString("00");
	        string CONSTKEY_WPCODE_DB_JOINT_PRE = Convert.ToString("01");
	        string CONSTKEY_WPCODE_DB_JOINT_ANN_PRE = Convert.ToString("02");
	        string CONSTKEY_WPCODE_DB_JOINT_NONE = Convert.ToString("00");
	        string CONSTKEY_WPCODE_DB_TERM_JOINT_PRE = Convert.ToString("04");
	        string CONSTKEY_STRING_WPCODE_WAIVERPOH = Convert.ToString("71");
	        string CONSTKEY_STRING_WPCODE_WAIVEROH = Convert.ToString("34");
	        string CONSTKEY_STRING_WPCODE_DBPWV = Convert.ToString("01");
	        string CONSTKEY_STRING_WPCODE_DBADBWV = Convert.ToString("02");
	        string CONSTKEY_STRING_WPCODE_DBWVSUM = Convert.ToString("03");
	        string CONSTKEY_STRING_WPCODE_DBWAIVERALLPOH = Convert.ToString("04");
	        string CONSTKEY_STRING_WPCODE_DBWAIVERALLOH = Convert.ToString("04");
	        string CONSTKEY_STRING_WPCODE_DBADBPHUR = Convert.ToString("22");
	        string CONSTKEY_STRING_WPCODE_DBADBPHUROH = Convert.ToString("34");
	        string CONSTKEY_STRING_WPCODE_WVoCIPOH = Convert.ToString("75");
	        string CONSTKEY_STRING_WPCODE_WVoCIOH = Convert.ToString("76");
	        string CONSTKEY_STRING_WPCODE_SMOKERCHANGED_YES = Convert.ToString("77");
	        string CONSTKEY_STRING_WPCODE_SMOKERCHANGED_NO = Convert.ToString("78");
	        string CONSTKEY_STRING_WPCODE_MOP = Convert.ToString("08");
	        string CONSTKEY_STRING_WPCODE_HOME_LICENCED_FACILITY_NOTES = Convert.ToString("80");
	        string CONSTKEY_STRING_WPCODE_POH = Convert.ToString("71");
	        double CONSTKEY_NUM_DEFAULTDALUMPSUMPREMIUM = AsHelper.ToDouble(100);
	        string CONSTKEY_STRING_NAMEKEY_WAIVERIDERREQHEALTHTEST = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY10");
	        string CONSTKEY_STRING_NAMEKEY_WAIVERIDERREQLIMITEDPAYMENT15 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY15");
	        string CONSTKEY_STRING_NAMEKEY_WAIVERIDERREQLIMITEDPAYMENT20 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY20");
	        string CONSTKEY_STRING_NAMEKEY_WAIVERIDERREQAMOUNTREDUCTION = Convert.ToString("SELDEVEX_SSPPL_BASE_YRT100");
	        string CONSTKEY_ANCHORCODE = Convert.ToString("ANCHOR");
	        double CONSTKEY_TOTALDECISION = AsHelper.ToDouble(100);
	        string CONSTKEY_RIDERPRODUCTCODE_ADB = Convert.ToString("01");
	        string CONSTKEY_RIDERPRODUCTCODE_DB = Convert.ToString("02");
	        string CONSTKEY_RIDERPRODUCTCODE_WOM = Convert.ToString("03");
	        string CONSTKEY_RIDERPRODUCTCODE_WOP = Convert.ToString("01");
	        string CONSTKEY_RIDERPRODUCTCODE_CI = Convert.ToString("02");
	        string CONSTKEY_NUM_ILLUSTRATIONAGEDEFAULT = Convert.ToString("1618");
	        //Start reading IN parameters...
	        int YearsToIllustrateKey = AsHelper.ToInt( AsHelper.ItemAtIndex(PremiumsDataCollection,"YearsToIllustrateKey"));
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> BaseNCPIAmountArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
	        BaseNCPIAmountArrayKey.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrateKey)));
	        // Whatever list is stored under the key replaces the zero-filled list built just
	        // above. The loops therefore use the stored list's length, not YearsToIllustrateKey.
	        // The stored value must be a List<double?>, or the cast throws InvalidCastException.
	        BaseNCPIAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseNCPIAmountArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> PrimaryTermNCPIAmountArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
	        PrimaryTermNCPIAmountArrayKey.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrateKey)));
	        PrimaryTermNCPIAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTermNCPIAmountArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> PrimaryAdditionalTermNCPIAmountArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
	        PrimaryAdditionalTermNCPIAmountArrayKey.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrateKey)));
	        PrimaryAdditionalTermNCPIAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTermNCPIAmountArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> SecondaryTermNCPIAmountArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
	        SecondaryTermNCPIAmountArrayKey.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrateKey)));
	        SecondaryTermNCPIAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTermNCPIAmountArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> SecondaryAdditionalTermNCPIAmountArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
	        SecondaryAdditionalTermNCPIAmountArrayKey.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrateKey)));
	        SecondaryAdditionalTermNCPIAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTermNCPIAmountArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> ROPDNCPIAmountArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
	        ROPDNCPIAmountArrayKey.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrateKey)));
	        // This stored list is used as-is only when the ROPD trigger is not 1; otherwise the
	        // branch below resizes and refills it.
	        ROPDNCPIAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPDNCPIAmountArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> ROPDNCPIRateArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
	        ROPDNCPIRateArrayKey.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrateKey)));
	        // Per-year rates applied to the ROPD net amount at risk; read only inside the ROPD
	        // branch.
	        ROPDNCPIRateArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPDNCPIRateArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> PrimaryTotalCTBPremiumArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
	        PrimaryTotalCTBPremiumArrayKey.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrateKey)));
	        // CTB premiums are added into the NCPI subtotal alongside the NCPI amounts, so they
	        // must be on the same per-year basis.
	        PrimaryTotalCTBPremiumArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> SecondaryTotalCTBPremiumArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
	        SecondaryTotalCTBPremiumArrayKey.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrateKey)));
	        SecondaryTotalCTBPremiumArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        int ROPDTriggerKey = AsHelper.ToInt( AsHelper.ItemAtIndex(PremiumsDataCollection,"ROPDTriggerKey"));
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> ROPDDeathBenefitArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
	        ROPDDeathBenefitArrayKey.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrateKey)));
	        // The ROPD death benefits and, below, the NSP rates are read here only to be passed to
	        // the NAAR calculation.
	        ROPDDeathBenefitArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPDDeathBenefitArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> NSPRateArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
	        NSPRateArrayKey.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrateKey)));
	        NSPRateArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "NSPRateArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN/OUT parameters...
	        List<double?> ROPDNAARArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
	        ROPDNAARArrayKey.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(YearsToIllustrateKey)));
	        // IN/OUT: when the trigger is not 1, this list is written back unchanged. Otherwise it
	        // holds whatever the NAAR calculation left in it through the ref argument.
	        ROPDNAARArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPDNAARArrayKey");
	        //Done reading IN/OUT parameters...
	        //Start declaring OUT parameters...
	        List<double?> TotalNCPIAmountBeforeROPDArrayKey = new List<double?>();
	        List<double?> TotalNCPIAmountArrayKey = new List<double?>();
	        //Done declaring OUT parameters...

	        //Start executing custom Calc function...

	        if (ROPDTriggerKey == CONSTKEY_NUM_TRUE)
	        {
	            // Runs only when ROPDTriggerKey equals 1. The int is compared with the double
	            // constant 1, so 1 matches and 0 or 2 do not. ROPDNAARArrayKey goes in by ref, so
	            // the callee can fill it or swap in a new list, and the lines below read whatever
	            // it holds afterwards; the call must therefore come first.
	            var functionWLIllustrationCalcROPDNAAR = Function_WLIllustrationCalcROPDNAAR.Execute(illusCtx, ROPDDeathBenefitArrayKey, YearsToIllustrateKey, NSPRateArrayKey,ref ROPDNAARArrayKey);
	             // The recomputed ROPD amount list takes its length from GetMinLength over the
	             // NAAR and rate lists, so a shorter rate list limits how many years get an ROPD
	             // amount.
	             AsHelper.Resize(ref ROPDNCPIAmountArrayKey, AsHelper.GetMinLength(new IList[] {  ROPDNAARArrayKey,  ROPDNCPIRateArrayKey}));

	            for (var i = 0; i < ROPDNCPIAmountArrayKey.Count; i++)
	            {
	                // Example: a NAAR of 18750 and a rate of 0.01237 give 231.9375, which rounds
	                // to 231.94. A null NAAR or rate makes the product null before rounding.
	                ROPDNCPIAmountArrayKey[i] = AsHelper.Round((ROPDNAARArrayKey[i] * ROPDNCPIRateArrayKey[i]), 2);

	            }

	        }
	         // Sized from the five NCPI amount lists and the two CTB premium lists. The ROPD
	         // amount is left out here, and this subtotal is stored on its own under
	         // TotalNCPIAmountBeforeROPDArrayKey.
	         AsHelper.Resize(ref TotalNCPIAmountBeforeROPDArrayKey, AsHelper.GetMinLength(new IList[] {  BaseNCPIAmountArrayKey,  PrimaryTermNCPIAmountArrayKey,  PrimaryAdditionalTermNCPIAmountArrayKey,  SecondaryTermNCPIAmountArrayKey,  SecondaryAdditionalTermNCPIAmountArrayKey,  PrimaryTotalCTBPremiumArrayKey,  SecondaryTotalCTBPremiumArrayKey}));

	        for (var i = 0; i < TotalNCPIAmountBeforeROPDArrayKey.Count; i++)
	        {
	            // Nullable addition, so a null entry in any of the seven lists makes that year's
	            // subtotal null. Example: base 1200, primary term 300, secondary term 150, both
	            // additional terms 0, primary CTB 80 and secondary CTB 40 give 1770.
	            TotalNCPIAmountBeforeROPDArrayKey[i] = BaseNCPIAmountArrayKey[i] + PrimaryTermNCPIAmountArrayKey[i] + PrimaryAdditionalTermNCPIAmountArrayKey[i] + SecondaryTermNCPIAmountArrayKey[i] + SecondaryAdditionalTermNCPIAmountArrayKey[i] + PrimaryTotalCTBPremiumArrayKey[i] + SecondaryTotalCTBPremiumArrayKey[i];

	        }
	         // The final total is bounded by both the subtotal and the ROPD amount list. When the
	         // trigger is off, a stored ROPD list shorter than the subtotal therefore shortens the
	         // final total too.
	         AsHelper.Resize(ref TotalNCPIAmountArrayKey, AsHelper.GetMinLength(new IList[] {  TotalNCPIAmountBeforeROPDArrayKey,  ROPDNCPIAmountArrayKey}));

	        for (var i = 0; i < TotalNCPIAmountArrayKey.Count; i++)
	        {
	            // Continuing the examples: a subtotal of 1770 plus an ROPD amount of 231.94 gives
	            // 2001.94. A year with no ROPD part needs a 0 entry, since a null would make that
	            // year's total null.
	            TotalNCPIAmountArrayKey[i] = TotalNCPIAmountBeforeROPDArrayKey[i] + ROPDNCPIAmountArrayKey[i];

	        }


	         // All four lists go back into the dictionary. This includes the ROPD NAAR and ROPD
	         // amount lists, because the ROPD branch may have replaced them through ref arguments
	         // and only the local variables hold the new instances.
	         AsHelper.CollectionSetValue(PremiumsDataCollection,"ROPDNAARArrayKey", ROPDNAARArrayKey);
	         AsHelper.CollectionSetValue(PremiumsDataCollection,"ROPDNCPIAmountArrayKey", ROPDNCPIAmountArrayKey);
	         AsHelper.CollectionSetValue(PremiumsDataCollection,"TotalNCPIAmountArrayKey", TotalNCPIAmountArrayKey);
	         AsHelper.CollectionSetValue(PremiumsDataCollection,"TotalNCPIAmountBeforeROPDArrayKey", TotalNCPIAmountBeforeROPDArrayKey);

	        // Returns the same dictionary object that was passed in, now carrying the totals for
	        // later steps.
	        return PremiumsDataCollection;
	    }
	}
}
