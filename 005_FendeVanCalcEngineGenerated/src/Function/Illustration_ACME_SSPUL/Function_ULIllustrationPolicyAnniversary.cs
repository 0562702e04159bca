/*
 * Advances a scenario across a policy anniversary. It first resets beginning-of-year values and
 * moves any RPU transfer from the fund value to the service account. It then increments the policy
 * year and walks every base and coverage-option segment, applying the COI type switch and status
 * changes only while RPU has not been triggered. With the updated segments stored back, it
 * recalculates guaranteed cash value, NPR layers and blended rates, and the ETP durations, rates
 * and blended rates, in that order. It ends by setting the policy fee for the first year or
 * zeroing it once the paid-up duration has passed.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL 
{
    using System;
    using System.Linq;
    using global::Ninject;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    
    public static class Function_ULIllustrationPolicyAnniversary
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection)
        {
            int firstPolicyYear = AsHelper.ToInt(1);
            double zero = AsHelper.ToDouble(0);
            bool notTriggered = AsHelper.ToBool(false);
            string coiSwitchProductCode = System.Convert.ToString("04");
            // Beginning-of-year values are set before anything else reads FundValueKey or
            // PolicyYearKey.
            ScenarioDataCollection = Function_ULIllustrationInitBOYRunningValues.Execute(illusCtx, ScenarioDataCollection);
            double rpuTransfer = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUTransferKey"));
            // The RPU transfer is taken out of the fund and added to the service account, so their
            // combined total is kept. A zero or negative transfer changes nothing.
            if (rpuTransfer > zero)
            {
                double fundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
                fundValue -= rpuTransfer;
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", fundValue);
                double serviceAccount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountKey"));
                serviceAccount += rpuTransfer;
                AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountKey", serviceAccount);
            }
            int policyYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyYearKey"));
            // After the increment, policyYear holds the new year, so the first-year check below
            // fires when the stored value was 0 on entry.
            policyYear++;
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyYearKey", policyYear);
            int illustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            bool rpuTriggered = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "RPUTriggeredFlagKey"));
            System.Collections.Generic.Dictionary<string, object> segments = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            System.Collections.Generic.Dictionary<string, object> inputArrays = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            System.Collections.Generic.List<string> baseSegmentGuids = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(segments, "BaseSegmentsGUIDArrayKey");
            System.Collections.Generic.List<string> covOptionSegmentGuids = (System.Collections.Generic.List<string>)AsHelper.ItemAtIndex(segments, "CovOptionsSegmentsGUIDArrayKey");
            // The base GUID list is copied before the coverage-option GUIDs are appended. This
            // keeps the list stored in segments from being the append target and puts base
            // segments ahead of coverage options.
            System.Collections.Generic.List<string> segmentGuids = new System.Collections.Generic.List<string>(baseSegmentGuids);
            AsHelper.AppendTo(ref segmentGuids, covOptionSegmentGuids);
            int segmentCount = segmentGuids.Count;
            int segmentIndex = 0;
            for (; segmentIndex < segmentCount; segmentIndex++)
            {
                string segmentGuid = System.Convert.ToString(AsHelper.ItemAtIndex((System.Collections.IList)segmentGuids, segmentIndex));
                // Once RPU is triggered, segments skip both the COI switch and the status change
                // but still get their year updated.
                if (rpuTriggered == notTriggered)
                {
                    // Per-segment data is keyed by GUID, e.g. GUID "abc" reads
                    // "SegmentProductCode_abc".
                    string productCodeKey = string.Concat("SegmentProductCode_", segmentGuid);
                    string productCode = System.Convert.ToString(AsHelper.ItemAtIndex(segments, productCodeKey));
                    // Only segments whose product code equals coiSwitchProductCode get the COI
                    // type switch, and it runs before their status change.
                    if (productCode == coiSwitchProductCode)
                    {
                        segments = Function.Illustration_ACME_SSPUL.Function_ULIllustrationTriggerCOITypeSwitch.Execute(illusCtx, segmentGuid, segments, inputArrays, illustrationMonth);
                    }
                    segments = Function.Illustration_ACME_SSPUL.Function_ULIllustrationTriggerSegmentStatusChange.Execute(illusCtx, segmentGuid, segments, illustrationMonth);
                }
                segments = Function.Illustration_ACME_SSPUL.Function_ULIllustrationUpdateSegmentYear.Execute(illusCtx, segmentGuid, segments);
            }
            // The dictionary returned by the last segment call is written back before the
            // calculations that follow receive ScenarioDataCollection.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "SegmentsDataCollectionKey", segments);
            ScenarioDataCollection = Function.Illustration_ACME_SSPUL.Function_ULIllustrationCalcGuaranteedCashValue.Execute(illusCtx, ScenarioDataCollection);
            ScenarioDataCollection = Function.Illustration_ACME_SSPUL.Function_ULIllustrationUpdateNPRLayers.Execute(illusCtx, ScenarioDataCollection);
            ScenarioDataCollection = Function.Illustration_ACME_SSPUL.Function_ULIllustrationUpdateNPRBlendedRates.Execute(illusCtx, ScenarioDataCollection);
            System.Collections.Generic.Dictionary<string, object> etps = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
            // The ETP steps are chained: durations first, then rates from the calculation rules
            // and the three rate tables, then blended rates. The result replaces the stored ETP
            // collection.
            etps = Function.Illustration_ACME_SSPUL.Function_ULIllustrationGetETPDurations.Execute(illusCtx, etps);
            System.Collections.Generic.Dictionary<string, object> calculationRules = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
            System.Collections.Generic.Dictionary<string, object> etpRates = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPRatesCollectionKey");
            System.Collections.Generic.Dictionary<string, object> juvBaseEtpRates = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "JuvBaseETPRatesCollectionKey");
            System.Collections.Generic.Dictionary<string, object> juvTermEtpRates = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "JuvTermETPRatesCollectionKey");
            etps = Function.Illustration_ACME_SSPUL.Function_ULIllustrationGetETPRates.Execute(illusCtx, calculationRules, etps, etpRates, juvBaseEtpRates, juvTermEtpRates);
            etps = Function.Illustration_ACME_SSPUL.Function_ULIllustrationGetETPBlendedRates.Execute(illusCtx, etps);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ETPsDataCollectionKey", etps);
            int policyFeePaidUpDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(calculationRules, "PolicyFeePaidUpDurationFromMap"));
            // In year 1 the modal fee is the annual fee times the modal factor, rounded to cents,
            // e.g. 120 × 0.0875 = 10.50, while the total fee keeps the unrounded annual fee.
            if (policyYear == firstPolicyYear)
            {
                double policyFee = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyFeeKey"));
                double modalFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex(calculationRules, "ModalFactorFromMap"));
                double modalPolicyFee = AsHelper.ToDouble(AsHelper.Round(policyFee * modalFactor, 2));
                AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPolicyFeeKey", modalPolicyFee);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalPolicyFeeKey", policyFee);
            }
            // Both fees are zeroed only in the year right after the paid-up duration, e.g. year 11
            // for a duration of 10. If that duration is 0, both checks fire in year 1 and this
            // later one leaves the fees at zero.
            if (policyYear == policyFeePaidUpDuration + 1)
            {
                AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPolicyFeeKey", zero);
                AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalPolicyFeeKey", zero);
            }
            return ScenarioDataCollection;
        }
    }
}
