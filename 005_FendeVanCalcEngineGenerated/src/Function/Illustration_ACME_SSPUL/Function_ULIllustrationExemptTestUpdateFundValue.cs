/*
 * Moves the current month's fund value to the exempt-test value and settles the difference against
 * the service account. A rise is paid from the service account as SuckInKey, grossed up for
 * premium tax. A fall moves the excess into the service account as NonExemptAmountKey, and part of
 * that excess is judged taxable using ACB2. The results are written back to
 * ScenarioDataCollection, and the month's fund value, service account and modal premium tax go
 * into the monthly arrays of OutputArraysCollection.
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
    public static class Function_ULIllustrationExemptTestUpdateFundValue
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static Dictionary<string, Object> Execute(
            IllustrationContext illusCtx,
            Dictionary<string, Object> ScenarioDataCollection,
            Dictionary<string, Object> OutputArraysCollection)
        {
            int Parm_FALSE_INT = AsHelper.ToInt(0);
            int IllustrationMonthKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            // Month keys start at 1, so month 1 writes to index 0 of the monthly arrays below; a
            // key of 0 or past the arrays' length makes those list writes throw.
            int MonthsElapsedToDateKey = IllustrationMonthKey - 1;
            double ExemptTestNewFundValueKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey"));
            // The value is rounded to cents before any comparison, so the fund value stored at the
            // end is this rounded figure.
            ExemptTestNewFundValueKey = AsHelper.Round(ExemptTestNewFundValueKey, 2);
            double CurrentFundValueKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            double ServiceAccountKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
            double PremiumTaxKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxKey"));
            double ModalPremiumTaxKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPremiumTaxKey"));
            double PremiumTaxRateKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey"));
            // Both start at zero, and the two branches below are exclusive (> and <=), so at most
            // one of them ends non-zero; equal values leave both at zero.
            double NonExemptAmountKey = Parm_FALSE_INT;
            double SuckInKey = Parm_FALSE_INT;
            if (ExemptTestNewFundValueKey > CurrentFundValueKey)
            {
                // The shortfall is grossed up for premium tax, e.g. new 1000.00, current 900.00,
                // rate 0.02: 100 / 0.98 = 102.0408, rounded to 102.04.
                SuckInKey = AsHelper.ToDouble(AsHelper.Round((ExemptTestNewFundValueKey - CurrentFundValueKey) / (1 - PremiumTaxRateKey), 2));
                // The draw is capped by the service account balance: with 500 all 102.04 is drawn,
                // with 50 only 50.
                SuckInKey = AsHelper.MinOf(ServiceAccountKey, SuckInKey);
                // The amount drawn minus the shortfall is added to both the annual and the modal
                // premium tax; in the example, 102.04 - 100 = 2.04.
                double Amt = SuckInKey - (ExemptTestNewFundValueKey - CurrentFundValueKey);
                PremiumTaxKey = PremiumTaxKey + Amt;
                ModalPremiumTaxKey = ModalPremiumTaxKey + Amt;
            }
            if (ExemptTestNewFundValueKey <= CurrentFundValueKey)
            {
                // On a fall the whole excess becomes non-exempt, e.g. current 1200.00 and new
                // 1000.00 give 200.00.
                NonExemptAmountKey = AsHelper.ToDouble(AsHelper.Round((CurrentFundValueKey - ExemptTestNewFundValueKey), 2));
            }
            double PrelimACBKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACBKey"));
            double LoanImpactKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "LoanImpactKey"));
            double WithdrawalImpactKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "WithdrawalImpactKey"));
            double PrelimACB2Key = PrelimACBKey - WithdrawalImpactKey - LoanImpactKey;
            // ACB2Key is clamped at zero, while PrelimACB2Key keeps the unclamped value and is the
            // one written back.
            double ACB2Key = AsHelper.MaxOf(Parm_FALSE_INT, PrelimACB2Key);
            double TaxableNonExemptAmountKey = Parm_FALSE_INT;
            double GuaranteedCSVKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
            double SurrenderChargeKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "SurrenderChargeKey"));
            double OutstandingLoansKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
            // The guard keeps the divisor below positive; otherwise TaxableNonExemptAmountKey
            // stays zero and the whole non-exempt amount counts as impact.
            if (CurrentFundValueKey + GuaranteedCSVKey > SurrenderChargeKey + OutstandingLoansKey)
            {
                // The taxable part is the non-exempt amount less its pro-rata share of ACB2,
                // rounded to whole units: non-exempt 200, net value 1000 and ACB2 500 give 200 -
                // 0.2 * 500 = 100.
                TaxableNonExemptAmountKey = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(Parm_FALSE_INT, NonExemptAmountKey - AsHelper.MaxOf(Parm_FALSE_INT, NonExemptAmountKey / (CurrentFundValueKey + GuaranteedCSVKey - SurrenderChargeKey - OutstandingLoansKey)) * ACB2Key), 0));
            }
            double NonExemptAmountImpactKey = NonExemptAmountKey - TaxableNonExemptAmountKey;
            CurrentFundValueKey = ExemptTestNewFundValueKey;
            // The service account pays out the suck-in and receives the non-exempt amount: 500 -
            // 102.04 + 0 = 397.96.
            ServiceAccountKey = ServiceAccountKey - SuckInKey + NonExemptAmountKey;

            // update output values
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountKey", ServiceAccountKey);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", CurrentFundValueKey);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PremiumTaxKey", PremiumTaxKey);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SuckInKey", SuckInKey);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NonExemptAmountKey", NonExemptAmountKey);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableNonExemptAmountKey", TaxableNonExemptAmountKey);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NonExemptAmountImpactKey", NonExemptAmountImpactKey);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACB2Key", PrelimACB2Key);
            // The empty list is replaced at once by the stored array, which must be a
            // List<double?> or the cast throws; the same pattern repeats below.
            List<double?> MonthlyFundValueArrayKey = new List<double?>(AsHelper.ToInt(0));
            MonthlyFundValueArrayKey.AddRange(Enumerable.Repeat((double?)(Parm_FALSE_INT), AsHelper.ToInt(0)));
            MonthlyFundValueArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueArrayKey");
            MonthlyFundValueArrayKey[MonthsElapsedToDateKey] = CurrentFundValueKey;
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyFundValueArrayKey", MonthlyFundValueArrayKey);
            List<double?> MonthlyServiceAccountArrayKey = new List<double?>(AsHelper.ToInt(0));
            MonthlyServiceAccountArrayKey.AddRange(Enumerable.Repeat((double?)(Parm_FALSE_INT), AsHelper.ToInt(0)));
            MonthlyServiceAccountArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyServiceAccountArrayKey");
            MonthlyServiceAccountArrayKey[MonthsElapsedToDateKey] = ServiceAccountKey;
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyServiceAccountArrayKey", MonthlyServiceAccountArrayKey);
            List<double?> MonthlyModalPremiumTaxArrayKey = new List<double?>(AsHelper.ToInt(0));
            MonthlyModalPremiumTaxArrayKey.AddRange(Enumerable.Repeat((double?)(Parm_FALSE_INT), AsHelper.ToInt(0)));
            MonthlyModalPremiumTaxArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyModalPremiumTaxArrayKey");
            // Modal premium tax is recorded only in this array and is not written back to
            // ScenarioDataCollection.
            MonthlyModalPremiumTaxArrayKey[MonthsElapsedToDateKey] = ModalPremiumTaxKey;
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyModalPremiumTaxArrayKey", MonthlyModalPremiumTaxArrayKey);
            return ScenarioDataCollection;
        }
    }
}
