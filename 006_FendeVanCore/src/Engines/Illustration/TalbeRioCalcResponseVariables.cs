/*
 * Maps C# names to the OUTPUT_ keys of calculation results; every value here begins with OUTPUT_.
 * In the values, Inv, Estate and Pension mostly stand where member names say Investment, Estate
 * and Income. Several members share one value and so name the same entry: reading through either
 * gives the same result, while editing one value moves only that member. Because the fields are
 * const, referencing assemblies copy the values in and must be rebuilt when a value changes.
 */
namespace FendeVan.Core.Engines.Illustration
{
    public static class TalbeRioCalcResponseVariables
    {
        /// <summary>
        /// Keys without an Array suffix, such as this one, name a single value rather than an
        /// array.
        /// </summary>
        public const string PrimaryIssueAge = "OUTPUT_PrimaryIssueAge";
        public const string YearlyCalendarAgeArray = "OUTPUT_YearlyCalendarAgeArray";
        /// <summary>
        /// The value drops Yearly and maps to OUTPUT_CalendarYearArray, while the age array above
        /// keeps Yearly in its value.
        /// </summary>
        public const string YearlyCalendarYearArray = "OUTPUT_CalendarYearArray";
        /// <summary>
        /// These UI_GI_ keys are separate from the YearlyGIAmount keys further down, so they are
        /// not the same entries.
        /// </summary>
        public const string GuaranteedIncomeAnnualArray = "OUTPUT_UI_GI_Yearly";
        public const string GuaranteedIncomeMonthlyArray = "OUTPUT_UI_GI_Monthly";
        /// <summary>
        /// Shares OUTPUT_Pension_ProjectionLineArray with IncomeProjectionLineArray, so both
        /// members name the same entry.
        /// </summary>
        public const string GuaranteedIncomeArray = "OUTPUT_Pension_ProjectionLineArray";
        public const string GuaranteedIncomeElectionArray = "OUTPUT_GI_ElectionArray";
        /// <summary>
        /// The yearly rate-of-return keys put Yearly after the class (InvYearly, PensionYearly,
        /// EstateYearly), and Income in the member name becomes Pension in the value.
        /// </summary>
        public const string RateOfReturnInvestmentAnnualArray = "OUTPUT_InvYearly_RORArray";
        public const string RateOfReturnIncomeAnnualArray = "OUTPUT_PensionYearly_RORArray";
        public const string RateOfReturnEstateAnnualArray = "OUTPUT_EstateYearly_RORArray";
        /// <summary>
        /// Shares OUTPUT_InvBoy_MarketValueArray with InvestmentBoyMarketValueArray.
        /// </summary>
        public const string TransferInvestmentBOYMarketValueArray = "OUTPUT_InvBoy_MarketValueArray";
        /// <summary>
        /// The geometric averages are single values, so these three keys have no Array suffix.
        /// </summary>
        public const string RateOfReturnInvestmentGeometricAverage = "OUTPUT_Inv_RORGeometricAverage";
        public const string RateOfReturnPensionGeometricAverage = "OUTPUT_Pension_RORGeometricAverage";
        public const string RateOfReturnEstateGeometricAverage = "OUTPUT_Estate_RORGeometricAverage";
        /// <summary>
        /// Shares its key with ElectIncomeYearProjectionLinesArray.
        /// </summary>
        public const string PotentialIncomeArray = "OUTPUT_Pension_SliderProjectionLineArray";
        /// <summary>
        /// Here Total in the member name maps to a SUM_ segment. Elsewhere Total maps to Total_ or
        /// UI_, or to nothing, so the member name alone does not tell you the key.
        /// </summary>
        public const string TotalIncomeDepositsArray = "OUTPUT_SUM_Pension_DepositArray";
        public const string TotalInvestmentDepositsArray = "OUTPUT_SUM_Inv_DepositArray";
        public const string TotalEstateDepositsArray = "OUTPUT_SUM_Estate_DepositArray";
        /// <summary>
        /// EOY in these member names does not appear in the values: the end-of-year market values
        /// use Inv_, Estate_ and Pension_ with MarketValueArray.
        /// </summary>
        public const string InvestmentEOYMarketValueArray = "OUTPUT_Inv_MarketValueArray";
        public const string EstateEOYMarketValueArray = "OUTPUT_Estate_MarketValueArray";
        public const string IncomeEOYMarketValueArray = "OUTPUT_Pension_MarketValueArray";
        /// <summary>
        /// InvestmentAndEstate becomes InvAndEstate in the value.
        /// </summary>
        public const string InvestmentAndEstateMarketValueArray = "OUTPUT_InvAndEstate_MarketValueArray";
        public const string InvestmentBoyMarketValueArray = "OUTPUT_InvBoy_MarketValueArray";
        public const string IncomeProjectionLineArray = "OUTPUT_Pension_ProjectionLineArray";
        /// <summary>
        /// The TransfertIn members map to TransferINArray values. The UI_ pair that follows drops
        /// the Investment word that its member names carry, as in OUTPUT_UI_Estate_TransferINArray.
        /// </summary>
        public const string EstateTransfertInArray = "OUTPUT_Estate_TransferINArray";
        public const string InvestmentEstateUITransfertInArray = "OUTPUT_UI_Estate_TransferINArray";
        public const string IncomeTransfertInArray = "OUTPUT_Pension_TransferINArray";
        public const string InvestmentIncomeTransfertInArray = "OUTPUT_UI_Pension_TransferINArray";
        /// <summary>
        /// The RRIF payment keys take the form Class_RRIFPaymentArray, with Pension used for
        /// Income.
        /// </summary>
        public const string EstateRRIFPaymentArray = "OUTPUT_Estate_RRIFPaymentArray";
        public const string InvestmentRRIFPaymentArray = "OUTPUT_Inv_RRIFPaymentArray";
        public const string IncomeRRIFPaymentArray = "OUTPUT_Pension_RRIFPaymentArray";
        /// <summary>
        /// Each one-time withdrawal key here is shared with a Withdrawals…MarketValueArray member
        /// further down. For example, OUTPUT_Inv_AdHocArray is also the value of
        /// WithdrawalsInvestmentMarketValueArray.
        /// </summary>
        public const string OneTimeWithdrawalsInvestmentArray = "OUTPUT_Inv_AdHocArray";
        public const string OneTimeWithdrawalsEstateArray = "OUTPUT_Estate_AdHocArray";
        public const string OneTimeWithdrawalsIncomeArray = "OUTPUT_Pension_AdHocArray";
        /// <summary>
        /// These member names lack Array, yet each value ends in Array. The NoGI form is a distinct
        /// key.
        /// </summary>
        public const string TotalYearlyWithdrawalsIncome = "OUTPUT_Pension_TotalYearlyWithdrawalArray";
        public const string TotalYearlyNoGIWithdrawalsIncome = "OUTPUT_Pension_TotalYearlyWithdrawalNoGIArray";
        public const string TotalYearlyWithdrawalsInvestment = "OUTPUT_Inv_TotalYearlyWithdrawalArray";
        public const string TotalYearlyWithdrawalsEstate = "OUTPUT_Estate_TotalYearlyWithdrawalArray";
        /// <summary>
        /// Shares its value with RecurringWithdrawalInvestmentMarketValueArray, and the Estate key
        /// below shares with RecurringWithdrawalEstateMarketValueArray. The Pension key has no
        /// twin.
        /// </summary>
        public const string InvestmentRecurringWithdrawalGuidanceArray = "OUTPUT_Inv_RecurringWithdrawalGuidanceArray";
        public const string EstateRecurringWithdrawalGuidanceArray = "OUTPUT_Estate_RecurringWithdrawalGuidanceArray";
        public const string IncomeRecurringWithdrawalGuidanceArray = "OUTPUT_Pension_RecurringWithdrawalGuidanceArray";
        /// <summary>
        /// The death and maturity benefit keys take the form Class_BenefitArray for Pension, Estate
        /// and Inv, and Total_ versions follow further down.
        /// </summary>
        public const string IncomeDeathBenefitArray = "OUTPUT_Pension_DeathBenefitArray";
        public const string EstateDeathBenefitArray = "OUTPUT_Estate_DeathBenefitArray";
        public const string InvestmentDeathBenefitArray = "OUTPUT_Inv_DeathBenefitArray";
        public const string IncomeMaturityBenefitArray = "OUTPUT_Pension_MaturityBenefitArray";
        public const string EstateMaturityBenefitArray = "OUTPUT_Estate_MaturityBenefitArray";
        public const string InvestmentMaturityBenefitArray = "OUTPUT_Inv_MaturityBenefitArray";
        /// <summary>
        /// The gross return and MER members omit Array, but their values are ClassYearly_…Array
        /// keys such as OUTPUT_PensionYearly_MERArray.
        /// </summary>
        public const string IncomeGrossReturn = "OUTPUT_PensionYearly_GrossRORArray";
        public const string InvestmentGrossReturn = "OUTPUT_InvYearly_GrossRORArray";
        public const string EstateGrossReturn = "OUTPUT_EstateYearly_GrossRORArray";
        public const string IncomeMER = "OUTPUT_PensionYearly_MERArray";
        public const string InvestmentMER = "OUTPUT_InvYearly_MERArray";
        public const string EstateMER = "OUTPUT_EstateYearly_MERArray";
        /// <summary>
        /// Shares OUTPUT_Total_AdHocArray with TotalOneTimeWithdrawals.
        /// </summary>
        public const string TotalAdHocWithdrawals = "OUTPUT_Total_AdHocArray";
        /// <summary>
        /// Shares its key with TotalRRIFPaymentArray.
        /// </summary>
        public const string TotalRRIFPaid = "OUTPUT_Total_RRIFPaymentArray";
        public const string TotalDeathBenefitArray = "OUTPUT_Total_DeathBenefitArray";
        /// <summary>
        /// These are the per-class deposit keys; their SUM_ counterparts are the TotalIncome,
        /// TotalInvestment and TotalEstate deposit members above.
        /// </summary>
        public const string InvestmentDepositArray = "OUTPUT_Inv_DepositArray";
        public const string EstateDepositArray = "OUTPUT_Estate_DepositArray";
        public const string IncomeDepositArray = "OUTPUT_Pension_DepositArray";
        /// <summary>
        /// Total maps to the SUM_ segment here too, as OUTPUT_SUM_Estate_TransferINArray.
        /// </summary>
        public const string TotalEstateTransfertINArray = "OUTPUT_SUM_Estate_TransferINArray";
        public const string TotalIncomeTransferINArray = "OUTPUT_SUM_Pension_TransferINArray";
        /// <summary>
        /// The beginning-of-year market values put Boy right after the class name: EstateBoy_,
        /// PensionBoy_, TotalBoy_.
        /// </summary>
        public const string EstateBOYMarketValueArray = "OUTPUT_EstateBoy_MarketValueArray";
        public const string TotalInvestmentsWithdrawalsArray = "OUTPUT_SUM_Inv_TotalWithdrawalArray";
        public const string TotalEstateWithdrawalsArray = "OUTPUT_SUM_Estate_TotalWithdrawalArray";
        /// <summary>
        /// The value has no Total segment; it is OUTPUT_GIDepositRatioArray.
        /// </summary>
        public const string TotalDepositGIRatioArray = "OUTPUT_GIDepositRatioArray";
        public const string TotalIncomeWithdrawalArray = "OUTPUT_SUM_Pension_TotalWithdrawalArray";
        public const string IncomeBOYMarketValueArray = "OUTPUT_PensionBoy_MarketValueArray";
        /// <summary>
        /// TotalDepositSUMArray and TotalDepositArray are distinct keys, Total_SUM_ versus Total_.
        /// </summary>
        public const string TotalDepositSUMArray = "OUTPUT_Total_SUM_DepositArray";
        public const string TotalDepositArray = "OUTPUT_Total_DepositArray";
        public const string TotalBOYMarketValueArray = "OUTPUT_TotalBoy_MarketValueArray";
        public const string TotalOneTimeWithdrawals = "OUTPUT_Total_AdHocArray";
        /// <summary>
        /// The UI_ versions carry Total in the member name. GuaranteedIncomeTotalYearlyAmountArray
        /// is the UI_ counterpart of GuaranteedIncomeYearlyAmountArray, and the YearlyMonthly pair
        /// works the same way.
        /// </summary>
        public const string GuaranteedIncomeYearlyAmountArray = "OUTPUT_YearlyGIAmountArray";
        public const string GuaranteedIncomeTotalYearlyAmountArray = "OUTPUT_UI_YearlyGIAmountArray";
        public const string TotalGuaranteedIncomeYearlyMonthlyAmountArray = "OUTPUT_UI_YearlyMonthlyGIAmountArray";
        public const string GuaranteedIncomeYearlyMonthlyAmountArray = "OUTPUT_YearlyMonthlyGIAmountArray";
        public const string TotalRRIFPaymentArray = "OUTPUT_Total_RRIFPaymentArray";
        /// <summary>
        /// These are three distinct keys: Total_TotalYearlyWithdrawalArray, its SUM_ form and its
        /// NoGI form.
        /// </summary>
        public const string TotalYearlyWithdrawalArray = "OUTPUT_Total_TotalYearlyWithdrawalArray";
        public const string SUMTotalYearlyWithdrawalArray = "OUTPUT_SUM_Total_TotalYearlyWithdrawalArray";
        public const string TotalYearlyWithdrawalNoGIArray = "OUTPUT_Total_TotalYearlyWithdrawalNoGIArray";
        public const string TotalMarketValueArray = "OUTPUT_Total_MarketValueArray";
        public const string TotalMaturityBenefitArray = "OUTPUT_Total_MaturityBenefitArray";
        /// <summary>
        /// The transfer guidance keys vary on three axes: LumpSum or Recurring, Pct or Amt, and
        /// To_Estate or To_Pension, giving eight keys. Member names end in MarketValueArray, but
        /// the values end in TransferGuidanceArray.
        /// </summary>
        public const string TransferLumpSumPctInvestmentToEstateMarketValueArray = "OUTPUT_Inv_To_Estate_LumpSumPctTransferGuidanceArray";
        public const string TransferLumpSumPctInvestmentToIncomeMarketValueArray = "OUTPUT_Inv_To_Pension_LumpSumPctTransferGuidanceArray";
        public const string TransferRecurringPctInvestmentToEstateMarketValueArray = "OUTPUT_Inv_To_Estate_RecurringPctTransferGuidanceArray";
        public const string TransferRecurringPctInvestmentToIncomeMarketValueArray = "OUTPUT_Inv_To_Pension_RecurringPctTransferGuidanceArray";
        public const string TransferLumpSumAmtInvestmentToEstateMarketValueArray = "OUTPUT_Inv_To_Estate_LumpSumAmtTransferGuidanceArray";
        public const string TransferLumpSumAmtInvestmentToIncomeMarketValueArray = "OUTPUT_Inv_To_Pension_LumpSumAmtTransferGuidanceArray";
        public const string TransferRecurringAmtInvestmentToEstateMarketValueArray = "OUTPUT_Inv_To_Estate_RecurringAmtTransferGuidanceArray";
        public const string TransferRecurringAmtInvestmentToIncomeMarketValueArray = "OUTPUT_Inv_To_Pension_RecurringAmtTransferGuidanceArray";
        /// <summary>
        /// The ad hoc withdrawal guidance keys are distinct from the plain Class_AdHocArray keys.
        /// </summary>
        public const string PensionAdHocWithdrawalGuidanceArray = "OUTPUT_Pension_AdHocWithdrawalGuidanceArray";
        public const string InvAdHocWithdrawalGuidanceArray = "OUTPUT_Inv_AdHocWithdrawalGuidanceArray";
        public const string EstateAdHocWithdrawalGuidanceArray = "OUTPUT_Estate_AdHocWithdrawalGuidanceArray";
        /// <summary>
        /// InvThenEstate is the only combined-class recurring guidance key. The next two share
        /// their values with InvestmentRecurringWithdrawalGuidanceArray and
        /// EstateRecurringWithdrawalGuidanceArray.
        /// </summary>
        public const string RecurringWithdrawalInvestmentThenEstateMarketValueArray = "OUTPUT_InvThenEstate_RecurringWithdrawalGuidanceArray";
        public const string RecurringWithdrawalInvestmentMarketValueArray = "OUTPUT_Inv_RecurringWithdrawalGuidanceArray";
        public const string RecurringWithdrawalEstateMarketValueArray = "OUTPUT_Estate_RecurringWithdrawalGuidanceArray";
        public const string ElectIncomeYearProjectionLinesArray = "OUTPUT_Pension_SliderProjectionLineArray";
        /// <summary>
        /// The value is OUTPUT_InvDepleated_ProjectedGI, a single value with no Array suffix.
        /// </summary>
        public const string ElectIncomeDepleatedInvestmentProjected = "OUTPUT_InvDepleated_ProjectedGI";
        public const string ElectIncomeDepleatedEstateProjected = "OUTPUT_EstateDepleated_ProjectedGI";
        public const string ElectIncomeDepleatedInvestmentThanEstateProjected = "OUTPUT_EstateDepleated_ProjectedGI";
        /// <summary>
        /// A single value, not an array.
        /// </summary>
        public const string EffectiveElectionAge = "OUTPUT_EffectiveElectionAge";
        /// <summary>
        /// These three share keys with the OneTimeWithdrawals members above, so either name gives
        /// the same entry.
        /// </summary>
        public const string WithdrawalsInvestmentMarketValueArray = "OUTPUT_Inv_AdHocArray";
        public const string WithdrawalsEstateMarketValueArray = "OUTPUT_Estate_AdHocArray";
        public const string WithdrawalsPensionMarketValueArray = "OUTPUT_Pension_AdHocArray";
        public const string SUMGIAmountArray = "OUTPUT_SUM_GI_AmountArray";
        /// <summary>
        /// A UI_GI_ single value, not an array.
        /// </summary>
        public const string MAPIsSatisfied = "OUTPUT_UI_GI_MAPIsSatisfied";
        public const string ValidationMessageIdArray = "OUTPUT_ValidationMessageIDArray";
        public const string ValidationMessageTransactionGuidArray = "OUTPUT_ValidationMessageTransactionGUIDArray";
        /// <summary>
        /// The solved results are single values. SolvedDepositAmount maps to OUTPUT_SolvedAmount,
        /// without Deposit.
        /// </summary>
        public const string SolvedDepositAmount = "OUTPUT_SolvedAmount";
        public const string SolvedLumpSumAmount = "OUTPUT_SolvedLumpSumAmount";
        public const string SolvedTransferDuration = "OUTPUT_SolvedTransferDuration";
        public const string BaseAmountArray = "OUTPUT_BaseAmountArray";
        public const string DeferralBonusArray = "OUTPUT_DeferralBonusAmountArray";
        public const string PIBBonusAmountArray = "OUTPUT_PIBBonusAmountArray";
        /// <summary>
        /// This is the only value here ending in ArrayKey rather than Array, and the member name
        /// keeps the same suffix.
        /// </summary>
        public const string BasePlusDeferralAmountArrayKey = "OUTPUT_BasePlusDeferralAmountArrayKey";
        public const string BaseAmountMIBArray = "OUTPUT_BaseAmountMIBArray";
        /// <summary>
        /// Shares OUTPUT_BaseAmountMIBArray with BaseAmountMIBArray.
        /// </summary>
        public const string GuaranteedIncome = "OUTPUT_BaseAmountMIBArray";
        /// <summary>
        /// The ForGraph keys are separate entries from the plain keys with the same stem, and the
        /// GI one adds a UI_ segment: OUTPUT_UI_YearlyGIAmountForGraphArray.
        /// </summary>
        public const string DeferralBonusAmountForGraphArray = "OUTPUT_DeferralBonusAmountForGraphArray";
        public const string BaseAmountMIBForGraphArray = "OUTPUT_BaseAmountMIBForGraphArray";
        public const string YearlyGIAmountForGraphArray = "OUTPUT_UI_YearlyGIAmountForGraphArray";
        public const string TotalPreElectTotalYearlyWithdrawalNoGIArray = "OUTPUT_Total_PreElectTotalYearlyWithdrawalNoGIArray";
        public const string TotalPostElectTotalYearlyWithdrawalNoGIArray = "OUTPUT_Total_PostElectTotalYearlyWithdrawalNoGIArray";
        public const string PIBBonusAmountForGraphArray = "OUTPUT_PIBBonusAmountForGraphArray";
        public const string IssueAgeForGraph = "OUTPUT_IssueAgeForGraph";
        public const string UiGuidanceFox2 = "OUTPUT_UI_GUIDANCE_FOX2";
        /// <summary>
        /// The ForDataArray keys form a third set, apart from both the plain and the ForGraph keys.
        /// TotalIncomeArrayForDataArray and WithdrawalArrayForDataArray have no plain twin here.
        /// </summary>
        public const string TotalIncomeArrayForDataArray = "OUTPUT_TotalIncomeArrayForDataArray";
        public const string BasePlusDeferralAmountForDataArray = "OUTPUT_BasePlusDeferralAmountForDataArray";
        public const string BaseAmountMIBArrayForDataArray = "OUTPUT_BaseAmountMIBArrayForDataArray";
        public const string PIBBonusAmountArrayForDataArray = "OUTPUT_PIBBonusAmountArrayForDataArray";
        public const string YearlyGIAmountArrayForDataArray = "OUTPUT_YearlyGIAmountArrayForDataArray";
        public const string WithdrawalArrayForDataArray = "OUTPUT_WithdrawalArrayForDataArray";
    }
}
