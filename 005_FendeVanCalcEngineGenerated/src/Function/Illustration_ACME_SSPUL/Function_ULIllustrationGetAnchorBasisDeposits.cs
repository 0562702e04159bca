/*
 * Builds each illustrated month's scheduled deposit as the planned deposit minus that month's
 * lump-sum deposit, with zero from the end of the last illustrated year onward. The result is
 * stored in InputArraysCollection as ScheduledDepositsAmountArrayKey. The target and PIT solve
 * triggers are reset to zero first, and the same input collection is returned.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationGetAnchorBasisDeposits
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static Dictionary<string, Object> Execute(
            IllustrationContext illusCtx, 
            int MonthsToIllustrate,
            Dictionary<string, Object> InputArraysCollection,
            Dictionary<string, Object> OutputArraysCollection)
        {
            int Parm_FALSE_INT = AsHelper.ToInt(0);
            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForTargetTriggerKey", Parm_FALSE_INT);
            AsHelper.CollectionSetValue(InputArraysCollection, "SolveForPITTriggerKey", Parm_FALSE_INT);
            
            int LastIllustratedYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection, "LastIllustratedYearKey"));
            // Whole years become a month limit: a LastIllustratedYearKey of 10 allows months 0 to
            // 119.
            int MonthsInForceToChargeKey = LastIllustratedYearKey * 12;
            // This empty placeholder list is replaced at once by the stored array, and the same
            // holds for the lump-sum list below.
            List<double?> MonthlyPlannedDepositsArrayKey = new List<double?>(AsHelper.ToInt(0));
            MonthlyPlannedDepositsArrayKey.AddRange(Enumerable.Repeat((double?)(Parm_FALSE_INT), AsHelper.ToInt(0)));
            MonthlyPlannedDepositsArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyPlannedDepositsArrayKey");
            List<double?> LumpSumDepositAmountArrayKey = new List<double?>(AsHelper.ToInt(0));
            LumpSumDepositAmountArrayKey.AddRange(Enumerable.Repeat((double?)(Parm_FALSE_INT), AsHelper.ToInt(0)));
            LumpSumDepositAmountArrayKey = (List<double?>)AsHelper.ItemAtIndex(InputArraysCollection, "LumpSumDepositAmountArrayKey");
            List<double?> ScheduledDepositsAmountArrayKey = new List<double?>(AsHelper.ToInt(0));
            // The list starts empty and gains one entry per loop pass, so it ends with exactly
            // MonthsToIllustrate entries, with index i holding month i.
            ScheduledDepositsAmountArrayKey.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
            for (int i = 0; i < MonthsToIllustrate; i++)
            {
                int memberIndex = i;
                double MonthlyNewDepositKey = 0;
                if (memberIndex < MonthsInForceToChargeKey)
                {
                    double MonthlyPlannedDepositKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(MonthlyPlannedDepositsArrayKey, memberIndex));
                    double LumpSumDepositAmountKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(LumpSumDepositAmountArrayKey, memberIndex));
                    // The value is not rounded: planned 100.00 less a lump sum of 30.00 gives
                    // 70.00, and a lump sum above the planned deposit gives a negative deposit.
                    double MonthlyUnrounded = MonthlyPlannedDepositKey - LumpSumDepositAmountKey;
                    MonthlyNewDepositKey = MonthlyUnrounded;
                }
                // From the limit onward the deposit is zero, e.g. with 240 months and a limit of
                // 120, indexes 120 to 239 are zero and the source arrays are not read for them.
                if (!(memberIndex < MonthsInForceToChargeKey)) {
                    MonthlyNewDepositKey = 0;
                }
                ScheduledDepositsAmountArrayKey.Add(MonthlyNewDepositKey);
            }
            AsHelper.CollectionSetValue(InputArraysCollection, "ScheduledDepositsAmountArrayKey", ScheduledDepositsAmountArrayKey);
            return InputArraysCollection;
        }
    }
}
