/*
 * Computes one illustration month's cash surrender value figures from values already stored in the
 * scenario dictionary, and writes five results back into that same dictionary. Execute reads fund
 * value, guaranteed CSV, surrender charge, loans, service account, policy ACB, last year's pre-tax
 * CSV, the month number and the marginal tax rate array. From these it derives, in order, the
 * pre-tax, taxable, tax, year-over-year increase and after-tax amounts, each step using the ones
 * before it. Between calls it keeps no state apart from the shared AsHelper instance.
 */
using FendeVan.Engine.Library.Helpers.Interface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;
using System.Collections.Concurrent;
using Ninject;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL {
public static class Function_ULIllustrationCalcPolicyCSV {

    /// <summary>
    /// Resolved once from the Ninject kernel when the class is first used, and shared by every
    /// call; if the kernel cannot supply IAsHelper, the failure surfaces as a type initialization
    /// error on first access.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    /// <summary>
    /// Mutates ScenarioDataCollection in place and returns the same instance, so the caller sees
    /// the results through either reference. Every input key read below must already be present.
    /// </summary>
    public static  Dictionary<string,object> Execute(  IllustrationContext illusCtx,  Dictionary<string,object> ScenarioDataCollection)
    {
		double Fourth_Millenial = AsHelper.ToDouble(999999999999l);
		int DOEN = AsHelper.ToInt(1);
		double One = AsHelper.ToDouble(1);
		// Zero is the floor for the pre-tax CSV, the policy ACB and the taxable CSV below.
		double Zero = AsHelper.ToDouble(0);
		int ZEROINTEGER = AsHelper.ToInt(0);
		int NEGATIVEONE = AsHelper.ToInt(-1);
		double NEGATIVEFLOAT = AsHelper.ToDouble(-1);
		string AllChecked = System.Convert.ToString("CHECKED");
		string AllUnchecked = System.Convert.ToString("UNCHECKED");
		bool FLAGTRUE = AsHelper.ToBool(true);
		bool FLAGFALSE = AsHelper.ToBool(false);
		string DEATHBENEFITOPTIONLEVEL = System.Convert.ToString("01");
		string ZEROSTRING = System.Convert.ToString("00");
		int ONEINTEGER = AsHelper.ToInt(1);
		int ZEROINT = AsHelper.ToInt(0);
		string NONE = System.Convert.ToString("NA");
		double PI = AsHelper.ToDouble(3.141592);
		int TWOINTEGER = AsHelper.ToInt(2);
		string NORMALPOLICY = System.Convert.ToString("01");
		string PAIDUPADDITIONS = System.Convert.ToString("02");
		string USDOLLAR = System.Convert.ToString("01");
		string NONUS = System.Convert.ToString("02");
		string INTEREST = System.Convert.ToString("01");
		string CSVGENERATION = System.Convert.ToString("03");
		string RETENTION5 = System.Convert.ToString("01");
		string RETENTION35 = System.Convert.ToString("12");
		string TERM10 = System.Convert.ToString("T10");
		string TERM10RPB = System.Convert.ToString("T10RPB");
		string TERM15 = System.Convert.ToString("T15");
		string TERM20 = System.Convert.ToString("T20");
		string TERM30 = System.Convert.ToString("T30");
		string POLICYPLAN = System.Convert.ToString("01");
		string DEATH = System.Convert.ToString("02");
		string GUARANTEEDLEVEL = System.Convert.ToString("03");
		string SPUL = System.Convert.ToString("01");
		string DBO = System.Convert.ToString("03");
		string PLAN = System.Convert.ToString("02");
		string OUTLAY = System.Convert.ToString("04");
		string LIFETOPAY = System.Convert.ToString("37");
		string ANNUALFREQUENCY = System.Convert.ToString("01");
		string AGEATDEATH = System.Convert.ToString("35");
		string _20YEAR = System.Convert.ToString("20");
		string MORTALITYTABLE = System.Convert.ToString("07");
		string NOTRATED = System.Convert.ToString("00");
		string SUROPTPREMIUM = System.Convert.ToString("01");
		string SURIMMEDIATE = System.Convert.ToString("02");
		string URATERT = System.Convert.ToString("01");
		string TEMPTABLERATE = System.Convert.ToString("02");
		string RNCSRNCS = System.Convert.ToString("00");
		string _11 = System.Convert.ToString("11");
		string _10 = System.Convert.ToString("10");
		string _79 = System.Convert.ToString("79");
		string FLATAMT = System.Convert.ToString("01");
		string PERTHOUFACEAMT = System.Convert.ToString("04");
		string EXTRATABLE = System.Convert.ToString("71");
		string _34 = System.Convert.ToString("34");
		string SSPNONE = System.Convert.ToString("01");
		string SSPCHK = System.Convert.ToString("02");
		string SSPAMT = System.Convert.ToString("03");
		string SSPADDEDTERM = System.Convert.ToString("04");
		string BASECOV = System.Convert.ToString("01");
		string INCREASES = System.Convert.ToString("02");
		string BASICLIFE = System.Convert.ToString("34");
		string _300 = System.Convert.ToString("300");
		string _341 = System.Convert.ToString("341");
		string _301 = System.Convert.ToString("301");
		string _340 = System.Convert.ToString("340");
		string _701 = System.Convert.ToString("701");
		string _700 = System.Convert.ToString("700");
		string _3401 = System.Convert.ToString("3401");
		string _3402 = System.Convert.ToString("3402");
		string _3403 = System.Convert.ToString("3403");
		string _131 = System.Convert.ToString("131");
		string _137 = System.Convert.ToString("137");
		string _520 = System.Convert.ToString("520");
		string _530 = System.Convert.ToString("530");
		string _700_1 = System.Convert.ToString("700");
		string _701_1 = System.Convert.ToString("701");
		string PPUL = System.Convert.ToString("01");
		string OPUL = System.Convert.ToString("02");
		string EQUAL = System.Convert.ToString("01");
		string UNEQUAL = System.Convert.ToString("02");
		string MAXADVANCINOPUL = System.Convert.ToString("03");
		string MAXADVANCINPPUL = System.Convert.ToString("01");
		string FIXEDDOLLARAMTINPPUL = System.Convert.ToString("02");
		string FIRST = System.Convert.ToString("01");
		string SECOND = System.Convert.ToString("02");
		string THIRD = System.Convert.ToString("03");
		string FOURTH = System.Convert.ToString("04");
		string FIFTH = System.Convert.ToString("05");
		string OPT1 = System.Convert.ToString("01");
		string OPT2 = System.Convert.ToString("02");
		string OPT3 = System.Convert.ToString("03");
		string OPT4 = System.Convert.ToString("04");
		string _22 = System.Convert.ToString("22");
		string _34_1 = System.Convert.ToString("34");
		string _75 = System.Convert.ToString("75");
		string _76 = System.Convert.ToString("76");
		string _77 = System.Convert.ToString("77");
		string _78 = System.Convert.ToString("78");
		string _08 = System.Convert.ToString("08");
		string _80 = System.Convert.ToString("80");
		string MAXADVINPPUL = System.Convert.ToString("01");
		string ANNADD = System.Convert.ToString("02");
		int THREEINTEGER = AsHelper.ToInt(3);
		int ONEINT = AsHelper.ToInt(1);
		int TWOINT = AsHelper.ToInt(2);
		double OutstandingLoans = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"OutstandingLoansKey"));
		double FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"FundValueKey"));
		double ServiceAccount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"ServiceAccountKey"));
		double SurrenderCharge = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"SurrenderChargeKey"));
		double GuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"GuaranteedCSVKey"));
		// Pre-tax CSV adds fund value, guaranteed CSV and service account, subtracts surrender
		// charge and loans, and rounds to two places; for example 10000 + 0 - 1500 - 2000 + 100
		// gives 6600.00.
		double PreTaxCSV = AsHelper.ToDouble(AsHelper.Round((FundValue + GuaranteedCSV - SurrenderCharge - OutstandingLoans + ServiceAccount),2));
		// Clamped at zero so that loans or surrender charges larger than the fund cannot give a
		// negative cash value, which would also push the taxable and after-tax figures negative.
		PreTaxCSV = AsHelper.ToDouble(AsHelper.MaxOf(Zero,PreTaxCSV));
		double PolicyACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"PolicyACBKey"));
		// A negative ACB counts as zero, so it cannot raise the taxable amount above the pre-tax
		// CSV less service account.
		double TaxablePolicyACB = AsHelper.MaxOf(Zero,PolicyACB);
		// Service account is taken back out because it sits inside the pre-tax CSV but is not
		// taxed here; continuing the example with an ACB of 4000, 6600 - 100 - 4000 gives 2500.
		double TaxableCSV = PreTaxCSV - ServiceAccount - TaxablePolicyACB;
		// Floored at zero and rounded to two places, so an ACB above the cash value yields no tax
		// rather than a credit.
		TaxableCSV = AsHelper.ToDouble(AsHelper.Round((AsHelper.MaxOf(Zero,TaxableCSV)),2));
		Dictionary<string,object> InputArraysCollection = (Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection,"InputArraysCollectionKey");
		List<double?> MarginalTaxRateArray = new List<double?>(AsHelper.ToInt(0));
		MarginalTaxRateArray.AddRange(Enumerable.Repeat(new double?(0d),AsHelper.ToInt(0)));
		MarginalTaxRateArray = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection,"MarginalTaxRateArrayKey");
		int IllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection,"IllustrationMonthKey"));
		// The tax rate array is zero-based while the illustration month starts at 1, so month 1
		// reads index 0; the month must lie between 1 and the array length.
		int TaxMonth = IllustrationMonth - ONEINTEGER;
		double MarginalTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)MarginalTaxRateArray,TaxMonth));
		// Tax is rounded to whole dollars: 2500 at a rate of 0.3 gives 750.
		double TaxOnCSV = AsHelper.ToDouble(AsHelper.Round((TaxableCSV * MarginalTaxRate),0));
		double LastYearPreTaxCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"LastYearPreTaxCSVKey"));
		LastYearPreTaxCSV = AsHelper.Round(LastYearPreTaxCSV,2);
		// Both values are truncated to whole dollars before subtracting, so cents never affect the
		// increase: 6600.00 against a prior 6000.75 gives 600. The result is negative when the CSV
		// fell.
		double CSVIncrease = AsHelper.TruncateNumber(PreTaxCSV,0) - AsHelper.TruncateNumber(LastYearPreTaxCSV,0);
		// Takes the pre-tax CSV at cents precision less the whole-dollar tax, so 6600 - 750 gives
		// 5850.
		double AfterTaxCSV = PreTaxCSV - TaxOnCSV;
		// The writes start only after every value is computed, so a failure in any read or
		// calculation above leaves the dictionary without partial results from this call.
		AsHelper.CollectionSetValue(ScenarioDataCollection,"PreTaxCSVKey",PreTaxCSV);
		AsHelper.CollectionSetValue(ScenarioDataCollection,"TaxableCSVKey",TaxableCSV);
		AsHelper.CollectionSetValue(ScenarioDataCollection,"TaxOnCSVKey",TaxOnCSV);
		AsHelper.CollectionSetValue(ScenarioDataCollection,"CSVIncreaseKey",CSVIncrease);
		AsHelper.CollectionSetValue(ScenarioDataCollection,"AfterTaxCSVKey",AfterTaxCSV);
		return ScenarioDataCollection;
    }
}
}
