/*
 * Checks an illustration's premium, withdrawal, loan, dividend and segment inputs against computed
 * results, and raises numbered messages through Function_ULIllustrationTriggerValidation. It first
 * reads values from the four collections by fixed keys. It then records in PremiumsDataCollection
 * the first and last year in which withdrawals or loans are illustrated. Trigger-timing checks for
 * the two dividend options set ValidationFlag, which suppresses the distribution minimum check and
 * the requested-versus-illustrated shortfall check; the later checks on offset year, premium size,
 * switch-to-cash year and plus payments are evaluated in every call. Each message call returns a
 * collection that replaces PremiumsDataCollection, so later reads and calls work on that returned
 * collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.CalcEngine.Generated.Function;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Holds no state apart from the shared helper; all data comes in through the dictionaries and
    /// leaves through the returned premium collection.
    /// </summary>
    public static class Function_WLIllustrationValidateScenario
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then reused by every
        /// call for lookups, conversions and writes.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Of the four collections, only PremiumsDataCollection is written to. The result is
        /// whatever the last message call returned, or the passed-in PremiumsDataCollection if no
        /// message was raised.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> PremiumsDataCollection, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> DividendsDataCollection)
        {
            double vbDbl_ONE = 1;
            double vbDbl_Zero = 0;
            int vbInt_Zero = 0;
            bool vbBool_True = true;
            bool vbBool_False = false;
            // YearCtr is added to zero-based list indexes to turn them into one-based policy
            // years. It is also the value a trigger entry must equal to mark a year.
            int YearCtr = 1;
            int SetZero = 0;
            string NANumberFormat = Convert.ToString("NA");
            string RiderType20YrGIO = Convert.ToString("76");
            string RiderType30YrGIO = Convert.ToString("77");
            string ConstStatementCode520 = Convert.ToString("520");
            string ConstStatementCode530 = Convert.ToString("530");
            string ConstStatementCode162 = Convert.ToString("162");
            string ConstStatementCode1618 = Convert.ToString("1618");
            string ConstFlatMCSVRateZero = Convert.ToString("06");
            string ConstValueOne = Convert.ToString("08");

            // N136Flag records a failed distribution minimum and ValidationFlag a failed
            // withdrawal timing check; either one suppresses the shortfall check further down.
            bool N136Flag = vbBool_False;
            bool ValidationFlag = vbBool_False;
            int YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            // Each list is first built empty and then replaced by the stored object. The cast
            // needs that object to be a List<double?>, or it throws InvalidCastException.
            List<double?> TotalPremiumArray = new List<double?>(AsHelper.ToInt(vbInt_Zero));TotalPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(vbDbl_Zero), AsHelper.ToInt(vbInt_Zero)));
            TotalPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");
            // The year-0 total premium is compared later with the 50,000 limit that gates the
            // segment checks.
            double PremiumValueFromYear0 = AsHelper.ToDouble(AsHelper.ItemAtIndex(TotalPremiumArray, AsHelper.ToInt(vbInt_Zero)));
            List<double?> PlusPaymentArray = new List<double?>(AsHelper.ToInt(vbInt_Zero));PlusPaymentArray.AddRange(Enumerable.Repeat<double?>(new double?(vbDbl_Zero), AsHelper.ToInt(vbInt_Zero)));
            PlusPaymentArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PlusPaymentArrayKey");
            List<int?> MaxPlusPaymentTriggerArray = new List<int?>(AsHelper.ToInt(vbInt_Zero));MaxPlusPaymentTriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(vbInt_Zero), AsHelper.ToInt(vbInt_Zero)));
            MaxPlusPaymentTriggerArray = (List<int?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MaxPlusPaymentTriggerArrayKey");
            int PlusPaymentDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "PlusPaymentDurationKey"));
            List<double?> RequestedWithdrawalsArray = new List<double?>(AsHelper.ToInt(vbInt_Zero));RequestedWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(new double?(vbDbl_Zero), AsHelper.ToInt(vbInt_Zero)));
            RequestedWithdrawalsArray = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "RequestedWithdrawalsArrayKey");
            List<int?> WithdrawalsTriggerArray = new List<int?>(AsHelper.ToInt(vbInt_Zero));WithdrawalsTriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(vbInt_Zero), AsHelper.ToInt(vbInt_Zero)));
            WithdrawalsTriggerArray = (List<int?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "WithdrawalsTriggerArrayKey");
            List<double?> RequestedLoansArray = new List<double?>(AsHelper.ToInt(vbInt_Zero));RequestedLoansArray.AddRange(Enumerable.Repeat<double?>(new double?(vbDbl_Zero), AsHelper.ToInt(vbInt_Zero)));
            RequestedLoansArray = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "RequestedLoansArrayKey");
            List<string> DividendOptionArray = new List<string>(AsHelper.ToInt(vbInt_Zero));DividendOptionArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(vbInt_Zero)));
            DividendOptionArray = (List<string>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "DividendOptionArrayKey");
            // The first-year dividend option decides which trigger timing check and which
            // switch-to-cash message apply.
            string DivOptYrOne = Convert.ToString(AsHelper.ItemAtIndex(DividendOptionArray, AsHelper.ToInt(vbInt_Zero)));
            string DistributionType = Convert.ToString(AsHelper.ItemAtIndex(DividendsInputDataCollection, "DistributionTypeKey"));
            string PointToOffset = Convert.ToString(AsHelper.ItemAtIndex(DividendsInputDataCollection, "PremiumOffsetMethodKey"));
            string PointToConvert = Convert.ToString(AsHelper.ItemAtIndex(DividendsInputDataCollection, "SwitchToCashMethodKey"));
            // Requested years come from the input collection, current years from
            // DividendsDataCollection. Comparing each pair shows whether the computed year fell
            // later than the one asked for.
            int ReqPremiumOffsetYear = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsInputDataCollection, "RequestedYearOfOffsetKey"));
            int CurrPremiumOffsetYear = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection, "YearOfPremiumOffsetKey"));
            int ReqSwitchToCashYear = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsInputDataCollection, "RequestedSwitchToCashYearKey"));
            int CurrSwitchToCashYear = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection, "SwitchToCashYearKey"));
            List<double?> PolicyWithdrawalsArray = new List<double?>(AsHelper.ToInt(vbInt_Zero));PolicyWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(new double?(vbDbl_Zero), AsHelper.ToInt(vbInt_Zero)));
            PolicyWithdrawalsArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "PolicyWithdrawalsArrayKey");
            List<double?> PolicyLoansArray = new List<double?>(AsHelper.ToInt(vbInt_Zero));PolicyLoansArray.AddRange(Enumerable.Repeat<double?>(new double?(vbDbl_Zero), AsHelper.ToInt(vbInt_Zero)));
            PolicyLoansArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "PolicyLoansArrayKey");
            double TotalRequestedWithdrawals = AsHelper.ToDouble(AsHelper.ItemAtIndex(DividendsInputDataCollection, "RequestedWDActivityKey"));
            // LINQ Sum over double? skips null entries and returns 0 for an empty list, so Value
            // yields a number once the list itself exists.
            double TotalWithdrawalsAmounts = PolicyWithdrawalsArray.Sum().Value;
            double TotalRequestedLoans = AsHelper.ToDouble(AsHelper.ItemAtIndex(DividendsInputDataCollection, "RequestedLoanActivityKey"));
            double TotalBorrowedLoanAmounts = PolicyLoansArray.Sum().Value;
            double PlusPaymentFromYear0 = AsHelper.ToDouble(AsHelper.ItemAtIndex(PlusPaymentArray, AsHelper.ToInt(vbInt_Zero)));
            int MaxPlusPaymentTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(MaxPlusPaymentTriggerArray, AsHelper.ToInt(vbInt_Zero)));
            // Set to 1 when the first year has a plus payment, either as an amount or as a first
            // trigger equal to 1; it gates the W200 scan at the end.
            double FlagPlusPaymentInYear0 = vbDbl_Zero;
            if (PlusPaymentFromYear0 > vbDbl_Zero || MaxPlusPaymentTrigger == YearCtr)
            {
                FlagPlusPaymentInYear0 = vbDbl_ONE;
            } 

            bool FlagWDLoanIllustrated = vbBool_False;
            int WDLoanFirstYear = SetZero;
            int WDLoanLastYear = SetZero;
            // The year range is computed only when some withdrawal or loan is actually
            // illustrated; otherwise the flag stays false and both years stay 0.
            if (TotalWithdrawalsAmounts + TotalBorrowedLoanAmounts > vbDbl_Zero)
            {
                FlagWDLoanIllustrated = vbBool_True;
                List<double?> TotalWDLoanArray = new List<double?>();
                // The combined array is sized to the shorter of the two policy arrays, so each
                // index summed below has an entry in both.
                AsHelper.Resize(ref TotalWDLoanArray, AsHelper.GetMinLength(new IList[]{PolicyWithdrawalsArray, PolicyLoansArray}));
                for (int i = 0; i < TotalWDLoanArray.Count; i++)
                {
                    TotalWDLoanArray[i] = PolicyWithdrawalsArray[i].Value + PolicyLoansArray[i].Value;
                }
                // Records the first and last one-based year with a positive combined amount.
                // Example: amounts [0, 500, 0, 300] over 4 years give a first year of 2 and a last
                // year of 4. Zero works as a "not yet set" marker because found years start at 1.
                for (int i = 0; i < YearsToIllustrate; i++)
                {
                    int Temp_Year = i;
                    double AmountWithdReq = AsHelper.ToDouble(AsHelper.ItemAtIndex(TotalWDLoanArray, Temp_Year));
                    if (AmountWithdReq > vbDbl_Zero)
                    {
                        WDLoanLastYear = Temp_Year + YearCtr;
                        if (WDLoanFirstYear == SetZero)
                        {
                            WDLoanFirstYear = Temp_Year + YearCtr;
                        } 

                    } 

                }
            } 

            // These three values are stored before any message is raised, whether or not anything
            // was illustrated.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "FlagWDLoanIllustratedKey", FlagWDLoanIllustrated);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "WDLoanFirstYearPrimaryKey", WDLoanFirstYear);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "WDLoanLastYearPrimaryKey", WDLoanLastYear);
            // The timing checks run only when the user asked for some withdrawals.
            if (TotalRequestedWithdrawals > vbDbl_Zero)
            {
                // Defaults to one past the last illustrated year when no trigger equals 1.
                // Example: 10 years with WithdrawalsTriggerArray[3] == 1 and no earlier 1 gives
                // year 4.
                int FirstWithdrawalYear = YearsToIllustrate + YearCtr;
                for (int i = 0; i < YearsToIllustrate; i++)
                {
                    int Temp_Year = i;
                    int WithdrawTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(WithdrawalsTriggerArray, Temp_Year));
                    if (WithdrawTrigger == YearCtr)
                    {
                        FirstWithdrawalYear = Temp_Year + YearCtr;
                        break;}
                } 

                int FirstLoanYear = SetZero;
                // Scans TotalPremiumArray from the last year backwards to find the last year with
                // a positive premium. Example: 10 years with premiums positive through index 6
                // stop at i = 3, where YearJX = 6, giving FirstLoanYear 7. It stays 0 if no
                // premium is positive or the option is neither one.
                if (DivOptYrOne == ConstStatementCode1618 || DivOptYrOne == ConstStatementCode162)
                {
                    for (int i = 0; i < YearsToIllustrate; i++)
                    {
                        int Temp_Year = i;
                        int YearJX = YearsToIllustrate - YearCtr - Temp_Year;
                        double AmountWithdReq = AsHelper.ToDouble(AsHelper.ItemAtIndex(TotalPremiumArray, YearJX));
                        if (AmountWithdReq > vbDbl_Zero)
                        {
                            FirstLoanYear = YearJX + YearCtr;
                            break;}
                    } 

                } 

                int FirstEnhancementYear = SetZero;
                // Only the option in ConstStatementCode1618 takes part in the enhancement check.
                if (DivOptYrOne == ConstStatementCode1618)
                {
                    List<double?> BOYTotalPUAArray = new List<double?>(AsHelper.ToInt(vbInt_Zero));BOYTotalPUAArray.AddRange(Enumerable.Repeat<double?>(new double?(vbDbl_Zero), AsHelper.ToInt(vbInt_Zero)));
                    BOYTotalPUAArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "BOYTotalPUAArrayKey");
                    double RequestedEnhancementAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "RequestedEnhancementAmountKey"));
                    double MaximumEnhancement = AsHelper.ToDouble(AsHelper.ItemAtIndex(DividendsInputDataCollection, "MaximumEnhancementKey"));
                    // The threshold is the smaller of the requested enhancement and the maximum;
                    // for example, 8,000 requested against a 5,000 maximum gives 5,000.
                    double MinimumPUA = AsHelper.MinOf(RequestedEnhancementAmount, MaximumEnhancement);
                    FirstEnhancementYear = SetZero;
                    // Scans backwards for the last year whose beginning-of-year PUA total is below
                    // the threshold. Example: 10 years where only indexes 0 to 4 fall below it
                    // give FirstEnhancementYear 5.
                    for (int i = 0; i < YearsToIllustrate; i++)
                    {
                        int Temp_Year = i;
                        int YearJY = YearsToIllustrate - YearCtr - Temp_Year;
                        double AmountWithdReq = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYTotalPUAArray, YearJY));
                        if (AmountWithdReq < MinimumPUA)
                        {
                            FirstEnhancementYear = YearJY + YearCtr;
                            break;}
                    } 

                } 

                // Assigned and read only inside the two option branches below.
                int MaxLoanTrigger;
                if (DivOptYrOne == ConstStatementCode1618)
                {
                    // For this option the trigger is the later of the year after the last premium
                    // and the year after the last short-PUA year. Example: max(7 + 1, 5 + 1) = 8,
                    // so a first withdrawal in year 4 raises W193.
                    MaxLoanTrigger = AsHelper.MaxOf(FirstLoanYear + YearCtr, FirstEnhancementYear + YearCtr);
                    if (FirstWithdrawalYear < MaxLoanTrigger)
                    {
                        string MessageNo = Convert.ToString("W193");
                        PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx,PremiumsDataCollection,MessageNo);
                        ValidationFlag = vbBool_True;
                    } 

                } 

                if (DivOptYrOne == ConstStatementCode162)
                {
                    // For this option the trigger is the earlier of the year after the last
                    // premium and the current offset year. Example: min(7 + 1, 6) = 6, so
                    // withdrawals starting in year 5 or earlier raise W194.
                    MaxLoanTrigger = AsHelper.MinOf(FirstLoanYear + YearCtr, CurrPremiumOffsetYear);
                    if (FirstWithdrawalYear < MaxLoanTrigger)
                    {
                        string MessageNo = Convert.ToString("W194");
                        PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx,PremiumsDataCollection,MessageNo);
                        ValidationFlag = vbBool_True;
                    } 

                } 

            } 

            // Checked only when no timing message was raised, and only for the two distribution
            // types.
            if (ValidationFlag == vbBool_False && (DistributionType == ConstStatementCode520 || DistributionType == ConstStatementCode530))
            {
                string ProdShortName = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
                double SSPPLMinRefundablePremWithRF = vbDbl_Zero;
                double SSPPLMinRefundablePremWithoutRF = vbDbl_Zero;
                // The minimums are non-zero only for this one product. For any other product both
                // stay 0, so the flag is set only when the solved amount is negative.
                if (ProdShortName == "SELDEVEX_PAR")
                {
                    SSPPLMinRefundablePremWithRF = AsHelper.ToDouble(250.0);
                    SSPPLMinRefundablePremWithoutRF = AsHelper.ToDouble(250.0);
                } 

                // The solved withdrawal or loan amount is compared with the minimum for the
                // distribution type in use.
                double WithdrawFirstYear = AsHelper.ToDouble(AsHelper.ItemAtIndex(DividendsDataCollection, "SolvedWDLoanAmountKey"));
                if (DistributionType == ConstStatementCode520 && WithdrawFirstYear < SSPPLMinRefundablePremWithoutRF)
                {
                    N136Flag = vbBool_True;
                } 

                if (DistributionType == ConstStatementCode530 && WithdrawFirstYear < SSPPLMinRefundablePremWithRF)
                {
                    N136Flag = vbBool_True;
                } 

                // A single message is raised when either distribution check fails.
                if (N136Flag == vbBool_True)
                {
                    string MessageN136 = Convert.ToString("N126");
                    PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx,PremiumsDataCollection,MessageN136);
                } 

            } 

            // Reached only when neither earlier block raised a message. N127 follows if the
            // illustrated withdrawal or loan total falls short of the requested total.
            if (ValidationFlag == vbBool_False && N136Flag == vbBool_False)
            {
                if (TotalWithdrawalsAmounts < TotalRequestedWithdrawals || TotalBorrowedLoanAmounts < TotalRequestedLoans)
                {
                    string MessageNo = Convert.ToString("N127");
                    PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx,PremiumsDataCollection,MessageNo);
                } 

            } 

            // Read from the current PremiumsDataCollection, which may already be the one returned
            // by an earlier message call.
            bool N136FlagKey = AsHelper.ToBool(AsHelper.ItemAtIndex(PremiumsDataCollection, "N136FlagKey"));
            if (N136FlagKey == vbBool_True)
            {
                string MessageNo = Convert.ToString("N136");
                PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx,PremiumsDataCollection,MessageNo);
            } 

            bool N137FlagKey = AsHelper.ToBool(AsHelper.ItemAtIndex(PremiumsDataCollection, "N137FlagKey"));
            if (N137FlagKey == vbBool_True)
            {
                string MessageNo = Convert.ToString("N137");
                PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx,PremiumsDataCollection,MessageNo);
            } 

            // W161 is raised when the computed offset year came later than requested and the
            // offset method equals ConstFlatMCSVRateZero.
            if (ReqPremiumOffsetYear < CurrPremiumOffsetYear && PointToOffset == ConstFlatMCSVRateZero)
            {
                string MessageNo = Convert.ToString("W161");
                PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx,PremiumsDataCollection,MessageNo);
            } 

            // W164 is raised when the offset year lies beyond the illustrated years, for any
            // offset method other than NA.
            if (CurrPremiumOffsetYear > YearsToIllustrate && PointToOffset != NANumberFormat)
            {
                string MessageNo = Convert.ToString("W164");
                PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx,PremiumsDataCollection,MessageNo);
            } 

            // The segment scan runs only for a year-0 premium above 50,000.
            double MaximumPremiumArchetypeLimit = AsHelper.ToDouble(50000);
            if (PremiumValueFromYear0 > MaximumPremiumArchetypeLimit)
            {
                bool IsSSPPL = vbBool_False;
                bool IsSSPPLFlex = vbBool_False;
                List<string> TemSegmentsGUIDArray = new List<string>(AsHelper.ToInt(vbInt_Zero));TemSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(vbInt_Zero)));
                // Segment product codes are stored under keys built from each segment GUID: a GUID
                // g is looked up as SegmentProductCode_g.
                TemSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "SegmentsGUIDArrayKey");
                int NoOfSegments = TemSegmentsGUIDArray.Count;
                for (int i = 0; i < NoOfSegments; i++)
                {
                    int Illus_CoverageIndex = i;
                    string TemSegmentGuid = Convert.ToString(AsHelper.ItemAtIndex(TemSegmentsGUIDArray, Illus_CoverageIndex));
                    string TemSegmentProductCode = "SegmentProductCode_" + TemSegmentGuid;
                    string ProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, TemSegmentProductCode));
                    if (ProductCode == RiderType20YrGIO)
                    {
                        IsSSPPL = vbBool_True;
                    } 

                    if (ProductCode == RiderType30YrGIO)
                    {
                        IsSSPPLFlex = vbBool_True;
                    } 

                }
                // Each flag raises its message at most once, however many segments match, and both
                // messages can be raised in one call.
                if (IsSSPPL == vbBool_True)
                {
                    string MessageNo = Convert.ToString("W170");
                    PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx,PremiumsDataCollection,MessageNo);
                } 

                if (IsSSPPLFlex == vbBool_True)
                {
                    string MessageNo = Convert.ToString("W184");
                    PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx,PremiumsDataCollection,MessageNo);
                } 

            } 

            // W186 applies the same beyond-horizon rule as W164, but to the switch-to-cash year
            // and its method.
            if (CurrSwitchToCashYear > YearsToIllustrate && PointToConvert != NANumberFormat)
            {
                string MessageNo = Convert.ToString("W186");
                PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx,PremiumsDataCollection,MessageNo);
            } 

            // When the switch to cash came later than requested under method ConstValueOne, the
            // message depends on the first-year option; any other option raises nothing.
            if (ReqSwitchToCashYear < CurrSwitchToCashYear && PointToConvert == ConstValueOne)
            {
                if (DivOptYrOne == ConstStatementCode162)
                {
                    string MessageNo = Convert.ToString("W189");
                    PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx,PremiumsDataCollection,MessageNo);
                } 

                if (DivOptYrOne == ConstStatementCode1618)
                {
                    string MessageNo = Convert.ToString("W197");
                    PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx,PremiumsDataCollection,MessageNo);
                } 

            } 

            // The scan applies only when the first year has a plus payment and its duration fits
            // within the illustrated years.
            if (FlagPlusPaymentInYear0 > vbDbl_Zero && PlusPaymentDuration <= YearsToIllustrate)
            {
                // Counts the years from the current offset year through the last illustrated year.
                // Example: 20 years with offset year 12 gives 9, and the shift below maps i = 0..8
                // to indexes 11..19.
                int PremiumValuesEndYear = YearsToIllustrate - CurrPremiumOffsetYear + YearCtr;
                for (int i = 0; i < PremiumValuesEndYear; i++)
                {
                    int Temp_Year = i;
                    Temp_Year = (Temp_Year + CurrPremiumOffsetYear - YearCtr);
                    double PlusPaymentTemp = AsHelper.ToDouble(AsHelper.ItemAtIndex(PlusPaymentArray, Temp_Year));
                    if (PlusPaymentTemp > vbDbl_Zero)
                    {
                        string MessageNo = Convert.ToString("W200");
                        PremiumsDataCollection = Function_ULIllustrationTriggerValidation.Execute(illusCtx,PremiumsDataCollection,MessageNo);
                        // The break limits W200 to one message even when several later years carry
                        // plus payments.
                        break;}
                } 

            } 

            // This is the collection from the last message call made, so the caller must use it
            // rather than its own reference.
            return PremiumsDataCollection;
        }

}
}
