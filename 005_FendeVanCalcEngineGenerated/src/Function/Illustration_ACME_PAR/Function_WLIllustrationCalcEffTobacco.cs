/*
 * Picks the effective tobacco code for a segment from how many roles it has. With more than one
 * role the result is "02". With exactly one role it is that role's RoleTobaccoPremiumBasis_ entry
 * from RolesDataCollection, converted to a string. With no roles it stays "00".
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;
using System;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_WLIllustrationCalcEffTobacco
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static string Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, Dictionary<string, object> RolesDataCollection)
        {
            var BigAmountOfMoney = AsHelper.ToDouble(999999999999);// BigAmountOfMoney
            // LoopMin holds 1, the role count that both tests below compare against.
            var LoopMin = AsHelper.ToInt(1);// LoopMin
            var One = AsHelper.ToDouble(1);// One
            var Zero = AsHelper.ToDouble(0);// Zero
            var ZeroInteger = AsHelper.ToInt(0);// ZeroInteger
            var NegOne = AsHelper.ToInt(-1);// NegOne
            var NegOneDecimal = AsHelper.ToDouble(-1);// NegOneDecimal
            var Checked = Convert.ToString("CHECKED");// Checked
            var Unchecked = Convert.ToString("UNCHECKED");// Unchecked
            var IsTrue = AsHelper.ToBool(true);// IsTrue
            var IsFalse = AsHelper.ToBool(false);// IsFalse
            var MortalityTable1998 = Convert.ToString("01");// MortalityTable1998
            var MortalityTable1980 = Convert.ToString("00");// MortalityTable1980
            var TableFlat = AsHelper.ToInt(1);// TableFlat
            var NoFlat = AsHelper.ToInt(0);// NoFlat
            var NA = Convert.ToString("NA");// NA
            var PI = AsHelper.ToDouble(3.141592);// PI
            var KillReturn = AsHelper.ToInt(2);// KillReturn

            // Script Section
            string EffTobacco = "00";// EffTobacco


            // Check that policy has only one life, some functions cannot handle more than one life.
            int livesCount = SegmentRolesGUIDArray.Count;
            // Several lives get the fixed code "02" rather than any one role's value. Example:
            // three roles give "02".
            if (livesCount > LoopMin) { 
                EffTobacco = "02";
            }

            // With exactly one role the loop body runs once, so the single role's value becomes
            // the result.
            if (livesCount == LoopMin)
            {
                for (var i = 0; i < livesCount; i++)
                {
                    var roleguid = AsHelper.ItemAtIndex(SegmentRolesGUIDArray, i);
                    var roleguidstr = Convert.ToString(roleguid);
                    // The key is "RoleTobaccoPremiumBasis_" followed by the role GUID, matching
                    // how other per-role values in RolesDataCollection are named.
                    var tobaccoIndicatorKey = "RoleTobaccoPremiumBasis_" + roleguidstr;
                    var tobaccoBasisIndicator = AsHelper.ItemAtIndex(RolesDataCollection, tobaccoIndicatorKey);
                    // The stored value is passed through as text with no check against a list of
                    // codes.
                    EffTobacco = Convert.ToString(tobaccoBasisIndicator);
                }
            }

            // The result is either the default "00", the fixed "02", or the single role's stored
            // basis.
            return EffTobacco;
        }
    }
}
