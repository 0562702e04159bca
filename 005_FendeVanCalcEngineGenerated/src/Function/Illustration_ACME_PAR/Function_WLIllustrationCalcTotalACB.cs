/*
 * Builds a year-by-year running balance and the taxable-gain and tax arrays for one illustration
 * from three input dictionaries, then stores them in DividendsDataCollection and returns that
 * dictionary. Execute first loads lists from the premium and dividend collections and combines
 * them into annual premium arrays. Where the premium frequency is monthly, each year's value is a
 * blend of a monthly-based figure and an annual one, chosen by PremiumArray's flag. A single loop
 * then walks the years before the lapse year, carrying the balance forward and splitting each
 * year's gains into three parts. Last, fixed-precision tax and after-tax arrays are derived from
 * those gains. The only state shared across calls is the static AsHelper instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

using FendeVan.CalcEngine.Generated;

 
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR 
{
    /// <summary>
    /// Stateless static holder for Execute. Every working value is a local, so separate calls share
    /// nothing except AsHelper.
    /// </summary>
    public static class Function_WLIllustrationCalcTotalACB 
    {
		#region private fields
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first initialized, and then
		/// reused by every call. If the kernel cannot supply an IAsHelper, the failure surfaces as
		/// a TypeInitializationException on first use of the class, not inside Execute.
		/// </summary>
		static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		#endregion

        /// <summary>
        /// Reads lists from DividendsInputDataCollection, DividendsDataCollection and
        /// PremiumsDataCollection by fixed key names. Each stored value must be exactly the list
        /// type named in its cast, or the cast throws InvalidCastException. Elements read through
        /// .Value must be non-null, or an InvalidOperationException is thrown. Results are written
        /// back into DividendsDataCollection, so the returned object is the same dictionary the
        /// caller passed in. The illusCtx parameter is not read in this body.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> DividendsDataCollection, Dictionary<string, object> PremiumsDataCollection)
        {
            double iDBLMax = 0;
            int iYearStart = 0;
            double iDblOne = 0;
            double iDblZero = 0;
            int iZero = 0;
            int iPrevYear = 0;
            double iNegOne = 0;
            string cChecked = string.Empty;
            string cUnchecked = string.Empty;
            bool bTrue = false;
            bool bFalse = false;
            string cFive = string.Empty;
            string cZeroZero = string.Empty;
            int iOptionA = 0;
            int iOptionB = 0;
            string cNotApplicable = string.Empty;
            double iDbl_Pi = 0;
            int iPrevIndex = 0;
            string cGuarPremiumXX = string.Empty;
            string cShortPayXXPay = string.Empty;
            string cPremiumLegXXPremium = string.Empty;
            string cPolicyTypeS = string.Empty;
            string cPoleTypeNQ = string.Empty;
            string cPremiumFrequencyMonthly = string.Empty;
            string cRegularAddlXX = string.Empty;
            string cBenMultiple = string.Empty;
            string cVPFund = string.Empty;
            string cVPFundT10 = string.Empty;
            string cVPFundT15 = string.Empty;
            string cVPFundT20 = string.Empty;
            string cVPFundT30 = string.Empty;
            string cRsnChg = string.Empty;
            string cRsnChg2 = string.Empty;
            string cRsnChg3 = string.Empty;
            string cRsnChg4 = string.Empty;
            string cExReason = string.Empty;
            string cExReason2 = string.Empty;
            string cExReason3 = string.Empty;
            int dblPrimarySmokerDiscountTable = 0;
            int dblPrimarySmokerNoDiscountTable = 0;
            int dblPrimaryNonSmokerDiscountTable = 0;
            int dblPrimaryNonSmokerNoDiscountTable = 0;
            int dblPrimaryUnismokedDiscountTable = 0;
            int dblPrimaryUnisexDiscountTable = 0;
            int dblSecondarySmokerDiscountTable = 0;
            int dblSecondarySmokerNoDiscountTable = 0;
            int dblSecondaryNonSmokerDiscountTable = 0;
            int dblSecondaryNonSmokerNoDiscountTable = 0;
            int dblSecondaryUnisexDiscountTable = 0;
            int dblSecondaryUnismokedDiscountTable = 0;
            int dblSecondaryCombinedDiscountTable = 0;
            int dblPrimaryCombinedDiscountTable = 0;
            int dblPrimaryCombinedNoDiscountTable = 0;
            int dblSecondaryCombinedNoDiscountTable = 0;
            double dblMaxMonthDay = 0;
            int intNoAge = 0;
            double dblDiscRate = 0;
            string cPayModeMonthly = string.Empty;
            string cPayModeAnnual = string.Empty;
            string cPayModeSemiannual = string.Empty;
            string cPayModeQuarterly = string.Empty;
            string cGuarIntRate = string.Empty;
            string cGuarIntRateLoan = string.Empty;
            string cCRVFactor = string.Empty;
            string cCRVBalance = string.Empty;
            string cCRVPremium = string.Empty;
            string cCRVLoanBal = string.Empty;
            string cMinCSVMortDeath = string.Empty;
            string cMinCSVMort = string.Empty;
            string cMinCSVInt = string.Empty;
            string cMinCSVMortQ = string.Empty;
            string cMinCSVMortQAll = string.Empty;
            string cMinCSVReserveQAll = string.Empty;
            string cGuarMortality = string.Empty;
            string cGuarExpenseChg = string.Empty;
            string cGuarDivChg = string.Empty;
            string cGuarMinCSVQAll = string.Empty;
            string cNoCSVInForce = string.Empty;
            string cLoanRate = string.Empty;
            string cGuarFrom = string.Empty;
            string cGuarFrom1 = string.Empty;
            string cGuarFromIL = string.Empty;
            string cGuarFromVL = string.Empty;
            string cFormGuarEq = string.Empty;
            string cNoGrossUp = string.Empty;
            string cFormGuarDivCashArray = string.Empty;
            double dblIllusMaxAge = 0;
            string cAgeBestMethod = string.Empty;
            string cCALNone = string.Empty;
            string cCALC_ALT = string.Empty;
            string cCsvLapseModNone = string.Empty;
            string cCsvLapseModPCT = string.Empty;
            string cCsvLapseModCALC1 = string.Empty;
            string cCsvLapseModCALC2 = string.Empty;
            string cCsvLapseModCALCX = string.Empty;
            string cIrrResultInclude = string.Empty;
            string cIrrResultRemove = string.Empty;
            string cLapseDIV0 = string.Empty;
            string cLapseDIV5 = string.Empty;
            string cPOWLoan = string.Empty;
            string cPolicyDebtOption = string.Empty;
            string cPUA = string.Empty;
            string cPOWLoanIB = string.Empty;
            string cUmbrellaOption = string.Empty;
            string cLapseLimitD11Code = string.Empty;
            string cLapseLimitValueN1Code = string.Empty;
            string cLapseLimitValueOLICode = string.Empty;
            string cCurToleranceLimitation = string.Empty;
            int intYears;
            int intSwitchYear;
            var PremiumFrequency = string.Empty;
            var PremiumArray = new List<int?>();
            var FullYearInsuranceCostArray = new List<double?>();
            var MinPayArray = new List<double?>();
            var PrimaryTotalCTBPremiumArray = new List<double?>();
            var SecondaryTotalCTBPremiumArray = new List<double?>();
            var TotalPolicyFeeArray = new List<double?>();
            var TotalUltimatedPremiumsArray = new List<double?>();
            var Target1DecArray = new List<double?>();
            var PrimaryAnnualPremiumArray = new List<double?>();
            var SecondaryAnnualPremiumArray = new List<double?>();
            var PrimaryDefinedPremiumArray = new List<double?>();
            var TotalPremiumMinusPolicyLoansArray = new List<double?>();
            int iPointY;
            int iYearOfPremiumOffset;
            var TotalBasePremiumArray = new List<double?>();
            var PrimaryTotalTermPremiumArray = new List<double?>();
            var PrimaryAdditionalTotalTermPremiumArray = new List<double?>();
            var SecondaryTotalTermPremiumArray = new List<double?>();
            var SecondaryAdditionalTotalTermPremiumArray = new List<double?>();
            var PrimaryTotalTermPremiumMinPayArray = new List<double?>();
            var MonthlyPrimaryTotalCTBPremiumArray = new List<double?>();
            var MonthlySecondaryTotalCTBPremiumArray = new List<double?>();
            var MonthlyPolicyFeeArray = new List<double?>();
            var TargetDividendArray = new List<double?>();
            var CSVOutstandingLoanArray = new List<double?>();
            var TotalPolicyLoanArray = new List<double?>();
            var CSVPolicyWithdrawalsArray = new List<double?>();
            var TransactedPremiumArray = new List<double?>();
            var DividendAmountArray = new List<double?>();
            var DividendOption = new List<string>();
            var CashArray = new List<double?>();
            var GuaranteedSurrenderChargeArray = new List<double?>();
            var PUSurrenderChargeArray = new List<double?>();
            var EnhancedSurrenderChargeArray = new List<double?>();
            var PolicyLoanArray = new List<double?>();
            var TotalNCPIAmountArray = new List<double?>();
            var counterPremiumValue = new List<double?>();
            var counterPolicyWithDrawalValue = new List<double?>();
            var counterPolicyLoanValue = new List<double?>();
            var counterPremiumPaidToDateValue = new List<double?>();
            var counterRunningBalanceValue = new List<double?>();
            var cDividendOption = string.Empty;
            var iLapseYear = 0;
            var nMaxValue = 0;
            int i;
            int iProcessingYear;
            double nPremiumProcessingYear;
            double nPolicyWithdrawalProcessingYear;
            double nPolicyLoanProcessingYear;
            int RPUactive;
            double runningBalanceCounter;
            double TotalPremiumAfterPUA;
            double nPUAWithdraw;
            string cYearDividendOption;
            double PDBAppliedPercentOfCSV;
            double nPDBWithdraw;
            double nCashWithdraw;
            double ProrationValue;
            double AdditionalDividends;
            double Counter3Value;
            int iPrevYearIndex;
            double counter5Value;
            double counter9Value;
            double counter10Value;
            double counter11Value;
            double counter12Value;
            double nPolicretLoanWithDraw;
            double TotalWithDrawal;
            double totalPremiumPaidToDate;
            double counterPremiumReceivedValue;
            double dicCounter;
            double counter17Value;
            double counter18Value;
            double TempCounterFinalValue;
            double runningBalance;
            List<double?> MarginalTaxRateArray = new List<double?>();
            List<double?> TaxableDividendGainsArray = new List<double?>();
            List<double?> TaxableWithdrawalGainsArray = new List<double?>();
            List<double?> TaxableLoanGainsArray = new List<double?>();
            List<double?> TaxablePolicyGainsArray = new List<double?>();
            List<double?> TaxOnDividendsArray = new List<double?>();
            List<double?> TaxOnWithdrawalsArray = new List<double?>();
            List<double?> TaxOnLoansArray = new List<double?>();
            List<double?> AfterTaxDividendsArray = new List<double?>();
            List<double?> AfterTaxWithdrawalsArray = new List<double?>();
            List<double?> AfterTaxLoansArray = new List<double?>();
            int iTempCounter;
            iDBLMax = AsHelper.ToDouble(999999999999);
            // Used as the literal 1 in two ways. It converts a zero-based index to a one-based
            // year. It also forms the complement (1 - flag) in the PremiumArray blends below.
            iYearStart = AsHelper.ToInt(1);
            iDblOne = AsHelper.ToDouble(1);
            iDblZero = AsHelper.ToDouble(0);
            iZero = AsHelper.ToInt(0);
            iPrevYear = AsHelper.ToInt(0 - 1);
            iNegOne = AsHelper.ToDouble(-1);
            cChecked = Convert.ToString("CHECKED");
            cUnchecked = Convert.ToString("UNCHECKED");
            bTrue = AsHelper.ToBool(true);
            bFalse = AsHelper.ToBool(false);
            cFive = Convert.ToString("01");
            cZeroZero = Convert.ToString("00");
            iOptionA = AsHelper.ToInt(1);
            iOptionB = AsHelper.ToInt(0);
            cNotApplicable = Convert.ToString("NA");
            iDbl_Pi = AsHelper.ToDouble(3.141592);
            iPrevIndex = AsHelper.ToInt(2);
            cGuarPremiumXX = Convert.ToString("01");
            cShortPayXXPay = Convert.ToString("02");
            cPremiumLegXXPremium = Convert.ToString("01");
            cPolicyTypeS = Convert.ToString("03");
            cPoleTypeNQ = Convert.ToString("01");
            // Compared by string equality with PremiumFrequency, so the monthly branches run only
            // when the stored frequency converts to exactly "12".
            cPremiumFrequencyMonthly = Convert.ToString("12");
            cRegularAddlXX = Convert.ToString("99");
            cBenMultiple = Convert.ToString("T10");
            cVPFund = Convert.ToString("T10RPB");
            cVPFundT10 = Convert.ToString("T15");
            cVPFundT15 = Convert.ToString("T20");
            cVPFundT20 = Convert.ToString("T30");
            cVPFundT30 = Convert.ToString("01");
            cRsnChg = Convert.ToString("02");
            cRsnChg2 = Convert.ToString("03");
            cRsnChg3 = Convert.ToString("01");
            cRsnChg4 = Convert.ToString("03");
            cExReason = Convert.ToString("02");
            cExReason2 = Convert.ToString("04");
            cExReason3 = Convert.ToString("00");
            dblPrimarySmokerDiscountTable = AsHelper.ToInt(100);
            dblPrimarySmokerNoDiscountTable = AsHelper.ToInt(85);
            dblPrimaryNonSmokerDiscountTable = AsHelper.ToInt(70);
            dblPrimaryNonSmokerNoDiscountTable = AsHelper.ToInt(70);
            dblPrimaryUnismokedDiscountTable = AsHelper.ToInt(20);
            dblPrimaryUnisexDiscountTable = AsHelper.ToInt(55);
            dblSecondarySmokerDiscountTable = AsHelper.ToInt(10);
            dblSecondarySmokerNoDiscountTable = AsHelper.ToInt(60);
            dblSecondaryNonSmokerDiscountTable = AsHelper.ToInt(60);
            dblSecondaryNonSmokerNoDiscountTable = AsHelper.ToInt(70);
            dblSecondaryUnisexDiscountTable = AsHelper.ToInt(70);
            dblSecondaryUnismokedDiscountTable = AsHelper.ToInt(25);
            dblSecondaryCombinedDiscountTable = AsHelper.ToInt(17);
            dblPrimaryCombinedDiscountTable = AsHelper.ToInt(18);
            dblPrimaryCombinedNoDiscountTable = AsHelper.ToInt(16);
            dblSecondaryCombinedNoDiscountTable = AsHelper.ToInt(0);
            dblMaxMonthDay = AsHelper.ToDouble(1.035);
            intNoAge = AsHelper.ToInt(8);
            dblDiscRate = AsHelper.ToDouble(0.09);
            cPayModeMonthly = Convert.ToString("37");
            cPayModeAnnual = Convert.ToString("01");
            cPayModeSemiannual = Convert.ToString("35");
            cPayModeQuarterly = Convert.ToString("20");
            cGuarIntRate = Convert.ToString("07");
            cGuarIntRateLoan = Convert.ToString("00");
            cCRVFactor = Convert.ToString("01");
            cCRVBalance = Convert.ToString("02");
            cCRVPremium = Convert.ToString("00");
            cCRVLoanBal = Convert.ToString("01");
            cMinCSVMortDeath = Convert.ToString("02");
            cMinCSVMort = Convert.ToString("00");
            cMinCSVInt = Convert.ToString("04");
            cMinCSVMortQ = Convert.ToString("71");
            cMinCSVMortQAll = Convert.ToString("34");
            cMinCSVReserveQAll = Convert.ToString("01");
            cGuarMortality = Convert.ToString("02");
            cGuarExpenseChg = Convert.ToString("03");
            cGuarDivChg = Convert.ToString("04");
            cGuarMinCSVQAll = Convert.ToString("04");
            cNoCSVInForce = Convert.ToString("22");
            cLoanRate = Convert.ToString("34");
            cGuarFrom = Convert.ToString("75");
            cGuarFrom1 = Convert.ToString("76");
            cGuarFromIL = Convert.ToString("77");
            cGuarFromVL = Convert.ToString("78");
            cFormGuarEq = Convert.ToString("08");
            cNoGrossUp = Convert.ToString("80");
            cFormGuarDivCashArray = Convert.ToString("71");
            dblIllusMaxAge = AsHelper.ToDouble(100);
            cAgeBestMethod = Convert.ToString("01");
            cCALNone = Convert.ToString("02");
            cCALC_ALT = Convert.ToString("03");
            cCsvLapseModNone = Convert.ToString("01");
            cCsvLapseModPCT = Convert.ToString("02");
            cCsvLapseModCALC1 = Convert.ToString("03");
            cCsvLapseModCALC2 = Convert.ToString("04");
            cCsvLapseModCALCX = Convert.ToString("05");
            cIrrResultInclude = Convert.ToString("52");
            cIrrResultRemove = Convert.ToString("53");
            cLapseDIV0 = Convert.ToString("520");
            cLapseDIV5 = Convert.ToString("530");
            // These four codes are compared with the per-year dividend option (cPOWLoan, cPUA,
            // cPOWLoanIB) and the first-year option (cPolicyDebtOption). Each is a distinct
            // string, so at most one per-year branch in the loop can match a given year.
            cPOWLoan = Convert.ToString("161");
            cPolicyDebtOption = Convert.ToString("162");
            cPUA = Convert.ToString("163");
            cPOWLoanIB = Convert.ToString("164");
            // Together with cPolicyDebtOption, this code selects the premium top-up, the
            // withdrawal proration and the extra premium withdrawal in the yearly loop.
            cUmbrellaOption = Convert.ToString("1618");
            cLapseLimitD11Code = Convert.ToString("06");
            cLapseLimitValueN1Code = Convert.ToString("07");
            cLapseLimitValueOLICode = Convert.ToString("08");
            cCurToleranceLimitation = Convert.ToString("09");
            // Both intYears and intSwitchYear are compared against one-based year numbers below.
            // intYears also sets the length of the five per-year counter lists.
            PremiumFrequency = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey"));
            intYears = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            intSwitchYear = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection, "SwitchToCashYearKey"));
            // The empty list built first is immediately replaced by the cast result. The variable
            // therefore refers to whatever object is stored under the key, not to a new list. The
            // same pattern repeats for every list loaded below.
            PremiumArray = new List<int?>(AsHelper.ToInt(0)); PremiumArray.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(0))); PremiumArray = (List<int?>) AsHelper.ItemAtIndex(DividendsDataCollection, "PremiumTriggerArrayKey");
            FullYearInsuranceCostArray = new List<double?>(AsHelper.ToInt(0)); FullYearInsuranceCostArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); FullYearInsuranceCostArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearInsuranceCostArrayKey");
            MinPayArray = new List<double?>(AsHelper.ToInt(0)); MinPayArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); MinPayArray = (List<double?>) AsHelper.ItemAtIndex(DividendsDataCollection, "ModalPlusPaymentArrayKey");
            PrimaryTotalCTBPremiumArray = new List<double?>(AsHelper.ToInt(0)); PrimaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); PrimaryTotalCTBPremiumArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey");
            SecondaryTotalCTBPremiumArray = new List<double?>(AsHelper.ToInt(0)); SecondaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); SecondaryTotalCTBPremiumArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey");
            TotalPolicyFeeArray = new List<double?>(AsHelper.ToInt(0)); TotalPolicyFeeArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); TotalPolicyFeeArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "PolicyFeeArrayKey");
            // Starts as a DeepClone of the cost array. If the frequency is not monthly, or the
            // premium offset year lies beyond intYears, it keeps those full-year cost values
            // unchanged.
            TotalUltimatedPremiumsArray = AsHelper.DeepClone(FullYearInsuranceCostArray);
            if (PremiumFrequency == cPremiumFrequencyMonthly)
            {
                // The recomputation below runs only when this offset year falls within the
                // illustrated years.
                iYearOfPremiumOffset = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection, "YearOfPremiumOffsetKey"));
                if (iYearOfPremiumOffset <= intYears)
                {
                    TotalBasePremiumArray = new List<double?>(AsHelper.ToInt(0)); TotalBasePremiumArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); TotalBasePremiumArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumArrayKey");
                    PrimaryTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(0)); PrimaryTotalTermPremiumArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); PrimaryTotalTermPremiumArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey");
                    PrimaryAdditionalTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(0)); PrimaryAdditionalTotalTermPremiumArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); PrimaryAdditionalTotalTermPremiumArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey");
                    SecondaryTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(0)); SecondaryTotalTermPremiumArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); SecondaryTotalTermPremiumArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey");
                    SecondaryAdditionalTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(0)); SecondaryAdditionalTotalTermPremiumArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); SecondaryAdditionalTotalTermPremiumArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey");
                    // The sum array is resized to the shortest of its five inputs. The loop then
                    // runs to its Count, so each input is indexed only within that shared length.
                    AsHelper.Resize(ref PrimaryTotalTermPremiumMinPayArray, AsHelper.GetMinLength(TotalBasePremiumArray, PrimaryTotalTermPremiumArray, PrimaryAdditionalTotalTermPremiumArray, SecondaryTotalTermPremiumArray, SecondaryAdditionalTotalTermPremiumArray));
                    for (i = 0; i < PrimaryTotalTermPremiumMinPayArray.Count; i++)
                    {
                        // Per-year total of base premium plus primary and secondary term premiums,
                        // each including its additional term premium.
                        PrimaryTotalTermPremiumMinPayArray[i] = TotalBasePremiumArray[i].Value + PrimaryTotalTermPremiumArray[i].Value + PrimaryAdditionalTotalTermPremiumArray[i].Value + SecondaryTotalTermPremiumArray[i].Value + SecondaryAdditionalTotalTermPremiumArray[i].Value;
                    }
                    // This blend is sized to the shortest of the flag, cost and min-pay arrays.
                    AsHelper.Resize(ref TotalUltimatedPremiumsArray, AsHelper.GetMinLength(PremiumArray, FullYearInsuranceCostArray, PrimaryTotalTermPremiumMinPayArray));
                    for (iPointY = 0; iPointY < TotalUltimatedPremiumsArray.Count; iPointY++)
                    {
                        // flag * cost + (1 - flag) * minPaySum. For a flag of 1 and a cost of
                        // 1200, the result is 1200. For a flag of 0 and a min-pay sum of 950, the
                        // result is 950.
                        TotalUltimatedPremiumsArray[iPointY] = PremiumArray[iPointY].Value * FullYearInsuranceCostArray[iPointY].Value + (iYearStart - PremiumArray[iPointY].Value) * PrimaryTotalTermPremiumMinPayArray[iPointY].Value;
                    }
                }
            }
            // Without the monthly branch below, this holds the modal payments from
            // DividendsDataCollection as they are.
            Target1DecArray = AsHelper.DeepClone(MinPayArray);
            if (PremiumFrequency == cPremiumFrequencyMonthly)
            {
                AsHelper.Resize(ref Target1DecArray, AsHelper.GetMinLength(MinPayArray));
                for (iPointY = 0; iPointY < Target1DecArray.Count; iPointY++)
                {
                    // Annualizes the monthly payment. A modal payment of 85.50 becomes 12 * 85.50
                    // = 1026.
                    Target1DecArray[iPointY] = 12 * MinPayArray[iPointY].Value;
                }
            }
            AsHelper.Resize(ref PrimaryAnnualPremiumArray, AsHelper.GetMinLength(PrimaryTotalCTBPremiumArray, SecondaryTotalCTBPremiumArray));
            for (iPointY = 0; iPointY < PrimaryAnnualPremiumArray.Count; iPointY++)
            {
                // Annual primary plus secondary amounts for each year. This value feeds the
                // monthly blend below as its (1 - flag) side.
                PrimaryAnnualPremiumArray[iPointY] = PrimaryTotalCTBPremiumArray[iPointY].Value + SecondaryTotalCTBPremiumArray[iPointY].Value;
            }
            if (PremiumFrequency == cPremiumFrequencyMonthly)
            {
                MonthlyPrimaryTotalCTBPremiumArray = new List<double?>(AsHelper.ToInt(0)); MonthlyPrimaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); MonthlyPrimaryTotalCTBPremiumArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyPrimaryTotalCTBPremiumArrayKey");
                MonthlySecondaryTotalCTBPremiumArray = new List<double?>(AsHelper.ToInt(0)); MonthlySecondaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); MonthlySecondaryTotalCTBPremiumArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlySecondaryTotalCTBPremiumArrayKey");
                // Resizing against a list that includes PrimaryAnnualPremiumArray itself keeps the
                // in-place update within its existing length.
                AsHelper.Resize(ref PrimaryAnnualPremiumArray, AsHelper.GetMinLength(PremiumArray, MonthlyPrimaryTotalCTBPremiumArray, MonthlySecondaryTotalCTBPremiumArray, PrimaryAnnualPremiumArray));
                for (iPointY = 0; iPointY < PrimaryAnnualPremiumArray.Count; iPointY++)
                {
                    // Each index is read before being overwritten at the same index, so the blend
                    // safely uses the annual sum computed just above. With a flag of 1, monthly
                    // amounts of 200 and 50 give 12 * 250 = 3000. With a flag of 0, the annual sum
                    // is kept.
                    PrimaryAnnualPremiumArray[iPointY] = PremiumArray[iPointY].Value * 12 * (MonthlyPrimaryTotalCTBPremiumArray[iPointY].Value + MonthlySecondaryTotalCTBPremiumArray[iPointY].Value) + (iYearStart - PremiumArray[iPointY].Value) * PrimaryAnnualPremiumArray[iPointY].Value;
                }
            }
            // Starts from the annual policy fees. Only the monthly branch replaces them with the
            // blended value.
            SecondaryAnnualPremiumArray = AsHelper.DeepClone(TotalPolicyFeeArray);
            if (PremiumFrequency == cPremiumFrequencyMonthly)
            {
                MonthlyPolicyFeeArray = new List<double?>(AsHelper.ToInt(0)); MonthlyPolicyFeeArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); MonthlyPolicyFeeArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MonthlyPolicyFeeArrayKey");
                AsHelper.Resize(ref SecondaryAnnualPremiumArray, AsHelper.GetMinLength(PremiumArray, MonthlyPolicyFeeArray, TotalPolicyFeeArray));
                for (iPointY = 0; iPointY < SecondaryAnnualPremiumArray.Count; iPointY++)
                {
                    // With a flag of 1, a monthly fee of 5 gives 60. With a flag of 0, the annual
                    // fee is used.
                    SecondaryAnnualPremiumArray[iPointY] = PremiumArray[iPointY].Value * 12 * MonthlyPolicyFeeArray[iPointY].Value + (iYearStart - PremiumArray[iPointY].Value) * TotalPolicyFeeArray[iPointY].Value;
                }
            }
            // Combines the four annual components, clipped to the shortest of them. This array
            // supplies the yearly premium added to the running balance in the loop.
            AsHelper.Resize(ref PrimaryDefinedPremiumArray, AsHelper.GetMinLength(TotalUltimatedPremiumsArray, Target1DecArray, PrimaryAnnualPremiumArray, SecondaryAnnualPremiumArray));
            for (iPointY = 0; iPointY < PrimaryDefinedPremiumArray.Count; iPointY++)
            {
                // Example: 1200 + 1026 + 3000 + 60 = 5286 for one year.
                PrimaryDefinedPremiumArray[iPointY] = TotalUltimatedPremiumsArray[iPointY].Value + Target1DecArray[iPointY].Value + PrimaryAnnualPremiumArray[iPointY].Value + SecondaryAnnualPremiumArray[iPointY].Value;
            }
            TargetDividendArray = new List<double?>(AsHelper.ToInt(0)); TargetDividendArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); TargetDividendArray = (List<double?>) AsHelper.ItemAtIndex(DividendsDataCollection, "TotalDividendAmountArrayKey");
            CSVOutstandingLoanArray = new List<double?>(AsHelper.ToInt(0)); CSVOutstandingLoanArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); CSVOutstandingLoanArray = (List<double?>) AsHelper.ItemAtIndex(DividendsDataCollection, "PolicyLoansArrayKey");
            // Sums the dividend and loan lists loaded just above. The loop uses this sum as the
            // base of each year's total withdrawal.
            AsHelper.Resize(ref TotalPolicyLoanArray, AsHelper.GetMinLength(TargetDividendArray, CSVOutstandingLoanArray));
            for (iPointY = 0; iPointY < TotalPolicyLoanArray.Count; iPointY++)
            {
                // A dividend of 300 with a loan of 1000 gives 1300.
                TotalPolicyLoanArray[iPointY] = TargetDividendArray[iPointY].Value + CSVOutstandingLoanArray[iPointY].Value;
            }
            CSVPolicyWithdrawalsArray = new List<double?>(AsHelper.ToInt(0)); CSVPolicyWithdrawalsArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); CSVPolicyWithdrawalsArray = (List<double?>) AsHelper.ItemAtIndex(DividendsDataCollection, "PolicyWithdrawalsArrayKey");
            TransactedPremiumArray = new List<double?>(AsHelper.ToInt(0)); TransactedPremiumArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); TransactedPremiumArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");
            AsHelper.Resize(ref DividendAmountArray, AsHelper.GetMinLength(CSVPolicyWithdrawalsArray, TargetDividendArray));
            for (iPointY = 0; iPointY < DividendAmountArray.Count; iPointY++)
            {
                // Keeps only the excess of withdrawals over dividends, floored at zero. A
                // withdrawal of 500 against a dividend of 300 gives 200. A withdrawal of 200
                // against 300 gives 0.
                DividendAmountArray[iPointY] = AsHelper.MaxOf(iDblZero, CSVPolicyWithdrawalsArray[iPointY].Value - TargetDividendArray[iPointY].Value);
            }
            AsHelper.Resize(ref TotalPremiumMinusPolicyLoansArray, AsHelper.GetMinLength(PremiumArray, TransactedPremiumArray, DividendAmountArray));
            for (iPointY = 0; iPointY < TotalPremiumMinusPolicyLoansArray.Count; iPointY++)
            {
                // (1 - flag) * (premium + excess withdrawal). The result is zero for any year
                // whose PremiumArray flag is 1.
                TotalPremiumMinusPolicyLoansArray[iPointY] = (iYearStart - PremiumArray[iPointY].Value) * (TransactedPremiumArray[iPointY].Value + DividendAmountArray[iPointY].Value);
            }
            DividendOption = new List<string>(AsHelper.ToInt(0)); DividendOption.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0))); DividendOption = (List<string>) AsHelper.ItemAtIndex(DividendsInputDataCollection, "DividendOptionArrayKey");
            CashArray = new List<double?>(AsHelper.ToInt(0)); CashArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); CashArray = (List<double?>) AsHelper.ItemAtIndex(DividendsDataCollection, "CashArrayKey");
            GuaranteedSurrenderChargeArray = new List<double?>(AsHelper.ToInt(0)); GuaranteedSurrenderChargeArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); GuaranteedSurrenderChargeArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "GUARCSVArrayKey");
            PUSurrenderChargeArray = new List<double?>(AsHelper.ToInt(0)); PUSurrenderChargeArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); PUSurrenderChargeArray = (List<double?>) AsHelper.ItemAtIndex(DividendsDataCollection, "PUA_CSVArrayKey");
            EnhancedSurrenderChargeArray = new List<double?>(AsHelper.ToInt(0)); EnhancedSurrenderChargeArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); EnhancedSurrenderChargeArray = (List<double?>) AsHelper.ItemAtIndex(DividendsDataCollection, "EnhanceCSVArrayKey");
            PolicyLoanArray = new List<double?>(AsHelper.ToInt(0)); PolicyLoanArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); PolicyLoanArray = (List<double?>) AsHelper.ItemAtIndex(DividendsDataCollection, "LoanBalanceArrayKey");
            TotalNCPIAmountArray = new List<double?>(AsHelper.ToInt(0)); TotalNCPIAmountArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); TotalNCPIAmountArray = (List<double?>) AsHelper.ItemAtIndex(DividendsDataCollection, "TotalNCPIAmountArrayKey");
            // The five counters are zero-filled to intYears entries. Years the loop does not
            // reach, those at or after the lapse year, stay 0 in the stored results.
            counterPremiumValue = new List<double?>(AsHelper.ToInt(intYears)); counterPremiumValue.AddRange(Enumerable.Repeat(new double?(iZero), AsHelper.ToInt(intYears)));
            counterPolicyWithDrawalValue = new List<double?>(AsHelper.ToInt(intYears)); counterPolicyWithDrawalValue.AddRange(Enumerable.Repeat(new double?(iZero), AsHelper.ToInt(intYears)));
            counterPolicyLoanValue = new List<double?>(AsHelper.ToInt(intYears)); counterPolicyLoanValue.AddRange(Enumerable.Repeat(new double?(iZero), AsHelper.ToInt(intYears)));
            counterPremiumPaidToDateValue = new List<double?>(AsHelper.ToInt(intYears)); counterPremiumPaidToDateValue.AddRange(Enumerable.Repeat(new double?(iZero), AsHelper.ToInt(intYears)));
            counterRunningBalanceValue = new List<double?>(AsHelper.ToInt(intYears)); counterRunningBalanceValue.AddRange(Enumerable.Repeat(new double?(iZero), AsHelper.ToInt(intYears)));
            // Only the first year's dividend option drives the policy-level checks in the loop.
            // Per-year checks read the same list at each year's index instead.
            cDividendOption = Convert.ToString(AsHelper.ItemAtIndex(DividendOption, iZero));
            iLapseYear = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection, "LapseYearKey"));
            // Limits the loop to the years before the lapse year. With intYears 30 and lapse year
            // 12, nMaxValue is 11, covering years 1 to 11 at indices 0 to 10. A lapse year of 1 or
            // less gives nMaxValue ≤ 0, so the loop does not run.
            nMaxValue = AsHelper.MinOf(intYears, iLapseYear - iYearStart);
            // The balance is carried across iterations, so each year builds on the rounded balance
            // left by the previous year.
            runningBalance = iDblZero;

            for (iTempCounter = 0; iTempCounter < nMaxValue; iTempCounter++)
            {
                // iPrevYear is the zero-based index of the current year, and iProcessingYear is
                // its one-based number. Each year's inputs are read at that index.
                iPrevYear = iTempCounter;
                iProcessingYear = iPrevYear + iYearStart;
                // Despite its name, this value comes from the total dividend array. The withdrawal
                // and loan values come from their own year-indexed lists.
                nPremiumProcessingYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(TargetDividendArray, iPrevYear));
                nPolicyWithdrawalProcessingYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(CSVPolicyWithdrawalsArray, iPrevYear));
                nPolicyLoanProcessingYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(CSVOutstandingLoanArray, iPrevYear));
                // The PremiumArray flag for the year. It is tested against zero below to decide
                // whether the year's transacted premium also counts as a withdrawal.
                RPUactive = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumArray, iPrevYear));
                TotalPremiumAfterPUA = AsHelper.ToDouble(AsHelper.ItemAtIndex(PrimaryDefinedPremiumArray, iPrevYear));
                // For the two policy-level options, this applies only to years before the switch
                // year. Any dividend in excess of that year's withdrawal is added to the premium.
                // A dividend of 400 with a withdrawal of 150 adds 250.
                if ((cDividendOption == cUmbrellaOption || cDividendOption == cPolicyDebtOption) && iProcessingYear < intSwitchYear)
                {
                    nPUAWithdraw = AsHelper.MaxOf(iDblZero, nPremiumProcessingYear - nPolicyWithdrawalProcessingYear);
                    TotalPremiumAfterPUA += nPUAWithdraw;
                }
                // This is the balance after this year's premium but before any withdrawals,
                // floored at zero. It is the amount that the option-based gains are measured
                // against.
                runningBalanceCounter = AsHelper.MaxOf(iDblZero, runningBalance + TotalPremiumAfterPUA);
                cYearDividendOption = Convert.ToString(AsHelper.ItemAtIndex(DividendOption, iPrevYear));
                nPDBWithdraw = iDblZero;
                if (cYearDividendOption == cPOWLoan || cYearDividendOption == cPOWLoanIB)
                {
                    // The part of the dividend that exceeds the available balance, rounded to
                    // cents. A dividend of 1000 against a balance of 600 gives 400.
                    nPDBWithdraw = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(iDblZero, nPremiumProcessingYear - runningBalanceCounter), 2));
                }
                if (cYearDividendOption == cPUA)
                {
                    // For this option, the year's CashArray value replaces the dividend as the
                    // amount compared with the balance.
                    PDBAppliedPercentOfCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(CashArray, iPrevYear));
                    nPDBWithdraw = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(iDblZero, PDBAppliedPercentOfCSV - runningBalanceCounter), 2));
                }
                nCashWithdraw = iDblZero;
                // Computes a gain on cash withdrawals. This happens only when the year has a
                // positive withdrawal and the first-year option is one of the two policy-level
                // codes.
                if (nPolicyWithdrawalProcessingYear > iDblZero && (cDividendOption == cUmbrellaOption || cDividendOption == cPolicyDebtOption))
                {
                    ProrationValue = iDblZero;
                    AdditionalDividends = iDblZero;
                    Counter3Value = iDblZero;
                    // The three surrender values are taken from the previous year's index, so this
                    // is guarded for the first year. In that year they stay 0, and the available
                    // value becomes the negated loan balance.
                    if (iPrevYear > iZero)
                    {
                        iPrevYearIndex = iPrevYear - iYearStart;
                        AdditionalDividends = AsHelper.ToDouble(AsHelper.ItemAtIndex(GuaranteedSurrenderChargeArray, iPrevYearIndex));
                        ProrationValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(PUSurrenderChargeArray, iPrevYearIndex));
                        Counter3Value = AsHelper.ToDouble(AsHelper.ItemAtIndex(EnhancedSurrenderChargeArray, iPrevYearIndex));
                    }
                    counter5Value = AsHelper.ToDouble(AsHelper.ItemAtIndex(PolicyLoanArray, iPrevYear));
                    // Sums the three previous-year surrender values, less this year's loan
                    // balance. The withdrawal is prorated only when this net value is positive,
                    // which also prevents division by zero.
                    counter9Value = ProrationValue + AdditionalDividends + Counter3Value - counter5Value;
                    if (counter9Value > iDblZero)
                    {
                        counter10Value = nPolicyWithdrawalProcessingYear / counter9Value;
                        counter11Value = AsHelper.MaxOf(iDblZero, runningBalance + TotalPremiumAfterPUA + nPDBWithdraw - nPremiumProcessingYear);
                        // The withdrawal's share of the balance left after the dividend is
                        // subtracted from the withdrawal, and the remainder is the gain. A
                        // withdrawal of 2000 against a net value of 10000 gives a ratio of 0.2.
                        // With a remaining balance of 5000, the gain is 2000 - 0.2 * 5000 = 1000.
                        nCashWithdraw = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(iDblZero, nPolicyWithdrawalProcessingYear - counter10Value * counter11Value), 2));
                    }
                }
                nPolicretLoanWithDraw = iDblZero;
                if (nPolicyLoanProcessingYear > iDblZero)
                {
                    // The balance left after adding the option gain and removing the dividend,
                    // floored at zero. Any loan in excess of it becomes a gain. A loan of 3000
                    // against a remaining balance of 1800 gives 1200.
                    counter12Value = AsHelper.MaxOf(iDblZero, runningBalanceCounter + nPDBWithdraw - nPremiumProcessingYear);
                    nPolicretLoanWithDraw = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(iDblZero, nPolicyLoanProcessingYear - counter12Value), 2));
                }
                TotalWithDrawal = AsHelper.ToDouble(AsHelper.ItemAtIndex(TotalPolicyLoanArray, iPrevYear));
                totalPremiumPaidToDate = AsHelper.ToDouble(AsHelper.ItemAtIndex(DividendAmountArray, iPrevYear));
                counterPremiumReceivedValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(TransactedPremiumArray, iPrevYear));
                // Total outflow for the year is dividend plus loan, plus any withdrawal exceeding
                // the dividend. With a dividend of 300, a loan of 1000 and a withdrawal of 500,
                // that is 1300 + 200 = 1500.
                TotalWithDrawal += totalPremiumPaidToDate;
                // Under the two policy-level options, the year's transacted premium is also
                // deducted, but only when the PremiumArray flag is zero.
                if ((cDividendOption == cUmbrellaOption || cDividendOption == cPolicyDebtOption) && RPUactive == iZero)
                {
                    TotalWithDrawal += counterPremiumReceivedValue;
                }
                dicCounter = nPDBWithdraw + nCashWithdraw + nPolicretLoanWithDraw;
                counter17Value = AsHelper.ToDouble(AsHelper.ItemAtIndex(TotalNCPIAmountArray, iPrevYear));
                // This year's change in balance: premium less the TotalNCPIAmountArray value and
                // outflows, plus the three gains. With a premium of 5000, a TotalNCPIAmountArray
                // value of 1200, outflow of 1500 and gains of 400, the change is 2700.
                counter18Value = TotalPremiumAfterPUA - counter17Value - TotalWithDrawal + dicCounter;
                runningBalance = AsHelper.ToDouble(AsHelper.Round(runningBalance + counter18Value, 2));
                // Only the stored copy is floored at zero. The result written under ACBArrayKey
                // never shows a negative year, even when the carried balance is negative.
                TempCounterFinalValue = AsHelper.MaxOf(iDblZero, runningBalance);
                // Each year's premium, withdrawal and loan gains, their total, and the floored
                // balance are stored at the year's zero-based index.
                counterPremiumValue[iTempCounter] = nPDBWithdraw;
                counterPolicyWithDrawalValue[iTempCounter] = nCashWithdraw;
                counterPolicyLoanValue[iTempCounter] = nPolicretLoanWithDraw;
                counterPremiumPaidToDateValue[iTempCounter] = dicCounter;
                counterRunningBalanceValue[iTempCounter] = TempCounterFinalValue;
            }

            MarginalTaxRateArray = new List<double?>(AsHelper.ToInt(0)); MarginalTaxRateArray.AddRange(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))); MarginalTaxRateArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, "MarginalTaxRateArrayKey");
            // Plain reference assignment, so this list and counterPremiumValue are the same
            // object. The same holds for each Taxable*Array set from a counter below, so the
            // stored taxable arrays are the loop's counter lists themselves.
            TaxableDividendGainsArray = counterPremiumValue;
            AsHelper.Resize(ref TaxOnDividendsArray, AsHelper.GetMinLength(MarginalTaxRateArray, TaxableDividendGainsArray));
            for (iPointY = 0; iPointY < TaxOnDividendsArray.Count; iPointY++)
            {
                // Tax per year is rate times gain, rounded to cents. A rate of 0.40 on a gain of
                // 400 gives 160. The length follows the shorter of the rate array and the
                // intYears-long gains.
                TaxOnDividendsArray[iPointY] = AsHelper.Round(MarginalTaxRateArray[iPointY].Value * TaxableDividendGainsArray[iPointY].Value, 2);
            }
            TaxableWithdrawalGainsArray = counterPolicyWithDrawalValue;
            AsHelper.Resize(ref TaxOnWithdrawalsArray, AsHelper.GetMinLength(MarginalTaxRateArray, TaxableWithdrawalGainsArray));
            for (iPointY = 0; iPointY < TaxOnWithdrawalsArray.Count; iPointY++)
            {
                TaxOnWithdrawalsArray[iPointY] = AsHelper.Round(MarginalTaxRateArray[iPointY].Value * TaxableWithdrawalGainsArray[iPointY].Value, 2);
            }
            TaxableLoanGainsArray = counterPolicyLoanValue;
            AsHelper.Resize(ref TaxOnLoansArray, AsHelper.GetMinLength(MarginalTaxRateArray, TaxableLoanGainsArray));
            for (iPointY = 0; iPointY < TaxOnLoansArray.Count; iPointY++)
            {
                TaxOnLoansArray[iPointY] = AsHelper.Round(MarginalTaxRateArray[iPointY].Value * TaxableLoanGainsArray[iPointY].Value, 2);
            }
            // Each year's total of the three gains, stored with the results. No tax array is
            // computed from it here.
            TaxablePolicyGainsArray = counterPremiumPaidToDateValue;
            AsHelper.Resize(ref AfterTaxDividendsArray, AsHelper.GetMinLength(TargetDividendArray, TaxOnDividendsArray));
            for (iPointY = 0; iPointY < AfterTaxDividendsArray.Count; iPointY++)
            {
                // Subtracts the tax computed on the dividend-option gain from that year's full
                // dividend. A dividend of 1000 with 160 tax gives 840. The result is clipped to
                // the shorter list.
                AfterTaxDividendsArray[iPointY] = TargetDividendArray[iPointY].Value - TaxOnDividendsArray[iPointY].Value;
            }
            AsHelper.Resize(ref AfterTaxWithdrawalsArray, AsHelper.GetMinLength(CSVPolicyWithdrawalsArray, TaxOnWithdrawalsArray));
            for (iPointY = 0; iPointY < AfterTaxWithdrawalsArray.Count; iPointY++)
            {
                // Tax on the withdrawal gain is subtracted from the full withdrawal amount for the
                // year.
                AfterTaxWithdrawalsArray[iPointY] = CSVPolicyWithdrawalsArray[iPointY].Value - TaxOnWithdrawalsArray[iPointY].Value;
            }
            AsHelper.Resize(ref AfterTaxLoansArray, AsHelper.GetMinLength(CSVOutstandingLoanArray, TaxOnLoansArray));
            for (iPointY = 0; iPointY < AfterTaxLoansArray.Count; iPointY++)
            {
                // Tax on the loan gain is subtracted from the full loan amount for the year.
                AfterTaxLoansArray[iPointY] = CSVOutstandingLoanArray[iPointY].Value - TaxOnLoansArray[iPointY].Value;
            }

            // These calls add or replace entries in the caller's DividendsDataCollection.
            // ACBArrayKey receives the floored year-end balances.
            AsHelper.CollectionSetValue(DividendsDataCollection, "ACBArrayKey", counterRunningBalanceValue);
            AsHelper.CollectionSetValue(DividendsDataCollection, "TaxableDividendGainsArrayKey", TaxableDividendGainsArray);
            AsHelper.CollectionSetValue(DividendsDataCollection, "TaxableWithdrawalGainsArrayKey", TaxableWithdrawalGainsArray);
            AsHelper.CollectionSetValue(DividendsDataCollection, "TaxableLoanGainsArrayKey", TaxableLoanGainsArray);
            AsHelper.CollectionSetValue(DividendsDataCollection, "TaxablePolicyGainsArrayKey", TaxablePolicyGainsArray);
            AsHelper.CollectionSetValue(DividendsDataCollection, "TaxOnDividendsArrayKey", TaxOnDividendsArray);
            AsHelper.CollectionSetValue(DividendsDataCollection, "TaxOnWithdrawalsArrayKey", TaxOnWithdrawalsArray);
            AsHelper.CollectionSetValue(DividendsDataCollection, "TaxOnLoansArrayKey", TaxOnLoansArray);
            AsHelper.CollectionSetValue(DividendsDataCollection, "AfterTaxDividendsArrayKey", AfterTaxDividendsArray);
            AsHelper.CollectionSetValue(DividendsDataCollection, "AfterTaxWithdrawalsArrayKey", AfterTaxWithdrawalsArray);
            AsHelper.CollectionSetValue(DividendsDataCollection, "AfterTaxLoansArrayKey", AfterTaxLoansArray);

            // Returns the same dictionary object that was passed in, now holding the eleven result
            // arrays written above.
            return DividendsDataCollection;
        }

    }
}
