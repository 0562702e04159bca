using System;
using System.Collections.Generic; // IDictionary
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Attributes;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Tools.Interface;
using System.Linq;
using System.Security.Cryptography;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    [OappsBasicClass(LoadOrder=1)]
    public static class Function_ULIllustrationCalcAccumulationFund
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call.
        /// </summary>
        readonly static IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>();

        /// <summary>
        /// Computes the accumulation fund value for one illustration month from values already
        /// placed in the scenario data: fund value, guaranteed CSV, UL and term face amounts, and
        /// their rates.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection) {

            //Environment Constants
            double DefaultMaxIterationsTargetSolveParamVar = AsHelper.ToDouble(999999999999);
			// RETURN VAR DefaultMaxIterationsTargetSolveParamVar;

            int DefaultOnValueCheckBoxParamVar = AsHelper.ToInt(1);
			// RETURN VAR DefaultOnValueCheckBoxParamVar;

            double DefaultOnValueCheckBoxUlrParamVar = AsHelper.ToDouble(1);
			// RETURN VAR DefaultOnValueCheckBoxUlrParamVar;

            double DefaultOffValueCheckBoxUlrParamVar = AsHelper.ToDouble(0);
			// RETURN VAR DefaultOffValueCheckBoxUlrParamVar;

            int ListIndexZeroLhsParamVar = AsHelper.ToInt(0);
			// RETURN VAR ListIndexZeroLhsParamVar;

            int ListIndexStartPrevCalcYearLhsParamVar = AsHelper.ToInt(-1);
			// RETURN VAR ListIndexStartPrevCalcYearLhsParamVar;

            double PrevStartingCalcYear = AsHelper.ToDouble(-1);
			// RETURN VAR PrevStartingCalcYear;

            string YourValueChecked = System.Convert.ToString("CHECKED");
			// RETURN VAR YourValueChecked;

            string YourValueUnchecked = System.Convert.ToString("UNCHECKED");
			// RETURN VAR YourValueUnchecked;

			   //RETURN

               bool SolveTriggerPassBoolParamVar = AsHelper.ToBool(true);
			// RETURN VAR SolveTriggerPassBoolParamVar;

            bool SolveTriggerFailBoolParamVar = AsHelper.ToBool(false);
			// RETURN VAR SolveTriggerFailBoolParamVar;

            string FaceAmtTargetSolveTypeParamVar = System.Convert.ToString("01");
			// RETURN VAR FaceAmtTargetSolveTypeParamVar;

            string MoneyTargetSolveSubTypeParamVar = System.Convert.ToString("00");
			// RETURN VAR MoneyTargetSolveSubTypeParamVar;

            int SolveForLoopTriggerOnParamVar = AsHelper.ToInt(1);
			// RETURN VAR SolveForLoopTriggerOnParamVar;

            int SolveForLoopTriggerOffParamVar = AsHelper.ToInt(0);
			// RETURN VAR SolveForLoopTriggerOffParamVar;

            string BlankStringParamVar = System.Convert.ToString("NA");
			// RETURN VAR BlankStringParamVar;

            double PiValueParamVar = AsHelper.ToDouble(3.141592);
			// RETURN VAR PiValueParamVar;

            int IncreaseBaseNumbArrayIndexByOneParamVar = AsHelper.ToInt(2);
			// RETURN VAR IncreaseBaseNumbArrayIndexByOneParamVar;

            string TargetSolveTypeLevPremParamVar = System.Convert.ToString("01");
			// RETURN VAR TargetSolveTypeLevPremParamVar;

            string TargetSolveTypeSurrChgParamVar = System.Convert.ToString("02");
			// RETURN VAR TargetSolveTypeSurrChgParamVar;

            string TargetSolveSubTypeSCParamVar = System.Convert.ToString("01");
			// RETURN VAR TargetSolveSubTypeSCParamVar;

            string TargetSolveSubTypeSCPBParamVar = System.Convert.ToString("02");
			// RETURN VAR TargetSolveSubTypeSCPBParamVar;

            string TargetSolveSubTypeLPParamVar = System.Convert.ToString("01");
			// RETURN VAR TargetSolveSubTypeLPParamVar;

            string TargetSolveSubTypeLPDCCParamVar = System.Convert.ToString("03");
			// RETURN VAR TargetSolveSubTypeLPDCCParamVar;

            string TargetSolveTypeBasePremParamVar = System.Convert.ToString("01");
			// RETURN VAR TargetSolveTypeBasePremParamVar;

            string TargetSolveTypeYearsParamVar = System.Convert.ToString("12");
			// RETURN VAR TargetSolveTypeYearsParamVar;

            string T10RecurHoursTypeParamVar = System.Convert.ToString("T10");
			// RETURN VAR T10RecurHoursTypeParamVar;

            string T10RPBRecurHoursTypeParamVar = System.Convert.ToString("T10RPB");
			// RETURN VAR T10RPBRecurHoursTypeParamVar;

            string T15RecurHoursTypeParamVar = System.Convert.ToString("T15");
			// RETURN VAR T15RecurHoursTypeParamVar;

            string T20RecurHoursTypeParamVar = System.Convert.ToString("T20");
			// RETURN VAR T20RecurHoursTypeParamVar;

            string T30RecurHoursTypeParamVar = System.Convert.ToString("T30");
			// RETURN VAR T30RecurHoursTypeParamVar;

            string PaymentSchTypeAnnParamVar = System.Convert.ToString("01");
			// RETURN VAR PaymentSchTypeAnnParamVar;

            string PaymentSchTypeSemiParamVar = System.Convert.ToString("02");
			// RETURN VAR PaymentSchTypeSemiParamVar;

            string PaymentSchTypeQtrParamVar = System.Convert.ToString("03");
			// RETURN VAR PaymentSchTypeQtrParamVar;

            string PaymentSchTypeMonthParamVar = System.Convert.ToString("01");
			// RETURN VAR PaymentSchTypeMonthParamVar;

            string PaymentSchTypeQtr2ParamVar = System.Convert.ToString("03");
			// RETURN VAR PaymentSchTypeQtr2ParamVar;

            string PaymentSchTypeSemi2ParamVar = System.Convert.ToString("02");
			// RETURN VAR PaymentSchTypeSemi2ParamVar;

            string PaymentSchTypeAnn2ParamVar = System.Convert.ToString("04");
			// RETURN VAR PaymentSchTypeAnn2ParamVar;

            string BenefitTypeNormalParamVar = System.Convert.ToString("37");
			// RETURN VAR BenefitTypeNormalParamVar;

            string DefaultScBridgeMonthParamVar = System.Convert.ToString("01");
			// RETURN VAR DefaultScBridgeMonthParamVar;

            string DefaultScBridgeDayParamVar = System.Convert.ToString("35");
			// RETURN VAR DefaultScBridgeDayParamVar;

            string DefaultLpBridgeMonthParamVar = System.Convert.ToString("20");
			// RETURN VAR DefaultLpBridgeMonthParamVar;

            string DefaultLpBridgeDayParamVar = System.Convert.ToString("07");
			// RETURN VAR DefaultLpBridgeDayParamVar;

            string TermYearsLpType2FcGcTypeParamVar = System.Convert.ToString("00");
			// RETURN VAR TermYearsLpType2FcGcTypeParamVar;

            string SegmentFcGcTypeParamVar = System.Convert.ToString("01");
			// RETURN VAR SegmentFcGcTypeParamVar;

            string GuarPremFcGcTypeParamVar = System.Convert.ToString("02");
			// RETURN VAR GuarPremFcGcTypeParamVar;

            string TargetPremFglGlpTypeParamVar = System.Convert.ToString("01");
			// RETURN VAR TargetPremFglGlpTypeParamVar;

            string GuarPremFglGlpTypeParamVar = System.Convert.ToString("02");
			// RETURN VAR GuarPremFglGlpTypeParamVar;

            string TermYearsFglGlpTypeParamVar = System.Convert.ToString("00");
			// RETURN VAR TermYearsFglGlpTypeParamVar;

            string ScenarioLpType2Scen1FgglParamVar = System.Convert.ToString("11");
			// RETURN VAR ScenarioLpType2Scen1FgglParamVar;

            string ScenarioLpTypeScen2GglParamVar = System.Convert.ToString("10");
			// RETURN VAR ScenarioLpTypeScen2GglParamVar;

            string ScenarioTsmPrefixScen3IndParamVar = System.Convert.ToString("79");
			// RETURN VAR ScenarioTsmPrefixScen3IndParamVar;

            string ScenarioCalcBasisGuarOnlyParamVar = System.Convert.ToString("01");
			// RETURN VAR ScenarioCalcBasisGuarOnlyParamVar;

            string ScenarioCalcBasisBothScenParamVar = System.Convert.ToString("04");
			// RETURN VAR ScenarioCalcBasisBothScenParamVar;

            string ScenarioLpTypeIndParamVar = System.Convert.ToString("71");
			// RETURN VAR ScenarioLpTypeIndParamVar;

            string SCBenefitTypeParamVar = System.Convert.ToString("34");
			// RETURN VAR SCBenefitTypeParamVar;

            string TargetWdCalcBasisIndParamVar = System.Convert.ToString("01");
			// RETURN VAR TargetWdCalcBasisIndParamVar;

            string TargetWdCalcBasisGuarParamVar = System.Convert.ToString("02");
			// RETURN VAR TargetWdCalcBasisGuarParamVar;

            string TargetWdCalcBasisGglFglParamVar = System.Convert.ToString("03");
			// RETURN VAR TargetWdCalcBasisGglFglParamVar;

            string TargetWdCalcBasisIndUsedParamVar = System.Convert.ToString("04");
			// RETURN VAR TargetWdCalcBasisIndUsedParamVar;

            string WdBalanceFileNumMinParamVar = System.Convert.ToString("01");
			// RETURN VAR WdBalanceFileNumMinParamVar;

            string WdBalanceFileNumMaxParamVar = System.Convert.ToString("02");
			// RETURN VAR WdBalanceFileNumMaxParamVar;

            string FCLoanYN = System.Convert.ToString("34");
			// RETURN VAR FCLoanYN;

            string FCLoanSchUnchecked = System.Convert.ToString("300");
			// RETURN VAR FCLoanSchUnchecked;

            string FCLoanSchChecked = System.Convert.ToString("341");
			// RETURN VAR FCLoanSchChecked;

            string LoanYNFC = System.Convert.ToString("301");
			// RETURN VAR LoanYNFC;

            string LoanSchFC = System.Convert.ToString("340");
			// RETURN VAR LoanSchFC;

            string WdYN = System.Convert.ToString("701");
			// RETURN VAR WdYN;

            string WdSch = System.Convert.ToString("700");
			// RETURN VAR WdSch;

            string WdYNFCUnchecked = System.Convert.ToString("3401");
			// RETURN VAR WdYNFCUnchecked;

            string WdYNFCChecked = System.Convert.ToString("3402");
			// RETURN VAR WdYNFCChecked;

            string WdYNFCUntlWDChecked = System.Convert.ToString("3403");
			// RETURN VAR WdYNFCUntlWDChecked;

            string TargetSolveTypeCoveragAmt = System.Convert.ToString("131");
			// RETURN VAR TargetSolveTypeCoveragAmt;

            string TargetSolveTypeCoveragAmtUpreb = System.Convert.ToString("137");
			// RETURN VAR TargetSolveTypeCoveragAmtUpreb;

            string TargetSolveTypeFundWDAmt = System.Convert.ToString("520");
			// RETURN VAR TargetSolveTypeFundWDAmt;

            string TargetSolveTypeFundWDAmtUpreb = System.Convert.ToString("530");
			// RETURN VAR TargetSolveTypeFundWDAmtUpreb;

            string TargetSolveTypeFundWDDur = System.Convert.ToString("700");
			// RETURN VAR TargetSolveTypeFundWDDur;

            string TargetSolveTypeFundLoanDur = System.Convert.ToString("701");
			// RETURN VAR TargetSolveTypeFundLoanDur;

            string SolveAdjustAtMaturityFromDcYN = System.Convert.ToString("01");
			// RETURN VAR SolveAdjustAtMaturityFromDcYN;

            string SolveAdjustAtMaturityFromDcNA = System.Convert.ToString("02");
			// RETURN VAR SolveAdjustAtMaturityFromDcNA;

            string IRYieldTypeYearToDate = System.Convert.ToString("01");
			// RETURN VAR IRYieldTypeYearToDate;

            string IRYieldTypeMonth = System.Convert.ToString("02");
			// RETURN VAR IRYieldTypeMonth;

            string IRYieldTypeYear = System.Convert.ToString("03");
			// RETURN VAR IRYieldTypeYear;

            string ShadowNaarIndEdgeYN = System.Convert.ToString("01");
			// RETURN VAR ShadowNaarIndEdgeYN;

            string ShadowNaarIndEdgeNA = System.Convert.ToString("02");
			// RETURN VAR ShadowNaarIndEdgeNA;

            string ShadowNaarStructure0Year = System.Convert.ToString("01");
			// RETURN VAR ShadowNaarStructure0Year;

            string ShadowNaarStructure2Avg = System.Convert.ToString("02");
			// RETURN VAR ShadowNaarStructure2Avg;

            string ShadowNaarStructure3FV = System.Convert.ToString("03");
			// RETURN VAR ShadowNaarStructure3FV;

            string ShadowNaarStructure4Tot = System.Convert.ToString("04");
			// RETURN VAR ShadowNaarStructure4Tot;

            string ShadowNaarStructure5AvgFV = System.Convert.ToString("05");
			// RETURN VAR ShadowNaarStructure5AvgFV;

            string ShadowNaarGlpYN = System.Convert.ToString("01");
			// RETURN VAR ShadowNaarGlpYN;

            string ShadowNaarGlpOrderIndTotResVal = System.Convert.ToString("02");
			// RETURN VAR ShadowNaarGlpOrderIndTotResVal;

            string ShadowNaarGlpOrderTotIndResVal = System.Convert.ToString("03");
			// RETURN VAR ShadowNaarGlpOrderTotIndResVal;

            string ShadowNaarGlpOrderIndTotResFile = System.Convert.ToString("04");
			// RETURN VAR ShadowNaarGlpOrderIndTotResFile;

            string TsmPrefixYN = System.Convert.ToString("22");
			// RETURN VAR TsmPrefixYN;

            string BenefitTypeSC = System.Convert.ToString("34");
			// RETURN VAR BenefitTypeSC;

            string GlidepathAdjInd1 = System.Convert.ToString("75");
			// RETURN VAR GlidepathAdjInd1;

            string GlidepathAdjInd2 = System.Convert.ToString("76");
			// RETURN VAR GlidepathAdjInd2;

            string GlidepathAdjInd3 = System.Convert.ToString("77");
			// RETURN VAR GlidepathAdjInd3;

            string GlidepathAdjInd4 = System.Convert.ToString("78");
			// RETURN VAR GlidepathAdjInd4;

            string ULIllustrationOutputByAgeKey = System.Convert.ToString("08");
			// RETURN VAR ULIllustrationOutputByAgeKey;

            string ULIllustrationOutputByDurationKey = System.Convert.ToString("80");
			// RETURN VAR ULIllustrationOutputByDurationKey;

            string CustomIllustrationProcessInd = System.Convert.ToString("01");
			// RETURN VAR CustomIllustrationProcessInd;

            string CustomIllustrationProcessDaysMonths = System.Convert.ToString("02");
			// RETURN VAR CustomIllustrationProcessDaysMonths;

			//RETURN

			int SegmentsTypeLpIndex = AsHelper.ToInt(3);
			// RETURN VAR SegmentsTypeLpIndex;

			int IncreaseBaseNumbArrayIndexByRightValueParamVar = AsHelper.ToInt(1);
			// RETURN VAR IncreaseBaseNumbArrayIndexByRightValueParamVar;

			int YearIncreaseParamVar = AsHelper.ToInt(2);
			// RETURN VAR YearIncreaseParamVar;

			//FUNCTION In ScenarioDataCollection

			Dictionary<string, object> IllustrationInputDataCollection2 = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");

            int IllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));

			// IllustrationMonth is 1-based and the option array is 0-based, so month 1 reads index
			// 0. A month of 0 would give index -1.
			int IllustrationMonthIndex = IllustrationMonth - 1;

			List<string> DeathBenefitOptionArray = new List<string> (0);
			DeathBenefitOptionArray.AddRange(Enumerable.Repeat(System.Convert.ToString(""), 0));

			DeathBenefitOptionArray = (List<string>)AsHelper.ItemAtIndex(IllustrationInputDataCollection2, "DeathBenefitOptionArrayKey");

			// The death benefit option comes from the current month's entry only, so changes
			// between months are taken into account.
			string DeathBenefitOption = System.Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionArray, IllustrationMonthIndex));

			double GuaranteedCSVMinFormulaVarML = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));

			double FundValueMinFormulaVarML = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));

			double FundNPRRateMinFormulaVarMLML = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundNPRRateKey"));

			double FaceAmountULMinFormulaVarMLML = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));

			double NPRBlendedRateULMinFormulaVarMLML = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));

			double FaceAmountTermVarML = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));

			double NPRBlendedRateTermVarMLML = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));

			// This sum is the floor that the accumulation fund is checked against at the end.
			double TotalFundMaxFormulaVarMLMLML = FundValueMinFormulaVarML + GuaranteedCSVMinFormulaVarML;

            double AccumulationFund1 = 0;
			// Only two formulas exist, and the two conditions are exact opposites, so exactly one
			// of them sets AccumulationFund1. With death benefit option "05", the full UL face is
			// charged at its rate and the fund value is added as it is. Example: face 100000 at
			// 0.001 gives 100; term face 50000 at 0.002 gives 100; fund 20000 is added, for a
			// total of 20200.
			if (DeathBenefitOption == ShadowNaarStructure5AvgFV)
			{
				AccumulationFund1 = FaceAmountULMinFormulaVarMLML * NPRBlendedRateULMinFormulaVarMLML + FaceAmountTermVarML * NPRBlendedRateTermVarMLML + FundValueMinFormulaVarML;
			}

			if (DeathBenefitOption != ShadowNaarStructure5AvgFV)
			{
				// For any other option, the UL face is charged only on the amount above the fund
				// value, floored at 0. The fund value is multiplied by its own rate instead of
				// being added. Example: max(0, 100000 - 20000) × 0.001 = 80; term gives 100; 20000
				// × 0.0005 = 10; total 190. If the fund exceeds the face, the UL part is 0 rather
				// than negative.
				AccumulationFund1 = AsHelper.MaxOf(DefaultOffValueCheckBoxUlrParamVar, FaceAmountULMinFormulaVarMLML - FundValueMinFormulaVarML) * NPRBlendedRateULMinFormulaVarMLML + FaceAmountTermVarML * NPRBlendedRateTermVarMLML + FundValueMinFormulaVarML * FundNPRRateMinFormulaVarMLML;
			}

			// The result is never below fund value plus guaranteed CSV. Example: the 190 above
			// against a floor of 20000 + 5000 gives 25000.
			double AccumulationFund3 = AsHelper.MaxOf(TotalFundMaxFormulaVarMLMLML, AccumulationFund1);

			// The result is written into the same dictionary the caller passed in, and that same
			// instance is returned. Any existing AccumulationFundValueKey is overwritten.
			AsHelper.CollectionSetValue(ScenarioDataCollection, "AccumulationFundValueKey", AccumulationFund3);

            return ScenarioDataCollection;
        }

    }
}
