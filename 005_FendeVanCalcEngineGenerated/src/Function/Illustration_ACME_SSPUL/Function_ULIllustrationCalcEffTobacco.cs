/*
 * Picks the effective tobacco premium basis code for a segment from the number of roles attached
 * to it. With more than one role it returns "02", and with exactly one it returns that role's
 * "RoleTobaccoPremiumBasis_<guid>" value from RolesDataCollection. With no roles it keeps the
 * default "00".
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System;
using System.Collections;
using System.Collections.Generic;
using Ninject;
using Ninject.Parameters;
using Ninject.Syntax;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationCalcEffTobacco
    {
        /**
         * Signature: System.String ULIllustrationCalcEffTobacco(System.Collections.Generic.List`1[System.String])
         * Returns effective tobacco start code
        **/
        public static string Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, Dictionary<string, Object> RolesDataCollection)
        {
            Double DoubleMaximumValueKey = AsHelper.ToDouble(999999999999L);
            Int32 IntValue_IntegerOneKey = AsHelper.ToInt(1);
            Double DoubleValue_DoubleOneKey = AsHelper.ToDouble(1);
            Double DoubleValue_DoubleZeroKey = AsHelper.ToDouble(0);
            Int32 IntValue_IntegerZeroKey = AsHelper.ToInt(0);
            Int32 IntValue_IntegerNegativeOneKey = AsHelper.ToInt(-1);
            Double DoubleValue_DoubleNegativeOneKey = AsHelper.ToDouble(-1);
            String StringValueCheckedKey = Convert.ToString("CHECKED");
            String StringValueUncheckedKey = Convert.ToString("UNCHECKED");
            Boolean BooleanTrueKey = AsHelper.ToBool(true);
            Boolean BooleanFalseKey = AsHelper.ToBool(false);
            String StringValueOneKey = Convert.ToString("01");
            String StringValueZeroKey = Convert.ToString("00");
            Int32 IntValueOneKey = AsHelper.ToInt(1);
            Int32 IntValueZeroKey = AsHelper.ToInt(0);
            String StringValueNotApplicableKey = Convert.ToString("NA") ;
            Double DoubleValuePiKey = AsHelper.ToDouble(3.141592);
            Int32 IntValueTwoKey = AsHelper.ToInt(2);
            // Default result, which is returned unchanged when the role list is empty.
            String EffectiveTobaccoStartKey = Convert.ToString("00") ;

            // A null SegmentRolesGUIDArray throws here, before any branch is taken.
            Int32 LengthOfSegmentRolesGUIDArrayKey = SegmentRolesGUIDArray.Count ;

            // For example, three role GUIDs give "02" without reading any role data.
            if (LengthOfSegmentRolesGUIDArrayKey > IntValue_IntegerOneKey)
            {
                EffectiveTobaccoStartKey = Convert.ToString("02");
            }

            // The branches are mutually exclusive by count, so at most one of them changes the
            // result.
            if (LengthOfSegmentRolesGUIDArrayKey == IntValue_IntegerOneKey)
            {
                Int32 k = IntValue_IntegerZeroKey;
                Int32 cnt = LengthOfSegmentRolesGUIDArrayKey;
                // With the count fixed at one, this loop body runs exactly once, for index 0.
                for (; k < cnt; k++)
                {
                    Int32 RoleNumber = k;
                    String RoleNumberString = Convert.ToString(AsHelper.ItemAtIndex((IList)SegmentRolesGUIDArray, RoleNumber));
                    String RoleNameString = "RoleTobaccoPremiumBasis" + "_" + RoleNumberString;
                    // The result is the stored value converted to a string, so it need not be one
                    // of the two literal codes used above.
                    EffectiveTobaccoStartKey = Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, RoleNameString));
                } // For k = 0 To cnt - 1

            } // If Length of SegmentRolesGUIDArray = 1 Then


            return EffectiveTobaccoStartKey ;

        }

        /// <summary>
        /// Helper resolved once from the Ninject kernel when the type is initialized and shared by
        /// all calls.
        /// </summary>
        private static readonly IAsHelper AsHelper = ResolutionExtensions.Get<IAsHelper>((IResolutionRoot)NinjectKernelHelper.GetKernel(), new IParameter[0]);
    }
}
