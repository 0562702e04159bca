/*
 * Works out one illustration year's service-account transfer figures and stores them back into the
 * scenario dictionary it was given. It reads the year number, the prior year's service-account and
 * policy ACB balances from the output arrays, the current deposit, dump-out, non-exempt and RPU
 * amounts from the scenario, and the marginal tax rate from the input arrays. From these it
 * derives, in order, the transfer to the service account, its taxable part, the tax on it, the
 * after-tax transfer, the transfer from the service account, and the tax on service-account
 * interest. Each result is written under its own key, and the same dictionary is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	public static class Function_ULIllustrationCalcTransferValues
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used; every call to
		/// Execute shares this instance for conversions, lookups, rounding and dictionary writes.
		/// </summary>
		static IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		//Function Name: ULIllustrationCalcTransferValues
		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string,object> ScenarioDataCollection,  Dictionary<string,object> OutputArraysCollection)

		{
			double MAX_VALUE=0;
			int one=0;
			double oneD=0;
			double zeroD=0;
			int zero=0;
			int negOne=0;
			double negOneD=0;
			string Checked=string.Empty;
			string Unchecked=string.Empty;
			bool trueConstBool=false;
			bool falseConstBool=false;
			string RetExpns01=string.Empty;
			string RetExpns00=string.Empty;
			int inumPlcyHolder01=0;
			int inumPlcyHolder00=0;
			string transOption=string.Empty;
			double PIE=0;
			int two=0;
			string Status01=string.Empty;
			string Status02=string.Empty;
			string OT01=string.Empty;
			string OT02=string.Empty;
			string PL01=string.Empty;
			string PL03=string.Empty;
			string PP01=string.Empty;
			string PP12=string.Empty;
			string Substandard=string.Empty;
			string Standard=string.Empty;
			string Preferred=string.Empty;
			string Superpreferred=string.Empty;
			string WL01=string.Empty;
			string WL02=string.Empty;
			string WL03=string.Empty;
			string WL04=string.Empty;
			string WL31Prf=string.Empty;
			string WL32Susp=string.Empty;
			string tobaccoGroupType=string.Empty;
			string healthGroupType=string.Empty;
			string Nontobacco=string.Empty;
			string Tobacco=string.Empty;
			string Male=string.Empty;
			string Female=string.Empty;
			string genGroupType=string.Empty;
			string Jnt01=string.Empty;
			string Jnt02=string.Empty;
			string ST01=string.Empty;
			string ST02=string.Empty;
			string ST03=string.Empty;
			string ST05=string.Empty;
			string ST11=string.Empty;
			string ST36=string.Empty;
			string ST37=string.Empty;
			string ST49=string.Empty;
			string ST71=string.Empty;
			string ST90=string.Empty;
			string ST91=string.Empty;
			string ST93=string.Empty;
			string ST94=string.Empty;
			string ST95=string.Empty;
			string ST44=string.Empty;
			string ST45=string.Empty;
			string ST56=string.Empty;
			string ST6=string.Empty;
			string ST8=string.Empty;
			string Cat=string.Empty;
			string Policy=string.Empty;
			string OT300=string.Empty;
			string OT341=string.Empty;
			string OT01Alt=string.Empty;
			string OT340=string.Empty;
			string OT701=string.Empty;
			string OT700=string.Empty;
			string OT3401=string.Empty;
			string OT3402=string.Empty;
			string OT3403=string.Empty;
			string OT131=string.Empty;
			string OT137=string.Empty;
			string OT520=string.Empty;
			string OT530=string.Empty;
			string xf01=string.Empty;
			string FR02=string.Empty;
			string FR04=string.Empty;
			string KSubstandard=string.Empty;
			string KStandard=string.Empty;
			string KPreferred=string.Empty;
			string Diamond=string.Empty;
			string none=string.Empty;
			string LR01=string.Empty;
			string LR03=string.Empty;
			string LR02=string.Empty;
			string LR04=string.Empty;
			string BASICLEVEL=string.Empty;
			string ENHANCEDLEVEL=string.Empty;
			string PRESERVATIONLEVEL=string.Empty;
			string PREMIUMLEVEL=string.Empty;
			string KS08=string.Empty;
			string embeddedStr=string.Empty;
			string Base01=string.Empty;
			string Rider02=string.Empty;
			int illusYear=0;
			int PrevIllusYear=0;
			int one02=0;
			int two02=0;
			bool RPUTriggerdFlag=false;

			Int32 CurrYearCount=0;

			string Year10="T10";
			string NonRPBYear10="T10RPB";
			string Year15="T15";
			string Year20="T20";
			string Year30="T30";

			MAX_VALUE = AsHelper.ToDouble(999999999999L);
			one = AsHelper.ToInt(1);
			oneD = AsHelper.ToDouble(1);
			zeroD = AsHelper.ToDouble(0);
			zero = AsHelper.ToInt(0);
			negOne = AsHelper.ToInt(-1);
			negOneD = AsHelper.ToDouble(-1);
			Checked = Convert.ToString("CHECKED");
			Unchecked = Convert.ToString("UNCHECKED");
			trueConstBool = AsHelper.ToBool(true);
			falseConstBool = AsHelper.ToBool(false);
			RetExpns01 = Convert.ToString("01");
			RetExpns00 = Convert.ToString("00");
			inumPlcyHolder01 = AsHelper.ToInt(1);
			inumPlcyHolder00 = AsHelper.ToInt(0);
			transOption = Convert.ToString("NA");
			PIE = AsHelper.ToDouble(3.141592);
			two = AsHelper.ToInt(2);
			Status01 = Convert.ToString("01");
			Status02 = Convert.ToString("02");
			OT01 = Convert.ToString("01");
			OT02 = Convert.ToString("02");
			PL01 = Convert.ToString("00");
			PL03 = Convert.ToString("11");
			PP01 = Convert.ToString("10");
			PP12 = Convert.ToString("79");
			Substandard = Convert.ToString("01");
			Standard = Convert.ToString("04");
			Preferred = Convert.ToString("71");
			Superpreferred = Convert.ToString("34");
			WL01 = Convert.ToString("01");
			WL02 = Convert.ToString("02");
			WL03 = Convert.ToString("03");
			WL04 = Convert.ToString("04");
			WL31Prf = Convert.ToString("01");
			WL32Susp = Convert.ToString("02");
			tobaccoGroupType = Convert.ToString("34");
			healthGroupType = Convert.ToString("300");
			Nontobacco = Convert.ToString("341");
			Tobacco = Convert.ToString("301");
			Male = Convert.ToString("340");
			Female = Convert.ToString("701");
			genGroupType = Convert.ToString("700");
			Jnt01 = Convert.ToString("3401");
			Jnt02 = Convert.ToString("3402");
			ST01 = Convert.ToString("3403");
			ST02 = Convert.ToString("131");
			ST03 = Convert.ToString("137");
			ST05 = Convert.ToString("520");
			ST11 = Convert.ToString("530");
			ST36 = Convert.ToString("700");
			ST37 = Convert.ToString("701");
			ST49 = Convert.ToString("01");
			ST71 = Convert.ToString("02");
			ST90 = Convert.ToString("01");
			ST91 = Convert.ToString("02");
			ST93 = Convert.ToString("03");
			ST94 = Convert.ToString("01");
			ST95 = Convert.ToString("02");
			ST44 = Convert.ToString("01");
			ST45 = Convert.ToString("02");
			ST56 = Convert.ToString("03");
			ST6 = Convert.ToString("04");
			ST8 = Convert.ToString("05");
			Cat = Convert.ToString("01");
			Policy = Convert.ToString("02");
			OT300 = Convert.ToString("03");
			OT341 = Convert.ToString("04");
			OT01Alt = Convert.ToString("01");
			OT340 = Convert.ToString("22");
			OT701 = Convert.ToString("34");
			OT700 = Convert.ToString("75");
			OT3401 = Convert.ToString("76");
			OT3402 = Convert.ToString("77");
			OT3403 = Convert.ToString("78");
			OT131 = Convert.ToString("08");
			OT137 = Convert.ToString("80");
			OT520 = Convert.ToString("01");
			OT530 = Convert.ToString("02");
			xf01 = Convert.ToString("01");
			FR02 = Convert.ToString("02");
			FR04 = Convert.ToString("03");
			KSubstandard = Convert.ToString("01");
			KStandard = Convert.ToString("02");
			KPreferred = Convert.ToString("03");
			Diamond = Convert.ToString("01");
			none = Convert.ToString("02");
			LR01 = Convert.ToString("01");
			LR03 = Convert.ToString("03");
			LR02 = Convert.ToString("02");
			LR04 = Convert.ToString("04");
			BASICLEVEL = Convert.ToString("12");
			ENHANCEDLEVEL = Convert.ToString("37");
			PRESERVATIONLEVEL = Convert.ToString("35");
			PREMIUMLEVEL = Convert.ToString("01");
			KS08 = Convert.ToString("01");
			embeddedStr = Convert.ToString("20");
			Base01 = Convert.ToString("07");
			Rider02 = Convert.ToString("00");

			//Pull the Illustration Data from the Scenario
			PrevIllusYear = AsHelper.ToInt(3);
			one02 = AsHelper.ToInt(1);
			two02 = AsHelper.ToInt(2);
			// The illustration year is 1-based, so CurrYearCount is the zero-based index of the
			// current year in the yearly output arrays.
			illusYear = AsHelper.ToInt((AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey")));
			CurrYearCount = illusYear-one;
			RPUTriggerdFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUTriggeredFlagKey"));
			Dictionary<string,object> illusionInputIndices_dict = (Dictionary<string,object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");	
			
			double YearlyServiceAccountPreviousYear = zeroD;
			// Year 1 has no previous year, so the previous balance stays 0 and the yearly output
			// array is not read at all.
			if(illusYear > one){
				List<double?> YearlyServiceAccountArray = new List<double?>( zero );
				for(int i = zero; i < zero; i++)
					YearlyServiceAccountArray.Add(zeroD);
				YearlyServiceAccountArray = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountArrayKey");
		
				// CurrYearCount-1 equals illusYear-2, the slot of the prior year. For example, in
				// year 4 this reads index 2. The output array must already hold that year's entry.
				YearlyServiceAccountPreviousYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyServiceAccountArray, (CurrYearCount-one)));
			}
			
			double YearlyPolicyACBPreviousYear = zeroD;
			if(illusYear > one){
				List<double?> YearlyPolicyACBArray = new List<double?>( zero );
				for(int i = zero; i < zero; i++)
					YearlyPolicyACBArray.Add(zeroD);
				YearlyPolicyACBArray = (List<double?>) AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPolicyACBArrayKey");
		
				// Same prior-year lookup as the service account, here for the policy ACB. It feeds
				// only the taxable-transfer formula below.
				YearlyPolicyACBPreviousYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyPolicyACBArray, (CurrYearCount-one)));
			}
			
			double YearlyServiceAccountDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyServiceAccountDepositKey"));
			double PreTestDumpOut = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTestDumpOutKey"));
			double NonExemptAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NonExemptAmountKey"));
			double RPUTransfer = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUTransferKey"));
			
			// A deposit above what last year's balance plus the dump-out already cover is new
			// money flowing in. For example, deposit 1000, previous balance 700 and dump-out 100
			// give 200. A shortfall would go negative and is clamped to 0 on the next line.
			double YASDLessYSAPrevYearLessPTDO = YearlyServiceAccountDeposit-YearlyServiceAccountPreviousYear-PreTestDumpOut;
			YASDLessYSAPrevYearLessPTDO=AsHelper.MaxOf(zeroD,YASDLessYSAPrevYearLessPTDO);
			// The full amount moved into the service account this year, rounded to cents.
			// Continuing the example with non-exempt 50 and RPU transfer 0: 200 + 50 + 100 + 0 =
			// 350.
			double YearlyServiceAccountTransferSum = AsHelper.ToDouble(AsHelper.Round((YASDLessYSAPrevYearLessPTDO+NonExemptAmount+PreTestDumpOut+RPUTransfer),2));
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferToServiceAccountKey", YearlyServiceAccountTransferSum);
			
			
			//28.	Taxable Transfer = Max(Transfer,0)+Taxable PTDO + Taxable NonExempt
			double TaxablePTDO = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxablePreTestDumpOutKey"));
			double TaxableNonExempt = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxableNonExemptAmountKey"));
			
			//(TransferTaxable + TaxablePTDO + TaxableNonExempt)
			double servAcctTransSum = AsHelper.MaxOf(zeroD,(RPUTransfer-AsHelper.MaxOf(zeroD,YearlyPolicyACBPreviousYear)))+TaxablePTDO+ TaxableNonExempt;
			// Rounded to cents first and then to a whole amount, so the stored taxable transfer
			// and the tax computed from it are whole numbers (2150.40 becomes 2150).
			servAcctTransSum = AsHelper.ToDouble(AsHelper.Round(servAcctTransSum,2));
			servAcctTransSum = AsHelper.ToDouble(AsHelper.Round(servAcctTransSum,0));
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableServiceAccountTransferKey", servAcctTransSum);
			
			//31.	Taxable Transfer Tax = Taxable Transfer*Marginal Tax Rate
			List<double?> marginalTaxRateArray = new List<double?>( zero );
				for(int i = zero; i < zero; i++)
					marginalTaxRateArray.Add(zeroD);
				marginalTaxRateArray = (List<double?>) AsHelper.ItemAtIndex(illusionInputIndices_dict, "MarginalTaxRateArrayKey");
			// The marginal tax rate array is indexed monthly, 12 entries per year, so this picks
			// the first month of the current year. For example, year 3 gives index 24.
			int illusYearCurrIndex = 12*(illusYear - one);	
			double marginalTaxCurrYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(marginalTaxRateArray, illusYearCurrIndex));
			// With 2150 taxable and a rate of 0.4, the tax is 860. The same current-year rate is
			// reused for the interest tax at the end.
			double taxOnTransferVal = AsHelper.ToDouble(AsHelper.Round((servAcctTransSum * marginalTaxCurrYear),0));
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnServiceAccountTransferKey", taxOnTransferVal);
		
			//3
			double afterTaxTransfer = YearlyServiceAccountTransferSum - taxOnTransferVal;
		
			// The after-tax figure is the rounded transfer minus the whole-number tax, and it is
			// not rounded again. From the figures above: 350 - tax.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxServiceAccountTransferKey", afterTaxTransfer);
			
			double MaxDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "MaxDepositKey"));
			double SuckInVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "SuckInKey"));
			double ServiceAcctWdlVal = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountWithdrawalKey"));
			
			double totalTransFSA = zeroD;
			
			// While the RPU flag is set, no transfer out of the service account is computed, and
			// the stored value stays 0.
			if(RPUTriggerdFlag==falseConstBool){
				// This mirrors the inflow formula. When last year's balance plus the dump-out
				// exceed the deposit, the excess flows out. At most one of the two clamped terms
				// is positive, because each is the other's negative before clamping.
				totalTransFSA = AsHelper.MaxOf(zeroD,YearlyServiceAccountPreviousYear+PreTestDumpOut-YearlyServiceAccountDeposit);
				// Suck-in and withdrawal amounts are added on top of the excess, and the total is
				// rounded to cents. For example, an excess of 0, suck-in of 40 and withdrawal of
				// 60 give 100.
				totalTransFSA=AsHelper.ToDouble(AsHelper.Round((totalTransFSA+SuckInVal+ServiceAcctWdlVal),2));
			}
			
			//7
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferFromServiceAccountKey", totalTransFSA);
		
			//8
			double TaxOnServiceAccount=AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyServiceAccountInterestEarnedKey"));
			// This year's service-account interest times the current marginal rate, rounded to a
			// whole amount. For example, 1234 interest at 0.4 gives 494 (493.6 rounded).
			TaxOnServiceAccount = AsHelper.ToDouble(AsHelper.Round((TaxOnServiceAccount*marginalTaxCurrYear),0));
			AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnServiceAccountKey", TaxOnServiceAccount);
			

			// The caller's dictionary is changed in place and returned, so callers can chain on
			// the return value or keep using their own reference.
			return ScenarioDataCollection;
		}
	}
}
