/*
 * Adds up, year by year, the death benefit amounts of the base plan, the primary and secondary
 * term riders, the primary and secondary additional term riders and the ROPD benefit. All of these
 * are read as lists of nullable doubles from the shared PremiumsDataCollection dictionary. Execute
 * pulls each input list out by its key and resizes the TotalDeathBenefitArrayKey list to the
 * length AsHelper.GetMinLength gives for the six inputs. It then fills each slot of that range
 * with the sum of the matching entries. The result is stored back under TotalDeathBenefitArrayKey
 * in the same dictionary, which is also returned, so it expects earlier steps to have stored the
 * six input lists.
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
	/// Static class with no state of its own beyond the helper, so all per-call data lives in the
	/// dictionary passed to Execute.
	/// </summary>
	public static class Function_WLIllustrationCalcTotalDeathBenefit
	{
	    /// <summary>
	    /// Resolved once from the Ninject kernel when the class is first used, and shared by every
	    /// call. If the kernel cannot supply an IAsHelper, the type initializer throws, and every
	    /// later use of the class fails with TypeInitializationException.
	    /// </summary>
	    static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	    /// <summary>
	    /// Returns the same dictionary instance it received, with the TotalDeathBenefitArrayKey
	    /// entry replaced, rather than building a new one.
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
	        List<double?> BaseDeathBenefitArrayKey = new List<double?>(0);
	        BaseDeathBenefitArrayKey.AddRange(Enumerable.Repeat<double?>(0, 0));
	        // The explicit cast requires the stored value to be a List<double?>; a null value
	        // passes the cast. Any other runtime type, such as double[] or List<double>, throws
	        // InvalidCastException, so the step that writes this key must store exactly that type.
	        BaseDeathBenefitArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseDeathBenefitArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> PrimaryTermDeathBenefitArrayKey = new List<double?>(0);
	        PrimaryTermDeathBenefitArrayKey.AddRange(Enumerable.Repeat<double?>(0, 0));
	        // Same cast rule as the base list: the entry stored under
	        // PrimaryTermDeathBenefitArrayKey must be a List<double?>.
	        PrimaryTermDeathBenefitArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTermDeathBenefitArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> SecondayTermDeathBenefitArrayKey = new List<double?>(0);
	        SecondayTermDeathBenefitArrayKey.AddRange(Enumerable.Repeat<double?>(0, 0));
	        // The key is spelled "SecondayTermDeathBenefitArrayKey" here. The entry must carry
	        // this exact string, so whichever step stores the secondary term benefits has to use
	        // the same spelling or the lookup will not find it.
	        SecondayTermDeathBenefitArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondayTermDeathBenefitArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> PrimaryAdditionalTermDeathBenefitArrayKey = new List<double?>(0);
	        PrimaryAdditionalTermDeathBenefitArrayKey.AddRange(Enumerable.Repeat<double?>(0, 0));
	        PrimaryAdditionalTermDeathBenefitArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTermDeathBenefitArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> SecondayAdditionalTermDeathBenefitArrayKey = new List<double?>(0);
	        SecondayAdditionalTermDeathBenefitArrayKey.AddRange(Enumerable.Repeat<double?>(0, 0));
	        // Also spelled with "Seconday"; it must match the key the producing step used,
	        // character for character.
	        SecondayAdditionalTermDeathBenefitArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondayAdditionalTermDeathBenefitArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> ROPDDeathBenefitArrayKey = new List<double?>(0);
	        ROPDDeathBenefitArrayKey.AddRange(Enumerable.Repeat<double?>(0, 0));
	        // ROPD death benefits are summed like the rider amounts. A year with no ROPD benefit
	        // needs a 0 entry rather than null, because a null anywhere in a year makes that
	        // year's total null.
	        ROPDDeathBenefitArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPDDeathBenefitArrayKey");
	        //Done reading IN parameters...
	        //Start reading IN parameters...
	        List<double?> TotalDeathBenefitArrayKey = new List<double?>(0);
	        TotalDeathBenefitArrayKey.AddRange(Enumerable.Repeat<double?>(0, 0));
	        // The existing total list is read so it can be resized and overwritten. Any values it
	        // held before are replaced for every index the loop covers.
	        TotalDeathBenefitArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalDeathBenefitArrayKey");
	        //Done reading IN parameters...

	        //Start executing custom Calc function...

	         AsHelper.Resize(ref TotalDeathBenefitArrayKey, AsHelper.GetMinLength(new IList[] {  BaseDeathBenefitArrayKey,  PrimaryTermDeathBenefitArrayKey,  SecondayTermDeathBenefitArrayKey,  PrimaryAdditionalTermDeathBenefitArrayKey,  SecondayAdditionalTermDeathBenefitArrayKey,  ROPDDeathBenefitArrayKey}));

	        // The total has just been resized to AsHelper.GetMinLength over the six inputs, so the
	        // loop stays in range as long as that length is no more than the shortest input's
	        // Count. Taken as the shortest length, inputs of 100, 100, 100, 100, 100 and 95
	        // entries give a 95-year total, and the last five years of the longer lists are
	        // ignored.
	        for (var i = 0; i < TotalDeathBenefitArrayKey.Count; i++)
	        {
	            // Lifted nullable addition: if any of the six entries for year i is null, the sum
	            // for that year is null rather than treating the gap as zero. Example: base
	            // 100000, primary term 50000, secondary term 25000, both additional terms 0 and
	            // ROPD 12000 give a total of 187000 for that year.
	            TotalDeathBenefitArrayKey[i] = BaseDeathBenefitArrayKey[i] + PrimaryTermDeathBenefitArrayKey[i] + SecondayTermDeathBenefitArrayKey[i] + PrimaryAdditionalTermDeathBenefitArrayKey[i] + SecondayAdditionalTermDeathBenefitArrayKey[i] + ROPDDeathBenefitArrayKey[i];

	        }

	         // Writes the total back under its key so later steps reading PremiumsDataCollection
	         // see it. This matters because Resize takes the list by ref and may leave a different
	         // instance in the local variable than the one the dictionary held.
	         AsHelper.CollectionSetValue(PremiumsDataCollection,"TotalDeathBenefitArrayKey", TotalDeathBenefitArrayKey);

	        // Returns the caller's own dictionary, now holding the updated total.
	        return PremiumsDataCollection;
	    }
	}
}
