/*
 * Deducts the month's cost of insurance and policy fee from the fund value. Unless the death
 * benefit option for the current illustration month is "05", the policy COI is first recalculated
 * by Function_ULIllustrationCalcPolicyCOI, and the rest of the method reads the scenario
 * collection it returns. With "05", the ModalPolicyCOIKey value already in the collection is used
 * as it stands. A negative result is clamped to zero and LapseFlagKey is set true, and the fund
 * value is then stored back under FundValueKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationDeductCOI
    {
        /// <summary>
        /// The helper is resolved once from the Ninject kernel and shared by all calls.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static Dictionary<string, object> Execute(
            IllustrationContext illusCtx,
            Dictionary<string, object> ScenarioDataCollection)
        {
            // Local Variables
            double vLargePositiveNo;
            int vPositiveOneInteger;
            double vPositiveOne;
            double vZero;
            int vZeroInteger;
            int vNegativeOneInteger;
            double vNegativeOne;
            string vCheckedState;
            string vUnCheckedState;
            bool vTrueBooleanValue;
            bool vFalseBooleanValue;
            string vILCode01;
            string vILCode00;
            int vPositiveOneLetterOfGuideIndex;
            int vZeroLetterOfGuideIndex;
            string vILCodeNA;
            double vTemp;
            int vTwoInt;
            string v05;

            int vDeductMortalityChargePolicyRiderProceed;
            int vGeneralPolicyRiderFlag;
            int vPolicyRider;
            Dictionary<string, object> vInputArraysCollection;
            int vMonthNo;
            List<string> vDeathBenefitOptionArray = new List<string>();
            string vDeathBenefitOptionSingleValue;

            //For Each Input & Output Parameter###
            vLargePositiveNo = AsHelper.ToDouble(999999999999);
            vPositiveOneInteger = AsHelper.ToInt(1);
            vPositiveOne = AsHelper.ToDouble(1);
            vZero = AsHelper.ToDouble(0);
            vZeroInteger = AsHelper.ToInt(0);
            vNegativeOneInteger = AsHelper.ToInt(-1);
            vNegativeOne = AsHelper.ToDouble(-1);
            vCheckedState = Convert.ToString("CHECKED");
            vUnCheckedState = Convert.ToString("UNCHECKED");
            vTrueBooleanValue = AsHelper.ToBool(true);
            vFalseBooleanValue = AsHelper.ToBool(false);
            vILCode01 = Convert.ToString("01");
            vILCode00 = Convert.ToString("00");
            vPositiveOneLetterOfGuideIndex = AsHelper.ToInt(1);
            vZeroLetterOfGuideIndex = AsHelper.ToInt(0);
            vILCodeNA = Convert.ToString("NA");
            vTemp = AsHelper.ToDouble(3.141592);
            vTwoInt = AsHelper.ToInt(2); 
            v05 = Convert.ToString("05");

            vDeductMortalityChargePolicyRiderProceed = AsHelper.ToInt(3);
            vGeneralPolicyRiderFlag = AsHelper.ToInt(1);
            vPolicyRider = AsHelper.ToInt(2);

            vInputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");

            vMonthNo = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));

            //Create List structure in Format - List<> and add value 0
            vDeathBenefitOptionArray = new List<string>(AsHelper.ToInt(0));
            vDeathBenefitOptionArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));

            vDeathBenefitOptionArray = (List<string>)AsHelper.ItemAtIndex(vInputArraysCollection, "DeathBenefitOptionArrayKey");

            // The option is read at the current illustration month index itself, not at the month
            // before it.
            vDeathBenefitOptionSingleValue = Convert.ToString(AsHelper.ItemAtIndex(vDeathBenefitOptionArray, vMonthNo));


            //RuleID="ISCA_OILST_RULE_102" - Calculate the Policy COI unless the Death Benefit Option = "05"
            if (vDeathBenefitOptionSingleValue != v05)
            {
                // The call receives 0 as the general policy/rider flag and 1 as the policy/rider
                // selector, both taken from the letter-of-guide index constants.
                vGeneralPolicyRiderFlag = vZeroLetterOfGuideIndex;
                vPolicyRider = vPositiveOneLetterOfGuideIndex;
                // The collection returned by the COI calculation replaces the local reference, so
                // the reads below see the ModalPolicyCOIKey it produces.
                ScenarioDataCollection = Function_ULIllustrationCalcPolicyCOI.Execute(illusCtx, ScenarioDataCollection,
                    vDeathBenefitOptionSingleValue, vGeneralPolicyRiderFlag, vPolicyRider);
            }

            var vModalPolicyCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyCOIKey"));
            var vFundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            var vModalPolicyFee = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "ModalPolicyFeeKey"));
            // Example: a fund value of 1,000 with COI 30 and fee 5 gives 965, while a fund value
            // of 20 with the same charges gives -15.
            vFundValue = vFundValue - vModalPolicyCOI - vModalPolicyFee;

            if (vFundValue < vZero)
            {
                // A shortfall is not carried forward: the fund is set to 0 and the policy is
                // flagged as lapsed.
                vFundValue = 0.0;

                // The lapse flag is only ever set to true here; a non-negative result leaves any
                // existing lapse flag unchanged.
                AsHelper.CollectionSetValue(ScenarioDataCollection, "LapseFlagKey", vTrueBooleanValue);
            }

            // The fund value is stored on every call, whether it was reduced or clamped.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", vFundValue);

            return ScenarioDataCollection;
        }
    }
}
