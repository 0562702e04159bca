/*
 * Adds up the permanent flat extra amounts of all roles on a segment. For each GUID in the
 * segment's role list, it reads that role's RolePermFlatExtraAmt_ entry from the roles dictionary,
 * converts it to double and adds it to a running total that starts at zero. An empty role list
 * therefore returns 0.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    using FendeVan.Engine.Library;
    using System;
    using System.Collections.Generic;
    using FendeVan.Engine.Library.Helpers.Interface;
    using Ninject;
    using FendeVan.Engine.Library.Infrastructure.Ninject;

    public static class Function_ULIllustrationCalcEffPermFlatExtraAmt
    {
        /// <summary>
        /// Resolved once from the Ninject kernel on first use and shared across all calls.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static double Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, Dictionary<string, object> RolesDataCollection)
        {
            double HighestInt = AsHelper.ToDouble(999999999999);
            int ONE = AsHelper.ToInt(1);
            double NumberOne = AsHelper.ToDouble(1);
            double NumberZero = AsHelper.ToDouble(0);
            int ZERO = AsHelper.ToInt(0);
            int MinusOne = AsHelper.ToInt(-1);
            double MinusOneDouble = AsHelper.ToDouble(-1);
            string CHECKED = Convert.ToString("CHECKED");
            string UNCHECKED = Convert.ToString("UNCHECKED");
            bool TRUE = AsHelper.ToBool(true);
            bool FALSE = AsHelper.ToBool(false);
            string PRODUCT_MEC_HEALTH_CODE = Convert.ToString("01");
            string PRODUCT_MEC_HEALTH_CODE_02 = Convert.ToString("00");
            int VALUE_ONE = AsHelper.ToInt(1);
            int VALUE_ZERO = AsHelper.ToInt(0);
            string NOT_APPLICABLE_PLAN_NAME = Convert.ToString("NA");
            double PI_VALUE = AsHelper.ToDouble(3.141592);
            int EIGHT = AsHelper.ToInt(2);
            double RolePermFlatExtraAmt = NumberZero;
            int SegRolesGUIDListCount = SegmentRolesGUIDArray.Count;
            for (int loopSequenceCounter = 0; loopSequenceCounter < SegRolesGUIDListCount; loopSequenceCounter++)
            {
                int k = loopSequenceCounter;
                string RoleGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, k));
                string RolePermFlatExyAmtKey = "RolePermFlatExtraAmt_" + RoleGUID;
                double RolePermFlatExtraAmtValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RolePermFlatExyAmtKey));
                // The amounts are simply summed. For example, roles with 2.50 and 1.00 give 3.50,
                // and a single role returns its own amount.
                RolePermFlatExtraAmt += RolePermFlatExtraAmtValue;
            }
            return RolePermFlatExtraAmt;
        }
    }
}
