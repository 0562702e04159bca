using System;
using System.Linq;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	/// <summary>
	/// Works out the expected end-of-year face amounts and the maximum deposit for the current
	/// illustration month, and stores them back into the scenario and ETP collections.
	/// </summary>
	public static class Function_ULIllustrationRunMaxDepositLogic
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, so every call shares
		/// one helper instance.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// Returns the same ScenarioDataCollection it was given, with MaxDepositKey set; the ETP
		/// collection inside it also gets both expected end-of-year face amounts.
		/// </summary>
		public static Dictionary<string,object> Execute(IllustrationContext illusCtx, Dictionary<string,object> ScenarioDataCollection, Dictionary<string,object> OutputArraysCollection, int PreTestTrigger, double DeathBenefitIndexRate)
		{
			#pragma warning disable 219
			
			// Most of these constants are never read below and only exist as a shared preamble;
			// warning 219 is turned off above so unused locals do not warn.
			double nullHighRate = AsHelper.ToDouble(999999999999L); // passed in as float constant
			int one = AsHelper.ToInt(1); // passed in as integer constant
			double onePointZero = AsHelper.ToDouble(1.0); // passed in as float constant
			double zeroPointZero = AsHelper.ToDouble(0.0); // passed in as float constant
			int zero = AsHelper.ToInt(0); // passed in as integer constant
			int negOne = AsHelper.ToInt(-1); // passed in as integer constant
			double negOnePointZero = AsHelper.ToDouble(-1.0); // passed in as float constant
			string checkedLabel = Convert.ToString("CHECKED"); // It's a label
			string uncheckedLabel = Convert.ToString("UNCHECKED"); // It's a label
			bool testTrue = AsHelper.ToBool(true); // passed in as boolean constant
			bool testFalse = AsHelper.ToBool(false); // passed in as boolean constant
			string idx01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string szero = Convert.ToString("00"); // It's been defined as an option based sequential list.
			int intOne = AsHelper.ToInt(1); // passed in as integer constant
			int intZero = AsHelper.ToInt(0); // passed in as integer constant
			string naVal = Convert.ToString("NA"); // It's a text string value
			double twoPi = AsHelper.ToDouble(3.141592); // No valid output type detected for Live Number Element.
			int intTwo = AsHelper.ToInt(2); // passed in as integer constant
			string ZeroOne = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string ZeroTwo = Convert.ToString("02"); // It's been defined as an option based sequential list.
			string COIType01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string COIType02 = Convert.ToString("02"); // It's been defined as an option based sequential list.
			string GuarIntType01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string GuarIntType02 = Convert.ToString("03"); // It's been defined as an option based sequential list.
			string TieredLoanMethod01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string TieredLoanMethod12 = Convert.ToString("12"); // It's been defined as an option based sequential list.
			string T10 = Convert.ToString("T10"); // It's a text string value
			string T10RPB = Convert.ToString("T10RPB"); // It's a text string value
			string T15 = Convert.ToString("T15"); // It's a text string value
			string T20 = Convert.ToString("T20"); // It's a text string value
			string T30 = Convert.ToString("T30"); // It's a text string value
			string PolicyReturnOptionTaxT1035GainZero = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string PolicyReturnOptionTaxT1035AllGainTaxableFirst = Convert.ToString("02"); // It's been defined as an option based sequential list.
			string PolicyReturnOptionTaxT1035GainFreeFirst = Convert.ToString("03"); // It's been defined as an option based sequential list.
			string Planned1035Transfer01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string Planned1035Transfer03 = Convert.ToString("03"); // It's been defined as an option based sequential list.
			string Planned1035Transfer02 = Convert.ToString("02"); // It's been defined as an option based sequential list.
			string Planned1035Transfer04 = Convert.ToString("04"); // It's been defined as an option based sequential list.
			string Planned1035Transfer37 = Convert.ToString("37"); // It's been defined as an option based sequential list.
			string Planned1035Transfer01FA = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string Planned1035Transfer35 = Convert.ToString("35"); // It's been defined as an option based sequential list.
			string Planned1035Transfer20 = Convert.ToString("20"); // It's been defined as an option based sequential list.
			string Planned1035Transfer07 = Convert.ToString("07"); // It's been defined as an option based sequential list.
			string Planned1035Transfer00 = Convert.ToString("00"); // It's been defined as an option based sequential list.
			string PolicyReturnOptionTaxNQFIFOGainZero = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string PolicyReturnOptionTaxNQNFIFOAllGainTaxableFirst = Convert.ToString("02"); // It's been defined as an option based sequential list.
			string EmployeeContributionsCode01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string EmployeeContributionsCode02 = Convert.ToString("02"); // It's been defined as an option based sequential list.
			string EmployeeContributionsCode00 = Convert.ToString("00"); // It's been defined as an option based sequential list.
			string EmployeeContributionsCode11 = Convert.ToString("11"); // It's been defined as an option based sequential list.
			string CorporateContributionsCode10 = Convert.ToString("10"); // It's been defined as an option based sequential list.
			string CorporateContributionsCode79 = Convert.ToString("79"); // It's been defined as an option based sequential list.
			string CorporateContributionsCode01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string CorporateContributionsCode04 = Convert.ToString("04"); // It's been defined as an option based sequential list.
			string CorporateContributionsCode71 = Convert.ToString("71"); // It's been defined as an option based sequential list.
			string CorporateContributionsCode34 = Convert.ToString("34"); // It's been defined as an option based sequential list.
			string PRCGuarExpMethodCode01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string PRCGuarExpMethodCode02 = Convert.ToString("02"); // It's been defined as an option based sequential list.
			string PRCGuarExpMethodCode03 = Convert.ToString("03"); // It's been defined as an option based sequential list.
			string PRCGuarExpMethodCode04 = Convert.ToString("04"); // It's been defined as an option based sequential list.
			string ARDC01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string ARDC02 = Convert.ToString("02"); // It's been defined as an option based sequential list.
			string ARDC34 = Convert.ToString("34"); // It's been defined as an option based sequential list.
			string ARDC300 = Convert.ToString("300"); // It's been defined as an option based sequential list.
			string ARDC341 = Convert.ToString("341"); // It's been defined as an option based sequential list.
			string ARDC301 = Convert.ToString("301"); // It's been defined as an option based sequential list.
			string ARDC340 = Convert.ToString("340"); // It's been defined as an option based sequential list.
			string ARDC701 = Convert.ToString("701"); // It's been defined as an option based sequential list.
			string ARDC700 = Convert.ToString("700"); // It's been defined as an option based sequential list.
			string ARDC3401 = Convert.ToString("3401"); // It's been defined as an option based sequential list.
			string ARDC3402 = Convert.ToString("3402"); // It's been defined as an option based sequential list.
			string ARDC3403 = Convert.ToString("3403"); // It's been defined as an option based sequential list.
			string ARDC131 = Convert.ToString("131"); // It's been defined as an option based sequential list.
			string ARDC137 = Convert.ToString("137"); // It's been defined as an option based sequential list.
			string ARDC520 = Convert.ToString("520"); // It's been defined as an option based sequential list.
			string ARDC530 = Convert.ToString("530"); // It's been defined as an option based sequential list.
			string ARDC700ddd = Convert.ToString("700"); // It's been defined as an option based sequential list.
			string ARDC701ddd = Convert.ToString("701"); // It's been defined as an option based sequential list.
			string FPRMReportStatus01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string FPRMReportStatus02 = Convert.ToString("02"); // It's been defined as an option based sequential list.
			string IRLReportStatus01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string IRLReportStatus02 = Convert.ToString("02"); // It's been defined as an option based sequential list.
			string IRLReportStatus03 = Convert.ToString("03"); // It's been defined as an option based sequential list.
			string IndexedReportStatus01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string IndexedReportStatus02 = Convert.ToString("02"); // It's been defined as an option based sequential list.
			string IndexedMethod01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string IndexedMethod02 = Convert.ToString("02"); // It's been defined as an option based sequential list.
			string IndexedMethod03 = Convert.ToString("03"); // It's been defined as an option based sequential list.
			string IndexedMethod04 = Convert.ToString("04"); // It's been defined as an option based sequential list.
			string IndexedMethod05 = Convert.ToString("05"); // It's been defined as an option based sequential list.
			string IndexReportOption01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string IndexReportOption02 = Convert.ToString("02"); // It's been defined as an option based sequential list.
			string IndexReportOption03 = Convert.ToString("03"); // It's been defined as an option based sequential list.
			string IndexReportOption04 = Convert.ToString("04"); // It's been defined as an option based sequential list.
			string LiquidateCOIMethodChrg22 = Convert.ToString("22"); // It's been defined as an option based sequential list.
			string LiquidateCOIMethodChrg34 = Convert.ToString("34"); // It's been defined as an option based sequential list.
			string LiquidateCOIMethodChrg75 = Convert.ToString("75"); // It's been defined as an option based sequential list.
			string LiquidateCOIMethodChrg76 = Convert.ToString("76"); // It's been defined as an option based sequential list.
			string LiquidateCOIMethodChrg77 = Convert.ToString("77"); // It's been defined as an option based sequential list.
			string LiquidateCOIMethodChrg78 = Convert.ToString("78"); // It's been defined as an option based sequential list.
			string LiquidateCOIMethodChrg08 = Convert.ToString("08"); // It's been defined as an option based sequential list.
			string LiquidateCOIMethodChrg80 = Convert.ToString("80"); // It's been defined as an option based sequential list.
			string SSScalarLossCalcMethodCode01 = Convert.ToString("01"); // It's been defined as an option based sequential list.
			string SSScalarLossCalcMethodCode02 = Convert.ToString("02"); // It's been defined as an option based sequential list.
			int intThree = AsHelper.ToInt(3); // passed in as integer constant
			int intOneAlt = AsHelper.ToInt(1); // passed in as integer constant
			int intTwoAlt = AsHelper.ToInt(2); // passed in as integer constant
			// Month and year are used as zero-based indexes into per-month and per-year arrays, so
			// each must fall within those arrays' ranges.
			int illustrationMonth = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
			int illustrationYear = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
			Dictionary<string , object> inputArraysCollection = (Dictionary<string , object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
			Dictionary<string , object> ETPsDataCollection = (Dictionary<string , object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
			Dictionary<string , object> segmentsDataCollection = (Dictionary<string , object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
			Dictionary<string , object> ULProductCalculationRulesMap = (Dictionary<string , object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
			// Same value as illustrationMonth, read again and used only to index the death benefit
			// option array.
			int MNT1 = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
			List<string> DBOPArray = new List<string>(AsHelper.ToInt(0));
			DBOPArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0))); // Create an empty array of size 0
			DBOPArray = (List<string>)AsHelper.ItemAtIndex(inputArraysCollection, "DeathBenefitOptionArrayKey");
			// The death benefit option code for this month chooses which exempt fund and test fund
			// routines run below.
			string AT2 = Convert.ToString(AsHelper.ItemAtIndex(DBOPArray, MNT1));
			double FA1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
			double EF1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "EnhancementFactorFromMap"));
			double FA2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentsDataCollection, "IssueTotalFaceAmountULKey"));
			// The UL face amount is capped at the lower of issue face times the enhancement factor
			// and current face grown by the index rate. For example, issue 100000 with factor 1.5
			// gives 150000, while current 120000 at rate 0.05 gives 126000, so 126000 is used.
			double MEF2 = AsHelper.MinOf((FA2 * EF1), (FA1 * (onePointZero + DeathBenefitIndexRate)));
			AsHelper.CollectionSetValue(ETPsDataCollection, "ExpectedEOY_FA_UL_SegmentAmountKey", MEF2);
			double FA3 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
			// Starts at zero and only goes down, one segment amount per qualifying term segment.
			double SegmentAmount_x3 = zeroPointZero;
			List<string> MITSGA = new List<string>(AsHelper.ToInt(0));
			MITSGA.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0))); // Create an empty array of size 0
			MITSGA = (List<string>)AsHelper.ItemAtIndex(segmentsDataCollection, "MainInsuredTermSegmentsGUIDArrayKey");
			int VCT1 = MITSGA.Count;
			// With no main-insured term segments the term face stays at FaceAmountTermKey.
			if (VCT1 > intZero)
			{
				for (int i = 0; i < VCT1; i++)
				{
					int ALPH1 = i;
					string sgd_x1 = Convert.ToString(AsHelper.ItemAtIndex(MITSGA, ALPH1));
					string SSC01 = "SegmentStatusCode_" + sgd_x1 + "";
					string SSC02 = Convert.ToString(AsHelper.ItemAtIndex(segmentsDataCollection, SSC01));
					// Only segments whose status code equals "01" are considered. This reuses a
					// constant that happens to hold "01".
					if (SSC02 == PRCGuarExpMethodCode01)
					{
						string SAT01 = "SegmentActiveTriggerArray_" + sgd_x1 + "";
						List<int?> SAT02 = new List<int?>(AsHelper.ToInt(0));
						SAT02.AddRange(Enumerable.Repeat((Int32?)AsHelper.ToInt(0), AsHelper.ToInt(0))); // Create an empty array of size 0
						SAT02 = (List<int?>)AsHelper.ItemAtIndex(segmentsDataCollection, SAT01);
						// A trigger of zero for this policy year removes the segment's amount from
						// the expected end-of-year term face.
						int SAT1 = AsHelper.ToInt(AsHelper.ItemAtIndex(SAT02, illustrationYear));
						if (SAT1 == zero)
						{
							string SA1 = "SegmentAmount_" + sgd_x1 + "";
							double SA2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentsDataCollection, SA1));
							SegmentAmount_x3 -= SA2;
						}
					}
				}
			}
			// For example, a term face of 50000 with one zero-trigger segment of 20000 gives
			// 30000.
			double EOYFA1 = FA3 + SegmentAmount_x3;
			AsHelper.CollectionSetValue(ETPsDataCollection, "ExpectedEOY_FA_TERM_SegmentAmountKey", EOYFA1);
			double FaceFund = zeroPointZero;
			double tempFaceFund = zeroPointZero;
			// Option "05" takes the face-plus-fund path, and every other code takes the indexed
			// path. The two conditions exclude each other, so exactly one pair of routines runs.
			if (AT2 == IndexedMethod05)
			{
				FaceFund = Function_ULIllustrationCalcFacePlusFundExemptFund.Execute(illusCtx, ETPsDataCollection, ScenarioDataCollection);
				// We use the Temp Value here to compare against the face amount of the policy. 
				tempFaceFund = Function_ULIllustrationCalcFacePlusFund250TestFund.Execute(illusCtx, ETPsDataCollection, ScenarioDataCollection, OutputArraysCollection, FaceFund, PreTestTrigger);
			}
			if (AT2 != IndexedMethod05)
			{
				// Different calcs based on DBOP Method
				FaceFund = Function_ULIllustrationCalcIndexedExemptFund.Execute(illusCtx, ETPsDataCollection, ScenarioDataCollection, AT2);
				// The test fund result is what the maximum deposit is solved against, and it is
				// compared with MEF2 to decide whether base COI is included.
				tempFaceFund = Function_ULIllustrationCalcIndexed250TestFund.Execute(illusCtx, ETPsDataCollection, ScenarioDataCollection, OutputArraysCollection, FaceFund, PreTestTrigger, AT2);
			}
			double MON4 = zeroPointZero;
			double NIDIR = zeroPointZero;
			// With a trigger of 1 a flat 2% annual rate is used. With 0 the rate is 8% in month
			// zero and the scenario's fund value rate for that month after that. Any other trigger
			// value leaves the rate at zero.
			if (PreTestTrigger == intOne)
			{
				NIDIR = 0.020000;
			}
			if (PreTestTrigger == intZero)
			{
				NIDIR = 0.080000;
				if (illustrationMonth > zero)
				{
					List<Nullable<double>> FundValueInterestRateArray = new List<Nullable<double>>(AsHelper.ToInt(0));
					FundValueInterestRateArray.AddRange(Enumerable.Repeat((Double?)zeroPointZero, AsHelper.ToInt(0))); // Create an empty array of size 0
					FundValueInterestRateArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestRateArrayKey");
					NIDIR = AsHelper.ToDouble(AsHelper.ItemAtIndex(FundValueInterestRateArray, illustrationMonth));
				}
			}
			// Turns the annual rate into its monthly equivalent. For example, 8% gives about
			// 0.006434 per month.
			double DRIR1 = AsHelper.Pow((onePointZero + NIDIR), (1.0 / 12)) - onePointZero;
			double PPOM56 = zeroPointZero;
			double SSMV01 = zeroPointZero;
			double SSM04 = zeroPointZero;
			if (AT2 == IndexedMethod05)
			{
				double PODM01 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "UnroundedTotalPolicyCOIKey"));
				double PODM02 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalPolicyFeeKey"));
				// Monthly charge is the annual COI plus the policy fee, divided by 12.
				PPOM56 = (PODM01 + PODM02) / 12;
				SSMV01 = 12;
				// Guards against dividing by a zero monthly rate. With a rate of zero the factor
				// stays at 12 monthly payments.
				if (NIDIR != zeroPointZero)
				{
					// Annuity-due accumulation of 12 monthly charges expressed through the annual
					// rate, i.e. the sum of (1+DRIR1)^k for k = 1 to 12.
					SSMV01 = NIDIR * (onePointZero + DRIR1) / DRIR1;
				}
				SSM04 = onePointZero + NIDIR;
			}
			if (AT2 != IndexedMethod05)
			{
				double YR3 = zeroPointZero;
				// COI rate growth is only folded in when the test fund is below the capped UL
				// face. Otherwise YR3 stays zero.
				if (tempFaceFund < MEF2)
				{
					YR3 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TrueTotalBaseBlendedCOIRateKey"));
				}
				double PODM01 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TrueUnroundedTotalPolicyCOIKey"));
				double PODM02 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalPolicyFeeKey"));
				PPOM56 = (PODM01 + PODM02) / 12;
				// When the test fund reaches the capped face, only the rider part of the COI
				// (total minus base) is charged, plus the fee.
				if (tempFaceFund >= MEF2)
				{
					double PODM09 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TrueUnroundedTotalBaseCOIKey"));
					double RIDER_PREMIUM = PODM01 - PODM09;
					PPOM56 = (RIDER_PREMIUM + PODM02) / 12;
				}
				// Combined monthly growth of interest and COI rate. It compounds over 12 months in
				// the geometric sum below.
				double FD15 = (onePointZero + DRIR1) * (onePointZero + (YR3 / 12));
				SSMV01 = (onePointZero + DRIR1) * 12;
				// When FD15 equals 1 the geometric series would divide by zero, so the plain 12
				// times (1+DRIR1) is kept.
				if (FD15 != intOne)
				{
					SSMV01 = (onePointZero + DRIR1) * (onePointZero - AsHelper.Pow(FD15, 12.000000)) / (onePointZero - FD15);
				}
				SSM04 = (onePointZero + NIDIR) * AsHelper.Pow(((onePointZero + (YR3 / 12))), 12.000000);
			}
			double FVP01 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
			double PTX1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey"));
			// Solves for the deposit that grows the current fund, net of charges, to the test fund
			// over a year, then grosses it up for premium tax. A tax rate of 1 would divide by
			// zero.
			MON4 = (tempFaceFund - ( FVP01 * SSM04 ) + ( PPOM56 * SSMV01 )) / (onePointZero - PTX1) / SSM04;
			string CIB1 = Convert.ToString(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "CalculateInvestmentBonusFromMap"));
			// The projected bonus only applies from policy year 10 and only when the product rule
			// flag is "01".
			if (illustrationYear >= 10 && CIB1 == ZeroOne)
			{
				// Call into subfunction to determine Bonus value
				double PIAB = Function_ULIllustrationCalcProjectedInvBonus.Execute(illusCtx, ScenarioDataCollection, MON4, PreTestTrigger);
				// The bonus is discounted and grossed up the same way as the deposit, so it lowers
				// the deposit by the amount it would contribute.
				MON4 -= (PIAB/(onePointZero - PTX1)/SSM04);
			}
			/** Description: Inserting result into dictionary. **/
			AsHelper.CollectionSetValue(ScenarioDataCollection, "MaxDepositKey", MON4);
			return ScenarioDataCollection;
			#pragma warning restore 219
		}
	}
}
