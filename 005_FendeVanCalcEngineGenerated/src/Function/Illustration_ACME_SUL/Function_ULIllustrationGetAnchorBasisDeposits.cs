/*
 * Builds a monthly array of scheduled deposits by subtracting lump-sum deposits from planned
 * deposits for each month up to the end of the last illustrated year, with zero after that. It
 * first clears the target and PIT solve triggers in InputArraysCollection, then stores the new
 * array there and returns that collection.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;

    public static class Function_ULIllustrationGetAnchorBasisDeposits
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, int MonthsToIllustrate, Dictionary<string, object> InputArraysCollection, Dictionary<string, object> OutputArraysCollection)
        {
            double MAXVALUE = 0;
            int ONE = 0;
            double D1 = 0;
            double D0 = 0;
            int ZERO = 0;
            int INTZEROPOINTZERO = 0;
            double DZEROPOINTZERO = 0;
            string CHECKED = String.Empty;
            string UNCHECKED = String.Empty;
            bool TRUE = false;
            bool FALSE = false;
            string STRZ = String.Empty;
            string STR0 = String.Empty;
            int INTONE = 0;
            int INTZERO = 0;
            string NA = String.Empty;
            double PI = 0;
            int INTTWO = 0;

            // Constants
            MAXVALUE = AsHelper.ToDouble(999999999999);
            ONE = AsHelper.ToInt(1);
            D1 = AsHelper.ToDouble(1.0);
            D0 = AsHelper.ToDouble(0.0);
            ZERO = AsHelper.ToInt(0);
            INTZEROPOINTZERO = AsHelper.ToInt(-1);
            DZEROPOINTZERO = AsHelper.ToDouble(-1.0);
            CHECKED = System.Convert.ToString("CHECKED");
            UNCHECKED = System.Convert.ToString("UNCHECKED");
            TRUE = AsHelper.ToBool(true);
            FALSE = AsHelper.ToBool(false);
            STRZ = System.Convert.ToString("01");
            STR0 = System.Convert.ToString("00");
            INTONE = AsHelper.ToInt(1);
            INTZERO = AsHelper.ToInt(0);
            NA = System.Convert.ToString("NA");
            PI = AsHelper.ToDouble(3.141592);
            INTTWO = AsHelper.ToInt(2);

            // The year count becomes a month count: year 2 gives 24, so month indices 0 to 23 fall
            // inside the illustrated range.
            var LastIllustratedYear = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection, "LastIllustratedYearKey"));
            var LastIllustratedMonth = LastIllustratedYear * 12;

            // Both solve triggers are reset to 0 in the input collection before the deposit array
            // is built.
            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForTargetTriggerKey", INTZERO);
            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForPITTriggerKey", INTZERO);

            List<double?> MonthlyPlannedDepositsArrayKey = new List<double?>(AsHelper.ToInt(INTZERO));
            MonthlyPlannedDepositsArrayKey.AddRange(Enumerable.Repeat(default(double?), AsHelper.ToInt(INTZERO)));
            // Planned deposits come from the output collection and lump sums from the input
            // collection; both need entries for every index below the smaller of
            // MonthsToIllustrate and the last illustrated month.
            MonthlyPlannedDepositsArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyPlannedDepositsArrayKey");

            List<double?> LumpSumDepositAmountArrayKey = new List<double?>(AsHelper.ToInt(INTZERO));
            LumpSumDepositAmountArrayKey.AddRange(Enumerable.Repeat(default(double?), AsHelper.ToInt(INTZERO)));
            LumpSumDepositAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "LumpSumDepositAmountArrayKey");

            //Arithmetic
            List<double?> ScheduledDepositsAmountArrayKey = new List<double?>(AsHelper.ToInt(INTZERO));
            ScheduledDepositsAmountArrayKey.AddRange(Enumerable.Repeat(default(double?), AsHelper.ToInt(INTZERO)));

            double ScheduledPremium = 0;
            int I = 0;
            // Appends one value per month, so the result has exactly MonthsToIllustrate entries,
            // with index 0 as the first month; zero or a negative count yields an empty array.
            for(I = 0; I < MonthsToIllustrate; I++) {
                var MonthIndex = I;
                if(MonthIndex < LastIllustratedMonth) {
                    var PlannedDepositAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(MonthlyPlannedDepositsArrayKey, MonthIndex));
                    var LumpSumDepositAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(LumpSumDepositAmountArrayKey, MonthIndex));
                    // Example: planned 100 and lump sum 30 in a month give a scheduled deposit of
                    // 70; the value is negative when the lump sum exceeds the planned amount.
                    var ScheduledPremiumTemp = PlannedDepositAmount - LumpSumDepositAmount;
                    ScheduledPremium = ScheduledPremiumTemp;
                }
                // The two conditions are complementary, so each month takes exactly one value.
                if((MonthIndex >= LastIllustratedMonth)) {
                    ScheduledPremium = D0;
                }
                ScheduledDepositsAmountArrayKey.Add(ScheduledPremium);
            }
            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountArrayKey", ScheduledDepositsAmountArrayKey);

            // Returns the input collection it was given, now holding
            // ScheduledDepositsAmountArrayKey.
            return InputArraysCollection;
        }
    }
}
