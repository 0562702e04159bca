/*
 * Processes one month's scheduled withdrawal for a universal-life illustration. It reads the fund
 * value and the service account for the current month, and computes how much can come out and how
 * much was asked for, grossed up for tax in one mode. The payout is drawn from the service account
 * first and then from the fund, and the taxable share and the tax are derived from it. The new
 * balances go back into the month's slot of the output arrays and into ScenarioDataCollection
 * under named keys. For death benefit options other than the one matching oJ12IssueMT_10, the
 * fund-value part also lowers the face amount, spread pro rata over the qualifying segments
 * through Function_ULIllustrationUpdateULLayers.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL {
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using FendeVan.Engine.Library.Interface;
    using FendeVan.Engine.Library.Exceptions;
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using Ninject;
    public static class Function_ULIllustrationProcessWithdrawals {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute; all reads, conversions, rounding and writes below go through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// Reads the inputs from ScenarioDataCollection, its nested rules map and input arrays,
        /// SolveForDataCollection and OutputArraysCollection. It changes ScenarioDataCollection and
        /// the two monthly arrays in place and returns ScenarioDataCollection, which may be the
        /// instance returned by the layer updates. Every array that is read must hold an entry at
        /// the current month's index.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> SolveForDataCollection, Dictionary<string, object> ScenarioDataCollection, Dictionary<string, object> OutputArraysCollection, ref Dictionary<string, object> oOutputArraysCollection) {
            // *
            // * Localized variable declarations
            // *
            double oContractValue_999 = 0;
            int oOne_1 = 0;
            double oTrue_0_dbl = 0;
            double oZero_0_dbl = 0;
            int oZero_I = 0;
            int oMinusOne_I = 0;
            double oMinusOne_dbl = 0;
            string cChecked = string.Empty;
            string cUnchecked = string.Empty;
            bool bTrue_0 = false;
            bool bFalse_1 = false;
            string cNever = string.Empty;
            string cNA = string.Empty;
            int oOne_2 = 0;
            int oZero_3 = 0;
            string cNonSol = string.Empty;
            double oPi_dbl = 0;
            int oTwo_1 = 0;
            string oRetireEarly = string.Empty;
            string oGuidelinePremium = string.Empty;
            string oSevenPay = string.Empty;
            string oTenPay_1 = string.Empty;
            string oTenRPBPay_1 = string.Empty;
            string oTenPay = string.Empty;
            string oFifteenPay = string.Empty;
            string oTwentyPay = string.Empty;
            string oThirtyPay = string.Empty;
            string oIRCOne = string.Empty;
            string oIRCTwo = string.Empty;
            string oLevelDeath = string.Empty;
            string oIncreasing = string.Empty;
            string oIRCFourteen = string.Empty;
            string oIRCThirtyLive = string.Empty;
            string oIRCThirtySeven = string.Empty;
            string oIRCSixtyTwo = string.Empty;
            string oIRCFifty = string.Empty;
            string oIRCSixtySeven = string.Empty;
            string oIRC_TAMRA_Falloff = string.Empty;
            string oIRC_TAMRA_MDB = string.Empty;
            string oIRC_TAMRA_GSP = string.Empty;
            string oIRC_TAMRA_GMAR = string.Empty;
            string oDefLPCalc = string.Empty;
            string oDefGPCalc = string.Empty;
            string oDefSevenPayCalc = string.Empty;
            string oDefTenPayCalc = string.Empty;
            string oDefTenRPBPayCalc = string.Empty;
            string oDefFifteenPayCalc = string.Empty;
            string oDefTwentyPayCalc = string.Empty;
            string oDefThirtyPayCalc = string.Empty;
            string oNA = string.Empty;
            string oAnnualizationMethodOne = string.Empty;
            string oAnnualizationMethodTwo = string.Empty;
            string oGuaranteed = string.Empty;
            string oCurretCalcLevel = string.Empty;
            string oAnnualized = string.Empty;
            string oCurrentAnnualization = string.Empty;
            string oAnnualizationMethod007 = string.Empty;
            string oSevenPayAnnualizationMethod = string.Empty;
            string oCurrentAnnualizationMethod = string.Empty;
            string oLevelDeathTrnDt_One = string.Empty;
            string oLevelDeathTrnDt_Two = string.Empty;
            string oLevelDeathTrnDt_Three = string.Empty;
            string oIndexDeathTrnDt_One = string.Empty;
            string oIndexDeathTrnDt_Two = string.Empty;
            string oIndexDeathTrnDt_Three = string.Empty;
            string oPremiumAccumAnnualizationFlg_One = string.Empty;
            string oPremiumAccumAnnualizationFlg_Two = string.Empty;
            string oPremiumAccumAnnualizationFlg_Three = string.Empty;
            string oPremiumAccumDistributionFlg_One = string.Empty;
            string oPremiumAccumDistributionFlg_Two = string.Empty;
            string oPremiumAccumDistributionFlg_Three = string.Empty;
            string oAnnualPreTax = string.Empty;
            string oMonthlyPreTax = string.Empty;
            string oDailyPreTax = string.Empty;
            string oTwelveMonthsAccum = string.Empty;
            string oTwelvethOfMonth = string.Empty;
            string cT10Decl = string.Empty;
            string oT10RPShare = string.Empty;
            string cT15Decl = string.Empty;
            string cT20Decl = string.Empty;
            string cT30Decl = string.Empty;
            string oAssumeQuarterlyLoan = string.Empty;
            string oAssumeAnnualLoan = string.Empty;
            string cPremLoadPolMT = string.Empty;
            string oIISMTY10LF6Comp = string.Empty;
            string oIISMTY15LF6Comp = string.Empty;
            string oIISMTY20LF6Comp = string.Empty;
            string oIISMTY30LF6Comp = string.Empty;
            string oJ12IssueMT = string.Empty;
            string oJ12IssueMT_10 = string.Empty;
            string oJ12IssueMT_15_20_30 = string.Empty;
            string oILMT = string.Empty;
            string oMECMTCurr = string.Empty;
            string oRPPCSC = string.Empty;
            string oRPPCSC_10New = string.Empty;
            string oRPPCSC_10Old = string.Empty;
            string oCSCLF6 = string.Empty;
            string oMESC = string.Empty;
            string oRPPCPCSCLOC_10 = string.Empty;
            string oPCSCLOC = string.Empty;
            string oMEPCMTY10LF6Comp = string.Empty;
            string oMEPCMTY15LF6Comp = string.Empty;
            string oMEPCMTY20LF6Comp = string.Empty;
            string oMEPCMTY30LF6Comp = string.Empty;
            int oThree_1 = 0;
            int oOne_3 = 0;
            int oTwo_2 = 0;
            
            int IllustrationMonthKeyValue = 0;
            int currentIndex = 0;
            
            // Fixed numbers and code strings that the comparisons below test against. Only the
            // values matter, so changing any string here changes which branch a given mode, option
            // or status takes.
            oContractValue_999 = AsHelper.ToDouble(999999999999L);
            oOne_1 = AsHelper.ToInt(1);
            oTrue_0_dbl = AsHelper.ToDouble(1);
            oZero_0_dbl = AsHelper.ToDouble(0);
            oZero_I = AsHelper.ToInt(0);
            oMinusOne_I = AsHelper.ToInt(-1);
            oMinusOne_dbl = AsHelper.ToDouble(-1d);
            cChecked = "CHECKED";
            cUnchecked = "UNCHECKED";
            bTrue_0 = AsHelper.ToBool(true);
            bFalse_1 = AsHelper.ToBool(false);
            cNever = "01";
            cNA = "00";
            oOne_2 = AsHelper.ToInt(1);
            oZero_3 = AsHelper.ToInt(0);
            cNonSol = "NA";
            oPi_dbl = AsHelper.ToDouble(3.141592);
            oTwo_1 = AsHelper.ToInt(2);
            oRetireEarly = "01";
            oGuidelinePremium = "02";
            oSevenPay = "01";
            oTenPay_1 = "02";
            oTenRPBPay_1 = "01";
            oTenPay = "03";
            oFifteenPay = "01";
            oTwentyPay = "12";
            oThirtyPay = "T10";
            oIRCOne = "T10RPB";
            oIRCTwo = "T15";
            oLevelDeath = "T20";
            oIncreasing = "T30";
            oIRCFourteen = "01";
            oIRCThirtyLive = "02";
            oIRCThirtySeven = "03";
            oIRCSixtyTwo = "01";
            oIRCFifty = "03";
            oIRCSixtySeven = "02";
            oIRC_TAMRA_Falloff = "04";
            oIRC_TAMRA_MDB = "37";
            oIRC_TAMRA_GSP = "01";
            oIRC_TAMRA_GMAR = "35";
            oDefLPCalc = "20";
            oDefGPCalc = "07";
            oDefSevenPayCalc = "00";
            oDefTenPayCalc = "01";
            oDefTenRPBPayCalc = "02";
            oDefFifteenPayCalc = "01";
            oDefTwentyPayCalc = "02";
            oDefThirtyPayCalc = "00";
            oNA = "11";
            oAnnualizationMethodOne = "10";
            oAnnualizationMethodTwo = "79";
            oGuaranteed = "01";
            oCurretCalcLevel = "04";
            oAnnualized = "71";
            oCurrentAnnualization = "34";
            oAnnualizationMethod007 = "01";
            oSevenPayAnnualizationMethod = "02";
            oCurrentAnnualizationMethod = "03";
            oLevelDeathTrnDt_One = "04";
            oLevelDeathTrnDt_Two = "01";
            oLevelDeathTrnDt_Three = "02";
            oIndexDeathTrnDt_One = "34";
            oIndexDeathTrnDt_Two = "300";
            oIndexDeathTrnDt_Three = "341";
            oPremiumAccumAnnualizationFlg_One = "301";
            oPremiumAccumAnnualizationFlg_Two = "340";
            oPremiumAccumAnnualizationFlg_Three = "701";
            oPremiumAccumDistributionFlg_One = "700";
            oPremiumAccumDistributionFlg_Two = "3401";
            oPremiumAccumDistributionFlg_Three = "3402";
            oAnnualPreTax = "3403";
            oMonthlyPreTax = "131";
            oDailyPreTax = "137";
            oTwelveMonthsAccum = "520";
            oTwelvethOfMonth = "530";
            cT10Decl = "700";
            oT10RPShare = "701";
            cT15Decl = "01";
            cT20Decl = "02";
            cT30Decl = "01";
            oAssumeQuarterlyLoan = "02";
            oAssumeAnnualLoan = "03";
            cPremLoadPolMT = "01";
            oIISMTY10LF6Comp = "02";
            oIISMTY15LF6Comp = "01";
            oIISMTY20LF6Comp = "02";
            oIISMTY30LF6Comp = "03";
            oJ12IssueMT = "04";
            oJ12IssueMT_10 = "05";
            oJ12IssueMT_15_20_30 = "01";
            oILMT = "02";
            oMECMTCurr = "03";
            oRPPCSC = "04";
            oRPPCSC_10New = "22";
            oRPPCSC_10Old = "34";
            oCSCLF6 = "75";
            oMESC = "76";
            oRPPCPCSCLOC_10 = "77";
            oPCSCLOC = "78";
            oMEPCMTY10LF6Comp = "08";
            oMEPCMTY15LF6Comp = "80";
            oMEPCMTY20LF6Comp = "01";
            oMEPCMTY30LF6Comp = "02";
            oThree_1 = AsHelper.ToInt(3);
            oOne_3 = AsHelper.ToInt(1);
            oTwo_2 = AsHelper.ToInt(2);
            // The month key is 1-based, so month 1 maps to index 0 in every per-month array read
            // or written below.
            IllustrationMonthKeyValue = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            currentIndex = IllustrationMonthKeyValue - 1;
            
            // Product rules and per-month input arrays are held as nested dictionaries inside the
            // scenario data.
            var ULProductCalculationRulesMap = (Dictionary<String, object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
            var InputArraysCollection = (Dictionary<String, object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            
            // This factor multiplies modalPolicyCOI in both availability formulas below, so the
            // COI held back from withdrawal is scaled by it.
            var preFundWithdrawalAnnualCommissionRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "AnnualizeFactorFromMap"));
            var deathBenefitOptionArray = new List<String>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0))).ToList();
            // The empty list built on the line above is replaced here by the array held in the
            // input collection, so the lookup must yield a List<String>.
            deathBenefitOptionArray = (List<String>)AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey");
            // The death benefit option for this month decides both the availability formula and
            // whether the face amount is reduced at the end.
            var deathBenefitOption = Convert.ToString(AsHelper.ItemAtIndex(deathBenefitOptionArray, currentIndex));
            
            var solveForTargetTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(InputArraysCollection, "SolveForTargetTriggerKey"));
            // Compared with oTwelveMonthsAccum below to decide whether a solve-driven amount is
            // added to the request.
            var targetSolveType = Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "TargetSolveTypeKey"));
            
            var MonthlyServiceAccountArray = new List<Double?>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat<Double?>(oZero_0_dbl, AsHelper.ToInt(0))).ToList();
            // The month's entries of this array and of the fund value array are overwritten near
            // the end, so the same list instances are both read and written.
            MonthlyServiceAccountArray = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyServiceAccountArrayKey");
            var ServiceAccount = AsHelper.ToDouble(AsHelper.ItemAtIndex(MonthlyServiceAccountArray, currentIndex));
            var MonthlyFundValueArray = new List<Double?>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat<Double?>(oZero_0_dbl, AsHelper.ToInt(0))).ToList();
            MonthlyFundValueArray = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueArrayKey");
            var FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(MonthlyFundValueArray, currentIndex));
            var modalPolicyCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyCOIKey"));
            var prelimACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACBKey"));
            // A negative preliminary ACB counts as zero, so it can never push the taxable ratio
            // above 1.
            var prelimACBAdjusted = AsHelper.MaxOf(oZero_0_dbl, prelimACB);
            // The ratio stays 0 unless the net value below is positive. A zero ratio makes every
            // withdrawal non-taxable and turns the gross-up into a plain request.
            var preTaxFundWithdrawalCapRatio = oZero_0_dbl;
            var guaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
            var surrenderCharge = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "SurrenderChargeKey"));
            var outstandingLoans = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
            // The guard keeps the divisor positive. Example: fund 10000, guaranteed CSV 0,
            // surrender charge 1000, no loans and ACB 6000 give 1 - 6000/9000 = 0.3333. An ACB at
            // or above the net value gives 0.
            if (FundValue + guaranteedCSV > surrenderCharge + outstandingLoans ) {
                preTaxFundWithdrawalCapRatio = AsHelper.MaxOf(oZero_0_dbl, 1d - AsHelper.MaxOf(oZero_0_dbl, prelimACBAdjusted / (FundValue + guaranteedCSV - surrenderCharge - outstandingLoans)));
            }
            var marginalTaxRateArray = new List<Double?>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat<Double?>(oZero_0_dbl, AsHelper.ToInt(0))).ToList();
            marginalTaxRateArray = (List<Double?>)AsHelper.ItemAtIndex(InputArraysCollection, "MarginalTaxRateArrayKey");
            // The marginal tax rate is used both to gross up requests in mode oMEPCMTY30LF6Comp
            // and to compute tax on the taxable part.
            var marginalTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(marginalTaxRateArray, currentIndex));
            var ScheduledWithdrawalsModeArray = new List<String>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat<String>(Convert.ToString("''"), AsHelper.ToInt(0))).ToList();
            ScheduledWithdrawalsModeArray = (List<String>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledWithdrawalsModeArrayKey");
            // The mode string picks how the requested amount is read. Modes other than
            // oMEPCMTY20LF6Comp and oMEPCMTY30LF6Comp leave the request at 0, so nothing is
            // withdrawn.
            var scheduledWithdrawalsMode = Convert.ToString(AsHelper.ItemAtIndex(ScheduledWithdrawalsModeArray, currentIndex));
            var ScheduledWithdrawalsAmountArray = new List<Double?>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat<Double?>(oZero_0_dbl, AsHelper.ToInt(0))).ToList();
            ScheduledWithdrawalsAmountArray = (List<Double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledWithdrawalsAmountArrayKey");
            var reqWithdrawalAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScheduledWithdrawalsAmountArray, currentIndex));
            
            // When the solve type matches oTwelveMonthsAccum, the amount from the solve array is
            // added to the scheduled amount for this month before the mode is applied.
            if (targetSolveType == oTwelveMonthsAccum) {
                var ScheduledWDLoansAmountForSolveArray = new List<Double?>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0))).ToList();
                ScheduledWDLoansAmountForSolveArray = (List<Double?>)AsHelper.ItemAtIndex(InputArraysCollection, "ScheduledWDLoansAmountForSolveArrayKey");
                var ScheduledWDLoansAmountForSolve = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScheduledWDLoansAmountForSolveArray, currentIndex));
                reqWithdrawalAmt = reqWithdrawalAmt + ScheduledWDLoansAmountForSolve;
            }
            
            double requestedPreTaxWithdrawal = 0;
            // In this mode the request is used as given, as a pre-tax amount.
            if (scheduledWithdrawalsMode == oMEPCMTY20LF6Comp) {
                requestedPreTaxWithdrawal = reqWithdrawalAmt;
            }
            
            // In this mode the request is an after-tax amount. The part covered by the service
            // account is not grossed up, and the rest is divided by (1 - taxRate × capRatio).
            if (scheduledWithdrawalsMode == oMEPCMTY30LF6Comp) {
                var xMin = AsHelper.MinOf(ServiceAccount, reqWithdrawalAmt);
                var xMinn = reqWithdrawalAmt - xMin;
                // Example: service account 200, request 1000, tax rate 0.4, ratio 0.3333. 800 / (1
                // - 0.1333) = 923.08, plus 200 gives 1123.08, which is rounded to 0 decimals,
                // giving 1123.
                requestedPreTaxWithdrawal = AsHelper.ToDouble(AsHelper.Round(xMinn / (1d - marginalTaxRate * preTaxFundWithdrawalCapRatio) + xMin, 0));
            }
            var availableWithdrawal = oZero_0_dbl;
            // For this option the whole fund beyond the scaled COI is available, with no surrender
            // charge and no face floor. The result is never less than the service account.
            if (deathBenefitOption == oJ12IssueMT_10) {
                var xDth = FundValue - (modalPolicyCOI * preFundWithdrawalAnnualCommissionRate);
                xDth = AsHelper.MaxOf(oZero_0_dbl, xDth);
                availableWithdrawal = ServiceAccount + xDth;
            }
            
            if (deathBenefitOption != oJ12IssueMT_10) {
                surrenderCharge = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "SurrenderChargeKey"));
                var xDth = FundValue - (modalPolicyCOI * preFundWithdrawalAnnualCommissionRate) - surrenderCharge; //Fund - Scaled COI - SC
                xDth = AsHelper.MaxOf(oZero_0_dbl, xDth);
                // For other options the fund-based amount is also capped by how far the face
                // amount sits above the product minimum.
                var productMinimumFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "ProductMinimumFaceAmountFromMap"));
                var faceAmtToBeConsidered = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                var availFaceReduction = faceAmtToBeConsidered - productMinimumFaceAmount;
                // If the face is already below the minimum, availFaceReduction is negative, and
                // availability falls below the service account balance.
                availableWithdrawal = ServiceAccount + (AsHelper.MinOf(availFaceReduction, xDth));
            }
            
            // The payout is the smaller of the two amounts. Example: available 900 against a
            // request of 1123 pays 900.
            var preTaxWithdrawal = AsHelper.MinOf(availableWithdrawal, requestedPreTaxWithdrawal);
            
            var minFullWD = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "MinimumWithdrawalFromMap"));
            // An amount under the product minimum is dropped to 0 rather than paid. This also
            // zeroes the service account draw and the tax for the month.
            if (preTaxWithdrawal < minFullWD) {
                preTaxWithdrawal = oZero_0_dbl;
            }
            // The service account is drawn first and only the excess comes from the fund. Example:
            // pre-tax 900 and service account 200 give 700 from the fund and 200 from the service
            // account.
            var fundValueWithdrawal = preTaxWithdrawal - ServiceAccount;
            fundValueWithdrawal = AsHelper.MaxOf(oZero_0_dbl, fundValueWithdrawal);
            var serviceAccountWithdrawal = AsHelper.MinOf(preTaxWithdrawal, ServiceAccount);
            var taxableWithdrawal = oZero_0_dbl;
            // With no positive fund value the taxable part stays 0, even if fundValueWithdrawal is
            // positive.
            if (FundValue > oZero_0_dbl) {
                // Only the fund-value part is taxable, in the cap ratio computed earlier. Example:
                // 700 × 0.3333 = 233.3, rounded to 233.
                taxableWithdrawal = fundValueWithdrawal * preTaxFundWithdrawalCapRatio;
                taxableWithdrawal = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(oZero_0_dbl, taxableWithdrawal), 0));
            }
            
            // The non-taxable remainder of the fund-value part, e.g. 700 - 233 = 467.
            var withdrawalImpact = fundValueWithdrawal - taxableWithdrawal;
            double taxOnWithdrawal = 0;
            double afterTaxWithdrawal = 0;
            
            // Tax is computed on the taxable amount when the request was pre-tax, or when it was
            // cut back to availability. Example: 0.4 × 233 = 93.2, rounded to 93, leaves 900 - 93
            // = 807 after tax.
            if (scheduledWithdrawalsMode == oMEPCMTY20LF6Comp || requestedPreTaxWithdrawal > availableWithdrawal) {
                taxOnWithdrawal = AsHelper.ToDouble(AsHelper.Round(marginalTaxRate * taxableWithdrawal, 0));
                afterTaxWithdrawal = preTaxWithdrawal - taxOnWithdrawal;
            }
            
            // A grossed-up request that fits within availability and is not dropped by the
            // minimum pays out exactly the asked amount. The tax is then the gross-up difference.
            // This condition and the one above cannot both hold. If the mode matches neither, tax
            // and after-tax stay 0.
            if (scheduledWithdrawalsMode == oMEPCMTY30LF6Comp && requestedPreTaxWithdrawal <= availableWithdrawal && preTaxWithdrawal > oZero_0_dbl) {
                afterTaxWithdrawal = reqWithdrawalAmt;
                taxOnWithdrawal = AsHelper.ToDouble(AsHelper.Round(preTaxWithdrawal - afterTaxWithdrawal, 0));
            }
            
            // Only the fund-value part reduces the fund. The new balance replaces this month's
            // slot, so later steps in the month see the post-withdrawal value.
            FundValue = FundValue - fundValueWithdrawal;
            // NOTE: auto index array assignment
            MonthlyFundValueArray[currentIndex] = FundValue;
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyFundValueArrayKey", MonthlyFundValueArray);
            // The same balance is also stored as a scalar in the scenario data under FundValueKey.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", FundValue);
            
            // The service account loses only its own part, and its balance is stored the same two
            // ways as the fund.
            ServiceAccount = ServiceAccount - serviceAccountWithdrawal;
            // NOTE: auto index array assignment
            MonthlyServiceAccountArray[currentIndex] = ServiceAccount;
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyServiceAccountArrayKey", MonthlyServiceAccountArray);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountKey", ServiceAccount);
            
            // The remaining keys publish this month's intermediate results, so later calculations
            // can read them from the scenario data.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AvailableWithdrawalKey", availableWithdrawal);
            
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PreTaxWithdrawalKey", preTaxWithdrawal);
            
            AsHelper.CollectionSetValue(ScenarioDataCollection, "RequestedPreTaxWithdrawalKey", requestedPreTaxWithdrawal);
            
            AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxWithdrawalKey", afterTaxWithdrawal);
            
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueWithdrawalKey", fundValueWithdrawal);
            
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountWithdrawalKey", serviceAccountWithdrawal);
            
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableWithdrawalKey", taxableWithdrawal);
            
            AsHelper.CollectionSetValue(ScenarioDataCollection, "WithdrawalImpactKey", withdrawalImpact);
            
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnWithdrawalKey", taxOnWithdrawal);
            
            // For options other than oJ12IssueMT_10, the face amount drops by the fund-value part
            // of the withdrawal, dollar for dollar. The service-account part does not reduce it.
            if (deathBenefitOption != oJ12IssueMT_10) {
                // Read again here, but this is the same FaceAmountULKey value used for
                // availability above, since nothing between has written it.
                var faceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                var faceAmountULWithdrawalChange = fundValueWithdrawal;
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULWithdrawalChangeKey", faceAmountULWithdrawalChange);
                var segmentsDataCollection = (Dictionary<String, object>) AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
                var BaseSegmentsGUIDArray = new List<String>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat<String>(Convert.ToString(""), AsHelper.ToInt(0))).ToList();
                BaseSegmentsGUIDArray = (List<String>) AsHelper.ItemAtIndex(segmentsDataCollection, "BaseSegmentsGUIDArrayKey");
                // Walks the base segments in array order. Each segment's status, amount and issue
                // face are stored in segmentsDataCollection under keys suffixed with its GUID.
                var numberOfSegments = BaseSegmentsGUIDArray.Count;
                for (int j = 0; j < numberOfSegments; j++) {
                    int i = j;
                    
                    var baseSegGuid = Convert.ToString(AsHelper.ItemAtIndex(BaseSegmentsGUIDArray, i));
                    var varSegStatusCd = "SegmentStatusCode_" + baseSegGuid;
                    var currentSegStatusCd = Convert.ToString(AsHelper.ItemAtIndex(segmentsDataCollection, varSegStatusCd));
                    // Only segments whose status equals oAnnualizationMethod007 or
                    // oLevelDeathTrnDt_One take part in the reduction. Others keep their amounts.
                    if (currentSegStatusCd == oAnnualizationMethod007 || currentSegStatusCd == oLevelDeathTrnDt_One) {
                        var varSegAmt = "SegmentAmount_" + baseSegGuid;
                        var currentSegAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentsDataCollection, varSegAmt));
                        // Each qualifying segment loses a share in proportion to its size against
                        // the current face. Example: a 2000 change, face 100000 and a 40000
                        // segment give 800.
                        var weightedValue = (faceAmountULWithdrawalChange * currentSegAmt) / faceAmountUL;
                        var amtLayersReduced = oZero_0_dbl;
                        // Passes the weighted amount with the oGuidelinePremium code.
                        // amtLayersReduced comes back by ref, and the steps that follow depend on
                        // its value.
                        ScenarioDataCollection = Function_ULIllustrationUpdateULLayers.Execute(illusCtx, ScenarioDataCollection, oZero_0_dbl, weightedValue, baseSegGuid, oGuidelinePremium, ref amtLayersReduced);
                        // * Keep track of the PendingALB Segments to be reduced and reduce them
                        if (amtLayersReduced > oZero_0_dbl) {
                            // A positive leftover from the first call is passed back in with the
                            // oRetireEarly code, reusing the same variable for input and result.
                            ScenarioDataCollection = Function_ULIllustrationUpdateULLayers.Execute(illusCtx, ScenarioDataCollection, oZero_0_dbl, amtLayersReduced, baseSegGuid, oRetireEarly, ref amtLayersReduced);
                            if (amtLayersReduced > oZero_0_dbl) {
                                // If an amount still remains after the second call, it is taken
                                // off this segment's issue face amount, floored at 0.
                                var varPendingSegAmt = "IssueFaceAmount_" + baseSegGuid;
                                var currPendingSegAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(segmentsDataCollection, varPendingSegAmt));
                                currPendingSegAmt = AsHelper.MaxOf(oZero_0_dbl, currPendingSegAmt - amtLayersReduced);
                                AsHelper.CollectionSetValue(segmentsDataCollection, varPendingSegAmt, currPendingSegAmt);
                            }
                        }
                        // The segment amount is reduced by the full weighted value regardless of
                        // what the layer calls returned, and never goes below 0.
                        currentSegAmt = AsHelper.MaxOf(oZero_0_dbl, currentSegAmt - weightedValue);
                        varSegAmt = "SegmentAmount_" + baseSegGuid;
                        AsHelper.CollectionSetValue(segmentsDataCollection, varSegAmt, currentSegAmt);
                    }
                }
                // The total face is floored at 0 and written both inside the segments collection
                // and at the scenario level, so both copies agree.
                faceAmountUL = AsHelper.MaxOf(oZero_0_dbl, faceAmountUL - faceAmountULWithdrawalChange);
                AsHelper.CollectionSetValue(segmentsDataCollection, "FaceAmountULKey", faceAmountUL);
                // The segments collection is stored back in the scenario data, which may be a
                // different dictionary instance after the layer calls reassigned it.
                AsHelper.CollectionSetValue(ScenarioDataCollection, "SegmentsDataCollectionKey", segmentsDataCollection);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountULKey", faceAmountUL);
            }
            
            // OutputArraysCollection is placed in a scratch dictionary under RenameKey and read
            // back into the ref parameter, so the caller gets the arrays that were updated above.
            var vOutputArraysCollection = new Dictionary<String, object>();
            AsHelper.CollectionSetValue(vOutputArraysCollection, "RenameKey", OutputArraysCollection);
            // NOTE: ReturnValue
            oOutputArraysCollection = (Dictionary<String, object>) AsHelper.ItemAtIndex(vOutputArraysCollection, "RenameKey");
            // The caller receives the scenario data holding all the withdrawal keys written above.
            return ScenarioDataCollection;
        }
    }
}
