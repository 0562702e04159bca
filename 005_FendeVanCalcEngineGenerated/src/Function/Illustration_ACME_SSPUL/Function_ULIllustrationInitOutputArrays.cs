/*
 * Builds the starting set of output collections for one illustration run: a new string-keyed
 * dictionary holding empty nullable-number lists, two string-based list kinds, and scalars set to
 * zero or false, each under a fixed key. Execute is the only entry point. From the incoming
 * scenario collection it reads just the segment GUID list, and for each GUID it adds two lists
 * whose keys embed that GUID. Every list starts with Count 0 because both size variables are zero,
 * so whatever fills them has to add elements before it can index them. The only state shared
 * between calls is the static AsHelper instance, which is resolved once from the Ninject kernel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FendeVan.Engine.Library;
using System.Dynamic;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	/// <summary>
	/// Apart from AsHelper the class holds no state. Each call to Execute builds its own dictionary
	/// and its own list instances, so two calls never hand back the same collections, although they
	/// do use the same helper object.
	/// </summary>
	[Obfuscation(Exclude = true, Feature="renaming")]
	public static class Function_ULIllustrationInitOutputArrays
	{
		#region Constructor

		/// <summary>
		/// Resolved once, when the class is first used, from the kernel that
		/// NinjectKernelHelper.GetKernel() returns; every later call reuses this instance. If the
		/// kernel cannot supply an IAsHelper, Get throws during type initialization, and every use
		/// of the class after that throws TypeInitializationException instead of retrying.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		#endregion

		#region Execute

		/// <summary>
		/// Returns a new dictionary on every call. ScenarioDataCollection must hold a
		/// Dictionary&lt;string, object&gt; under "SegmentsDataCollectionKey", and that dictionary
		/// must hold a List&lt;string&gt; under "BaseSegmentsGUIDArrayKey". The direct casts
		/// further down throw InvalidCastException if either value is some other type. The only
		/// calls that write go to the new dictionary.
		/// </summary>
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection)
		{
            // Every output below is written into this one dictionary through
            // AsHelper.CollectionSetValue. It is the method's only result, so nothing built here
            // reaches other code until Execute returns it.
            var rtnDataCollection = new Dictionary<string, object>();

            //Define Module-Level Variables
            var widthDateCell = AsHelper.ToDouble(999999999999);
            var integerOne = AsHelper.ToInt(1);
            var floatOne = AsHelper.ToDouble(1);
            var floatZero = AsHelper.ToDouble(0);
            var integerZero = AsHelper.ToInt(0);
            var integerNegativeOne = AsHelper.ToInt(-1);
            var floatNegativeOne = AsHelper.ToDouble(-1.0);
            // Convert.ToString given a string returns that same string, so strChecked and every
            // text local after it simply equal their literals. They are rebuilt on each call and
            // are not stored in the dictionary.
            var strChecked = Convert.ToString("CHECKED");
            var strUnChecked = Convert.ToString("UNCHECKED");
            var flagTrue = AsHelper.ToBool(true);
            var flagFalse = AsHelper.ToBool(false);
            // These codes are kept as strings, so a leading zero is part of the value: "01" and
            // "1" compare unequal. Comparing one of them with a number needs an explicit
            // conversion first.
            var flagMLRAsMaleKey = Convert.ToString("01");
            var flagMLRAsFemaleKey = Convert.ToString("00");
            // These two hold the same values as integerOne and integerZero above, 1 and 0 as int.
            // The WD-loan year entries further down are set from integerZeroAsInt.
            var integerOneAsInt = AsHelper.ToInt(1);
            var integerZeroAsInt = AsHelper.ToInt(0);
            // strT10 holds the text "NA". The text "T10" is held by routingPolicyForm10 further
            // down, so these two locals do not compare equal.
            var strT10 = Convert.ToString("NA");
            // pi is the literal 3.141592, not Math.PI (3.14159265…). The two agree to six decimals
            // and differ from the seventh decimal onward.
            var pi = AsHelper.ToDouble(3.141592);
            var arrZeroBased = AsHelper.ToInt(2);
            var premiumTaxStateCode = Convert.ToString("01");
            var routingLegalDomicile12 = Convert.ToString("02");
            var routingProductDomicile13 = Convert.ToString("01");
            var routingTaxQualification = Convert.ToString("02");
            var routingIssueState10 = Convert.ToString("01");
            var routingIssueState15 = Convert.ToString("03");
            var routingSponsor10 = Convert.ToString("01");
            var routingSponsor37 = Convert.ToString("12");
            var routingPolicyForm10 = Convert.ToString("T10");
            // The RPB form code starts with the same three characters as routingPolicyForm10. A
            // prefix test on "T10" would match both; only an exact comparison tells them apart.
            var routingPolicyFormRPB10 = Convert.ToString("T10RPB");
            var routingPolicyForm15 = Convert.ToString("T15");
            var routingPolicyForm20 = Convert.ToString("T20");
            var routingPolicyForm30 = Convert.ToString("T30");
            var routingAppType13 = Convert.ToString("01");
            var routingAppType34 = Convert.ToString("02");
            var routingAppType71 = Convert.ToString("03");
            var routingsAppFormsLanding10 = Convert.ToString("01");
            var routingsAppFormsLanding34 = Convert.ToString("03");
            var routingsAppFormsLanding35 = Convert.ToString("02");
            var routingsAppFormsLanding37 = Convert.ToString("04");
            var routingsAppFormFillNoChangeBPSSAverageAnnualAccountValue = Convert.ToString("37");
            var routingsAppFormFillNoChangeBPSSAverageAnnualAccountValueRPB = Convert.ToString("01");
            var routingsAppFormFillNoChangeBPSSAverageAnnualAccountValueCVAT = Convert.ToString("35");
            var routingsAppFormFillNoChangeBPSSAverageAnnualAccountValueCVATRPB = Convert.ToString("20");
            var routingsAppFormCommonRider20 = Convert.ToString("07");
            var routingsAppFormCommonRiderDB = Convert.ToString("00");
            var routingsAppFormFillNoChangeBPCIOZSAverageAnnualAccountValue = Convert.ToString("01");
            var routingsAppFormFillNoChangeBPCIOZSAverageAnnualAccountValueRPB = Convert.ToString("02");
            var routingsAppFormFillNoChangeBPCIOZSAverageAnnualAccountValueRPBCVAT = Convert.ToString("01");
            var routingsAppFormFillNoChangeBPCIOZSAverageAnnualAccountValueRPBCVATRPB = Convert.ToString("02");
            var routingsAppFormFillNoChangeBPCIOZSAverageAnnualAccountValueDB = Convert.ToString("00");
            var routingsAppFormFillNoChangeChartRate = Convert.ToString("11");
            var routingsAppFormIllustratedPremium = Convert.ToString("10");
            var routingIllustrationsIssueState = Convert.ToString("79");
            var routingsAppFormFillNoChange = Convert.ToString("01");
            var routingsAppFormAgentName = Convert.ToString("04");
            var routingsNBInfoAgeBasisForm = Convert.ToString("71");
            // routingsNBInfoGroupKey here and routingsNBInfoGroup a few lines down both hold "34",
            // as does stAccountBeginMonthMapping, so a string comparison gives the same result
            // against any of the three.
            var routingsNBInfoGroupKey = Convert.ToString("34");
            var routingsNBInfoSmokingClassLifeOptionMale = Convert.ToString("01");
            var routingsNBInfoSmokingClassLifeOptionFemale = Convert.ToString("02");
            var routingsNBInfoSmokingClassLifeOptionSmokerMale = Convert.ToString("03");
            var routingsNBInfoSmokingClassLifeOptionSmokerFemale = Convert.ToString("04");
            var routingsNBInfoExpHistPolicies = Convert.ToString("01");
            var routingsNBInfoExpHistPolicies2 = Convert.ToString("02");
            var routingsNBInfoGroup = Convert.ToString("34");
            var routingsNBInfoExpHistPolicies3M = Convert.ToString("300");
            var routingsNBInfoExpHistPoliciesDropDown4 = Convert.ToString("341");
            var routingsNBInfoExpHistPolicies15 = Convert.ToString("301");
            var routingsNBInfoExpHistPoliciesDropDown3 = Convert.ToString("340");
            // routingsNBInfo1035 and routingsNBInfo1035External both hold "701", and
            // routingsNBInfo1035Indicator and routingsNBInfo1035Internal both hold "700". Within
            // each pair a value alone cannot show which constant it was meant to match.
            var routingsNBInfo1035 = Convert.ToString("701");
            var routingsNBInfo1035Indicator = Convert.ToString("700");
            var routingsNBInfoRetainInsuranceLifeA = Convert.ToString("3401");
            var routingsNBInfoRetainInsuranceLifeB = Convert.ToString("3402");
            var routingsNBInfoRetainInsuranceLifeC = Convert.ToString("3403");
            var routingsNBInfoSetBased = Convert.ToString("131");
            var routingsNBInfoCOLASetBased = Convert.ToString("137");
            var routingsNBInfoSmokerIndicator = Convert.ToString("520");
            var routingsNBInfoRatingOverrideFlag = Convert.ToString("530");
            var routingsNBInfo1035Internal = Convert.ToString("700");
            var routingsNBInfo1035External = Convert.ToString("701");
            // Short codes such as "01" and "02" recur across many unrelated sets in this block:
            // smoking class, tobacco class, rate class, surrender charge, policy fee and plan
            // type. A bare value does not show which set it belongs to, so compare it against the
            // constant of the intended set.
            var nbInfoSmokingClassLifeOptionUniNonSmokerMale = Convert.ToString("01");
            var nbInfoSmokingClassLifeOptionUniNonSmokerFemale = Convert.ToString("02");
            var nbInfoTobaccoClassLifeOptionUniMale = Convert.ToString("01");
            var nbInfoTobaccoClassLifeOptionUniFemale = Convert.ToString("02");
            var nbInfoTobaccoClassLifeOptionUniUnknown = Convert.ToString("03");
            var rateClassNA = Convert.ToString("01");
            var rateClassTerm = Convert.ToString("02");
            // The five surrender-charge codes run "01" to "05" in order. If a code is added, its
            // two-digit form keeps it consistent with the rest when compared as text.
            var surrChargeCharge = Convert.ToString("01");
            var surrChargePremium = Convert.ToString("02");
            var surrChargeCommission = Convert.ToString("03");
            var surrChargeRetention = Convert.ToString("04");
            var surrChargeExpense = Convert.ToString("05");
            // The four policy-fee codes run "01" to "04". Like the other sets, they compare only
            // as strings.
            var quotePolicyFeeOption = Convert.ToString("01");
            var quotePolicyFeeWaterfall = Convert.ToString("02");
            var quotePolicyFeeMLROption = Convert.ToString("03");
            var quotePolicyFeeEquitable = Convert.ToString("04");
            var coiMonthtOption = Convert.ToString("22");
            var stAccountBeginMonthMapping = Convert.ToString("34");
            var stAccountBeginMonthOption1 = Convert.ToString("75");
            var stAccountBeginMonthOption2 = Convert.ToString("76");
            var stAccountBeginMonthOption3 = Convert.ToString("77");
            var stAccountBeginMonthOption4 = Convert.ToString("78");
            var premiumModeOption = Convert.ToString("08");
            var premiumFrequenceOption = Convert.ToString("80");
            var planTypeUL = Convert.ToString("01");
            var planTypeLevelTerm = Convert.ToString("02");

            var myZerothInitialArraySize = AsHelper.ToInt(3);
            var myZerothInitialArrayIndex = AsHelper.ToInt(1);
            var EntireLifeOffset = AsHelper.ToInt(2);

            // Both sizes come from integerZero. Each list below is therefore constructed with
            // capacity 0, and Enumerable.Repeat(…, 0) yields no items, so every array leaves
            // Execute with Count 0, not with one element holding 0. If this were set to 5, each
            // yearly list would instead hold five zeros.
            var myYearlyInitialArraySize = integerZero;

            // The monthly size is a separate variable from the yearly one. Lists built from it
            // follow its value, so the two groups could be given different lengths even though
            // both are zero now.
            var myMonthlyInitialArraySize = integerZero;
            //Yearly arrays
            //FullYearPrimaryBaseCOIArray = 0
            var FullYearPrimaryBaseCOIArray = new List<double?>(myYearlyInitialArraySize);
            // AddRange pads the list up to the chosen size with (double?)0, so the padding would
            // be zeros rather than nulls; with size 0 it adds nothing. The "= 0" comment above
            // each block refers to this fill value. Indexing an empty list, for example list[0],
            // throws ArgumentOutOfRangeException.
            FullYearPrimaryBaseCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            // The stored key is the variable name with "Key" appended. Any reader has to use
            // exactly this spelling, including the suffix and its casing, because the keys are
            // plain strings.
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearPrimaryBaseCOIArrayKey", FullYearPrimaryBaseCOIArray);

            //TotalPrimaryBaseCOIArray = 0
            var TotalPrimaryBaseCOIArray = new List<double?>(myYearlyInitialArraySize);
            // Each coverage in this run gets a trio of lists: FullYear…COI, Total…COI and
            // …FlatExtra. Every one is a separate List instance, so a write into one never shows
            // up in another.
            TotalPrimaryBaseCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalPrimaryBaseCOIArrayKey", TotalPrimaryBaseCOIArray);

            //PrimaryBaseFlatExtraArray = 0
            var PrimaryBaseFlatExtraArray = new List<double?>(myYearlyInitialArraySize);
            // This is the flat-extra list for the primary base. Its element type, double?, matches
            // the COI lists, so all three in the trio can be cast the same way by a reader.
            PrimaryBaseFlatExtraArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "PrimaryBaseFlatExtraArrayKey", PrimaryBaseFlatExtraArray);

            //FullYearSecondaryBaseCOIArray = 0
            var FullYearSecondaryBaseCOIArray = new List<double?>(myYearlyInitialArraySize);
            // The secondary base trio mirrors the primary one key for key. The only difference in
            // each key is the word Secondary in place of Primary.
            FullYearSecondaryBaseCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearSecondaryBaseCOIArrayKey", FullYearSecondaryBaseCOIArray);

            //TotalSecondaryBaseCOIArray = 0
            var TotalSecondaryBaseCOIArray = new List<double?>(myYearlyInitialArraySize);
            // The key differs from the primary total by one word, so mixing up the two gives no
            // error: each key exists and holds a list of the same type.
            TotalSecondaryBaseCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalSecondaryBaseCOIArrayKey", TotalSecondaryBaseCOIArray);

            //SecondaryBaseFlatExtraArray = 0
            var SecondaryBaseFlatExtraArray = new List<double?>(myYearlyInitialArraySize);
            SecondaryBaseFlatExtraArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "SecondaryBaseFlatExtraArrayKey", SecondaryBaseFlatExtraArray);

            //FullYearPrimaryTermCOIArray = 0
            var FullYearPrimaryTermCOIArray = new List<double?>(myYearlyInitialArraySize);
            // The term coverage repeats the same trio layout as the base coverage, again split
            // into primary and secondary.
            FullYearPrimaryTermCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearPrimaryTermCOIArrayKey", FullYearPrimaryTermCOIArray);

            //TotalPrimaryTermCOIArray = 0
            var TotalPrimaryTermCOIArray = new List<double?>(myYearlyInitialArraySize);
            // Like the rest of the trio, this list is created with the yearly size, so its length
            // would change with myYearlyInitialArraySize.
            TotalPrimaryTermCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalPrimaryTermCOIArrayKey", TotalPrimaryTermCOIArray);

            //PrimaryTermFlatExtraArray = 0
            var PrimaryTermFlatExtraArray = new List<double?>(myYearlyInitialArraySize);
            PrimaryTermFlatExtraArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "PrimaryTermFlatExtraArrayKey", PrimaryTermFlatExtraArray);

            //FullYearSecondaryTermCOIArray = 0
            var FullYearSecondaryTermCOIArray = new List<double?>(myYearlyInitialArraySize);
            // This is the secondary term trio. It uses the yearly size as well, so all four base
            // and term trios stay the same length.
            FullYearSecondaryTermCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearSecondaryTermCOIArrayKey", FullYearSecondaryTermCOIArray);

            //TotalSecondaryTermCOIArray = 0
            var TotalSecondaryTermCOIArray = new List<double?>(myYearlyInitialArraySize);
            TotalSecondaryTermCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalSecondaryTermCOIArrayKey", TotalSecondaryTermCOIArray);

            //SecondaryTermFlatExtraArray = 0
            var SecondaryTermFlatExtraArray = new List<double?>(myYearlyInitialArraySize);
            SecondaryTermFlatExtraArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "SecondaryTermFlatExtraArrayKey", SecondaryTermFlatExtraArray);

            //FullYearPrimaryAdditionalTermCOIArray = 0
            var FullYearPrimaryAdditionalTermCOIArray = new List<double?>(myYearlyInitialArraySize);
            // The additional-term coverage adds one more primary and secondary trio. It is the
            // last group that includes a flat-extra list.
            FullYearPrimaryAdditionalTermCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearPrimaryAdditionalTermCOIArrayKey", FullYearPrimaryAdditionalTermCOIArray);

            //TotalPrimaryAdditionalTermCOIArray = 0
            var TotalPrimaryAdditionalTermCOIArray = new List<double?>(myYearlyInitialArraySize);
            TotalPrimaryAdditionalTermCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalPrimaryAdditionalTermCOIArrayKey", TotalPrimaryAdditionalTermCOIArray);

            //PrimaryAdditionalTermFlatExtraArray = 0
            var PrimaryAdditionalTermFlatExtraArray = new List<double?>(myYearlyInitialArraySize);
            PrimaryAdditionalTermFlatExtraArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "PrimaryAdditionalTermFlatExtraArrayKey", PrimaryAdditionalTermFlatExtraArray);

            //FullYearSecondaryAdditionalTermCOIArray = 0
            var FullYearSecondaryAdditionalTermCOIArray = new List<double?>(myYearlyInitialArraySize);
            // Every key written into the dictionary in this method is spelled differently. The
            // dictionary therefore gets one entry per block, and no later block overwrites an
            // earlier one.
            FullYearSecondaryAdditionalTermCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearSecondaryAdditionalTermCOIArrayKey", FullYearSecondaryAdditionalTermCOIArray);

            //TotalSecondaryAdditionalTermCOIArray = 0
            var TotalSecondaryAdditionalTermCOIArray = new List<double?>(myYearlyInitialArraySize);
            TotalSecondaryAdditionalTermCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalSecondaryAdditionalTermCOIArrayKey", TotalSecondaryAdditionalTermCOIArray);

            //SecondaryAdditionalTermFlatExtraArray = 0
            var SecondaryAdditionalTermFlatExtraArray = new List<double?>(myYearlyInitialArraySize);
            SecondaryAdditionalTermFlatExtraArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "SecondaryAdditionalTermFlatExtraArrayKey", SecondaryAdditionalTermFlatExtraArray);

            //FullYearPrimaryADBCOIArray = 0
            var FullYearPrimaryADBCOIArray = new List<double?>(myYearlyInitialArraySize);
            // From here the ADB, TDW, CTB, GIB, BVPB and OWB groups get only a FullYear list and a
            // Total list, with no flat-extra list. A lookup of an ADB flat-extra key would find no
            // entry written here.
            FullYearPrimaryADBCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearPrimaryADBCOIArrayKey", FullYearPrimaryADBCOIArray);

            //TotalPrimaryADBCOIArray = 0
            var TotalPrimaryADBCOIArray = new List<double?>(myYearlyInitialArraySize);
            TotalPrimaryADBCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalPrimaryADBCOIArrayKey", TotalPrimaryADBCOIArray);

            //FullYearSecondaryADBCOIArray = 0
            var FullYearSecondaryADBCOIArray = new List<double?>(myYearlyInitialArraySize);
            // The ADB secondary pair follows the same naming as the primary pair. Primary and
            // secondary are told apart only by the word in the key.
            FullYearSecondaryADBCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearSecondaryADBCOIArrayKey", FullYearSecondaryADBCOIArray);

            //TotalSecondaryADBCOIArray = 0
            var TotalSecondaryADBCOIArray = new List<double?>(myYearlyInitialArraySize);
            TotalSecondaryADBCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalSecondaryADBCOIArrayKey", TotalSecondaryADBCOIArray);

            //FullYearPrimaryTDWCOIArray = 0
            var FullYearPrimaryTDWCOIArray = new List<double?>(myYearlyInitialArraySize);
            // TDW follows the ADB layout: a primary FullYear list and Total list, then a secondary
            // pair, all sized by the yearly size.
            FullYearPrimaryTDWCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearPrimaryTDWCOIArrayKey", FullYearPrimaryTDWCOIArray);

            //TotalPrimaryTDWCOIArray = 0
            var TotalPrimaryTDWCOIArray = new List<double?>(myYearlyInitialArraySize);
            TotalPrimaryTDWCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalPrimaryTDWCOIArrayKey", TotalPrimaryTDWCOIArray);

            //FullYearSecondaryTDWCOIArray = 0
            var FullYearSecondaryTDWCOIArray = new List<double?>(myYearlyInitialArraySize);
            FullYearSecondaryTDWCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearSecondaryTDWCOIArrayKey", FullYearSecondaryTDWCOIArray);

            //TotalSecondaryTDWCOIArray = 0
            var TotalSecondaryTDWCOIArray = new List<double?>(myYearlyInitialArraySize);
            TotalSecondaryTDWCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalSecondaryTDWCOIArrayKey", TotalSecondaryTDWCOIArray);

            //FullYearGIBCOIArray = 0
            var FullYearGIBCOIArray = new List<double?>(myYearlyInitialArraySize);
            // GIB has no primary or secondary split: one FullYear list and one Total list, keyed
            // without either word.
            FullYearGIBCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearGIBCOIArrayKey", FullYearGIBCOIArray);

            //TotalGIBCOIArray = 0
            var TotalGIBCOIArray = new List<double?>(myYearlyInitialArraySize);
            TotalGIBCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalGIBCOIArrayKey", TotalGIBCOIArray);

            //FullYearPrimaryCTBCOIArray = 0
            var FullYearPrimaryCTBCOIArray = new List<double?>(myYearlyInitialArraySize);
            // CTB returns to the primary and secondary split, with two lists per side like ADB and
            // TDW.
            FullYearPrimaryCTBCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearPrimaryCTBCOIArrayKey", FullYearPrimaryCTBCOIArray);

            //TotalPrimaryCTBCOIArray = 0
            var TotalPrimaryCTBCOIArray = new List<double?>(myYearlyInitialArraySize);
            TotalPrimaryCTBCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalPrimaryCTBCOIArrayKey", TotalPrimaryCTBCOIArray);

            //FullYearSecondaryCTBCOIArray = 0
            var FullYearSecondaryCTBCOIArray = new List<double?>(myYearlyInitialArraySize);
            FullYearSecondaryCTBCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearSecondaryCTBCOIArrayKey", FullYearSecondaryCTBCOIArray);

            //TotalSecondaryCTBCOIArray = 0
            var TotalSecondaryCTBCOIArray = new List<double?>(myYearlyInitialArraySize);
            TotalSecondaryCTBCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalSecondaryCTBCOIArrayKey", TotalSecondaryCTBCOIArray);

            //FullYearBVPBCOIArray = 0
            var FullYearBVPBCOIArray = new List<double?>(myYearlyInitialArraySize);
            // BVPB, like GIB and OWB, has a single FullYear list and Total list with no primary or
            // secondary split.
            FullYearBVPBCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearBVPBCOIArrayKey", FullYearBVPBCOIArray);

            //TotalBVPBCOIArray = 0
            var TotalBVPBCOIArray = new List<double?>(myYearlyInitialArraySize);
            TotalBVPBCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalBVPBCOIArrayKey", TotalBVPBCOIArray);

            //FullYearOWBCOIArray = 0
            var FullYearOWBCOIArray = new List<double?>(myYearlyInitialArraySize);
            // OWB is the last COI group. After it, the lists no longer follow the FullYear and
            // Total pairing.
            FullYearOWBCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "FullYearOWBCOIArrayKey", FullYearOWBCOIArray);

            //TotalOWBCOIArray = 0
            var TotalOWBCOIArray = new List<double?>(myYearlyInitialArraySize);
            TotalOWBCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalOWBCOIArrayKey", TotalOWBCOIArray);

            //PrimaryBaseBenefitArray = 0
            var PrimaryBaseBenefitArray = new List<double?>(myYearlyInitialArraySize);
            // The base benefit lists come in pairs with a Yearly…BaseInsurance list, for primary
            // and then secondary. The term and additional-term benefit lists that follow have no
            // insurance counterpart.
            PrimaryBaseBenefitArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "PrimaryBaseBenefitArrayKey", PrimaryBaseBenefitArray);

            //YearlyPrimaryBaseInsuranceArray = 0
            var YearlyPrimaryBaseInsuranceArray = new List<double?>(myYearlyInitialArraySize);
            YearlyPrimaryBaseInsuranceArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPrimaryBaseInsuranceArrayKey", YearlyPrimaryBaseInsuranceArray);

            //SecondaryBaseBenefitArray = 0
            var SecondaryBaseBenefitArray = new List<double?>(myYearlyInitialArraySize);
            SecondaryBaseBenefitArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "SecondaryBaseBenefitArrayKey", SecondaryBaseBenefitArray);

            //YearlySecondaryBaseInsuranceArray = 0
            var YearlySecondaryBaseInsuranceArray = new List<double?>(myYearlyInitialArraySize);
            YearlySecondaryBaseInsuranceArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlySecondaryBaseInsuranceArrayKey", YearlySecondaryBaseInsuranceArray);

            //PrimaryTermBenefitArray = 0
            var PrimaryTermBenefitArray = new List<double?>(myYearlyInitialArraySize);
            // The term and additional-term benefit lists each have a primary and a secondary
            // version, sized by the yearly size like the base benefit lists.
            PrimaryTermBenefitArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "PrimaryTermBenefitArrayKey", PrimaryTermBenefitArray);

            //SecondaryTermBenefitArray = 0
            var SecondaryTermBenefitArray = new List<double?>(myYearlyInitialArraySize);
            SecondaryTermBenefitArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "SecondaryTermBenefitArrayKey", SecondaryTermBenefitArray);

            //PrimaryAdditionalTermBenefitArray = 0
            var PrimaryAdditionalTermBenefitArray = new List<double?>(myYearlyInitialArraySize);
            PrimaryAdditionalTermBenefitArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "PrimaryAdditionalTermBenefitArrayKey", PrimaryAdditionalTermBenefitArray);

            //SecondaryAdditionalTermBenefitArray = 0
            var SecondaryAdditionalTermBenefitArray = new List<double?>(myYearlyInitialArraySize);
            SecondaryAdditionalTermBenefitArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "SecondaryAdditionalTermBenefitArrayKey", SecondaryAdditionalTermBenefitArray);

            //YearlyDeathBenefitIndexedPctArray = 0
            var YearlyDeathBenefitIndexedPctArray = new List<double?>(myYearlyInitialArraySize);
            // This percentage list starts empty like the rest. An empty list here is not the same
            // as a list that holds 0 for every year, and a reader indexing it by year gets an
            // exception, not a zero.
            YearlyDeathBenefitIndexedPctArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyDeathBenefitIndexedPctArrayKey", YearlyDeathBenefitIndexedPctArray);

            //YearlySurrenderChargeArray = 0
            var YearlySurrenderChargeArray = new List<double?>(myYearlyInitialArraySize);
            // The surrender-charge and guaranteed-cash-value lists use the same double? element
            // type and yearly size as the COI lists above.
            YearlySurrenderChargeArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlySurrenderChargeArrayKey", YearlySurrenderChargeArray);

            //YearlyGuaranteedCashValueArray = 0
            var YearlyGuaranteedCashValueArray = new List<double?>(myYearlyInitialArraySize);
            YearlyGuaranteedCashValueArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyGuaranteedCashValueArrayKey", YearlyGuaranteedCashValueArray);

            //YearlyNumYrsFullYearPolicyCostArray = 0
            var YearlyNumYrsFullYearPolicyCostArray = new List<double?>(myYearlyInitialArraySize);
            // This list stays double?, unlike the two NumYears lists that follow, so a reader has
            // to cast it as List<double?> even though its name suggests a count.
            YearlyNumYrsFullYearPolicyCostArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyNumYrsFullYearPolicyCostArrayKey", YearlyNumYrsFullYearPolicyCostArray);

            //YearlyNumYearsRemainInforceArray = 0
            var YearlyNumYearsRemainInforceArray = new List<int?>(myYearlyInitialArraySize);
            YearlyNumYearsRemainInforceArray.AddRange(Enumerable.Repeat((int?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyNumYearsRemainInforceArrayKey", YearlyNumYearsRemainInforceArray);

            //YearlyNumYearsDisplayInforceArray = 0
            var YearlyNumYearsDisplayInforceArray = new List<int?>(myYearlyInitialArraySize);
            // Padding here, if the size were raised, would be (int?)0. Like every other list, it
            // holds no elements at size 0.
            YearlyNumYearsDisplayInforceArray.AddRange(Enumerable.Repeat((int?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyNumYearsDisplayInforceArrayKey", YearlyNumYearsDisplayInforceArray);

            //YearlyNAARArray = 0
            var YearlyNAARArray = new List<double?>(myYearlyInitialArraySize);
            // This list goes back to double? and the yearly size, which holds for every list after
            // it unless noted.
            YearlyNAARArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyNAARArrayKey", YearlyNAARArray);

            //Monthly arrays
            //MonthlyTotalDepositsArray = 0
            var MonthlyTotalDepositsArray = new List<double?>(myMonthlyInitialArraySize);
            MonthlyTotalDepositsArray.AddRange((Enumerable.Repeat((double?)0, myMonthlyInitialArraySize)));
            AsHelper.CollectionSetValue(rtnDataCollection, "MonthlyTotalDepositsArrayKey", MonthlyTotalDepositsArray);

            //YearlyTotalDepositsArray = 0
            var YearlyTotalDepositsArray = new List<double?>(myYearlyInitialArraySize);
            YearlyTotalDepositsArray.AddRange((Enumerable.Repeat((double?)0, myYearlyInitialArraySize)));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyTotalDepositsArrayKey", YearlyTotalDepositsArray);

            //MonthlyPlannedDepositsArray = 0
            var MonthlyPlannedDepositsArray = new List<double?>(myMonthlyInitialArraySize);
            MonthlyPlannedDepositsArray.AddRange((Enumerable.Repeat((double?)0, myMonthlyInitialArraySize)));
            AsHelper.CollectionSetValue(rtnDataCollection, "MonthlyPlannedDepositsArrayKey", MonthlyPlannedDepositsArray);

            //YearlyPlannedDepositsArray = 0
            var YearlyPlannedDepositsArray = new List<double?>(myYearlyInitialArraySize);
            YearlyPlannedDepositsArray.AddRange((Enumerable.Repeat((double?)0, myYearlyInitialArraySize)));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPlannedDepositsArrayKey", YearlyPlannedDepositsArray);

            //MonthlyFundValueDepositsArray = 0
            var MonthlyFundValueDepositsArray = new List<double?>(myMonthlyInitialArraySize);
            MonthlyFundValueDepositsArray.AddRange((Enumerable.Repeat((double?)0, myMonthlyInitialArraySize)));
            AsHelper.CollectionSetValue(rtnDataCollection, "MonthlyFundValueDepositsArrayKey", MonthlyFundValueDepositsArray);

            //YearlyFundValueDepositsArray = 0
            var YearlyFundValueDepositsArray = new List<double?>(myYearlyInitialArraySize);
            YearlyFundValueDepositsArray.AddRange((Enumerable.Repeat((double?)0, myYearlyInitialArraySize)));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyFundValueDepositsArrayKey", YearlyFundValueDepositsArray);

            //MonthlyServiceAccountDepositsArray = 0
            var MonthlyServiceAccountDepositsArray = new List<double?>(myMonthlyInitialArraySize);
            MonthlyServiceAccountDepositsArray.AddRange((Enumerable.Repeat((double?)0, myMonthlyInitialArraySize)));
            AsHelper.CollectionSetValue(rtnDataCollection, "MonthlyServiceAccountDepositsArrayKey", MonthlyServiceAccountDepositsArray);

            //YearlyServiceAccountDepositsArray = 0
            var YearlyServiceAccountDepositsArray = new List<double?>(myYearlyInitialArraySize);
            YearlyServiceAccountDepositsArray.AddRange((Enumerable.Repeat((double?)0, myYearlyInitialArraySize)));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyServiceAccountDepositsArrayKey", YearlyServiceAccountDepositsArray);

            //YearlyMaxDepositsArray = 0
            var YearlyMaxDepositsArray = new List<double?>(myMonthlyInitialArraySize);
            YearlyMaxDepositsArray.AddRange((Enumerable.Repeat((double?)0, myMonthlyInitialArraySize)));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyMaxDepositsArrayKey", YearlyMaxDepositsArray);

            //MonthlyRemainingMaxDepositsArray = 0
            var MonthlyRemainingMaxDepositsArray = new List<double?>(myMonthlyInitialArraySize);
            MonthlyRemainingMaxDepositsArray.AddRange((Enumerable.Repeat((double?)0, myMonthlyInitialArraySize)));
            AsHelper.CollectionSetValue(rtnDataCollection, "MonthlyRemainingMaxDepositsArrayKey", MonthlyRemainingMaxDepositsArray);

            //SolveMonthlyMaxDepositsArray = 0
            var SolveMonthlyMaxDepositsArray = new List<double?>(myMonthlyInitialArraySize);
            SolveMonthlyMaxDepositsArray.AddRange((Enumerable.Repeat((double?)0, myMonthlyInitialArraySize)));
            AsHelper.CollectionSetValue(rtnDataCollection, "SolveMonthlyMaxDepositsArrayKey", SolveMonthlyMaxDepositsArray);

            //SolveYearlyMaxDepositsArray = 0
            var SolveYearlyMaxDepositsArray = new List<double?>(myYearlyInitialArraySize);
            SolveYearlyMaxDepositsArray.AddRange((Enumerable.Repeat((double?)0, myMonthlyInitialArraySize)));
            AsHelper.CollectionSetValue(rtnDataCollection, "SolveYearlyMaxDepositsArrayKey", SolveYearlyMaxDepositsArray);

            //SolveYearlyMinDepositsArray = 0
            var SolveYearlyMinDepositsArray = new List<double?>(myYearlyInitialArraySize);
            SolveYearlyMinDepositsArray.AddRange((Enumerable.Repeat((double?)0, myYearlyInitialArraySize)));
            AsHelper.CollectionSetValue(rtnDataCollection, "SolveYearlyMinDepositsArrayKey", SolveYearlyMinDepositsArray);

            //SolveMonthlyMinDepositsArray = 0
            var SolveMonthlyMinDepositsArray = new List<double?>(myMonthlyInitialArraySize);
            SolveMonthlyMinDepositsArray.AddRange((Enumerable.Repeat((double?)0, myMonthlyInitialArraySize)));
            AsHelper.CollectionSetValue(rtnDataCollection, "SolveMonthlyMinDepositsArrayKey", SolveMonthlyMinDepositsArray);

            //YearlyPremiumTaxArray = 0
            var YearlyPremiumTaxArray = new List<double?>(myYearlyInitialArraySize);
            YearlyPremiumTaxArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPremiumTaxArrayKey", YearlyPremiumTaxArray);

            //MonthlyModalPremiumTaxArray = 0
            var MonthlyModalPremiumTaxArray = new List<double?>(myMonthlyInitialArraySize);
            MonthlyModalPremiumTaxArray.AddRange(Enumerable.Repeat((double?)0, myMonthlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "MonthlyModalPremiumTaxArrayKey", MonthlyModalPremiumTaxArray);

            //YearlyModalPolicyFeeArray = 0
            var YearlyModalPolicyFeeArray = new List<double?>(myMonthlyInitialArraySize);
            YearlyModalPolicyFeeArray.AddRange(Enumerable.Repeat((double?)0, myMonthlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyModalPolicyFeeArrayKey", YearlyModalPolicyFeeArray);

            //YearlyFullYearPolicyFeeArray = 0
            var YearlyFullYearPolicyFeeArray = new List<double?>(myYearlyInitialArraySize);
            YearlyFullYearPolicyFeeArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyFullYearPolicyFeeArrayKey", YearlyFullYearPolicyFeeArray);

            //YearlyModalPolicyCOIArray = 0
            var YearlyModalPolicyCOIArray = new List<double?>(myMonthlyInitialArraySize);
            YearlyModalPolicyCOIArray.AddRange(Enumerable.Repeat((double?)0, myMonthlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyModalPolicyCOIArrayKey", YearlyModalPolicyCOIArray);

            //YearlyFullYearBenefitCOIArray = 0
            var YearlyFullYearBenefitCOIArray = new List<double?>(myYearlyInitialArraySize);
            YearlyFullYearBenefitCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyFullYearBenefitCOIArrayKey", YearlyFullYearBenefitCOIArray);

            //YearlyFullYearTermCOIArray = 0
            var YearlyFullYearTermCOIArray = new List<double?>(myYearlyInitialArraySize);
            YearlyFullYearTermCOIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyFullYearTermCOIArrayKey", YearlyFullYearTermCOIArray);

            //YearlyFullYearPolicyCostArray = 0
            var YearlyFullYearPolicyCostArray = new List<double?>(myYearlyInitialArraySize);
            YearlyFullYearPolicyCostArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyFullYearPolicyCostArrayKey", YearlyFullYearPolicyCostArray);

            //YearlyPolicyChargesWithTaxArray = 0
            var YearlyPolicyChargesWithTaxArray = new List<double?>(myYearlyInitialArraySize);
            YearlyPolicyChargesWithTaxArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPolicyChargesWithTaxArrayKey", YearlyPolicyChargesWithTaxArray);

            //YearlyNPRBlendedRateULArray = 0
            var YearlyNPRBlendedRateULArray = new List<double?>(myYearlyInitialArraySize);
            YearlyNPRBlendedRateULArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyNPRBlendedRateULArrayKey", YearlyNPRBlendedRateULArray);

            //YearlyFaceAmountULArray = 0
            var YearlyFaceAmountULArray = new List<double?>(myYearlyInitialArraySize);
            YearlyFaceAmountULArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyFaceAmountULArrayKey", YearlyFaceAmountULArray);

            //YearlyNPRBlendedRateTermArray = 0
            var YearlyNPRBlendedRateTermArray = new List<double?>(myYearlyInitialArraySize);
            YearlyNPRBlendedRateTermArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyNPRBlendedRateTermArrayKey", YearlyNPRBlendedRateTermArray);

            //YearlyFaceAmountTermArray = 0
            var YearlyFaceAmountTermArray = new List<double?>(myYearlyInitialArraySize);
            YearlyFaceAmountTermArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyFaceAmountTermArrayKey", YearlyFaceAmountTermArray);

            //YearlyNPRBlendedRateFundArray = 0
            var YearlyNPRBlendedRateFundArray = new List<double?>(myMonthlyInitialArraySize);
            YearlyNPRBlendedRateFundArray.AddRange(Enumerable.Repeat((double?)0, myMonthlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyNPRBlendedRateFundArrayKey", YearlyNPRBlendedRateFundArray);

            //YearlyFundValueInterestEarnedArray = 0
            var YearlyFundValueInterestEarnedArray = new List<double?>(myYearlyInitialArraySize);
            YearlyFundValueInterestEarnedArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyFundValueInterestEarnedArrayKey", YearlyFundValueInterestEarnedArray);

            //MonthlyFundValueInterestEarnedArray = 0
            var MonthlyFundValueInterestEarnedArray = new List<double?>(myMonthlyInitialArraySize);
            MonthlyFundValueInterestEarnedArray.AddRange(Enumerable.Repeat((double?)0, myMonthlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "MonthlyFundValueInterestEarnedArrayKey", MonthlyFundValueInterestEarnedArray);

            //YearlyServiceAccountInterestEarnedArray = 0
            var YearlyServiceAccountInterestEarnedArray = new List<double?>(myYearlyInitialArraySize);
            YearlyServiceAccountInterestEarnedArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyServiceAccountInterestEarnedArrayKey", YearlyServiceAccountInterestEarnedArray);

            //MonthlyServiceAccountInterestEarnedArray = 0
            var MonthlyServiceAccountInterestEarnedArray = new List<double?>(myMonthlyInitialArraySize);
            MonthlyServiceAccountInterestEarnedArray.AddRange(Enumerable.Repeat((double?)0, myMonthlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "MonthlyServiceAccountInterestEarnedArrayKey", MonthlyServiceAccountInterestEarnedArray);

            //YearlyInvestmentBonusArray = 0
            var YearlyInvestmentBonusArray = new List<double?>(myYearlyInitialArraySize);
            YearlyInvestmentBonusArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyInvestmentBonusArrayKey", YearlyInvestmentBonusArray);

            //MonthlyInvestmentBonusArray = 0
            var MonthlyInvestmentBonusArray = new List<double?>(myMonthlyInitialArraySize);
            MonthlyInvestmentBonusArray.AddRange(Enumerable.Repeat((double?)0, myMonthlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "MonthlyInvestmentBonusArrayKey", MonthlyInvestmentBonusArray);

            //YearlyPrelimACBArray = 0
            var YearlyPrelimACBArray = new List<double?>(myYearlyInitialArraySize);
            YearlyPrelimACBArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPrelimACBArrayKey", YearlyPrelimACBArray);

            //MonthlyPrelimACBArray = 0
            var MonthlyPrelimACBArray = new List<double?>(myMonthlyInitialArraySize);
            MonthlyPrelimACBArray.AddRange(Enumerable.Repeat((double?)0, myMonthlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "MonthlyPrelimACBArrayKey", MonthlyPrelimACBArray);

            //YearlyPrelimACB2Array = 0
            var YearlyPrelimACB2Array = new List<double?>(myYearlyInitialArraySize);
            YearlyPrelimACB2Array.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPrelimACB2ArrayKey", YearlyPrelimACB2Array);

            //YearlyPrelimACB3Array = 0
            var YearlyPrelimACB3Array = new List<double?>(myYearlyInitialArraySize);
            YearlyPrelimACB3Array.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPrelimACB3ArrayKey", YearlyPrelimACB3Array);

            //YearlyAvailableWithdrawalsArray = 0
            var YearlyAvailableWithdrawalsArray = new List<double?>(myYearlyInitialArraySize);
            YearlyAvailableWithdrawalsArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyAvailableWithdrawalsArrayKey", YearlyAvailableWithdrawalsArray);

            //YearlyRequestedPreTaxWithdrawalsArray = 0
            var YearlyRequestedPreTaxWithdrawalsArray = new List<double?>(myYearlyInitialArraySize);
            YearlyRequestedPreTaxWithdrawalsArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyRequestedPreTaxWithdrawalsArrayKey", YearlyRequestedPreTaxWithdrawalsArray);

            //YearlyPreTaxWithdrawalsArray = 0
            var YearlyPreTaxWithdrawalsArray = new List<double?>(myYearlyInitialArraySize);
            YearlyPreTaxWithdrawalsArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPreTaxWithdrawalsArrayKey", YearlyPreTaxWithdrawalsArray);

            //YearlyAfterTaxWithdrawalsArray = 0
            var YearlyAfterTaxWithdrawalsArray = new List<double?>(myYearlyInitialArraySize);
            YearlyAfterTaxWithdrawalsArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyAfterTaxWithdrawalsArrayKey", YearlyAfterTaxWithdrawalsArray);

            //YearlyFundValueWithdrawalsArray = 0
            var YearlyFundValueWithdrawalsArray = new List<double?>(myMonthlyInitialArraySize);
            YearlyFundValueWithdrawalsArray.AddRange(Enumerable.Repeat((double?)0, myMonthlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyFundValueWithdrawalsArrayKey", YearlyFundValueWithdrawalsArray);

            //YearlyServiceAccountWithdrawalsArray = 0
            var YearlyServiceAccountWithdrawalsArray = new List<double?>(myYearlyInitialArraySize);
            YearlyServiceAccountWithdrawalsArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyServiceAccountWithdrawalsArrayKey", YearlyServiceAccountWithdrawalsArray);

            //YearlyTaxableWithdrawalsArray = 0
            var YearlyTaxableWithdrawalsArray = new List<double?>(myYearlyInitialArraySize);
            YearlyTaxableWithdrawalsArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyTaxableWithdrawalsArrayKey", YearlyTaxableWithdrawalsArray);

            //YearlyWithdrawalsImpactArray = 0
            var YearlyWithdrawalsImpactArray = new List<double?>(myYearlyInitialArraySize);
            YearlyWithdrawalsImpactArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyWithdrawalsImpactArrayKey", YearlyWithdrawalsImpactArray);

            //YearlyTaxOnWithdrawalsArray = 0
            var YearlyTaxOnWithdrawalsArray = new List<double?>(myYearlyInitialArraySize);
            YearlyTaxOnWithdrawalsArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyTaxOnWithdrawalsArrayKey", YearlyTaxOnWithdrawalsArray);

            //YearlyAvailableLoansArray = 0
            var YearlyAvailableLoansArray = new List<double?>(myYearlyInitialArraySize);
            YearlyAvailableLoansArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyAvailableLoansArrayKey", YearlyAvailableLoansArray);

            //YearlyRequestedPreTaxLoansArray = 0
            var YearlyRequestedPreTaxLoansArray = new List<double?>(myYearlyInitialArraySize);
            YearlyRequestedPreTaxLoansArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyRequestedPreTaxLoansArrayKey", YearlyRequestedPreTaxLoansArray);

            //YearlyLoansArray = 0
            var YearlyLoansArray = new List<double?>(myYearlyInitialArraySize);
            YearlyLoansArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyLoansArrayKey", YearlyLoansArray);

            //YearlyOutstandingLoansArray = 0
            var YearlyOutstandingLoansArray = new List<double?>(myYearlyInitialArraySize);
            YearlyOutstandingLoansArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyOutstandingLoansArrayKey", YearlyOutstandingLoansArray);

            //YearlyTaxableLoansArray = 0
            var YearlyTaxableLoansArray = new List<double?>(myYearlyInitialArraySize);
            YearlyTaxableLoansArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyTaxableLoansArrayKey", YearlyTaxableLoansArray);

            //YearlyLoansImpactArray = 0
            var YearlyLoansImpactArray = new List<double?>(myYearlyInitialArraySize);
            YearlyLoansImpactArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyLoansImpactArrayKey", YearlyLoansImpactArray);

            //YearlyAfterTaxLoansArray = 0
            var YearlyAfterTaxLoansArray = new List<double?>(myYearlyInitialArraySize);
            YearlyAfterTaxLoansArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyAfterTaxLoansArrayKey", YearlyAfterTaxLoansArray);

            //YearlyTaxOnLoansArray = 0
            var YearlyTaxOnLoansArray = new List<double?>(myYearlyInitialArraySize);
            YearlyTaxOnLoansArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyTaxOnLoansArrayKey", YearlyTaxOnLoansArray);

            //MonthlyServiceAccountArray = 0
            var MonthlyServiceAccountArray = new List<double?>(myMonthlyInitialArraySize);
            MonthlyServiceAccountArray.AddRange(Enumerable.Repeat((double?)0, myMonthlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "MonthlyServiceAccountArrayKey", MonthlyServiceAccountArray);

            //YearlyServiceAccountArray = 0
            var YearlyServiceAccountArray = new List<double?>(myYearlyInitialArraySize);
            YearlyServiceAccountArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyServiceAccountArrayKey", YearlyServiceAccountArray);


            //MonthlyFundValue = 0
            var MonthlyFundValueArray = new List<double?>(myMonthlyInitialArraySize);
            MonthlyFundValueArray.AddRange(Enumerable.Repeat((double?)0, myMonthlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "MonthlyFundValueArrayKey", MonthlyFundValueArray);

            //YearlyFundValue = 0
            var YearlyFundValueArray = new List<double?>(myYearlyInitialArraySize);
            YearlyFundValueArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyFundValueArrayKey", YearlyFundValueArray);

            //YearlyPolicyACBArray = 0
            var YearlyPolicyACBArray = new List<double?>(myYearlyInitialArraySize);
            YearlyPolicyACBArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPolicyACBArrayKey", YearlyPolicyACBArray);


            //YearlyPolicyDeathBenefitArray = 0
            var YearlyPolicyDeathBenefitArray = new List<double?>(myYearlyInitialArraySize);
            YearlyPolicyDeathBenefitArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPolicyDeathBenefitArrayKey", YearlyPolicyDeathBenefitArray);

            //YearlyPolicyCDAArray = 0
            var YearlyPolicyCDAArray = new List<double?>(myYearlyInitialArraySize);
            YearlyPolicyCDAArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPolicyCDAArrayKey", YearlyPolicyCDAArray);

            //YearlyNCPIArray = 0
            var YearlyNCPIArray = new List<double?>(myYearlyInitialArraySize);
            YearlyNCPIArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyNCPIArrayKey", YearlyNCPIArray);

            //YearlyAccumulationFundArray = 0
            var YearlyAccumulationFundArray = new List<double?>(myYearlyInitialArraySize);
            YearlyAccumulationFundArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyAccumulationFundArrayKey", YearlyAccumulationFundArray);

            //YearlyPreTaxCSVArray = 0
            var YearlyPreTaxCSVArray = new List<double?>(myYearlyInitialArraySize);
            YearlyPreTaxCSVArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPreTaxCSVArrayKey", YearlyPreTaxCSVArray);

            //YearlyTaxableCSVArray = 0
            var YearlyTaxableCSVArray = new List<double?>(myYearlyInitialArraySize);
            YearlyTaxableCSVArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyTaxableCSVArrayKey", YearlyTaxableCSVArray);

            //YearlyTaxOnCSVArray = 0
            var YearlyTaxOnCSVArray = new List<double?>(myYearlyInitialArraySize);
            YearlyTaxOnCSVArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyTaxOnCSVArrayKey", YearlyTaxOnCSVArray);

            //YearlyCSVIncreaseArray = 0
            var YearlyCSVIncreaseArray = new List<double?>(myYearlyInitialArraySize);
            YearlyCSVIncreaseArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyCSVIncreaseArrayKey", YearlyCSVIncreaseArray);

            //YearlyAfterTaxCSVArray = 0
            var YearlyAfterTaxCSVArray = new List<double?>(myYearlyInitialArraySize);
            YearlyAfterTaxCSVArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyAfterTaxCSVArrayKey", YearlyAfterTaxCSVArray);

            //YearlyGuaranteedCSVArray = 0
            var YearlyGuaranteedCSVArray = new List<double?>(myYearlyInitialArraySize);
            YearlyGuaranteedCSVArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyGuaranteedCSVArrayKey", YearlyGuaranteedCSVArray);

            //YearlyTotalTransferToServiceAccountArray = 0
            var YearlyTotalTransferToServiceAccountArray = new List<double?>(myYearlyInitialArraySize);
            YearlyTotalTransferToServiceAccountArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyTotalTransferToServiceAccountArrayKey", YearlyTotalTransferToServiceAccountArray);

            //YearlyTaxableServiceAccountTransferArray = 0
            var YearlyTaxableServiceAccountTransferArray = new List<double?>(myYearlyInitialArraySize);
            YearlyTaxableServiceAccountTransferArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyTaxableServiceAccountTransferArrayKey", YearlyTaxableServiceAccountTransferArray);

            //YearlyTaxOnServiceAccountTransferArray = 0
            var YearlyTaxOnServiceAccountTransferArray = new List<double?>(myYearlyInitialArraySize);
            YearlyTaxOnServiceAccountTransferArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyTaxOnServiceAccountTransferArrayKey", YearlyTaxOnServiceAccountTransferArray);

            //YearlyAfterTaxServiceAccountTransferArray = 0
            var YearlyAfterTaxServiceAccountTransferArray = new List<double?>(myYearlyInitialArraySize);
            YearlyAfterTaxServiceAccountTransferArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyAfterTaxServiceAccountTransferArrayKey", YearlyAfterTaxServiceAccountTransferArray);

            //YearlyTotalTransferFromServiceAccountArray = 0
            var YearlyTotalTransferFromServiceAccountArray = new List<double?>(myYearlyInitialArraySize);
            YearlyTotalTransferFromServiceAccountArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyTotalTransferFromServiceAccountArrayKey", YearlyTotalTransferFromServiceAccountArray);

            //YearlyTaxOnServiceAccountArray = 0
            var YearlyTaxOnServiceAccountArray = new List<double?>(myYearlyInitialArraySize);
            YearlyTaxOnServiceAccountArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyTaxOnServiceAccountArrayKey", YearlyTaxOnServiceAccountArray);

            //YearlyPreTestDumpOutArray = 0
            var YearlyPreTestDumpOutArray = new List<double?>(myYearlyInitialArraySize);
            YearlyPreTestDumpOutArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPreTestDumpOutArrayKey", YearlyPreTestDumpOutArray);

            //YearlyTaxablePreTestDumpOutArray = 0
            var YearlyTaxablePreTestDumpOutArray = new List<double?>(myYearlyInitialArraySize);
            YearlyTaxablePreTestDumpOutArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyTaxablePreTestDumpOutArrayKey", YearlyTaxablePreTestDumpOutArray);

            //YearlyPreTestDumpOutImpactArray = 0
            var YearlyPreTestDumpOutImpactArray = new List<double?>(myYearlyInitialArraySize);
            YearlyPreTestDumpOutImpactArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPreTestDumpOutImpactArrayKey", YearlyPreTestDumpOutImpactArray);

            //YearlyExemptTestNewFundValueArray = 0
            var YearlyExemptTestNewFundValueArray = new List<double?>(myYearlyInitialArraySize);
            YearlyExemptTestNewFundValueArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyExemptTestNewFundValueArrayKey", YearlyExemptTestNewFundValueArray);

            //YearlyExemptTestNewFaceAmountULArray = 0
            var YearlyExemptTestNewFaceAmountULArray = new List<double?>(myYearlyInitialArraySize);
            YearlyExemptTestNewFaceAmountULArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyExemptTestNewFaceAmountULArrayKey", YearlyExemptTestNewFaceAmountULArray);

            //YearlyNonExemptAmountArray = 0
            var YearlyNonExemptAmountArray = new List<double?>(myYearlyInitialArraySize);
            YearlyNonExemptAmountArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyNonExemptAmountArrayKey", YearlyNonExemptAmountArray);

            //YearlyNonExemptAmountImpactArray = 0
            var YearlyNonExemptAmountImpactArray = new List<double?>(myYearlyInitialArraySize);
            YearlyNonExemptAmountImpactArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyNonExemptAmountImpactArrayKey", YearlyNonExemptAmountImpactArray);

            //YearlySuckInArray = 0
            var YearlySuckInArray = new List<double?>(myYearlyInitialArraySize);
            YearlySuckInArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlySuckInArrayKey", YearlySuckInArray);

            //YearlyRPUFaceAmountArray = 0
            var YearlyRPUFaceAmountArray = new List<double?>(myYearlyInitialArraySize);
            YearlyRPUFaceAmountArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyRPUFaceAmountArrayKey", YearlyRPUFaceAmountArray);

            //YearlyRPUTransferArray = 0
            var YearlyRPUTransferArray = new List<double?>(myYearlyInitialArraySize);
            YearlyRPUTransferArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyRPUTransferArrayKey", YearlyRPUTransferArray);

            //TotalTargetPaymentArray = 0
            var TotalTargetPaymentArray = new List<double?>(myMonthlyInitialArraySize);
            TotalTargetPaymentArray.AddRange(Enumerable.Repeat((double?)0, myMonthlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalTargetPaymentArrayKey", TotalTargetPaymentArray);

            //BaseCommissionArray = 0
            var BaseCommissionArray = new List<double?>(myYearlyInitialArraySize);
            BaseCommissionArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "BaseCommissionArrayKey", BaseCommissionArray);

            //BenefitCommissionArray = 0
            var BenefitCommissionArray = new List<double?>(myYearlyInitialArraySize);
            BenefitCommissionArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "BenefitCommissionArrayKey", BenefitCommissionArray);

            //TermCommissionArray = 0
            var TermCommissionArray = new List<double?>(myYearlyInitialArraySize);
            TermCommissionArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TermCommissionArrayKey", TermCommissionArray);

            //AssetCommissionArray = 0
            var AssetCommissionArray = new List<double?>(myYearlyInitialArraySize);
            AssetCommissionArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "AssetCommissionArrayKey", AssetCommissionArray);

            //TotalCommissionArray = 0
            var TotalCommissionArray = new List<double?>(myYearlyInitialArraySize);
            TotalCommissionArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalCommissionArrayKey", TotalCommissionArray);

            //CommissionOverrideRate = 0
            var CommissionOverrideRate = floatZero;
            AsHelper.CollectionSetValue(rtnDataCollection, "CommissionOverrideRateKey", CommissionOverrideRate);

            //TotalPolicyCompensationArray = 0
            var TotalPolicyCompensationArray = new List<double?>(myYearlyInitialArraySize);
            // This compensation list is the last fixed-key list before the per-segment lists. It
            // is yearly-sized like the commission lists.
            TotalPolicyCompensationArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "TotalPolicyCompensationArrayKey", TotalPolicyCompensationArray);


            // This is the only read from the scenario input. The direct cast throws
            // InvalidCastException if the value under that key is not a Dictionary<string,
            // object>, and a null result would fail at the next lookup.
            var SegmentsDataCollection_1 = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            // This empty list is replaced on the next line by the list read from the segments
            // collection. The loop counts and indexes that replacement.
            var SegmentsGUIDArray = new List<string>(myYearlyInitialArraySize);
            SegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), myYearlyInitialArraySize));
            // The direct cast requires a List<string>. If the lookup yields null, the Count read
            // that follows throws NullReferenceException before any per-segment key is written.
            SegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection_1, "BaseSegmentsGUIDArrayKey");
            // Count is read once, before the loop starts, so the number of passes is fixed at
            // entry. With no GUIDs the body never runs, and the dictionary gets no per-segment
            // keys.
            var numSegments = SegmentsGUIDArray.Count;
            // Segments are visited in list order from index 0. For example, three GUIDs produce
            // six entries, two per segment.
            for (int segIndex = 0; segIndex < numSegments; segIndex++)            {
	            	var segIndexInForLoop = segIndex;
                     // Each GUID is fetched by position through AsHelper.ItemAtIndex and turned
                     // into text with Convert.ToString, so the keys built next embed the GUID's
                     // string form exactly.
                     var segmentGUIDinFor = Convert.ToString(AsHelper.ItemAtIndex(SegmentsGUIDArray, segIndexInForLoop));

                    //YearlyIndexedFaceAmountArray_<SegmentGUID> Array = 0
                    var strYrlyIdxFaceAmtArray = "YearlyIndexedFaceAmountArray_" + segmentGUIDinFor;
                    // A new list is created on every pass, so no two segments share a list
                    // instance, and a write for one segment leaves the others unchanged.
                    var YearlyIndexedFaceAmountArray = new List<double?>(myYearlyInitialArraySize);
                    YearlyIndexedFaceAmountArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
                    AsHelper.CollectionSetValue(rtnDataCollection, strYrlyIdxFaceAmtArray, YearlyIndexedFaceAmountArray);

                    //YearlyIssueFaceAmountArray_<SegmentGUID> Array = 0
                    var strYrlyIssueFaceAmtArray = "YearlyIssueFaceAmountArray_" + segmentGUIDinFor;
                    var YearlyIssueFaceAmountArray = new List<double?>(myYearlyInitialArraySize);
                    YearlyIssueFaceAmountArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
                    AsHelper.CollectionSetValue(rtnDataCollection, strYrlyIssueFaceAmtArray, YearlyIssueFaceAmountArray);
            
            }

            //YearlyDeathBenefitIRRArray = 0
            var YearlyDeathBenefitIRRArray = new List<double?>(myYearlyInitialArraySize);
            YearlyDeathBenefitIRRArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyDeathBenefitIRRArrayKey", YearlyDeathBenefitIRRArray);

            //YearlyAfterTaxCSVIRRArray = 0
            var YearlyAfterTaxCSVIRRArray = new List<double?>(myYearlyInitialArraySize);
            YearlyAfterTaxCSVIRRArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyAfterTaxCSVIRRArrayKey", YearlyAfterTaxCSVIRRArray);

            //YearlyPreTaxCSVIRRArray = 0
            var YearlyPreTaxCSVIRRArray = new List<double?>(myYearlyInitialArraySize);
            YearlyPreTaxCSVIRRArray.AddRange(Enumerable.Repeat((double?)0, myYearlyInitialArraySize));
            AsHelper.CollectionSetValue(rtnDataCollection, "YearlyPreTaxCSVIRRArrayKey", YearlyPreTaxCSVIRRArray);

            //ValidationMessageIDArray = 0
            var ValidationMessageIDArray = new List<string>(myYearlyInitialArraySize);
            ValidationMessageIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), myYearlyInitialArraySize));           
            AsHelper.CollectionSetValue(rtnDataCollection, "ValidationMessageIDArrayKey", ValidationMessageIDArray);

            //WDLoanIllustrated = False
            var WDLoanIllustrated = flagFalse;
            AsHelper.CollectionSetValue(rtnDataCollection, "FlagWDLoanIllustratedKey", WDLoanIllustrated);

            //WDLoanFirstYearPrimary = 0
            var FirstYearWDLoan = integerZeroAsInt;
            AsHelper.CollectionSetValue(rtnDataCollection, "WDLoanFirstYearPrimaryKey", FirstYearWDLoan);

            //WDLoanLastYearPrimary = 0
            var LastYearWDLoan = integerZeroAsInt;
            AsHelper.CollectionSetValue(rtnDataCollection, "WDLoanLastYearPrimaryKey", LastYearWDLoan);

            //WDIllustratedFirst20Years = False
            var flagWDIllustratedFirst20Years = flagFalse;
            AsHelper.CollectionSetValue(rtnDataCollection, "FlagWDIllustratedFirst20YearsKey", flagWDIllustratedFirst20Years);

            //AssetCommissionFirst20Years = False
            var flagAssetCommissionFirst20Years = flagFalse;
            AsHelper.CollectionSetValue(rtnDataCollection, "FlagAssetCommissionFirst20YearsKey", flagAssetCommissionFirst20Years);

            //flagPartialN132 = False
            var flagPartialN132 = flagFalse;
            AsHelper.CollectionSetValue(rtnDataCollection, "FlagPartialN132Key", flagPartialN132);

            //FirstYearMaxDeposit = 0
            var FirstYearMaxDeposit = floatZero;
            AsHelper.CollectionSetValue(rtnDataCollection, "FirstYearMaxDepositKey", FirstYearMaxDeposit);

            //FirstMonthMaxDeposit = 0
            var FirstMonthMaxDeposit = floatZero;
            AsHelper.CollectionSetValue(rtnDataCollection, "FirstMonthMaxDepositKey", FirstMonthMaxDeposit);

            //FirstEffMaxDeposit = 0
            var FirstEffMaxDeposit = floatZero;
            AsHelper.CollectionSetValue(rtnDataCollection, "FirstEffMaxDepositKey", FirstEffMaxDeposit);

            //FirstYearMinDeposit = 0
            var FirstYearMinDeposit = floatZero;
            AsHelper.CollectionSetValue(rtnDataCollection, "FirstYearMinDepositKey", FirstYearMinDeposit);

            //FirstMonthMinDeposit = 0
            var FirstMonthMinDeposit = floatZero;
            AsHelper.CollectionSetValue(rtnDataCollection, "FirstMonthMinDepositKey", FirstMonthMinDeposit);

            //FirstEffMinDeposit = 0
            var FirstEffMinDeposit = floatZero;
            AsHelper.CollectionSetValue(rtnDataCollection, "FirstEffMinDepositKey", FirstEffMinDeposit);

            //FirstYearPlannedDeposit = 0
            var FirstYearPlannedDeposit = floatZero;
            AsHelper.CollectionSetValue(rtnDataCollection, "FirstYearPlannedDepositKey", FirstYearPlannedDeposit);

            //FirstMonthPlannedDeposit = 0
            var FirstMonthPlannedDeposit = floatZero;
            AsHelper.CollectionSetValue(rtnDataCollection, "FirstMonthPlannedDepositKey", FirstMonthPlannedDeposit);

            //SolvedAmountBelowProductMinimum = False
            var flagSolvedAmountBelowProductMinimum = flagFalse;
            AsHelper.CollectionSetValue(rtnDataCollection, "SolvedAmountBelowProductMinimumKey", flagSolvedAmountBelowProductMinimum);

            //SolvedPaymentAmount = 0
            var SolvedPaymentAmount = floatZero;
            AsHelper.CollectionSetValue(rtnDataCollection, "SolvedPaymentAmountKey", SolvedPaymentAmount);

            //SolvedPaymentDuration = 0
            var SolvedPaymentDuration = floatZero;
            AsHelper.CollectionSetValue(rtnDataCollection, "SolvedPaymentDurationKey", SolvedPaymentDuration);

            //SolvedWDLoanAmount = 0
            var SolvedWDLoanAmount = floatZero;
            AsHelper.CollectionSetValue(rtnDataCollection, "SolvedWDLoanAmountKey", SolvedWDLoanAmount);

            //SolvedCoverageAmount = 0
            var SolvedCoverageAmount = floatZero;
            AsHelper.CollectionSetValue(rtnDataCollection, "SolvedCoverageAmountKey", SolvedCoverageAmount);
           

			// The caller receives the dictionary holding every list and scalar set above. Nothing
			// else is returned, and the lists are still empty, so the caller's later steps have to
			// size them before writing by index.
			return rtnDataCollection;
		}

		#endregion
	}
}
