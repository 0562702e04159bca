/*
 * Applies a new fund value from an exempt test to one illustrated month and moves the difference
 * between the fund and the service account. When the new value is above the current fund, the
 * shortfall is grossed up for premium tax and drawn from the service account. When it is below,
 * the excess becomes a non-exempt amount added to the service account, and a taxable part of it is
 * derived from adjusted cost base figures. Results are written back into ScenarioDataCollection,
 * and the month's slot is overwritten in three monthly arrays held in OutputArraysCollection,
 * which must already exist there.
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

    public static class Function_ULIllustrationExemptTestUpdateFundValue
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Updates ScenarioDataCollection in place and returns that same dictionary; illusCtx is
        /// not read.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection, Dictionary<string, object> OutputArraysCollection)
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
            int IllustrationMonthKey = 0;
            int illustratedMonthsIndex = 0;
            double ExemptTestNewFundValueKey = 0;
            double FundValueKey = 0;
            double ServiceAccountKey = 0;
            double PremiumTaxKey = 0;
            double ModalPremiumTaxKey = 0;
            double PremiumTaxRateKey = 0;
            double NonExemptAmountKey = 0;
            double SuckInKey = 0;
            double PrelimACBKey = 0;
            double LoanImpactKey = 0;
            double WithdrawalImpactKey = 0;
            double PrelimACB2Key = 0;
            double TaxableNonExemptAmountKey = 0;
            double GuaranteedCSVKey = 0;
            double SurrenderChargeKey = 0;
            double OutstandingLoansKey = 0;
            double NonExemptAmountImpactKey = 0;
            List<double?> MonthlyFundValueArrayKey = new List<double?>();
            List<double?> MonthlyServiceAccountArrayKey = new List<double?>();
            List<double?> MonthlyModalPremiumTaxArrayKey = new List<double?>();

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
            IllustrationMonthKey = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            // Monthly arrays are zero-based, so month key 1 maps to slot 0; a key of 0 gives index
            // -1, and the List indexer writes at the end then throw.
            illustratedMonthsIndex = IllustrationMonthKey - ONE;
            ExemptTestNewFundValueKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ExemptTestNewFundValueKey"));
            // Rounded to two decimals before it is compared with the unrounded fund value.
            ExemptTestNewFundValueKey = AsHelper.Round(ExemptTestNewFundValueKey, 2);
            FundValueKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            ServiceAccountKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
            PremiumTaxKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxKey"));
            ModalPremiumTaxKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPremiumTaxKey"));
            PremiumTaxRateKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PremiumTaxRateKey"));
            NonExemptAmountKey = D0;
            SuckInKey = D0;
            // The fund must rise, so the shortfall is taken from the service account, grossed up
            // so that the net after premium tax at PremiumTaxRateKey equals the shortfall.
            if(ExemptTestNewFundValueKey > FundValueKey) {
                // Example: new value 1100, fund 1000, rate 0.02 gives 100 / 0.98 = 102.04.
                SuckInKey = AsHelper.ToDouble(AsHelper.Round(((ExemptTestNewFundValueKey - FundValueKey) / (D1 - PremiumTaxRateKey)), 2));
                // Capped at the service account balance, so a balance of 50 draws 50 instead of
                // 102.04.
                SuckInKey = AsHelper.MinOf(ServiceAccountKey, SuckInKey);
                // Premium tax is whatever is drawn beyond the fund shortfall (102.04 - 100 = 2.04
                // in the example), added to both the running and the modal premium tax.
                double SuckInPremiumTaxKey = SuckInKey - (ExemptTestNewFundValueKey - FundValueKey);
                PremiumTaxKey = PremiumTaxKey + SuckInPremiumTaxKey;
                ModalPremiumTaxKey = ModalPremiumTaxKey + SuckInPremiumTaxKey;
            }
            // Uses <= so exactly one of the two branches runs; at equality the non-exempt amount
            // is 0.
            if(ExemptTestNewFundValueKey <=  FundValueKey) {
                NonExemptAmountKey = AsHelper.ToDouble(AsHelper.Round((FundValueKey - ExemptTestNewFundValueKey), 2));
            }
            PrelimACBKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PrelimACBKey"));
            LoanImpactKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "LoanImpactKey"));
            WithdrawalImpactKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "WithdrawalImpactKey"));
            // Adjusted cost base after withdrawals and loans, stored as is; only its non-negative
            // part feeds the taxable calculation.
            PrelimACB2Key = PrelimACBKey - WithdrawalImpactKey - LoanImpactKey;
            double PrelimACB2Max = AsHelper.MaxOf(D0, PrelimACB2Key);
            TaxableNonExemptAmountKey = D0;
            GuaranteedCSVKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "GuaranteedCSVKey"));
            SurrenderChargeKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "SurrenderChargeKey"));
            OutstandingLoansKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey"));
            // The guard makes the denominator in the next line positive; when fund plus guaranteed
            // CSV does not exceed surrender charge plus loans, the taxable amount stays 0.
            if(FundValueKey + GuaranteedCSVKey > SurrenderChargeKey + OutstandingLoansKey) {
                // Taxable part is the non-exempt amount less its proportional share of the cost
                // base, floored at 0 and rounded to a whole unit. Example: non-exempt 200, fund
                // 1000, guaranteed CSV 0, surrender 100, loans 0, cost base 450 gives 200 / 900 ×
                // 450 = 100, so taxable is 100. This needs the fund value from before it is
                // replaced below.
                TaxableNonExemptAmountKey = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(D0, ((NonExemptAmountKey - (AsHelper.MaxOf(D0, (NonExemptAmountKey / (FundValueKey + GuaranteedCSVKey - SurrenderChargeKey - OutstandingLoansKey))) * PrelimACB2Max)))), 0));
            }
            // The non-taxable remainder of the non-exempt amount, 100 in the example above.
            NonExemptAmountImpactKey = NonExemptAmountKey - TaxableNonExemptAmountKey;
            // Must come after the taxable calculation, which reads the old fund value.
            FundValueKey = ExemptTestNewFundValueKey;
            // At most one of SuckInKey and NonExemptAmountKey is non-zero, so this either
            // withdraws the drawn amount or deposits the excess fund value.
            ServiceAccountKey = ServiceAccountKey - SuckInKey + NonExemptAmountKey;
            // ModalPremiumTaxKey is not written to the scenario; it only reaches the monthly
            // output array below.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountKey", ServiceAccountKey);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", FundValueKey);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PremiumTaxKey", PremiumTaxKey);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SuckInKey", SuckInKey);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NonExemptAmountKey", NonExemptAmountKey);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableNonExemptAmountKey", TaxableNonExemptAmountKey);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NonExemptAmountImpactKey", NonExemptAmountImpactKey);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACB2Key", PrelimACB2Key);
            MonthlyFundValueArrayKey = new List<double?>(AsHelper.ToInt(INTZERO));
            MonthlyFundValueArrayKey.AddRange(Enumerable.Repeat(default(double?), AsHelper.ToInt(INTZERO)));
            // The array is read from OutputArraysCollection and cast to List<double?>, so it must
            // exist there with that type; only the current month's slot changes.
            MonthlyFundValueArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueArrayKey");
            MonthlyFundValueArrayKey[illustratedMonthsIndex] = FundValueKey;
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyFundValueArrayKey", MonthlyFundValueArrayKey);
            MonthlyServiceAccountArrayKey = new List<double?>(AsHelper.ToInt(INTZERO));
            MonthlyServiceAccountArrayKey.AddRange(Enumerable.Repeat(default(double?), AsHelper.ToInt(INTZERO)));
            MonthlyServiceAccountArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyServiceAccountArrayKey");
            MonthlyServiceAccountArrayKey[illustratedMonthsIndex] = ServiceAccountKey;
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyServiceAccountArrayKey", MonthlyServiceAccountArrayKey);
            MonthlyModalPremiumTaxArrayKey = new List<double?>(AsHelper.ToInt(INTZERO));
            MonthlyModalPremiumTaxArrayKey.AddRange(Enumerable.Repeat(default(double?), AsHelper.ToInt(INTZERO)));
            MonthlyModalPremiumTaxArrayKey = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyModalPremiumTaxArrayKey");
            MonthlyModalPremiumTaxArrayKey[illustratedMonthsIndex] = ModalPremiumTaxKey;
            AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyModalPremiumTaxArrayKey", MonthlyModalPremiumTaxArrayKey);

            // Returns the same dictionary it received.
            return ScenarioDataCollection;
        }
    }
}
