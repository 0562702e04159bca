using System;
using System.Collections.Generic;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	/// <summary>
	/// Rolls the policy adjusted cost basis forward one year. The components are also saved under
	/// DEBUG_ACBCollection.
	/// </summary>
	public static class Function_ULIllustrationCalcPolicyACB
	{
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
        /// <summary>
        /// Updates PolicyACBKey in the given collection in place and returns that same collection.
        /// </summary>
        public static Dictionary<String, Object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<String, Object> ScenarioDataCollection)
        {
            // Only LC_Zero-style constants are defined here, and this method does not use them in
            // its arithmetic.
            Double LC_Infinity = AsHelper.ToDouble(999999999999L); // <PARAM type="PARM_COMPUTATION" id="SysParmLCINFINITY" />
            Int32 LC_One = AsHelper.ToInt(1); // <PARAM type="PARM_COMPUTATION" id="SysParmLCONE" />
            Double LC_OneDollar = AsHelper.ToDouble(1); // <PARAM type="PARM_COMPUTATION" id="SysParmLCONEDLR" />
            Double LC_Zero = AsHelper.ToDouble(0); // <PARAM type="PARM_COMPUTATION" id="SysParmLCZERO" />
            Int32 LC_Zero_Int = AsHelper.ToInt(0); // <PARAM type="PARM_COMPUTATION" id="SysParmLCZEROINT" />
            Int32 LC_NegativeOne_Int = AsHelper.ToInt(-1); // <PARAM type="PARM_COMPUTATION" id="SysParmLCMINUSONEINT" />
            Double LC_NegativeOne = AsHelper.ToDouble(-1.0); // <PARAM type="PARM_COMPUTATION" id="SysParmLCMINUSONE" />
            String LC_Checked = Convert.ToString("CHECKED"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCCHECKED" />
            String LC_UnChecked = Convert.ToString("UNCHECKED"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCUNCHECKED" />
            Boolean LC_BooleanTrue = AsHelper.ToBool(true); // <PARAM type="PARM_COMPUTATION" id="SysParmLCTRUE" />
            Boolean LC_BooleanFalse = AsHelper.ToBool(false); // <PARAM type="PARM_COMPUTATION" id="SysParmLCFALSE" />
            String LC_YES = Convert.ToString("01"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCRIDERSPEC_YES" />
            String LC_NO = Convert.ToString("00"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCRIDERSPEC_NO" />
            Int32 LC_BaseSegment = AsHelper.ToInt(1); // <PARAM type="PARM_COMPUTATION" id="SysParmLCBASESEG" />
            Int32 LC_Zero1 = AsHelper.ToInt(0); // <PARAM type="PARM_COMPUTATION" id="SysParmLCZERO1" />
            String LC_NA = Convert.ToString("NA"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCNA" />
            Double LC_3_14_159_264 = AsHelper.ToDouble(3.141592); // <PARAM type="PARM_COMPUTATION" id="SysParmLC3_14_159_264" />
            Int32 LC_Two_Int = AsHelper.ToInt(2); // <PARAM type="PARM_COMPUTATION" id="SysParmLCTWOINT" />
			// <PARAM type="ATTRIBUTE" id="illustrationMonthKey" name="illustrationMonth">
			Int32 illustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
			// </PARAM>
			// <BLOCK type="ASSIGNMENT">
			Int32 IllustrationMonth = illustrationMonth - 1;
			// </BLOCK>
			// <PARAM type="ATTRIBUTE" id="PolicyACBKey" name="PolicyACB" value="AccountabilityTestUL" readOnly="true" />
			// <BLOCK type="ASSIGNMENT">
			Double PolicyACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyACBKey"));
			// </BLOCK>
			// <PARAM type="ATTRIBUTE" id="YearlyFundValueDepositKey" name="YearlyFundValueDeposit" value="ATUL_DumpIn" />
			// <BLOCK type="ASSIGNMENT">
			Double CurrentDumpIn = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyFundValueDepositKey"));
			// </BLOCK>
			// <PARAM type="ATTRIBUTE" id="FullYearBenefitCOIKey" name="FullYearBenefitCOI" value="ATUL_BenefitCOI" />
			// <BLOCK type="ASSIGNMENT">
			Double CurrentBenefitCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearBenefitCOIKey"));
			// </BLOCK>
			// <PARAM type="ATTRIBUTE" id="FullYearTermCOIKey" name="FullYearTermCOI" value="ATUL_TermCOI" />
			// <BLOCK type="ASSIGNMENT">
			Double CurrentTermCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearTermCOIKey"));
			// </BLOCK>
			// <PARAM type="ATTRIBUTE" id="LoanImpactKey" name="LoanImpact" value="ATUL_Loan" />
			// <BLOCK type="ASSIGNMENT">
			Double CurrentLoanImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "LoanImpactKey"));
			// </BLOCK>
			// <PARAM type="ATTRIBUTE" id="WithdrawalImpactKey" name="WithdrawalImpact" value="ATUL_Withdrawal" />
			// <BLOCK type="ASSIGNMENT">
			Double CurrentWithdrawalImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "WithdrawalImpactKey"));
			// </BLOCK>
			// <PARAM type="ATTRIBUTE" id="PreTestDumpOutImpactKey" name="PreTestDumpOutImpact" value="ATUL_DumpOut" />
			// <BLOCK type="ASSIGNMENT">
			Double PreTestDumpOutImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTestDumpOutImpactKey"));
			// </BLOCK>
			// <PARAM type="ATTRIBUTE" id="NonExemptAmountImpactKey" name="NonExemptAmountImpact" value="ATUL_NonExempt" />
			// <BLOCK type="ASSIGNMENT">
			Double CurrentNonExemptAmtImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NonExemptAmountImpactKey"));
			// </BLOCK>
			// <PARAM type="ATTRIBUTE" id="SuckInKey" name="SuckIn" value="ATUL_SuckInAmt" />
			// <BLOCK type="ASSIGNMENT">
			Double CurrentSuckIn = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "SuckInKey"));
			// </BLOCK>
			// <PARAM type="ATTRIBUTE" id="NCPIKey" name="NCPI" value="ATUL_NCPIAmt" />
			// <BLOCK type="ASSIGNMENT">
			Double NCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NCPIKey"));
			// </BLOCK>
			// <PARAM type="STRUCTURE" id="ACBCollectionKey" name="ACBCollection">
			Dictionary<String,Object> ACBCollection = new Dictionary<String,Object>();
			// </PARAM>
			// <BLOCK type="ASSIGNMENT">
			AsHelper.CollectionSetValue(ACBCollection, "PolicyACB", PolicyACB);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			AsHelper.CollectionSetValue(ACBCollection, "YearlyFundValueDeposit", CurrentDumpIn);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			AsHelper.CollectionSetValue(ACBCollection, "FullYearBenefitCOI", CurrentBenefitCOI);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			AsHelper.CollectionSetValue(ACBCollection, "FullYearTermCOI", CurrentTermCOI);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			AsHelper.CollectionSetValue(ACBCollection, "LoanImpact", CurrentLoanImpact);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			AsHelper.CollectionSetValue(ACBCollection, "WithdrawalImpact", CurrentWithdrawalImpact);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			AsHelper.CollectionSetValue(ACBCollection, "PreTestDumpOutImpact", PreTestDumpOutImpact);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			AsHelper.CollectionSetValue(ACBCollection, "NonExemptAmountImpact", CurrentNonExemptAmtImpact);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			AsHelper.CollectionSetValue(ACBCollection, "SuckIn", CurrentSuckIn);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			AsHelper.CollectionSetValue(ACBCollection, "NCPI", NCPI);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			PolicyACB = (PolicyACB + CurrentDumpIn) - (CurrentBenefitCOI - CurrentTermCOI) - CurrentLoanImpact - CurrentWithdrawalImpact - PreTestDumpOutImpact - CurrentNonExemptAmtImpact + CurrentSuckIn - NCPI;
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyACBKey", PolicyACB);
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			AsHelper.CollectionSetValue(ScenarioDataCollection, "DEBUG_ACBCollection", ACBCollection);
			// </BLOCK>
			// <BLOCK type="RET">
			return ScenarioDataCollection;
			
		}
	}
}
