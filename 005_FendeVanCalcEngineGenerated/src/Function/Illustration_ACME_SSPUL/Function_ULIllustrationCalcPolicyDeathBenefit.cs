/*
 * Works out, for one illustration month, the policy death benefit used for cost of insurance, the
 * two base insurance amounts and a lapse signal. It reads everything from the scenario dictionary
 * and from its nested segment, input-array and product-rule dictionaries. Execute first totals the
 * amounts of term segments whose status code is "01", then takes the first and second base segment
 * amounts, then picks a formula by the month's death benefit option code. The option "04" branch
 * also rescales both base amounts. Results go back into the same dictionary, which is returned.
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
public static class Function_ULIllustrationCalcPolicyDeathBenefit {

    /// <summary>
    /// Resolved once from the Ninject kernel on first use of the class and shared by every call.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    /// <summary>
    /// Mutates and returns the same dictionary. The nested collections must exist, and so must the
    /// per-segment keys built from every listed GUID.
    /// </summary>
    public static  Dictionary<string,object> Execute(  IllustrationContext illusCtx,  Dictionary<string,object> ScenarioDataCollection)
    {
		double Fourth_Millenial = AsHelper.ToDouble(999999999999l);
		int DOEN = AsHelper.ToInt(1);
		double One = AsHelper.ToDouble(1);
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
		double FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"FaceAmountULKey"));
		Dictionary<string,object> SegmentsDataCollection = (Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection,"SegmentsDataCollectionKey");
		// Running total of the amounts of term segments whose status code matches SSPNONE; every
		// option branch below adds it to the death benefit.
		double NARAmountULOsgs = Zero;
		List<string> TermSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
		TermSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""),AsHelper.ToInt(0)));
		TermSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection,"TermSegmentsGUIDArrayKey");
		int TermCounter = TermSegmentsGUIDArray.Count;
		// Per-segment values are looked up by prefixing the segment GUID, for example
		// "SegmentStatusCode_" plus the GUID; segments with any other status code add nothing.
		for (int i = 0, loopTo = TermCounter - 1; i <= loopTo; i++) {
			int TermIndex = i;
			string SegmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex((IList)TermSegmentsGUIDArray,TermIndex));
			string SegmentStatusCodeKey = "SegmentStatusCode_" + SegmentGUID;
			string SegmentForUL = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection,SegmentStatusCodeKey));
			if (SegmentForUL == SSPNONE) {
				string SegmentAmountKey = "SegmentAmount_" + SegmentGUID;
				double AmountOfSegment = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection,SegmentAmountKey));
				NARAmountULOsgs = NARAmountULOsgs + AmountOfSegment;
			}
		}
		// Both stay zero when there are too few base segments: with one base segment only the
		// original amount is set, and with none both remain zero.
		double BaseIncreaseAmount = Zero;
		double BaseOriginalAmount = Zero;
		List<string> BaseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
		BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""),AsHelper.ToInt(0)));
		BaseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection,"BaseSegmentsGUIDArrayKey");
		int BaseCounter = BaseSegmentsGUIDArray.Count;
		// Only indexes 0 and 1 are kept: the first base segment gives the original amount and the
		// second the increase; a third or later segment is read but not kept.
		for (int i_2 = 0, loopTo_2 = BaseCounter - 1; i_2 <= loopTo_2; i_2++) {
			int BaseIndex = i_2;
			string SegmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex((IList)BaseSegmentsGUIDArray,BaseIndex));
			string SegmentAmountKey = "SegmentAmount_" + SegmentGUID;
			double AmountOfSegment = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection,SegmentAmountKey));
			if (BaseIndex == ZEROINTEGER) {
				BaseOriginalAmount = AmountOfSegment;
			}
			if (BaseIndex == ONEINTEGER) {
				BaseIncreaseAmount = AmountOfSegment;
			}
		}
		double COILoadedAmount = Zero;
		Dictionary<string,object> InputArraysCollection = (Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection,"InputArraysCollectionKey");
		List<string> DeathBenefitOptionArray = new List<string>(AsHelper.ToInt(0));
		DeathBenefitOptionArray.AddRange(Enumerable.Repeat(Convert.ToString(""),AsHelper.ToInt(0)));
		DeathBenefitOptionArray = (List<string>)AsHelper.ItemAtIndex(InputArraysCollection,"DeathBenefitOptionArrayKey");
		int IllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection,"IllustrationMonthKey"));
		// The option array is zero-based while the month starts at 1, so month 1 reads index 0.
		int DeathBenefitOptionIndex = IllustrationMonth - ONEINTEGER;
		string DeathBenefitOption = System.Convert.ToString(AsHelper.ItemAtIndex((IList)DeathBenefitOptionArray,DeathBenefitOptionIndex));
		// Codes "01", "02" and "03" share one formula: the larger of face amount and fund value,
		// plus the term segment total, less loans. With face 200000, fund 50000, term 50000 and
		// loans 10000 this gives 240000. A code that none of the branches handles leaves the
		// amount at zero, which then sets the lapse flag.
		if ((DeathBenefitOption == OPT2) || (DeathBenefitOption == OPT1) || (DeathBenefitOption == OPT3)) {
			double AccumulationValue = AsHelper.MaxOf(FaceAmountUL,FundValue);
			COILoadedAmount = AccumulationValue + NARAmountULOsgs - OutstandingLoans;
		}
		// Code "05" adds the fund value on top of the face amount instead of taking the larger of
		// the two; the same inputs give 200000 + 50000 + 50000 - 10000 = 290000.
		if (DeathBenefitOption == FIFTH) {
			COILoadedAmount = FaceAmountUL + NARAmountULOsgs + FundValue - OutstandingLoans;
		}
		// Code "04" derives a minimum amount from the base segments, the policy ACB and a product
		// enhancement factor, and uses it in place of the face amount.
		if (DeathBenefitOption == FOURTH) {
			double ExemptLayersTotalFaceAmount = Zero;
			double IssueTotalFaceAmount = Zero;
			// Reuses the base GUID list from above, summing each segment's issue face amount and
			// all entries of its exempt layers array.
			for (int i_3 = 0, loopTo_3 = BaseCounter - 1; i_3 <= loopTo_3; i_3++) {
				int BaseIndex = i_3;
				string SegmentGUID = System.Convert.ToString(AsHelper.ItemAtIndex((IList)BaseSegmentsGUIDArray,BaseIndex));
				string IssueFaceAmountKey = "IssueFaceAmount_" + SegmentGUID;
				double IssueFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection,IssueFaceAmountKey));
				IssueTotalFaceAmount = IssueTotalFaceAmount + IssueFaceAmount;
				string ExemptLayersFaceAmountArrayKey = "ExemptLayersFaceAmountArray_" + SegmentGUID;
				List<double?> ExemptLayersFaceAmountArray = new List<double?>(AsHelper.ToInt(0));
				ExemptLayersFaceAmountArray.AddRange(Enumerable.Repeat(new double?(0d),AsHelper.ToInt(0)));
				ExemptLayersFaceAmountArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection,ExemptLayersFaceAmountArrayKey);
				// Sum over nullable doubles skips null entries and returns 0 for an empty list, so
				// reading Value does not fail in those cases.
				double SegmentExemptLayersFaceAmount = (double)ExemptLayersFaceAmountArray.Sum().Value;
				ExemptLayersTotalFaceAmount = ExemptLayersTotalFaceAmount + SegmentExemptLayersFaceAmount;
			}
			double PolicyACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"PolicyACBKey"));
			double TaxablePolicyACB = AsHelper.MaxOf(Zero,PolicyACB);
			// A negative ACB counts as zero in this total: issue 100000 plus exempt layers 20000
			// plus ACB 5000 gives 125000.
			double TotalForMinimumDeathBenefit = IssueTotalFaceAmount + ExemptLayersTotalFaceAmount + TaxablePolicyACB;
			Dictionary<string,object> ULProductCalculationRulesMap = (Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection,"ULProductCalculationRulesMapKey");
			double EnhancementFactorFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMap,"EnhancementFactorFromMap"));
			double IssueTotalFaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection,"IssueTotalFaceAmountULKey"));
			// The enhancement factor times the UL issue face total, for example 1.5 × 100000 =
			// 150000; the smaller of this and the total above becomes the minimum, here 125000.
			double GuidelineSinglePremiumMinimumAmount = EnhancementFactorFromMap * IssueTotalFaceAmountUL;
			double AdvancedMinimumAmount = AsHelper.MinOf(GuidelineSinglePremiumMinimumAmount,TotalForMinimumDeathBenefit);
			// The fund value wins when it is above that minimum; with fund 30000, term 50000 and
			// loans 10000 the result is 125000 + 50000 - 10000 = 165000.
			double AccumulationValue2 = AsHelper.MaxOf(AdvancedMinimumAmount,FundValue);
			COILoadedAmount = AccumulationValue2 + NARAmountULOsgs - OutstandingLoans;
			// Each base amount is scaled by the ratio of the minimum to FaceAmountUL, which must
			// be nonzero for a finite result: an 80000 original and a 20000 increase against a
			// face of 100000 become 100000 and 25000.
			BaseIncreaseAmount = AdvancedMinimumAmount * (BaseIncreaseAmount / FaceAmountUL);
			BaseOriginalAmount = AdvancedMinimumAmount * (BaseOriginalAmount / FaceAmountUL);
		}
		// COILoadedAmount is stored under the policy death benefit key. The base amounts stored
		// are the raw segment amounts, or the rescaled ones under option "04".
		AsHelper.CollectionSetValue(ScenarioDataCollection,"PolicyDeathBenefitKey",COILoadedAmount);
		AsHelper.CollectionSetValue(ScenarioDataCollection,"PrimaryBaseInsuranceKey",BaseOriginalAmount);
		AsHelper.CollectionSetValue(ScenarioDataCollection,"SecondaryBaseInsuranceKey",BaseIncreaseAmount);
		// A zero or negative death benefit marks the policy as lapsed, for example when loans
		// exceed the other terms or when the option code matched no branch; a positive value
		// leaves any existing flag unchanged.
		if (COILoadedAmount <= Zero) {
			AsHelper.CollectionSetValue(ScenarioDataCollection,"LapseFlagKey",FLAGTRUE);
		}
		return ScenarioDataCollection;
    }
}
}
