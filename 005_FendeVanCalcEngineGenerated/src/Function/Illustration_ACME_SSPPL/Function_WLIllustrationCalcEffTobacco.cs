/*
 * Picks the tobacco premium basis code for a segment from its number of roles. With exactly one
 * role it returns that role's "RoleTobaccoPremiumBasis_" value from RolesDataCollection. With more
 * roles it returns the fixed "02", and with no roles it keeps the default "00".
 */
using System;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;

using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationCalcEffTobacco
    {
        /// <summary>
        /// Resolved once from the Ninject kernel and shared by all calls; used here only for
        /// conversions and lookups.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        //function name:  WLIllustrationCalcEffTobacco

        public static string Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, Dictionary<string, object> RolesDataCollection)
        {
            //  ' Description:  This function determines the effective tobacco 
            //  '               use in the insured segment on the Illustration.
            //  '               A segment with more than one role is treated as non tobacco.
            //
            double adjustedSegAmt = AsHelper.ToDouble(999999999999L);
            int baseIndex = AsHelper.ToInt(1);
            double one = AsHelper.ToDouble(1);
            double dZero = AsHelper.ToDouble(0);
            int iZero = AsHelper.ToInt(0);
            int nullOrOutOfRangeIndex = AsHelper.ToInt(-1);
            double dNegativeOne = AsHelper.ToDouble(-1);
            string checkedString = Convert.ToString("CHECKED");
            string uncheckedString = Convert.ToString("UNCHECKED");
            bool trueBool = AsHelper.ToBool(true);
            bool falseBool = AsHelper.ToBool(false);
            string valid = Convert.ToString("01");
            string invalid = Convert.ToString("00");
            int indexOne = AsHelper.ToInt(1);
            int indexZero = AsHelper.ToInt(0);
            string notApplicable = Convert.ToString("NA");
            double testDouble = AsHelper.ToDouble(3.141592);
            int indexTwo = AsHelper.ToInt(2);

            // Default kept when the segment has no roles, since neither branch below runs for a
            // count of 0.
            string effTabbacco = Convert.ToString("00");
            int sroleARC = SegmentRolesGUIDArray.Count;
            // baseIndex is 1, so this branch covers two or more roles.
            if (sroleARC > baseIndex)
            {
                effTabbacco = Convert.ToString("02");
            }
            if (sroleARC == baseIndex)
            {
                // Runs exactly once because the count is 1 here; the role's stored value is
                // converted to text and returned as is, with no check on what it holds.
                for (int i = 0; i < sroleARC; i++)
                {
                    int j = i;

                    {
                        string cSegRoleGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, j));

                        string segRoleGUID = "RoleTobaccoPremiumBasis_" + cSegRoleGUID;

                        effTabbacco = Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, segRoleGUID));
                    }
                } //End For
            } //End If
            return effTabbacco;
        }
    }
}
