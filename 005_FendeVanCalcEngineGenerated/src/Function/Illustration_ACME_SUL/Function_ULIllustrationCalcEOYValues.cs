/*
 * Records one illustration year's end-of-year results. It reads scalar values from the scenario
 * data dictionary and appends each one to a matching per-year list kept in the output arrays
 * dictionary, then returns that dictionary. The stop option and lapse flag choose which groups
 * run. Option "01" appends deposit limits and planned deposits. Option "03" appends balances,
 * withdrawals and loans, and when not lapsed also charges, tax figures and per-coverage cost of
 * insurance data. Year one also stores single first-year deposit values. The per-segment writes
 * land at slot year minus one of lists this call has just grown by one, so each list is expected
 * to hold one entry for every earlier year.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Keeps no state of its own apart from the helper field below, so every call to Execute works
    /// only on the three arguments it is given and on the dictionaries nested inside them.
    /// </summary>
    public static class Function_ULIllustrationCalcEOYValues

    {

        #region Dependency AsHelper
        
        /// <summary>
        /// Resolved from the Ninject kernel once, when the static class is first initialized, and
        /// then reused by every call. All the conversions, dictionary reads and writes, list
        /// lookups, index searches and appends below go through this helper. Its behaviour on a
        /// missing key, a null entry or a value of the wrong type therefore decides what this
        /// method does in those cases.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        #endregion

        #region Execute
        // Function : ULIllustrationCalcEOYValues
        // Return : Dictionary<String, Object>
        // Parameter : illusCtx(x : clr - parameter), ScenarioDataCollection(x : IllustrationScenarioDataKey from Scenario)
        #region Method Body
        public static Dictionary<String, Object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<String, Object> ScenarioDataCollection, Dictionary<String, Object> OutputArraysCollection)
        {
            // Every local constant from here on is built afresh on each call. The comparisons
            // further down use Str_01_PlanStatus, Str_03_PlanStatus, Str_12_RateBasisCode,
            // Str_04_OwnerType, Str_04_CSVType, the two-digit InsOptCode strings from Str_22
            // onward, Int_Zero, Int_One, Int_Two, Dec_Zero and Boo_False. Several names share one
            // value, such as "01" or "04", so a comparison depends only on the string value and
            // not on the name chosen for it.
            Double Dec_BigNumber = AsHelper.ToDouble(999999999999);
            Int32 Int_One = AsHelper.ToInt(1);
            Double Dec_One = AsHelper.ToDouble(1);
            // Dec_Zero is the value appended to every per-coverage COI, benefit and flat extra
            // list before the segment loop overwrites the slots that belong to segments present
            // this year.
            Double Dec_Zero = AsHelper.ToDouble(0);
            // Int_Zero serves both as the first list index and as the client position that selects
            // the primary arrays. Int_One does the same for the secondary arrays, and it is also
            // the year number that triggers the first-year step.
            Int32 Int_Zero = AsHelper.ToInt(0);
            Int32 Int_MinusOne = AsHelper.ToInt(-1);
            Double Dec_MinusOne = AsHelper.ToDouble(-1);
            String Str_Checked = Convert.ToString("CHECKED");
            String Str_UnChecked = Convert.ToString("UNCHECKED");
            Boolean Boo_True = AsHelper.ToBool(true);
            Boolean Boo_False = AsHelper.ToBool(false);
            String Str_01 = Convert.ToString("01");
            String Str_00 = Convert.ToString("00");
            Int32 Int_PositiveOne = AsHelper.ToInt(1);
            Int32 Int_NoChange = AsHelper.ToInt(0);
            String Str_NA = Convert.ToString("NA");
            Double Dec_MathPi = AsHelper.ToDouble(3.141592);
            Int32 Int_Two = AsHelper.ToInt(2);
            String Str_01_SegmentType = Convert.ToString("01");
            String Str_02_SegmentType = Convert.ToString("02");
            String Str_01_PlanType = Convert.ToString("01");
            String Str_02_PlanType = Convert.ToString("02");
            // Holds "01". The stop option is compared with it to pick the deposit-only path. In
            // the segment loop, each segment's status code is compared with it, and a match admits
            // the segment.
            String Str_01_PlanStatus = Convert.ToString("01");
            // Holds "03". The stop option must equal it for the withdrawal and loan block and also
            // for the large block that follows the year-one step.
            String Str_03_PlanStatus = Convert.ToString("03");
            String Str_01_RateBasisCode = Convert.ToString("01");
            // Holds "12". When the deposit modality equals this value, the year-one step derives
            // the effective first-year limits from twelve times the monthly limits instead of
            // using the yearly ones.
            String Str_12_RateBasisCode = Convert.ToString("12");
            String Str_T10_RateBasisCode = Convert.ToString("T10");
            String Str_T10RPB_RateBasisCode = Convert.ToString("T10RPB");
            String Str_T15_RateBasisCode = Convert.ToString("T15");
            String Str_T20_RateBasisCode = Convert.ToString("T20");
            String Str_T30_RateBasisCode = Convert.ToString("T30");
            String Str_01_IntBasisCode = Convert.ToString("01");
            String Str_02_IntBasisCode = Convert.ToString("02");
            String Str_03_IntBasisCode = Convert.ToString("03");
            String Str_01_FundType = Convert.ToString("01");
            String Str_03_FundType = Convert.ToString("03");
            String Str_02_FundType = Convert.ToString("02");
            String Str_04_FundType = Convert.ToString("04");
            String Str_37_AccountType = Convert.ToString("37");
            String Str_01_InsOptCode = Convert.ToString("01");
            String Str_35_InsOptCode = Convert.ToString("35");
            String Str_20_InsOptCode = Convert.ToString("20");
            String Str_07_InsOptCode = Convert.ToString("07");
            String Str_00_InsOptCode = Convert.ToString("00");
            String Str_01_ClientType = Convert.ToString("01");
            String Str_02_ClientType = Convert.ToString("02");
            String Str_01_AgeBasis = Convert.ToString("01");
            String Str_02_AgeBasis = Convert.ToString("02");
            String Str_00_SexCode = Convert.ToString("00");
            String Str_11_SexCode = Convert.ToString("11");
            String Str_10_SexCode = Convert.ToString("10");
            String Str_79_RelToInsured = Convert.ToString("79");
            String Str_01_OwnerType = Convert.ToString("01");
            // Holds "04". Despite its name, it is compared with segment product codes. Segments
            // with this product code are counted, and the first two go to the primary and
            // secondary base arrays.
            String Str_04_OwnerType = Convert.ToString("04");
            String Str_71_OwnerType = Convert.ToString("71");
            String Str_34_ProdTypeCode = Convert.ToString("34");
            String Str_01_CSVType = Convert.ToString("01");
            String Str_02_CSVType = Convert.ToString("02");
            String Str_03_CSVType = Convert.ToString("03");
            // Also "04", but it is compared with a segment status code. A segment whose product
            // code and status code are both "04" is processed even though its status is not "01".
            String Str_04_CSVType = Convert.ToString("04");
            String Str_01_PlanGroupType = Convert.ToString("01");
            String Str_02_PlanGroupType = Convert.ToString("02");
            String Str_34_InsOpt = Convert.ToString("34");
            String Str_300_InsOpt = Convert.ToString("300");
            String Str_341_InsOpt = Convert.ToString("341");
            String Str_301_InsOpt = Convert.ToString("301");
            String Str_340_InsOpt = Convert.ToString("340");
            String Str_701_InsOpt = Convert.ToString("701");
            String Str_700_InsOpt = Convert.ToString("700");
            String Str_3401_InsOpt = Convert.ToString("3401");
            String Str_3402_InsOpt = Convert.ToString("3402");
            String Str_3403_InsOpt = Convert.ToString("3403");
            String Str_131_InsOpt = Convert.ToString("131");
            String Str_137_InsOpt = Convert.ToString("137");
            String Str_520_InsOpt = Convert.ToString("520");
            String Str_530_InsOpt = Convert.ToString("530");
            String Str_700_InsOpt2 = Convert.ToString("700");
            String Str_701_InsOpt2 = Convert.ToString("701");
            String Str_01_LifeEmbedFlag = Convert.ToString("01");
            String Str_02_LifeEmbedFlag = Convert.ToString("02");
            String Str_01_TransferTypeCode = Convert.ToString("01");
            String Str_02_TransferTypeCode = Convert.ToString("02");
            String Str_03_TransferTypeCode = Convert.ToString("03");
            String Str_01_BasePlanBeforePolCode = Convert.ToString("01");
            String Str_02_BasePlanBeforePolCode = Convert.ToString("02");
            String Str_01_ProductTypeOption = Convert.ToString("01");
            String Str_02_ProductTypeOption = Convert.ToString("02");
            String Str_03_ProductTypeOption = Convert.ToString("03");
            String Str_04_ProductTypeOption = Convert.ToString("04");
            String Str_05_ProductTypeOption = Convert.ToString("05");
            String Str_01_TestRuleOption = Convert.ToString("01");
            String Str_02_TestRuleOption = Convert.ToString("02");
            String Str_03_TestRuleOption = Convert.ToString("03");
            String Str_04_TestRuleOption = Convert.ToString("04");
            // From here down to Str_80_InsOptCode, these codes are matched against segment product
            // codes. The match chooses which coverage output arrays a segment's yearly values go
            // into.
            String Str_22_InsOptCode = Convert.ToString("22");
            String Str_34_InsOptCode = Convert.ToString("34");
            String Str_75_InsOptCode = Convert.ToString("75");
            String Str_76_InsOptCode = Convert.ToString("76");
            String Str_77_InsOptCode = Convert.ToString("77");
            String Str_78_InsOptCode = Convert.ToString("78");
            String Str_08_InsOptCode = Convert.ToString("08");
            String Str_80_InsOptCode = Convert.ToString("80");
            String Str_01_CommonRatesStat = Convert.ToString("01");
            String Str_02_CommonRatesStat = Convert.ToString("02");

            Int32 Int_InitialYrsCOI = AsHelper.ToInt(3);
            Int32 Int_InitialYrsEAB = AsHelper.ToInt(1);
            Int32 Int_FinalYrEAB = AsHelper.ToInt(2);
            // Read as a string and compared by value with "01" and "03". Any other value skips
            // both appending blocks and the large block. Only the year-one step and the return are
            // then left to run.
            String Str_IllusStopOption = Convert.ToString(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationStopOptionKey"));

            // Converted to a bool. False lets the withdrawal and loan block and the large block
            // both run. True keeps the large block from running, and it lets the withdrawal and
            // loan block run only when the solve trigger equals one.
            Boolean Boo_LapseFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "LapseFlagKey"));
            // The input arrays sit in a nested dictionary inside the scenario data. This method
            // takes only two values from it: the solve trigger here, and the deposit modality in
            // year one.
            Dictionary<String, Object> Dict_InputArraysCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            // Compared only with Int_One. Any other value, zero included, acts as if no solve was
            // requested, so a lapsed policy then skips the withdrawal and loan block.
            Int32 Int_SolveForTargetMathProc = AsHelper.ToInt(AsHelper.ItemAtIndex(Dict_InputArraysCollection, "SolveForTargetTriggerKey"));
            // The illustration year counts from one. Year N is written at list index N - 1 in the
            // segment loop, and only year 1 takes the first-year branch.
            Int32 Int_Year = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            
            // Path for stop option "01": appends this year's five deposit figures. It can never
            // run in the same call as the "03" blocks, which append the same five figures, so each
            // deposit list gains at most one entry per call.
            if (Str_IllusStopOption == Str_01_PlanStatus)
            {
                Double Dec_YearlyMaxDeposits;
                Dec_YearlyMaxDeposits = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMaxDepositKey"));
                // This pattern repeats for every yearly list. An empty list is created and at once
                // replaced by the list stored under the output key. The year's value is added to
                // its end, and the list is stored back under the same key. If the stored value is
                // not a List<Double?>, the cast throws; if it is null, the Add throws.
                List<Double?> yrlyMaxdepList = new List<Double?>(AsHelper.ToInt(0));
                yrlyMaxdepList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyMaxdepList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveYearlyMaxDepositsArrayKey");
                // One entry per qualifying call, so the list's length counts the calls that
                // reached this point. The entry is a nullable double, but it is never null here.
                yrlyMaxdepList.Add(new Double?(Dec_YearlyMaxDeposits));
                // Storing the list back under the same key keeps the output dictionary holding the
                // extended list, whether or not the helper returned the stored instance itself.
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveYearlyMaxDepositsArrayKey", yrlyMaxdepList);
                Double Dec_MonthlyMaxDeposits;
                // The monthly maximum goes to its own solve list, apart from the yearly one. The
                // year-one step reads this same scenario key again for the first-month maximum.
                Dec_MonthlyMaxDeposits = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthlyMaxDepositKey"));
                List<Double?> monthMaxdepList = new List<Double?>(AsHelper.ToInt(0));
                monthMaxdepList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                monthMaxdepList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveMonthlyMaxDepositsArrayKey");
                monthMaxdepList.Add(new Double?(Dec_MonthlyMaxDeposits));
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveMonthlyMaxDepositsArrayKey", monthMaxdepList);
                Double Dec_YearlyMinDeposits;
                // Minimum deposits take the same path. Yearly and monthly lists grow together, so
                // four solve lists that start with equal length stay equal across "01" calls.
                Dec_YearlyMinDeposits = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMinDepositKey"));
                List<Double?> yrlyMindepList = new List<Double?>(AsHelper.ToInt(0));
                yrlyMindepList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyMindepList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveYearlyMinDepositsArrayKey");
                yrlyMindepList.Add(new Double?(Dec_YearlyMinDeposits));
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveYearlyMinDepositsArrayKey", yrlyMindepList);
                Double Dec_MonthlyMinDeposits;
                Dec_MonthlyMinDeposits = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthlyMinDepositKey"));
                List<Double?> monthMindepList = new List<Double?>(AsHelper.ToInt(0));
                monthMindepList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                monthMindepList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveMonthlyMinDepositsArrayKey");
                monthMindepList.Add(new Double?(Dec_MonthlyMinDeposits));
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveMonthlyMinDepositsArrayKey", monthMindepList);
                Double Dec_YearlyPlannedDeposit;
                // The planned deposit goes to YearlyPlannedDepositsArrayKey, the same list that
                // receives it under stop option "03".
                Dec_YearlyPlannedDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyPlannedDepositKey"));
                List<Double?> yrlyplandepList = new List<Double?>(AsHelper.ToInt(0));
                yrlyplandepList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyplandepList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPlannedDepositsArrayKey");
                yrlyplandepList.Add(new Double?(Dec_YearlyPlannedDeposit));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPlannedDepositsArrayKey", yrlyplandepList);
            }

            // Path for stop option "03", covering balances, deposit limits, withdrawals, loans,
            // death benefit and cash value. It runs when the policy has not lapsed, or when it has
            // lapsed but the solve trigger equals one. Example: lapsed with trigger 1 runs this
            // block but not the large block below, so these lists grow by one entry while the
            // large block's lists do not.
            if (Str_IllusStopOption == Str_03_PlanStatus && (Boo_LapseFlag == Boo_False || Int_SolveForTargetMathProc == Int_One))
            {
                Double Dec_NumYrsFullYearPolicyCost;
                // The first list of the block holds the full-year policy cost years figure, stored
                // as a double like every other value appended in this method.
                Dec_NumYrsFullYearPolicyCost = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NumYrsFullYearPolicyCostKey"));
                List<Double?> numYrsFullYearPolicyCostList = new List<Double?>(AsHelper.ToInt(0));
                numYrsFullYearPolicyCostList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                numYrsFullYearPolicyCostList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNumYrsFullYearPolicyCostArrayKey");
                numYrsFullYearPolicyCostList.Add(new Double?(Dec_NumYrsFullYearPolicyCost));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNumYrsFullYearPolicyCostArrayKey", numYrsFullYearPolicyCostList);
                Double Dec_FundValue;
                // Fund value and service account balance are read from separate scenario keys and
                // appended to separate lists. No total of the two is formed here.
                Dec_FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                List<Double?> yrlyFundVal = new List<Double?>(AsHelper.ToInt(0));
                yrlyFundVal.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyFundVal = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueArrayKey");
                yrlyFundVal.Add(new Double?(Dec_FundValue));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFundValueArrayKey", yrlyFundVal);
                Double Dec_ServiceAccount;
                Dec_ServiceAccount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
                List<Double?> yrlyServiceAcc = new List<Double?>(AsHelper.ToInt(0));
                yrlyServiceAcc.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyServiceAcc = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountArrayKey");
                yrlyServiceAcc.Add(new Double?(Dec_ServiceAccount));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyServiceAccountArrayKey", yrlyServiceAcc);
                Double Dec_YearlyMaxDeposits;
                // These five deposit appends repeat the "01" path. With the stop option at "03"
                // they run here instead, so the deposit lists keep one entry for each qualifying
                // year under either option.
                Dec_YearlyMaxDeposits = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMaxDepositKey"));
                List<Double?> yrlyMaxdepList = new List<Double?>(AsHelper.ToInt(0));
                yrlyMaxdepList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyMaxdepList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveYearlyMaxDepositsArrayKey");
                yrlyMaxdepList.Add(new Double?(Dec_YearlyMaxDeposits));
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveYearlyMaxDepositsArrayKey", yrlyMaxdepList);
                Double Dec_MonthlyMaxDeposits;
                Dec_MonthlyMaxDeposits = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthlyMaxDepositKey"));
                List<Double?> monthMaxdepList = new List<Double?>(AsHelper.ToInt(0));
                monthMaxdepList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                monthMaxdepList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveMonthlyMaxDepositsArrayKey");
                monthMaxdepList.Add(new Double?(Dec_MonthlyMaxDeposits));
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveMonthlyMaxDepositsArrayKey", monthMaxdepList);
                Double Dec_YearlyMinDeposits;
                Dec_YearlyMinDeposits = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMinDepositKey"));
                List<Double?> yrlyMindepList = new List<Double?>(AsHelper.ToInt(0));
                yrlyMindepList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyMindepList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveYearlyMinDepositsArrayKey");
                yrlyMindepList.Add(new Double?(Dec_YearlyMinDeposits));
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveYearlyMinDepositsArrayKey", yrlyMindepList);
                Double Dec_MonthlyMinDeposits;
                Dec_MonthlyMinDeposits = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthlyMinDepositKey"));
                List<Double?> monthMindepList = new List<Double?>(AsHelper.ToInt(0));
                monthMindepList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                monthMindepList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "SolveMonthlyMinDepositsArrayKey");
                monthMindepList.Add(new Double?(Dec_MonthlyMinDeposits));
                AsHelper.CollectionSetValue(OutputArraysCollection, "SolveMonthlyMinDepositsArrayKey", monthMindepList);
                Double Dec_YearlyPlannedDeposit;
                Dec_YearlyPlannedDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyPlannedDepositKey"));
                List<Double?> yrlyplandepList = new List<Double?>(AsHelper.ToInt(0));
                yrlyplandepList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyplandepList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPlannedDepositsArrayKey");
                yrlyplandepList.Add(new Double?(Dec_YearlyPlannedDeposit));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPlannedDepositsArrayKey", yrlyplandepList);
                Double Dec_RequestedPreTaxWithdrawal;
                // Requested and available withdrawals are kept in separate lists. This block does
                // not compare them, so a request larger than the available amount is recorded as
                // read.
                Dec_RequestedPreTaxWithdrawal = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "RequestedPreTaxWithdrawalKey"));
                List<Double?> yrlyreqpreTaxwdrlList = new List<Double?>(AsHelper.ToInt(0));
                yrlyreqpreTaxwdrlList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyreqpreTaxwdrlList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxWithdrawalsArrayKey");
                yrlyreqpreTaxwdrlList.Add(new Double?(Dec_RequestedPreTaxWithdrawal));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyRequestedPreTaxWithdrawalsArrayKey", yrlyreqpreTaxwdrlList);
                Double Dec_AvailableWithdrawal;
                Dec_AvailableWithdrawal = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "AvailableWithdrawalKey"));
                List<Double?> yrlyAvailableWdrl = new List<Double?>(AsHelper.ToInt(0));
                yrlyAvailableWdrl.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyAvailableWdrl = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAvailableWithdrawalsArrayKey");
                yrlyAvailableWdrl.Add(new Double?(Dec_AvailableWithdrawal));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyAvailableWithdrawalsArrayKey", yrlyAvailableWdrl);
                Double Dec_RequestedPreTaxLoan;
                // Loans use the same pairing of requested and available amounts as withdrawals,
                // each with its own list.
                Dec_RequestedPreTaxLoan = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "RequestedPreTaxLoanKey"));
                List<Double?> yrlyReqPreTaxLoanList = new List<Double?>(AsHelper.ToInt(0));
                yrlyReqPreTaxLoanList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyReqPreTaxLoanList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxLoansArrayKey");
                yrlyReqPreTaxLoanList.Add(new Double?(Dec_RequestedPreTaxLoan));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyRequestedPreTaxLoansArrayKey", yrlyReqPreTaxLoanList);
                Double Dec_AvailableLoan;
                Dec_AvailableLoan = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "AvailableLoanKey"));
                List<Double?> yrlyAvailableLoanList = new List<Double?>(AsHelper.ToInt(0));
                yrlyAvailableLoanList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyAvailableLoanList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAvailableLoansArrayKey");
                yrlyAvailableLoanList.Add(new Double?(Dec_AvailableLoan));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyAvailableLoansArrayKey", yrlyAvailableLoanList);
                Double Dec_PolicyDeathBenefit;
                // Death benefit and pre-tax cash surrender value end this block. Nothing in the
                // block depends on the year number.
                Dec_PolicyDeathBenefit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyDeathBenefitKey"));
                List<Double?> yrlyPolicyDeathBen = new List<Double?>(AsHelper.ToInt(0));
                yrlyPolicyDeathBen.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyPolicyDeathBen = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPolicyDeathBenefitArrayKey");
                yrlyPolicyDeathBen.Add(new Double?(Dec_PolicyDeathBenefit));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPolicyDeathBenefitArrayKey", yrlyPolicyDeathBen);
                Double Dec_PreTaxCSV;
                Dec_PreTaxCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTaxCSVKey"));
                List<Double?> yrlyPreTaxCSV = new List<Double?>(AsHelper.ToInt(0));
                yrlyPreTaxCSV.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyPreTaxCSV = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTaxCSVArrayKey");
                yrlyPreTaxCSV.Add(new Double?(Dec_PreTaxCSV));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPreTaxCSVArrayKey", yrlyPreTaxCSV);
            }

            // Year-one step, run whatever the stop option and lapse flag. It stores single scalar
            // values under keys beginning with "First" rather than list entries. Later years skip
            // this step, so these values keep their year-one figures.
            if (Int_Year == Int_One)
            {
                Double Dec_YearlyMaxDeposits;
                Dec_YearlyMaxDeposits = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMaxDepositKey"));
                // Stored as a plain scalar in the output dictionary, beside the yearly lists,
                // under FirstYearMaxDepositKey.
                AsHelper.CollectionSetValue(OutputArraysCollection, "FirstYearMaxDepositKey", Dec_YearlyMaxDeposits);
                Double Dec_MonthlyMaxDeposits;
                Dec_MonthlyMaxDeposits = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthlyMaxDepositKey"));
                AsHelper.CollectionSetValue(OutputArraysCollection, "FirstMonthMaxDepositKey", Dec_MonthlyMaxDeposits);
                Double Dec_YearlyMinDeposits;
                Dec_YearlyMinDeposits = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyMinDepositKey"));
                AsHelper.CollectionSetValue(OutputArraysCollection, "FirstYearMinDepositKey", Dec_YearlyMinDeposits);
                Double Dec_MonthlyMinDeposits;
                Dec_MonthlyMinDeposits = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "MonthlyMinDepositKey"));
                AsHelper.CollectionSetValue(OutputArraysCollection, "FirstMonthMinDepositKey", Dec_MonthlyMinDeposits);
                String Str_DepositModalityKey;
                Str_DepositModalityKey = Convert.ToString(AsHelper.ItemAtIndex(Dict_InputArraysCollection, "DepositModalityKey"));
                // Exactly one of this branch and the next runs, because they test the same
                // modality string for inequality and for equality.
                if (Str_DepositModalityKey != Str_12_RateBasisCode)
                {
                    // For any modality other than "12", the effective first-year limits are the
                    // yearly limits exactly as read.
                    AsHelper.CollectionSetValue(OutputArraysCollection, "FirstEffMaxDepositKey", Dec_YearlyMaxDeposits);
                    AsHelper.CollectionSetValue(OutputArraysCollection, "FirstEffMinDepositKey", Dec_YearlyMinDeposits);
                }

                if (Str_DepositModalityKey == Str_12_RateBasisCode)
                {
                    // For modality "12", the effective limits are twelve times the monthly limits.
                    // Example: a monthly maximum of 250 and a monthly minimum of 40 give 3000 and
                    // 480. The yearly values read above are then not used for these two keys.
                    AsHelper.CollectionSetValue(OutputArraysCollection, "FirstEffMaxDepositKey", 12 * Dec_MonthlyMaxDeposits);
                    AsHelper.CollectionSetValue(OutputArraysCollection, "FirstEffMinDepositKey", 12 * Dec_MonthlyMinDeposits);
                }

                Double Dec_FirstMonthPlannedDeposit;
                // The yearly planned deposit key is read and stored as FirstYearPlannedDepositKey,
                // despite the local variable's name.
                Dec_FirstMonthPlannedDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyPlannedDepositKey"));
                AsHelper.CollectionSetValue(OutputArraysCollection, "FirstYearPlannedDepositKey", Dec_FirstMonthPlannedDeposit);

                // The monthly planned deposits list is read from the output dictionary, not from
                // the scenario data. It is not extended here; only its first element is used.
                List<Double?> monthlyPlandepList = new List<Double?>(AsHelper.ToInt(0));
                monthlyPlandepList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                monthlyPlandepList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyPlannedDepositsArrayKey");
                double Dec_FirstMonthAdminChrgs;
                // Index Int_Zero gives the first month's planned deposit. The list must already
                // hold at least one entry by year one.
                Dec_FirstMonthAdminChrgs = AsHelper.ToDouble(AsHelper.ItemAtIndex(monthlyPlandepList, Int_Zero));
                // The first month's planned deposit is stored as a scalar beside the other
                // first-year values.
                AsHelper.CollectionSetValue(OutputArraysCollection, "FirstMonthPlannedDepositKey", Dec_FirstMonthAdminChrgs);
            }

            // Large block, run only for stop option "03" with no lapse; the solve trigger plays no
            // part. It first appends many yearly figures. It then walks the segment data to fill
            // per-coverage arrays at index Int_Year - 1. Last, it records each base segment's NPR
            // rate and appends its issue and indexed face amounts.
            if (Str_IllusStopOption == Str_03_PlanStatus && Boo_LapseFlag == Boo_False)
            {
                Double Dec_DeathBenefitIndexedPct;
                // The death benefit indexing percentage comes first. Each figure in this block
                // reads one scenario key and appends to the Yearly... list named after it.
                Dec_DeathBenefitIndexedPct = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "DeathBenefitIndexedPctKey"));
                List<Double?> yrlyDeathBenIndxPct = new List<Double?>(AsHelper.ToInt(0));
                yrlyDeathBenIndxPct.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyDeathBenIndxPct = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyDeathBenefitIndexedPctArrayKey");
                yrlyDeathBenIndxPct.Add(new Double?(Dec_DeathBenefitIndexedPct));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyDeathBenefitIndexedPctArrayKey", yrlyDeathBenIndxPct);
                Double Dec_Net_Amount_Risk;
                // The source key is NAARKey and the target list is YearlyNAARArrayKey.
                Dec_Net_Amount_Risk = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NAARKey"));
                List<Double?> yrlyNAARList = new List<Double?>(AsHelper.ToInt(0));
                yrlyNAARList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyNAARList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNAARArrayKey");
                yrlyNAARList.Add(new Double?(Dec_Net_Amount_Risk));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNAARArrayKey", yrlyNAARList);
                Double Dec_TotalDeposit;
                Dec_TotalDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyTotalDepositKey"));
                List<Double?> yrlyTotDepList = new List<Double?>(AsHelper.ToInt(0));
                yrlyTotDepList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyTotDepList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTotalDepositsArrayKey");
                yrlyTotDepList.Add(new Double?(Dec_TotalDeposit));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTotalDepositsArrayKey", yrlyTotDepList);
                Double Dec_FundValueDeposit;
                // Deposits are split into the part going to the fund value and the part going to
                // the service account, and each part is appended to its own list.
                Dec_FundValueDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyFundValueDepositKey"));
                List<Double?> yrlyFndValDepList = new List<Double?>(AsHelper.ToInt(0));
                yrlyFndValDepList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyFndValDepList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueDepositsArrayKey");
                yrlyFndValDepList.Add(new Double?(Dec_FundValueDeposit));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFundValueDepositsArrayKey", yrlyFndValDepList);
                Double Dec_ServiceAccountDeposit;
                Dec_ServiceAccountDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyServiceAccountDepositKey"));
                List<Double?> yrlySrvcAcntDepList = new List<Double?>(AsHelper.ToInt(0));
                yrlySrvcAcntDepList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlySrvcAcntDepList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountDepositsArrayKey");
                yrlySrvcAcntDepList.Add(new Double?(Dec_ServiceAccountDeposit));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyServiceAccountDepositsArrayKey", yrlySrvcAcntDepList);
                Double Dec_NPRBlendedRateUL;
                // Blended rates and face amounts come in UL, Term and Fund groups. The fund rate
                // is read from FundNPRRateKey, whose name does not follow the pattern of the other
                // two rate keys.
                Dec_NPRBlendedRateUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateULKey"));
                List<Double?> yrlyNprBldRtUlList = new List<Double?>(AsHelper.ToInt(0));
                yrlyNprBldRtUlList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyNprBldRtUlList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNPRBlendedRateULArrayKey");
                yrlyNprBldRtUlList.Add(new Double?(Dec_NPRBlendedRateUL));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNPRBlendedRateULArrayKey", yrlyNprBldRtUlList);
                Double Dec_FaceAmountUL;
                Dec_FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
                List<Double?> yrlyFaceAmntUl = new List<Double?>(AsHelper.ToInt(0));
                yrlyFaceAmntUl.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyFaceAmntUl = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFaceAmountULArrayKey");
                yrlyFaceAmntUl.Add(new Double?(Dec_FaceAmountUL));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFaceAmountULArrayKey", yrlyFaceAmntUl);
                Double Dec_NPRBlendedRateTerm;
                Dec_NPRBlendedRateTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NPRBlendedRateTermKey"));
                List<Double?> yrlyNprBldRtTermList = new List<Double?>(AsHelper.ToInt(0));
                yrlyNprBldRtTermList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyNprBldRtTermList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNPRBlendedRateTermArrayKey");
                yrlyNprBldRtTermList.Add(new Double?(Dec_NPRBlendedRateTerm));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNPRBlendedRateTermArrayKey", yrlyNprBldRtTermList);
                Double Dec_FaceAmountTerm;
                Dec_FaceAmountTerm = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountTermKey"));
                List<Double?> yrlyFaceAmntTerm = new List<Double?>(AsHelper.ToInt(0));
                yrlyFaceAmntTerm.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyFaceAmntTerm = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFaceAmountTermArrayKey");
                yrlyFaceAmntTerm.Add(new Double?(Dec_FaceAmountTerm));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFaceAmountTermArrayKey", yrlyFaceAmntTerm);
                Double Dec_NPRBlendedRateFund;
                Dec_NPRBlendedRateFund = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundNPRRateKey"));
                List<Double?> yrlyNprBldRtFund = new List<Double?>(AsHelper.ToInt(0));
                yrlyNprBldRtFund.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyNprBldRtFund = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNPRBlendedRateFundArrayKey");
                yrlyNprBldRtFund.Add(new Double?(Dec_NPRBlendedRateFund));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNPRBlendedRateFundArrayKey", yrlyNprBldRtFund);
                Double Dec_FullYearPolicyFee;
                // Fees and costs follow: full-year and modal policy fee, modal policy COI,
                // full-year policy cost, and full-year benefit and term COI, each in its own list.
                Dec_FullYearPolicyFee = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearPolicyFeeKey"));
                List<Double?> yrlyFullYrPolFee = new List<Double?>(AsHelper.ToInt(0));
                yrlyFullYrPolFee.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyFullYrPolFee = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFullYearPolicyFeeArrayKey");
                yrlyFullYrPolFee.Add(new Double?(Dec_FullYearPolicyFee));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFullYearPolicyFeeArrayKey", yrlyFullYrPolFee);
                Double Dec_ModalPolicyFee;
                Dec_ModalPolicyFee = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyFeeKey"));
                List<Double?> yrlyModPolFee = new List<Double?>(AsHelper.ToInt(0));
                yrlyModPolFee.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyModPolFee = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyModalPolicyFeeArrayKey");
                yrlyModPolFee.Add(new Double?(Dec_ModalPolicyFee));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyModalPolicyFeeArrayKey", yrlyModPolFee);
                Double Dec_ModalPolicyCOI;
                Dec_ModalPolicyCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyCOIKey"));
                List<Double?> yrlyModPolCOI = new List<Double?>(AsHelper.ToInt(0));
                yrlyModPolCOI.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyModPolCOI = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyModalPolicyCOIArrayKey");
                yrlyModPolCOI.Add(new Double?(Dec_ModalPolicyCOI));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyModalPolicyCOIArrayKey", yrlyModPolCOI);
                Double Dec_FullYearPolicyCost;
                Dec_FullYearPolicyCost = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearPolicyCostKey"));
                List<Double?> yrlyFullYearPolcyCst = new List<Double?>(AsHelper.ToInt(0));
                yrlyFullYearPolcyCst.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyFullYearPolcyCst = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFullYearPolicyCostArrayKey");
                yrlyFullYearPolcyCst.Add(new Double?(Dec_FullYearPolicyCost));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFullYearPolicyCostArrayKey", yrlyFullYearPolcyCst);
                Double Dec_FullYearBenefitCOI;
                Dec_FullYearBenefitCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearBenefitCOIKey"));
                List<Double?> yrlyFullYrBnftCOI = new List<Double?>(AsHelper.ToInt(0));
                yrlyFullYrBnftCOI.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyFullYrBnftCOI = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFullYearBenefitCOIArrayKey");
                yrlyFullYrBnftCOI.Add(new Double?(Dec_FullYearBenefitCOI));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFullYearBenefitCOIArrayKey", yrlyFullYrBnftCOI);
                Double Dec_FullYearTermCOI;
                Dec_FullYearTermCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearTermCOIKey"));
                List<Double?> yrlyFullYearTermCOI = new List<Double?>(AsHelper.ToInt(0));
                yrlyFullYearTermCOI.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyFullYearTermCOI = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFullYearTermCOIArrayKey");
                yrlyFullYearTermCOI.Add(new Double?(Dec_FullYearTermCOI));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFullYearTermCOIArrayKey", yrlyFullYearTermCOI);
                Double Dec_FundValueInterestEarned;
                // Interest earned is recorded separately for the fund value and for the service
                // account.
                Dec_FundValueInterestEarned = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyFundValueInterestEarnedKey"));
                List<Double?> yrlyFndValIntErndList = new List<Double?>(AsHelper.ToInt(0));
                yrlyFndValIntErndList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyFndValIntErndList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueInterestEarnedArrayKey");
                yrlyFndValIntErndList.Add(new Double?(Dec_FundValueInterestEarned));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFundValueInterestEarnedArrayKey", yrlyFndValIntErndList);
                Double Dec_ServiceAccountInterestEarned;
                Dec_ServiceAccountInterestEarned = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "YearlyServiceAccountInterestEarnedKey"));
                List<Double?> yrlySrvcAcntIntErndList = new List<Double?>(AsHelper.ToInt(0));
                yrlySrvcAcntIntErndList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlySrvcAcntIntErndList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountInterestEarnedArrayKey");
                yrlySrvcAcntIntErndList.Add(new Double?(Dec_ServiceAccountInterestEarned));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyServiceAccountInterestEarnedArrayKey", yrlySrvcAcntIntErndList);
                Double Dec_MaximumDeposit;
                // MaxDepositKey feeds YearlyMaxDepositsArrayKey. That is a different list from
                // SolveYearlyMaxDepositsArrayKey, which is filled from YearlyMaxDepositKey above,
                // so changing one does not affect the other.
                Dec_MaximumDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "MaxDepositKey"));
                List<Double?> yrlyMaxDepositList = new List<Double?>(AsHelper.ToInt(0));
                yrlyMaxDepositList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyMaxDepositList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyMaxDepositsArrayKey");
                yrlyMaxDepositList.Add(new Double?(Dec_MaximumDeposit));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyMaxDepositsArrayKey", yrlyMaxDepositList);
                Double Dec_PremiumTax;
                // The premium tax and the investment bonus for the year are appended.
                Dec_PremiumTax = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxKey"));
                List<Double?> yrlyPremTaxList = new List<Double?>(AsHelper.ToInt(0));
                yrlyPremTaxList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyPremTaxList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPremiumTaxArrayKey");
                yrlyPremTaxList.Add(new Double?(Dec_PremiumTax));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPremiumTaxArrayKey", yrlyPremTaxList);
                Double Dec_InvestmentBonus;
                Dec_InvestmentBonus = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "InvestmentBonusKey"));
                List<Double?> yrlyInvstmntBonsList = new List<Double?>(AsHelper.ToInt(0));
                yrlyInvstmntBonsList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyInvstmntBonsList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyInvestmentBonusArrayKey");
                yrlyInvstmntBonsList.Add(new Double?(Dec_InvestmentBonus));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyInvestmentBonusArrayKey", yrlyInvstmntBonsList);
                Double Dec_PrelimACB;
                // Three preliminary ACB figures follow, each read from its own numbered key and
                // appended to its own numbered list.
                Dec_PrelimACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACBKey"));
                List<Double?> yrlyPrelimACBList = new List<Double?>(AsHelper.ToInt(0));
                yrlyPrelimACBList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyPrelimACBList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPrelimACBArrayKey");
                yrlyPrelimACBList.Add(new Double?(Dec_PrelimACB));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPrelimACBArrayKey", yrlyPrelimACBList);
                Double Dec_PrelimACB2;
                Dec_PrelimACB2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACB2Key"));
                List<Double?> yrlyPrelimACB2List = new List<Double?>(AsHelper.ToInt(0));
                yrlyPrelimACB2List.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyPrelimACB2List = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPrelimACB2ArrayKey");
                yrlyPrelimACB2List.Add(new Double?(Dec_PrelimACB2));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPrelimACB2ArrayKey", yrlyPrelimACB2List);
                Double Dec_PrelimACB3;
                Dec_PrelimACB3 = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACB3Key"));
                List<Double?> yrlyPrelimACB3List = new List<Double?>(AsHelper.ToInt(0));
                yrlyPrelimACB3List.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyPrelimACB3List = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPrelimACB3ArrayKey");
                yrlyPrelimACB3List.Add(new Double?(Dec_PrelimACB3));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPrelimACB3ArrayKey", yrlyPrelimACB3List);
                Double Dec_PreTaxWithdrawal;
                // Withdrawal figures: pre-tax, after-tax, the fund value and service account
                // parts, the taxable amount, the impact and the tax on withdrawal.
                Dec_PreTaxWithdrawal = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTaxWithdrawalKey"));
                List<Double?> yrlyPreTaxWdrwlList = new List<Double?>(AsHelper.ToInt(0));
                yrlyPreTaxWdrwlList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyPreTaxWdrwlList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTaxWithdrawalsArrayKey");
                yrlyPreTaxWdrwlList.Add(new Double?(Dec_PreTaxWithdrawal));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPreTaxWithdrawalsArrayKey", yrlyPreTaxWdrwlList);
                Double Dec_AfterTaxWithdrawal;
                Dec_AfterTaxWithdrawal = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "AfterTaxWithdrawalKey"));
                List<Double?> yrlyAftrTaxWdrwlList = new List<Double?>(AsHelper.ToInt(0));
                yrlyAftrTaxWdrwlList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyAftrTaxWdrwlList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAfterTaxWithdrawalsArrayKey");
                yrlyAftrTaxWdrwlList.Add(new Double?(Dec_AfterTaxWithdrawal));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyAfterTaxWithdrawalsArrayKey", yrlyAftrTaxWdrwlList);
                Double Dec_FundValueWithdrawal;
                Dec_FundValueWithdrawal = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueWithdrawalKey"));
                List<Double?> yrlyFndValWdrwlList = new List<Double?>(AsHelper.ToInt(0));
                yrlyFndValWdrwlList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyFndValWdrwlList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueWithdrawalsArrayKey");
                yrlyFndValWdrwlList.Add(new Double?(Dec_FundValueWithdrawal));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFundValueWithdrawalsArrayKey", yrlyFndValWdrwlList);
                Double Dec_ServiceAccountWithdrawal;
                Dec_ServiceAccountWithdrawal = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountWithdrawalKey"));
                List<Double?> yrlySrvcAcntWdrwlList = new List<Double?>(AsHelper.ToInt(0));
                yrlySrvcAcntWdrwlList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlySrvcAcntWdrwlList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountWithdrawalsArrayKey");
                yrlySrvcAcntWdrwlList.Add(new Double?(Dec_ServiceAccountWithdrawal));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyServiceAccountWithdrawalsArrayKey", yrlySrvcAcntWdrwlList);
                Double Dec_TaxableWithdrawal;
                Dec_TaxableWithdrawal = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxableWithdrawalKey"));
                List<Double?> yrlyTaxblWdrwl = new List<Double?>(AsHelper.ToInt(0));
                yrlyTaxblWdrwl.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyTaxblWdrwl = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxableWithdrawalsArrayKey");
                yrlyTaxblWdrwl.Add(new Double?(Dec_TaxableWithdrawal));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxableWithdrawalsArrayKey", yrlyTaxblWdrwl);
                Double Dec_WithdrawalImpact;
                Dec_WithdrawalImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "WithdrawalImpactKey"));
                List<Double?> yrlyWdrwalImpactList = new List<Double?>(AsHelper.ToInt(0));
                yrlyWdrwalImpactList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyWdrwalImpactList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyWithdrawalsImpactArrayKey");
                yrlyWdrwalImpactList.Add(new Double?(Dec_WithdrawalImpact));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyWithdrawalsImpactArrayKey", yrlyWdrwalImpactList);
                Double Dec_TaxOnWithdrawal;
                Dec_TaxOnWithdrawal = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxOnWithdrawalKey"));
                List<Double?> yrlyTaxOnWdrwalList = new List<Double?>(AsHelper.ToInt(0));
                yrlyTaxOnWdrwalList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyTaxOnWdrwalList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxOnWithdrawalsArrayKey");
                yrlyTaxOnWdrwalList.Add(new Double?(Dec_TaxOnWithdrawal));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxOnWithdrawalsArrayKey", yrlyTaxOnWdrwalList);
                Double Dec_Loan;
                // Loan figures mirror the withdrawal set: loan, outstanding loans, taxable loan,
                // loan impact, after-tax loan and tax on loan.
                Dec_Loan = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "LoanKey"));
                List<Double?> yrlyLoanList = new List<Double?>(AsHelper.ToInt(0));
                yrlyLoanList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyLoanList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyLoansArrayKey");
                yrlyLoanList.Add(new Double?(Dec_Loan));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyLoansArrayKey", yrlyLoanList);
                Double Dec_OutstandingLoans;
                Dec_OutstandingLoans = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
                List<Double?> yrlyOutStdngLoans = new List<Double?>(AsHelper.ToInt(0));
                yrlyOutStdngLoans.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyOutStdngLoans = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyOutstandingLoansArrayKey");
                yrlyOutStdngLoans.Add(new Double?(Dec_OutstandingLoans));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyOutstandingLoansArrayKey", yrlyOutStdngLoans);
                Double Dec_TaxableLoan;
                Dec_TaxableLoan = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxableLoanKey"));
                List<Double?> yrlyTaxblLoanList = new List<Double?>(AsHelper.ToInt(0));
                yrlyTaxblLoanList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyTaxblLoanList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxableLoansArrayKey");
                yrlyTaxblLoanList.Add(new Double?(Dec_TaxableLoan));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxableLoansArrayKey", yrlyTaxblLoanList);
                Double Dec_LoanImpact;
                Dec_LoanImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "LoanImpactKey"));
                List<Double?> yrlyLoanImpactList = new List<Double?>(AsHelper.ToInt(0));
                yrlyLoanImpactList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyLoanImpactList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyLoansImpactArrayKey");
                yrlyLoanImpactList.Add(new Double?(Dec_LoanImpact));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyLoansImpactArrayKey", yrlyLoanImpactList);
                Double Dec_AfterTaxLoan;
                Dec_AfterTaxLoan = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "AfterTaxLoanKey"));
                List<Double?> yrlyAftrTaxLoanList = new List<Double?>(AsHelper.ToInt(0));
                yrlyAftrTaxLoanList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyAftrTaxLoanList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAfterTaxLoansArrayKey");
                yrlyAftrTaxLoanList.Add(new Double?(Dec_AfterTaxLoan));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyAfterTaxLoansArrayKey", yrlyAftrTaxLoanList);
                Double Dec_TaxOnLoan;
                Dec_TaxOnLoan = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxOnLoanKey"));
                List<Double?> yrlyTaxOnLoanList = new List<Double?>(AsHelper.ToInt(0));
                yrlyTaxOnLoanList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyTaxOnLoanList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxOnLoansArrayKey");
                yrlyTaxOnLoanList.Add(new Double?(Dec_TaxOnLoan));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxOnLoansArrayKey", yrlyTaxOnLoanList);
                Double Dec_PolicyACB;
                // ACB, CDA and NCPI are appended next. After them comes the accumulation fund,
                // which is read from AccumulationFundValueKey into YearlyAccumulationFundArrayKey.
                Dec_PolicyACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyACBKey"));
                List<Double?> yrlyPolicyACBList = new List<Double?>(AsHelper.ToInt(0));
                yrlyPolicyACBList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyPolicyACBList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPolicyACBArrayKey");
                yrlyPolicyACBList.Add(new Double?(Dec_PolicyACB));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPolicyACBArrayKey", yrlyPolicyACBList);
                Double Dec_PolicyCDA;
                Dec_PolicyCDA = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyCDAKey"));
                List<Double?> yrlyPolicyCDAList = new List<Double?>(AsHelper.ToInt(0));
                yrlyPolicyCDAList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyPolicyCDAList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPolicyCDAArrayKey");
                yrlyPolicyCDAList.Add(new Double?(Dec_PolicyCDA));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPolicyCDAArrayKey", yrlyPolicyCDAList);
                Double Dec_NCPI;
                Dec_NCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NCPIKey"));
                List<Double?> yrlyNCPIList = new List<Double?>(AsHelper.ToInt(0));
                yrlyNCPIList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyNCPIList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNCPIArrayKey");
                yrlyNCPIList.Add(new Double?(Dec_NCPI));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNCPIArrayKey", yrlyNCPIList);
                Double Dec_AccumulationFund;
                Dec_AccumulationFund = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "AccumulationFundValueKey"));
                List<Double?> yrlyAccumulationFund = new List<Double?>(AsHelper.ToInt(0));
                yrlyAccumulationFund.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyAccumulationFund = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAccumulationFundArrayKey");
                yrlyAccumulationFund.Add(new Double?(Dec_AccumulationFund));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyAccumulationFundArrayKey", yrlyAccumulationFund);
                Double Dec_TaxableCSV;
                // Cash value figures follow: taxable CSV, tax on CSV, CSV increase, after-tax CSV
                // and guaranteed CSV.
                Dec_TaxableCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxableCSVKey"));
                List<Double?> yrlyTaxableCSV = new List<Double?>(AsHelper.ToInt(0));
                yrlyTaxableCSV.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyTaxableCSV = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxableCSVArrayKey");
                yrlyTaxableCSV.Add(new Double?(Dec_TaxableCSV));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxableCSVArrayKey", yrlyTaxableCSV);
                Double Dec_TaxOnCSV;
                Dec_TaxOnCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxOnCSVKey"));
                List<Double?> yrlyTaxOnCSV = new List<Double?>(AsHelper.ToInt(0));
                yrlyTaxOnCSV.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyTaxOnCSV = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxOnCSVArrayKey");
                yrlyTaxOnCSV.Add(new Double?(Dec_TaxOnCSV));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxOnCSVArrayKey", yrlyTaxOnCSV);
                Double Dec_CSVIncrease;
                Dec_CSVIncrease = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "CSVIncreaseKey"));
                List<Double?> yrlyCsvIncreaseList = new List<Double?>(AsHelper.ToInt(0));
                yrlyCsvIncreaseList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyCsvIncreaseList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyCSVIncreaseArrayKey");
                yrlyCsvIncreaseList.Add(new Double?(Dec_CSVIncrease));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyCSVIncreaseArrayKey", yrlyCsvIncreaseList);
                Double Dec_AfterTaxCSV;
                Dec_AfterTaxCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "AfterTaxCSVKey"));
                List<Double?> yrlyAfterTaxCSV = new List<Double?>(AsHelper.ToInt(0));
                yrlyAfterTaxCSV.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyAfterTaxCSV = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAfterTaxCSVArrayKey");
                yrlyAfterTaxCSV.Add(new Double?(Dec_AfterTaxCSV));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyAfterTaxCSVArrayKey", yrlyAfterTaxCSV);
                Double Dec_GuaranteedCSV;
                Dec_GuaranteedCSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
                List<Double?> yrlyGuaranteeCSVList = new List<Double?>(AsHelper.ToInt(0));
                yrlyGuaranteeCSVList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyGuaranteeCSVList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyGuaranteedCSVArrayKey");
                yrlyGuaranteeCSVList.Add(new Double?(Dec_GuaranteedCSV));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyGuaranteedCSVArrayKey", yrlyGuaranteeCSVList);
                Double Dec_TotalTransferToSrvcAcntAmt;
                // Transfers to the service account come with their taxable, tax and after-tax
                // parts. Then come transfers from it and the tax on the service account.
                Dec_TotalTransferToSrvcAcntAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalTransferToServiceAccountKey"));
                List<Double?> yrlyTotTransferTxble = new List<Double?>(AsHelper.ToInt(0));
                yrlyTotTransferTxble.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyTotTransferTxble = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTotalTransferToServiceAccountArrayKey");
                yrlyTotTransferTxble.Add(new Double?(Dec_TotalTransferToSrvcAcntAmt));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTotalTransferToServiceAccountArrayKey", yrlyTotTransferTxble);
                Double Dec_TaxableSrvcAcntTransfer;
                Dec_TaxableSrvcAcntTransfer = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxableServiceAccountTransferKey"));
                List<Double?> yrlyTxbleSrvcAcntTransfer = new List<Double?>(AsHelper.ToInt(0));
                yrlyTxbleSrvcAcntTransfer.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyTxbleSrvcAcntTransfer = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxableServiceAccountTransferArrayKey");
                yrlyTxbleSrvcAcntTransfer.Add(new Double?(Dec_TaxableSrvcAcntTransfer));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxableServiceAccountTransferArrayKey", yrlyTxbleSrvcAcntTransfer);
                Double Dec_TaxOnSrvcAcntTransfer;
                Dec_TaxOnSrvcAcntTransfer = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxOnServiceAccountTransferKey"));
                List<Double?> yrlyTaxOnSrvcAccntTransfer = new List<Double?>(AsHelper.ToInt(0));
                yrlyTaxOnSrvcAccntTransfer.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyTaxOnSrvcAccntTransfer = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxOnServiceAccountTransferArrayKey");
                yrlyTaxOnSrvcAccntTransfer.Add(new Double?(Dec_TaxOnSrvcAcntTransfer));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxOnServiceAccountTransferArrayKey", yrlyTaxOnSrvcAccntTransfer);
                Double Dec_AftrTaxSrvcAcntTransfer;
                Dec_AftrTaxSrvcAcntTransfer = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "AfterTaxServiceAccountTransferKey"));
                List<Double?> yrlyAftrTaxSrvcAccntTransfer = new List<Double?>(AsHelper.ToInt(0));
                yrlyAftrTaxSrvcAccntTransfer.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyAftrTaxSrvcAccntTransfer = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyAfterTaxServiceAccountTransferArrayKey");
                yrlyAftrTaxSrvcAccntTransfer.Add(new Double?(Dec_AftrTaxSrvcAcntTransfer));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyAfterTaxServiceAccountTransferArrayKey", yrlyAftrTaxSrvcAccntTransfer);
                Double Dec_TotalTransferFromSrvcAcntAmt;
                Dec_TotalTransferFromSrvcAcntAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TotalTransferFromServiceAccountKey"));
                List<Double?> yrlyTotTransferFrmSrvcAcntTxble = new List<Double?>(AsHelper.ToInt(0));
                yrlyTotTransferFrmSrvcAcntTxble.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyTotTransferFrmSrvcAcntTxble = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTotalTransferFromServiceAccountArrayKey");
                yrlyTotTransferFrmSrvcAcntTxble.Add(new Double?(Dec_TotalTransferFromSrvcAcntAmt));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTotalTransferFromServiceAccountArrayKey", yrlyTotTransferFrmSrvcAcntTxble);
                Double Dec_TaxOnService;
                Dec_TaxOnService = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxOnServiceAccountKey"));
                List<Double?> yrlyTaxOnServiceList = new List<Double?>(AsHelper.ToInt(0));
                yrlyTaxOnServiceList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyTaxOnServiceList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxOnServiceAccountArrayKey");
                yrlyTaxOnServiceList.Add(new Double?(Dec_TaxOnService));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxOnServiceAccountArrayKey", yrlyTaxOnServiceList);

                Double Dec_PreTestDumpOutAmt;
                // The pre-test dump-out amount comes first, then its taxable part, then its
                // impact. The impact reads PreTestDumpOutImpactKey and writes
                // YearlyPreTestDumpOutImpactArrayKey, even though its local names speak of tax.
                Dec_PreTestDumpOutAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTestDumpOutKey"));
                List<Double?> yrlyPreTestDumpOutTxble = new List<Double?>(AsHelper.ToInt(0));
                yrlyPreTestDumpOutTxble.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyPreTestDumpOutTxble = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTestDumpOutArrayKey");
                yrlyPreTestDumpOutTxble.Add(new Double?(Dec_PreTestDumpOutAmt));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPreTestDumpOutArrayKey", yrlyPreTestDumpOutTxble);
                Double Dec_TaxablePreTestDumpOutAmt;
                Dec_TaxablePreTestDumpOutAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "TaxablePreTestDumpOutKey"));
                List<Double?> yrlyTaxblPreTestDumpOutTxble = new List<Double?>(AsHelper.ToInt(0));
                yrlyTaxblPreTestDumpOutTxble.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyTaxblPreTestDumpOutTxble = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyTaxablePreTestDumpOutArrayKey");
                yrlyTaxblPreTestDumpOutTxble.Add(new Double?(Dec_TaxablePreTestDumpOutAmt));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyTaxablePreTestDumpOutArrayKey", yrlyTaxblPreTestDumpOutTxble);
                Double Dec_TaxOnPreTestDumpOut;
                Dec_TaxOnPreTestDumpOut = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTestDumpOutImpactKey"));
                List<Double?> yrlyTaxOnPreTestDumpOutServiceList = new List<Double?>(AsHelper.ToInt(0));
                yrlyTaxOnPreTestDumpOutServiceList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyTaxOnPreTestDumpOutServiceList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTestDumpOutImpactArrayKey");
                yrlyTaxOnPreTestDumpOutServiceList.Add(new Double?(Dec_TaxOnPreTestDumpOut));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyPreTestDumpOutImpactArrayKey", yrlyTaxOnPreTestDumpOutServiceList);
                Double Dec_NonExemptAmount;
                // The non-exempt amount is appended, followed by its impact in a separate list.
                Dec_NonExemptAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NonExemptAmountKey"));
                List<Double?> yrlyNonExemptAmt = new List<Double?>(AsHelper.ToInt(0));
                yrlyNonExemptAmt.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyNonExemptAmt = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNonExemptAmountArrayKey");
                yrlyNonExemptAmt.Add(new Double?(Dec_NonExemptAmount));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNonExemptAmountArrayKey", yrlyNonExemptAmt);
                Double Dec_NonExemptAmountImpact;
                Dec_NonExemptAmountImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "NonExemptAmountImpactKey"));
                List<Double?> yrlyNonExemptAmtImpt = new List<Double?>(AsHelper.ToInt(0));
                yrlyNonExemptAmtImpt.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyNonExemptAmtImpt = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyNonExemptAmountImpactArrayKey");
                yrlyNonExemptAmtImpt.Add(new Double?(Dec_NonExemptAmountImpact));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNonExemptAmountImpactArrayKey", yrlyNonExemptAmtImpt);
                Double Dec_SuckIn;
                // SuckIn and the RPU transfer are appended just as read, with no adjustment.
                Dec_SuckIn = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "SuckInKey"));
                List<Double?> yrlySuckInList = new List<Double?>(AsHelper.ToInt(0));
                yrlySuckInList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlySuckInList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlySuckInArrayKey");
                yrlySuckInList.Add(new Double?(Dec_SuckIn));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlySuckInArrayKey", yrlySuckInList);
                Double Dec_RPUTransfer;
                Dec_RPUTransfer = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUTransferKey"));
                List<Double?> yrlyRPUTransferList = new List<Double?>(AsHelper.ToInt(0));
                yrlyRPUTransferList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyRPUTransferList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRPUTransferArrayKey");
                yrlyRPUTransferList.Add(new Double?(Dec_RPUTransfer));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyRPUTransferArrayKey", yrlyRPUTransferList);
                Double Dec_ExemptTestNewFundValue;
                // The new fund value and the new UL face amount from the exempt test are each
                // appended for the year.
                Dec_ExemptTestNewFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey"));
                List<Double?> yrlyExemptTestNewFundValue = new List<Double?>(AsHelper.ToInt(0));
                yrlyExemptTestNewFundValue.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyExemptTestNewFundValue = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyExemptTestNewFundValueArrayKey");
                yrlyExemptTestNewFundValue.Add(new Double?(Dec_ExemptTestNewFundValue));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyExemptTestNewFundValueArrayKey", yrlyExemptTestNewFundValue);
                Double Dec_ExemptTestNewFaceAmountUL;
                Dec_ExemptTestNewFaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFaceAmountULKey"));
                List<Double?> yrlyExemptTestNewFaceAmountUL = new List<Double?>(AsHelper.ToInt(0));
                yrlyExemptTestNewFaceAmountUL.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyExemptTestNewFaceAmountUL = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyExemptTestNewFaceAmountULArrayKey");
                yrlyExemptTestNewFaceAmountUL.Add(new Double?(Dec_ExemptTestNewFaceAmountUL));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyExemptTestNewFaceAmountULArrayKey", yrlyExemptTestNewFaceAmountUL);
                Double Dec_SurrenderCharge;
                // The surrender charge and the guaranteed cash value end the flat appends. The
                // per-segment work follows.
                Dec_SurrenderCharge = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "SurrenderChargeKey"));
                List<Double?> yrlySurrenderChrgList = new List<Double?>(AsHelper.ToInt(0));
                yrlySurrenderChrgList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlySurrenderChrgList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlySurrenderChargeArrayKey");
                yrlySurrenderChrgList.Add(new Double?(Dec_SurrenderCharge));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlySurrenderChargeArrayKey", yrlySurrenderChrgList);
                Double Dec_GuaranteedCashValue;
                Dec_GuaranteedCashValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCashValueKey"));
                List<Double?> yrlyGuaranteedCashList = new List<Double?>(AsHelper.ToInt(0));
                yrlyGuaranteedCashList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                yrlyGuaranteedCashList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyGuaranteedCashValueArrayKey");
                yrlyGuaranteedCashList.Add(new Double?(Dec_GuaranteedCashValue));
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyGuaranteedCashValueArrayKey", yrlyGuaranteedCashList);

                // Per-segment data lives in a nested dictionary under SegmentsDataCollectionKey.
                // It supplies the lists of output key names, the segment and client GUID lists,
                // and per-segment values keyed by a prefix plus a GUID.
                Dictionary<String, Object> Dict_SegmentsDataCollection = (Dictionary<String, Object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
                // Reads the year again from the same scenario key as at the start of the method.
                Int_Year = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));

                List<String> Lst_FullYearCOIArrayKeyArray = new List<String>(AsHelper.ToInt(0));
                Lst_FullYearCOIArrayKeyArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                // These four lists hold key names in the output dictionary, not values. The loops
                // below use those names to reach the per-coverage arrays.
                Lst_FullYearCOIArrayKeyArray = (List<String>)AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, "FullYearCOIArrayKeyArrayKey");
                List<String> Lst_TotalCOIArrayKeyArray = new List<String>(AsHelper.ToInt(0));
                Lst_TotalCOIArrayKeyArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                Lst_TotalCOIArrayKeyArray = (List<String>)AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, "TotalCOIArrayKeyArrayKey");

                List<String> Lst_BenefitArrayKeyArray = new List<String>(AsHelper.ToInt(0));
                Lst_BenefitArrayKeyArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                Lst_BenefitArrayKeyArray = (List<String>)AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, "BenefitArrayKeyArrayKey");

                List<String> Lst_FlatExtraArrayKeyArray = new List<String>(AsHelper.ToInt(0));
                Lst_FlatExtraArrayKeyArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                Lst_FlatExtraArrayKeyArray = (List<String>)AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, "FlatExtraArrayKeyArrayKey");

                // Working key names. They are reassigned only by the segment-loop branches that
                // match, and otherwise keep the value left by an earlier segment or by the last
                // pass of the zero-append loops.
                String Str_FullYearCOIArrayKeyibold = String.Empty;
                String Str_TotalCOIArrayKeyibold = String.Empty;
                String Str_BenefitArrayKeyibold = String.Empty;
                String Str_FlatExtraArraybold = String.Empty;
                String Str_InsuranceKeybold = String.Empty;

                // Grows every full-year and total COI array by one zero entry. Both key lists are
                // walked with the same index, so the total list must be at least as long as the
                // full-year list. Example: in year 3, arrays holding two entries grow to three,
                // and slot 2 is then ready for the segment loop to overwrite.
                Int32 num = Lst_FullYearCOIArrayKeyArray.Count;
                for (Int32 i = 0; i < num; i++)
                {
                    Int32 i1 = i;
                    Str_FullYearCOIArrayKeyibold = Convert.ToString(AsHelper.ItemAtIndex(Lst_FullYearCOIArrayKeyArray, i1));
                    List<Double?> yrlycoiList = new List<Double?>(AsHelper.ToInt(0));
                    yrlycoiList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                    yrlycoiList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, Str_FullYearCOIArrayKeyibold);
                    // Zero stays in place for any coverage that no segment writes this year.
                    yrlycoiList.Add(new Double?(Dec_Zero));
                    AsHelper.CollectionSetValue(OutputArraysCollection, Str_FullYearCOIArrayKeyibold, yrlycoiList);
                    Str_TotalCOIArrayKeyibold = Convert.ToString(AsHelper.ItemAtIndex(Lst_TotalCOIArrayKeyArray, i1));
                    List<Double?> totalcoiList = new List<Double?>(AsHelper.ToInt(0));
                    totalcoiList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                    totalcoiList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, Str_TotalCOIArrayKeyibold);
                    totalcoiList.Add(new Double?(Dec_Zero));
                    AsHelper.CollectionSetValue(OutputArraysCollection, Str_TotalCOIArrayKeyibold, totalcoiList);
                }
                // Benefit arrays get the same zero growth, with the loop bound taken from their
                // own key list.
                num = Lst_BenefitArrayKeyArray.Count;
                for (Int32 i = 0; i < num; i++)
                {
                    Int32 i1 = i;
                    Str_BenefitArrayKeyibold = Convert.ToString(AsHelper.ItemAtIndex(Lst_BenefitArrayKeyArray, i1));
                    List<Double?> benefitList = new List<Double?>(AsHelper.ToInt(0));
                    benefitList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                    benefitList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, Str_BenefitArrayKeyibold);
                    benefitList.Add(new Double?(Dec_Zero));
                    AsHelper.CollectionSetValue(OutputArraysCollection, Str_BenefitArrayKeyibold, benefitList);
                }
                // Flat extra arrays get the same zero growth, again bounded by their own key list.
                num = Lst_FlatExtraArrayKeyArray.Count;
                for (Int32 i = 0; i < num; i++)
                {
                    Int32 i1 = i;
                    Str_FlatExtraArraybold = Convert.ToString(AsHelper.ItemAtIndex(Lst_FlatExtraArrayKeyArray, i1));
                    List<Double?> flatextraList = new List<Double?>(AsHelper.ToInt(0));
                    flatextraList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                    flatextraList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, Str_FlatExtraArraybold);
                    flatextraList.Add(new Double?(Dec_Zero));
                    AsHelper.CollectionSetValue(OutputArraysCollection, Str_FlatExtraArraybold, flatextraList);
                }

                List<String> Lst_BaseSegmentsGUIDArray = new List<String>(AsHelper.ToInt(0));
                Lst_BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                Lst_BaseSegmentsGUIDArray = (List<String>)AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
                List<String> Lst_CovOptionsSegmentsGUIDArray = new List<String>(AsHelper.ToInt(0));
                Lst_CovOptionsSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                Lst_CovOptionsSegmentsGUIDArray = (List<String>)AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, "CovOptionsSegmentsGUIDArrayKey");

                // Base GUIDs come first and coverage-option GUIDs follow. So the first two "04"
                // segments met in this order become the primary and secondary base.
                List<String> Lst_SegmentsGUIDArray = new List<String>(Lst_BaseSegmentsGUIDArray);
                AsHelper.AppendTo(ref Lst_SegmentsGUIDArray, Lst_CovOptionsSegmentsGUIDArray);

                List<String> Lst_ClientsGUIDArray = new List<String>(AsHelper.ToInt(0));
                Lst_ClientsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                // Client GUIDs in order. A segment owner's position in this list picks the primary
                // arrays at 0 and the secondary arrays at 1.
                Lst_ClientsGUIDArray = (List<String>)AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, "ClientsGUIDArrayKey");

                // Counts the "04" segments that pass the status filter, in loop order.
                Int32 Int_PrimaryBaseCount = Int_Zero;
                num = Lst_SegmentsGUIDArray.Count;
                for (Int32 i = 0; i < num; i++)
                {
                    Int32 i1 = i;
                    String Str_SegmentsGUIDArrayiBold = Convert.ToString(AsHelper.ItemAtIndex(Lst_SegmentsGUIDArray, i1));
                    // Per-segment values are found by a prefix plus the GUID, for example
                    // SegmentStatusCode_ followed by the segment's GUID.
                    String Str_SegmentsStatusCodeibold = String.Concat("SegmentStatusCode_", Str_SegmentsGUIDArrayiBold);
                    String Str_SegmentStatusCode = Convert.ToString(AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, Str_SegmentsStatusCodeibold));
                    String Str_SegmentProductCodeibold = String.Concat("SegmentProductCode_", Str_SegmentsGUIDArrayiBold);
                    String Str_SegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, Str_SegmentProductCodeibold));

                    // && binds before ||, so the test reads: status "01", or product "04" with
                    // status "04". Example: product "08" with status "04" is skipped, while
                    // product "04" with status "04" is processed.
                    if (Str_SegmentStatusCode == Str_01_PlanStatus || Str_SegmentProductCode == Str_04_OwnerType && Str_SegmentStatusCode == Str_04_CSVType)
                    {
                        // For a base segment, the running count picks the primary arrays for the
                        // first segment and the secondary arrays for the second. The count also
                        // picks the insurance key read further down.
                        if (Str_SegmentProductCode == Str_04_OwnerType)
                        {
                            Int_PrimaryBaseCount = Int_PrimaryBaseCount + Int_One;
                            if (Int_PrimaryBaseCount == Int_One)
                            {
                                Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearPrimaryBaseCOIArrayKey");
                                Str_TotalCOIArrayKeyibold = Convert.ToString("TotalPrimaryBaseCOIArrayKey");
                                Str_BenefitArrayKeyibold = Convert.ToString("PrimaryBaseBenefitArrayKey");
                                Str_InsuranceKeybold = Convert.ToString("PrimaryBaseInsuranceKey");
                                Str_FlatExtraArraybold = Convert.ToString("PrimaryBaseFlatExtraArrayKey");
                            }
                            if (Int_PrimaryBaseCount == Int_Two)
                            {
                                Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearSecondaryBaseCOIArrayKey");
                                Str_TotalCOIArrayKeyibold = Convert.ToString("TotalSecondaryBaseCOIArrayKey");
                                Str_BenefitArrayKeyibold = Convert.ToString("SecondaryBaseBenefitArrayKey");
                                Str_InsuranceKeybold = Convert.ToString("SecondaryBaseInsuranceKey");
                                Str_FlatExtraArraybold = Convert.ToString("SecondaryBaseFlatExtraArrayKey");
                            }


                        }

                        else
                        {
                            // Codes "75", "78" and "77" each have one pair of COI arrays and need
                            // no owner lookup. They set no benefit or flat extra key, and those
                            // keys are used later only for "04", "08" and "80".
                            if (Str_SegmentProductCode == Str_75_InsOptCode)
                            {
                                Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearGIBCOIArrayKey");
                                Str_TotalCOIArrayKeyibold = Convert.ToString("TotalGIBCOIArrayKey");
                            }

                            if (Str_SegmentProductCode == Str_78_InsOptCode)
                            {
                                Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearBVPBCOIArrayKey");
                                Str_TotalCOIArrayKeyibold = Convert.ToString("TotalBVPBCOIArrayKey");
                            }

                            if (Str_SegmentProductCode == Str_77_InsOptCode)
                            {
                                Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearOWBCOIArrayKey");
                                Str_TotalCOIArrayKeyibold = Convert.ToString("TotalOWBCOIArrayKey");
                            }

                            // Every other coverage code is routed by owner: the segment's first
                            // owner GUID is looked up in the client list.
                            if (Str_SegmentProductCode != Str_75_InsOptCode && Str_SegmentProductCode != Str_78_InsOptCode && Str_SegmentProductCode != Str_77_InsOptCode)
                            {
                                //Owners Indexes

                                String Str_SegmentOwnersGUIDArraysegment = String.Concat("SegmentOwnersGUIDArray_", Str_SegmentsGUIDArrayiBold);
                                List<String> Lst_SegmentOwnersGUIDArray = new List<String>(AsHelper.ToInt(0));
                                Lst_SegmentOwnersGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                                // The owner GUID list is stored per segment under
                                // SegmentOwnersGUIDArray_ plus the GUID. Element zero is taken as
                                // the owner.
                                Lst_SegmentOwnersGUIDArray = (List<String>)AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, Str_SegmentOwnersGUIDArraysegment);
                                String Str_SegmentClientUniqueID = Convert.ToString(AsHelper.ItemAtIndex(Lst_SegmentOwnersGUIDArray, Int_Zero));
                                // Index 0 leads to the primary arrays and 1 to the secondary
                                // arrays. Any other result matches neither branch, and the working
                                // keys stay as they were.
                                Int32 Int_ClientIndex = AsHelper.ToInt(AsHelper.IndexOf(Lst_ClientsGUIDArray, Str_SegmentClientUniqueID));
                                if (Int_ClientIndex == Int_Zero)
                                {
                                    // Codes "08" and "80" set all four keys, since they also write
                                    // benefit and flat extra values. Codes "34", "76" and "22" set
                                    // only the COI keys.
                                    if (Str_SegmentProductCode == Str_08_InsOptCode)
                                    {
                                        Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearPrimaryTermCOIArrayKey");
                                        Str_TotalCOIArrayKeyibold = Convert.ToString("TotalPrimaryTermCOIArrayKey");
                                        Str_BenefitArrayKeyibold = Convert.ToString("PrimaryTermBenefitArrayKey");

                                        Str_FlatExtraArraybold = Convert.ToString("PrimaryTermFlatExtraArrayKey");
                                    }

                                    if (Str_SegmentProductCode == Str_80_InsOptCode)
                                    {
                                        Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearPrimaryAdditionalTermCOIArrayKey");
                                        Str_TotalCOIArrayKeyibold = Convert.ToString("TotalPrimaryAdditionalTermCOIArrayKey");
                                        Str_BenefitArrayKeyibold = Convert.ToString("PrimaryAdditionalTermBenefitArrayKey");
                                        Str_FlatExtraArraybold = Convert.ToString("PrimaryAdditionalTermFlatExtraArrayKey");
                                    }


                                    if (Str_SegmentProductCode == Str_34_InsOptCode)
                                    {
                                        Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearPrimaryADBCOIArrayKey");
                                        Str_TotalCOIArrayKeyibold = Convert.ToString("TotalPrimaryADBCOIArrayKey");
                                    }

                                    if (Str_SegmentProductCode == Str_76_InsOptCode)
                                    {
                                        Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearPrimaryTDWCOIArrayKey");
                                        Str_TotalCOIArrayKeyibold = Convert.ToString("TotalPrimaryTDWCOIArrayKey");
                                    }

                                    if (Str_SegmentProductCode == Str_22_InsOptCode)
                                    {
                                        Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearPrimaryCTBCOIArrayKey");
                                        Str_TotalCOIArrayKeyibold = Convert.ToString("TotalPrimaryCTBCOIArrayKey");
                                    }
                                }

                                // The same mapping as the branch above, but to the secondary
                                // arrays, for an owner at client index one.
                                if (Int_ClientIndex == Int_One)
                                {
                                    if (Str_SegmentProductCode == Str_08_InsOptCode)
                                    {
                                        Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearSecondaryTermCOIArrayKey");
                                        Str_TotalCOIArrayKeyibold = Convert.ToString("TotalSecondaryTermCOIArrayKey");
                                        Str_BenefitArrayKeyibold = Convert.ToString("SecondaryTermBenefitArrayKey");
                                        Str_FlatExtraArraybold = Convert.ToString("SecondaryTermFlatExtraArrayKey");
                                    }

                                    if (Str_SegmentProductCode == Str_80_InsOptCode)
                                    {
                                        Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearSecondaryAdditionalTermCOIArrayKey");
                                        Str_TotalCOIArrayKeyibold = Convert.ToString("TotalSecondaryAdditionalTermCOIArrayKey");
                                        Str_BenefitArrayKeyibold = Convert.ToString("SecondaryAdditionalTermBenefitArrayKey");
                                        Str_FlatExtraArraybold = Convert.ToString("SecondaryAdditionalTermFlatExtraArrayKey");
                                    }

                                    if (Str_SegmentProductCode == Str_34_InsOptCode)
                                    {
                                        Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearSecondaryADBCOIArrayKey");
                                        Str_TotalCOIArrayKeyibold = Convert.ToString("TotalSecondaryADBCOIArrayKey");
                                    }

                                    if (Str_SegmentProductCode == Str_76_InsOptCode)
                                    {
                                        Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearSecondaryTDWCOIArrayKey");
                                        Str_TotalCOIArrayKeyibold = Convert.ToString("TotalSecondaryTDWCOIArrayKey");
                                    }

                                    if (Str_SegmentProductCode == Str_22_InsOptCode)
                                    {
                                        Str_FullYearCOIArrayKeyibold = Convert.ToString("FullYearSecondaryCTBCOIArrayKey");
                                        Str_TotalCOIArrayKeyibold = Convert.ToString("TotalSecondaryCTBCOIArrayKey");
                                    }
                                }
                            }
                        }

                        // The segment's full-year COI overwrites slot Int_Year - 1 of the chosen
                        // array. Example: year 5 writes index 4, replacing the zero appended
                        // above. When two segments map to the same array, the later one's value
                        // remains.
                        String Str_FullYearSegmentCOibold = String.Concat("FullYearSegmentCOI_", Str_SegmentsGUIDArrayiBold);
                        Double Dec_FullYearSegmentCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, Str_FullYearSegmentCOibold));
                        //Update FY Output Array
                        List<Double?> yrlyFullyearCOIList = new List<Double?>(AsHelper.ToInt(0));
                        yrlyFullyearCOIList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                        yrlyFullyearCOIList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, Str_FullYearCOIArrayKeyibold);
                        // This is an assignment, not an Add. The list needs at least Int_Year
                        // entries, or the indexer throws ArgumentOutOfRangeException.
                        yrlyFullyearCOIList[Int_Year - 1] = new Double?(Dec_FullYearSegmentCOI);
                        AsHelper.CollectionSetValue(OutputArraysCollection, Str_FullYearCOIArrayKeyibold, yrlyFullyearCOIList);

                        //update Total tot_COI_array
                        String Str_SegmentCOIibold = String.Concat("SegmentCOI_", Str_SegmentsGUIDArrayiBold);
                        // The segment COI, read from SegmentCOI_ plus the GUID, goes into the
                        // total COI array at the same year slot.
                        Double Dec_SegmentCOIechold = AsHelper.ToDouble(AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, Str_SegmentCOIibold));
                        List<Double?> yrlyTotCOIList = new List<Double?>(AsHelper.ToInt(0));
                        yrlyTotCOIList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                        yrlyTotCOIList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, Str_TotalCOIArrayKeyibold);
                        yrlyTotCOIList[Int_Year - 1] = new Double?(Dec_SegmentCOIechold);
                        AsHelper.CollectionSetValue(OutputArraysCollection, Str_TotalCOIArrayKeyibold, yrlyTotCOIList);
                        // Only "04", "08" and "80" segments write benefit and flat extra arrays,
                        // which matches the branches that set those keys.
                        if (Str_SegmentProductCode == Str_04_OwnerType || Str_SegmentProductCode == Str_08_InsOptCode || Str_SegmentProductCode == Str_80_InsOptCode)
                        {
                            // Starts at zero, and one of the two reads below always replaces it,
                            // because the test above admits only these three codes.
                            Double Dec_Insurance = Dec_Zero;
                            if (Str_SegmentProductCode == Str_04_OwnerType)
                            {
                                // A base segment's insurance comes from the scenario data under
                                // PrimaryBaseInsuranceKey or SecondaryBaseInsuranceKey, as chosen
                                // by the count above.
                                Dec_Insurance = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, Str_InsuranceKeybold));
                            }

                            if (Str_SegmentProductCode == Str_08_InsOptCode || Str_SegmentProductCode == Str_80_InsOptCode)
                            {
                                String Str_SegmentAmountbold1 = String.Concat("SegmentAmount_", Str_SegmentsGUIDArrayiBold);
                                // Term segments use their own amount from the segment dictionary,
                                // under SegmentAmount_ plus the GUID.
                                Dec_Insurance = AsHelper.ToDouble(AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, Str_SegmentAmountbold1));
                            }

                            //Update Insurance arrays for FY COI calcs
                            List<Double?> yrlyBenefitList = new List<Double?>(AsHelper.ToInt(0));
                            yrlyBenefitList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                            yrlyBenefitList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, Str_BenefitArrayKeyibold);
                            // The insurance amount is written at the year slot of the benefit
                            // array, replacing the zero appended earlier.
                            yrlyBenefitList[Int_Year - 1] = new Double?(Dec_Insurance);
                            AsHelper.CollectionSetValue(OutputArraysCollection, Str_BenefitArrayKeyibold, yrlyBenefitList);
                            //Add Flat Ext array to Outputs
                            String Str_SegmentPermFlatExtraCOIbold = String.Concat("SegmentPermFlatExtraCOI_", Str_SegmentsGUIDArrayiBold);
                            Double Dec_SegmentPermFlatExtraCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, Str_SegmentPermFlatExtraCOIbold));
                            String Str_SegmentTempFlatExtraCOIbold = String.Concat("SegmentTempFlatExtraCOI_", Str_SegmentsGUIDArrayiBold);
                            Double Dec_SegmentTempFlatExtraCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, Str_SegmentTempFlatExtraCOIbold));
                            // The flat extra is the sum of the temporary and permanent parts.
                            // Example: 1.2 temporary and 3.0 permanent give 4.2 at the year slot.
                            Double Dec_TotalFlatExtra = Dec_SegmentTempFlatExtraCOI + Dec_SegmentPermFlatExtraCOI;

                            List<Double?> yrlyFlatExtaList = new List<Double?>(AsHelper.ToInt(0));
                            yrlyFlatExtaList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                            yrlyFlatExtaList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, Str_FlatExtraArraybold);
                            yrlyFlatExtaList[Int_Year - 1] = new Double?(Dec_TotalFlatExtra);
                            AsHelper.CollectionSetValue(OutputArraysCollection, Str_FlatExtraArraybold, yrlyFlatExtaList);
                        }
                    }
                }

                // Second pass, over base segments only. For each one it records the year's NPR
                // rate and appends the issue and indexed face amounts.
                num = Lst_BaseSegmentsGUIDArray.Count;
                for (Int32 i = 0; i < num; i++)
                {
                    Int32 i1 = i;
                    String Str_SegmentsGUIDArrayiBold = Convert.ToString(AsHelper.ItemAtIndex(Lst_BaseSegmentsGUIDArray, i1));

                    String Str_IssueNPRRateArrayibold = String.Concat("IssueNPRRateArray_", Str_SegmentsGUIDArrayiBold);
                    List<Double?> Dec_IssueNPRRateArray = new List<Double?>(AsHelper.ToInt(0));
                    Dec_IssueNPRRateArray.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                    Dec_IssueNPRRateArray = (List<Double?>)AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, Str_IssueNPRRateArrayibold);
                    // Takes the rate at index Int_Year - 1 of the segment's issue NPR rate array,
                    // for example index 2 in year 3.
                    Double Dec_SegmentPreviousNPRRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(Dec_IssueNPRRateArray, Int_Year - 1));

                    String Str_SegmentPreviousNPR = String.Concat("SegmentPreviousNPRRate_", Str_SegmentsGUIDArrayiBold);
                    // The rate is stored back into the segment dictionary under
                    // SegmentPreviousNPRRate_ plus the GUID. This is the one write in the method
                    // that goes there rather than to the output dictionary.
                    AsHelper.CollectionSetValue(Dict_SegmentsDataCollection, Str_SegmentPreviousNPR, Dec_SegmentPreviousNPRRate);

                    String Str_IssueFaceAmountibold = String.Concat("IssueFaceAmount_", Str_SegmentsGUIDArrayiBold);
                    // The issue face amount is appended rather than written at a slot, so each
                    // segment's list grows by one entry per call that reaches this point.
                    Double Dec_IssueFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, Str_IssueFaceAmountibold));

                    String Str_YearlyIssueFaceAmountArrayiBold = String.Concat("YearlyIssueFaceAmountArray_", Str_SegmentsGUIDArrayiBold);
                    List<Double?> Yrly_yrlyIssueFaceAmountList = new List<Double?>(AsHelper.ToInt(0));
                    Yrly_yrlyIssueFaceAmountList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                    Yrly_yrlyIssueFaceAmountList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, Str_YearlyIssueFaceAmountArrayiBold);
                    //The output array will be updated with the values of Issue Face Amount
                    Yrly_yrlyIssueFaceAmountList.Add(new Double?(Dec_IssueFaceAmount));

                    AsHelper.CollectionSetValue(OutputArraysCollection, Str_YearlyIssueFaceAmountArrayiBold, Yrly_yrlyIssueFaceAmountList);

                    String Str_IndexedLayersFaceAmountArrayiBold = String.Concat("IndexedLayersFaceAmountArray_", Str_SegmentsGUIDArrayiBold);
                    List<Double?> Dec_IndexedLayersFaceAmountArray = new List<Double?>(AsHelper.ToInt(0));
                    Dec_IndexedLayersFaceAmountArray.AddRange(Enumerable.Repeat(new Double?(Dec_Zero), AsHelper.ToInt(0)));
                    Dec_IndexedLayersFaceAmountArray = (List<Double?>)AsHelper.ItemAtIndex(Dict_SegmentsDataCollection, Str_IndexedLayersFaceAmountArrayiBold);
                    // The indexed face amount is the sum of the layer amounts. Enumerable.Sum over
                    // nullable doubles skips null entries and gives 0 for an empty list, but a
                    // null list makes it throw. Example: layers of 100000, 5000 and 5250 give
                    // 110250.
                    Double Dec_IndexedFaceAmount = (Double)Dec_IndexedLayersFaceAmountArray.Sum();

                    String Str_YearlyIndexedFaceAmountArrayiBold = String.Concat("YearlyIndexedFaceAmountArray_", Str_SegmentsGUIDArrayiBold);
                    List<Double?> Yrly_yrlyIndexedFaceAmountList = new List<Double?>(AsHelper.ToInt(0));
                    Yrly_yrlyIndexedFaceAmountList.AddRange(Enumerable.Repeat(new Double?(0), AsHelper.ToInt(0)));
                    Yrly_yrlyIndexedFaceAmountList = (List<Double?>)AsHelper.ItemAtIndex(OutputArraysCollection, Str_YearlyIndexedFaceAmountArrayiBold);
                    //The output array will be updated with the sum of the indexed layer face amounts
                    Yrly_yrlyIndexedFaceAmountList.Add(new Double?(Dec_IndexedFaceAmount));

                    // Stored back in the output dictionary under YearlyIndexedFaceAmountArray_
                    // plus the GUID.
                    AsHelper.CollectionSetValue(OutputArraysCollection, Str_YearlyIndexedFaceAmountArrayiBold, Yrly_yrlyIndexedFaceAmountList);
                }
            }
            // Returns the same dictionary object that was passed in as OutputArraysCollection, so
            // a caller may use either the argument or the result.
            return OutputArraysCollection;
        }
        #endregion
        #endregion
    }
}
