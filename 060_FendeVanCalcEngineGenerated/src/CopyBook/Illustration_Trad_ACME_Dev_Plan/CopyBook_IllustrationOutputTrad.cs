/*
 * Sets the true/false flags and the count of policy years calculated, and when ScenarioCounter is
 * 1 stores the per-year result arrays into matching Scenario1_ fields on GeneratedContext. Each
 * working array is passed through h.DeepClone and the result is cast to the list type of its
 * target field. Apart from True, False, LastPolicyYearCalculated and the Scenario1_ fields,
 * Process writes nothing to genCtx. It reads AnnualLoopIndex and the working arrays, so those must
 * already be filled when it is called.
 */
using System;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    /// <summary>
    /// The class holds no fields. Everything it reads and writes passes through the two context
    /// objects given to Process, so one instance carries nothing from one call to the next.
    /// </summary>
    public class CopyBook_IllustrationOutputTrad : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            // The helper is fetched from the Ninject kernel on every call and kept in a local,
            // which leaves the class without state of its own.
            IAsHelper h = FendeVan.Engine.Library.Ninject.NinjectKernelHelper.GetKernel().Get<IAsHelper>();

            // True and False are stored as the ints 1 and 0. Other steps read them from the
            // context, for instance the transaction step, which sets SolvingForFace from False.
            genCtx.True = h.ToInt(1);
            genCtx.False = h.ToInt(0);

            // Adding one turns an index into a count: if AnnualLoopIndex is 19,
            // LastPolicyYearCalculated becomes 20.
            genCtx.LastPolicyYearCalculated = genCtx.AnnualLoopIndex + 1;

            // Only scenario 1 is captured. For any other ScenarioCounter value the Scenario1_
            // fields keep whatever they already held, so running a later scenario leaves them
            // unchanged.
            if (genCtx.ScenarioCounter == 1)
            {
                // Each assignment casts what DeepClone returns to the target's list type. The cast
                // throws InvalidCastException if the object is not a List of that element type,
                // and yields null if DeepClone returns null.
                genCtx.Scenario1_InformatoryMessagesArray = (List<String>)(h.DeepClone(genCtx.ScenarioInformatoryMessagesArray));
                // The policy year and age arrays hold nullable ints, while the money arrays that
                // follow hold nullable doubles. A new array added here must use its field's
                // element type in the cast, or the cast fails at run time.
                genCtx.Scenario1_PolicyYearArray = (List<int?>)(h.DeepClone(genCtx.PolicyYearArray));
                genCtx.Scenario1_AgeOfInsuredArray = (List<int?>)(h.DeepClone(genCtx.AgeOfInsuredArray));
                // Premium, fee and cost arrays follow the usual mapping: the target field name is
                // the source name with the Scenario1_ prefix added.
                genCtx.Scenario1_TotalPolicyDeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.TotalPolicyDeathBenefitArray));
                genCtx.Scenario1_TotalModalInsurancePremiumArray = (List<double?>)(h.DeepClone(genCtx.TotalModalInsurancePremiumArray));
                genCtx.Scenario1_TotalModalBenefitPremiumArray = (List<double?>)(h.DeepClone(genCtx.TotalModalBenefitPremiumArray));
                genCtx.Scenario1_ModalPolicyFeeArray = (List<double?>)(h.DeepClone(genCtx.ModalPolicyFeeArray));
                genCtx.Scenario1_TotalModalPolicyPremiumArray = (List<double?>)(h.DeepClone(genCtx.TotalModalPolicyPremiumArray));
                genCtx.Scenario1_FullYearInsuranceCostArray = (List<double?>)(h.DeepClone(genCtx.FullYearInsuranceCostArray));
                genCtx.Scenario1_FullYearBenefitCostArray = (List<double?>)(h.DeepClone(genCtx.FullYearBenefitCostArray));
                genCtx.Scenario1_FullYearPolicyFeeArray = (List<double?>)(h.DeepClone(genCtx.FullYearPolicyFeeArray));
                genCtx.Scenario1_FullYearPolicyCostArray = (List<double?>)(h.DeepClone(genCtx.FullYearPolicyCostArray));
                // This line breaks the mapping. The target has Total in its name but the source is
                // CumulativeNCPIAmountArray, so searching for the source by the target name alone
                // will not find it.
                genCtx.Scenario1_TotalCumulativeNCPIAmountArray = (List<double?>)(h.DeepClone(genCtx.CumulativeNCPIAmountArray));
                genCtx.Scenario1_AdjustedCostBasisArray = (List<double?>)(h.DeepClone(genCtx.AdjustedCostBasisArray));
                genCtx.Scenario1_CapitalDividendAccountCreditArray = (List<double?>)(h.DeepClone(genCtx.CapitalDividendAccountCreditArray));
                // Commission arrays run from the policy fee commission through the base unrated,
                // rated and flat extra totals and the benefit total to the overall
                // TotalCommissionArray. Each one is a separate clone with no dependency on the
                // others.
                genCtx.Scenario1_PolicyFeeCommissionArray = (List<double?>)(h.DeepClone(genCtx.PolicyFeeCommissionArray));
                genCtx.Scenario1_TotalBaseUnratedCommissionArray = (List<double?>)(h.DeepClone(genCtx.TotalBaseUnratedCommissionArray));
                genCtx.Scenario1_TotalBaseRatedCommissionArray = (List<double?>)(h.DeepClone(genCtx.TotalBaseRatedCommissionArray));
                genCtx.Scenario1_TotalBaseFlatExtraCommissionArray = (List<double?>)(h.DeepClone(genCtx.TotalBaseFlatExtraCommissionArray));
                genCtx.Scenario1_TotalBenefitCommissionArray = (List<double?>)(h.DeepClone(genCtx.TotalBenefitCommissionArray));
                genCtx.Scenario1_TotalCommissionArray = (List<double?>)(h.DeepClone(genCtx.TotalCommissionArray));
                // The owner waiver and PPB premium arrays are single arrays for the whole policy
                // rather than one per client, unlike the block that follows.
                genCtx.Scenario1_OwnerWaiverModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.OwnerWaiverModalPremiumArray));
                genCtx.Scenario1_PPB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.PPB_ModalPremiumArray));
                // Each client has five rider premium arrays, always in the order ADB, TDB, GIB,
                // BVP, CTB, for clients 1 through 6. Adding a client means repeating all five
                // lines with the new number in both the target and the source name.
                genCtx.Scenario1_Client1_ADB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client1_ADB_ModalPremiumArray));
                genCtx.Scenario1_Client1_TDB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client1_TDB_ModalPremiumArray));
                genCtx.Scenario1_Client1_GIB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client1_GIB_ModalPremiumArray));
                genCtx.Scenario1_Client1_BVP_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client1_BVP_ModalPremiumArray));
                genCtx.Scenario1_Client1_CTB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client1_CTB_ModalPremiumArray));
                genCtx.Scenario1_Client2_ADB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client2_ADB_ModalPremiumArray));
                genCtx.Scenario1_Client2_TDB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client2_TDB_ModalPremiumArray));
                genCtx.Scenario1_Client2_GIB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client2_GIB_ModalPremiumArray));
                genCtx.Scenario1_Client2_BVP_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client2_BVP_ModalPremiumArray));
                genCtx.Scenario1_Client2_CTB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client2_CTB_ModalPremiumArray));
                genCtx.Scenario1_Client3_ADB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client3_ADB_ModalPremiumArray));
                genCtx.Scenario1_Client3_TDB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client3_TDB_ModalPremiumArray));
                genCtx.Scenario1_Client3_GIB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client3_GIB_ModalPremiumArray));
                genCtx.Scenario1_Client3_BVP_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client3_BVP_ModalPremiumArray));
                genCtx.Scenario1_Client3_CTB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client3_CTB_ModalPremiumArray));
                // Clients 4 to 6 repeat the same five-line block. The client number in the source
                // must match the one in the target, or one client's premiums are stored under
                // another client's field.
                genCtx.Scenario1_Client4_ADB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client4_ADB_ModalPremiumArray));
                genCtx.Scenario1_Client4_TDB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client4_TDB_ModalPremiumArray));
                genCtx.Scenario1_Client4_GIB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client4_GIB_ModalPremiumArray));
                genCtx.Scenario1_Client4_BVP_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client4_BVP_ModalPremiumArray));
                genCtx.Scenario1_Client4_CTB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client4_CTB_ModalPremiumArray));
                genCtx.Scenario1_Client5_ADB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client5_ADB_ModalPremiumArray));
                genCtx.Scenario1_Client5_TDB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client5_TDB_ModalPremiumArray));
                genCtx.Scenario1_Client5_GIB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client5_GIB_ModalPremiumArray));
                genCtx.Scenario1_Client5_BVP_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client5_BVP_ModalPremiumArray));
                genCtx.Scenario1_Client5_CTB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client5_CTB_ModalPremiumArray));
                genCtx.Scenario1_Client6_ADB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client6_ADB_ModalPremiumArray));
                genCtx.Scenario1_Client6_TDB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client6_TDB_ModalPremiumArray));
                genCtx.Scenario1_Client6_GIB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client6_GIB_ModalPremiumArray));
                genCtx.Scenario1_Client6_BVP_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client6_BVP_ModalPremiumArray));
                genCtx.Scenario1_Client6_CTB_ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Client6_CTB_ModalPremiumArray));
                // Each coverage has three arrays, always DeathBenefit, ModalPremium and
                // ModalPremiumWithoutRPB in that order, for coverages 1 through 15. That gives 45
                // assignments, from here to the line before the IRR array.
                genCtx.Scenario1_Coverage1DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage1DeathBenefitArray));
                genCtx.Scenario1_Coverage1ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage1ModalPremiumArray));
                genCtx.Scenario1_Coverage1ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage1ModalPremiumWithoutRPBArray));
                genCtx.Scenario1_Coverage2DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage2DeathBenefitArray));
                genCtx.Scenario1_Coverage2ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage2ModalPremiumArray));
                genCtx.Scenario1_Coverage2ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage2ModalPremiumWithoutRPBArray));
                genCtx.Scenario1_Coverage3DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage3DeathBenefitArray));
                genCtx.Scenario1_Coverage3ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage3ModalPremiumArray));
                genCtx.Scenario1_Coverage3ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage3ModalPremiumWithoutRPBArray));
                genCtx.Scenario1_Coverage4DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage4DeathBenefitArray));
                genCtx.Scenario1_Coverage4ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage4ModalPremiumArray));
                genCtx.Scenario1_Coverage4ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage4ModalPremiumWithoutRPBArray));
                genCtx.Scenario1_Coverage5DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage5DeathBenefitArray));
                genCtx.Scenario1_Coverage5ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage5ModalPremiumArray));
                genCtx.Scenario1_Coverage5ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage5ModalPremiumWithoutRPBArray));
                genCtx.Scenario1_Coverage6DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage6DeathBenefitArray));
                genCtx.Scenario1_Coverage6ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage6ModalPremiumArray));
                genCtx.Scenario1_Coverage6ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage6ModalPremiumWithoutRPBArray));
                genCtx.Scenario1_Coverage7DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage7DeathBenefitArray));
                genCtx.Scenario1_Coverage7ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage7ModalPremiumArray));
                genCtx.Scenario1_Coverage7ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage7ModalPremiumWithoutRPBArray));
                // From coverage 8 on, the block continues in the same three-line pattern, and the
                // coverage number must agree between the target and the source.
                genCtx.Scenario1_Coverage8DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage8DeathBenefitArray));
                genCtx.Scenario1_Coverage8ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage8ModalPremiumArray));
                genCtx.Scenario1_Coverage8ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage8ModalPremiumWithoutRPBArray));
                genCtx.Scenario1_Coverage9DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage9DeathBenefitArray));
                genCtx.Scenario1_Coverage9ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage9ModalPremiumArray));
                genCtx.Scenario1_Coverage9ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage9ModalPremiumWithoutRPBArray));
                genCtx.Scenario1_Coverage10DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage10DeathBenefitArray));
                genCtx.Scenario1_Coverage10ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage10ModalPremiumArray));
                genCtx.Scenario1_Coverage10ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage10ModalPremiumWithoutRPBArray));
                genCtx.Scenario1_Coverage11DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage11DeathBenefitArray));
                genCtx.Scenario1_Coverage11ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage11ModalPremiumArray));
                genCtx.Scenario1_Coverage11ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage11ModalPremiumWithoutRPBArray));
                genCtx.Scenario1_Coverage12DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage12DeathBenefitArray));
                genCtx.Scenario1_Coverage12ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage12ModalPremiumArray));
                genCtx.Scenario1_Coverage12ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage12ModalPremiumWithoutRPBArray));
                genCtx.Scenario1_Coverage13DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage13DeathBenefitArray));
                genCtx.Scenario1_Coverage13ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage13ModalPremiumArray));
                genCtx.Scenario1_Coverage13ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage13ModalPremiumWithoutRPBArray));
                genCtx.Scenario1_Coverage14DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage14DeathBenefitArray));
                genCtx.Scenario1_Coverage14ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage14ModalPremiumArray));
                genCtx.Scenario1_Coverage14ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage14ModalPremiumWithoutRPBArray));
                // Coverage 15 is the highest coverage number captured here. Arrays for any
                // higher-numbered coverage are not stored in a Scenario1_ field by this method.
                genCtx.Scenario1_Coverage15DeathBenefitArray = (List<double?>)(h.DeepClone(genCtx.Coverage15DeathBenefitArray));
                genCtx.Scenario1_Coverage15ModalPremiumArray = (List<double?>)(h.DeepClone(genCtx.Coverage15ModalPremiumArray));
                genCtx.Scenario1_Coverage15ModalPremiumWithoutRPBArray = (List<double?>)(h.DeepClone(genCtx.Coverage15ModalPremiumWithoutRPBArray));
                // TotalIRRonDeathArray is the last array stored. Each of the 99 assignments in
                // this block reads a different source and writes a different target, so reordering
                // them changes no value in this method.
                genCtx.Scenario1_TotalIRRonDeathArray = (List<double?>)(h.DeepClone(genCtx.TotalIRRonDeathArray));
            }
        }
    }
}
