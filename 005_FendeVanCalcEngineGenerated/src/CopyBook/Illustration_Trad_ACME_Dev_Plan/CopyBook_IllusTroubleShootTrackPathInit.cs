/*
 * Resets the copybook-tracking state in GeneratedContext. The counters go to 0, the name and
 * pointer lists are rebuilt at the lengths those counters give, the two track-value strings are
 * emptied, and TrackPathWithArrays is derived from the policy holding name. Because every counter
 * is zeroed first, each list comes out empty.
 */
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_IllusTroubleShootTrackPathInit : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            var ASHelper = NinjectKernelHelper.GetAsHelper();
            genCtx.CopyBookCount = ASHelper.ToInt(0);
            genCtx.DifferentCopyBookCount = ASHelper.ToInt(0);
            genCtx.CopyBookLevel = ASHelper.ToInt(0);
            genCtx.MaxLevelReached = ASHelper.ToInt(0);
            // Capacity and fill count both come from DifferentCopyBookCount, which was just set to
            // 0, so this list has no elements; the same holds for the three int? lists below,
            // sized by MaxLevelReached and CopyBookCount.
            genCtx.CopyBookNameArray = new List<string>(ASHelper.ToInt(genCtx.DifferentCopyBookCount));
            genCtx.CopyBookNameArray
                .AddRange(Enumerable.Repeat(Convert.ToString("")
                , ASHelper.ToInt(genCtx.DifferentCopyBookCount)));
            genCtx.CopyBookNameAtLevel =
                new List<int?>(ASHelper.ToInt(genCtx.MaxLevelReached));
            genCtx.CopyBookNameAtLevel
                .AddRange(Enumerable.Repeat(new int?(0)
                , ASHelper.ToInt(genCtx.MaxLevelReached)));
            genCtx.TroubleShootTrackPathPointers =
                new List<int?>(ASHelper.ToInt(genCtx.CopyBookCount));
            genCtx.TroubleShootTrackPathPointers.
                AddRange(Enumerable.Repeat(new int?(0)
                , ASHelper.ToInt(genCtx.CopyBookCount)));

            genCtx.TroubleShootTrackLevelPointers =
                new List<int?>(ASHelper.ToInt(genCtx.CopyBookCount));
            genCtx.TroubleShootTrackLevelPointers
                .AddRange(Enumerable.Repeat(new int?(0)
                , ASHelper.ToInt(genCtx.CopyBookCount)));
            genCtx.TroubleShootTrackPathPointersTrackValues = Convert.ToString("");
            genCtx.TroubleShootTrackLevelPointersTrackValues = Convert.ToString("");

            // Gives 1 when the holding name contains TrackPathDEBUGTrackWithArrays in any letter
            // case, so "x_trackpathdebugtrackwitharrays" gives 1. A null name is treated as empty
            // and gives 0, so PoliyHoldingName must be set before this copybook runs.
            genCtx.TrackPathWithArrays = (genCtx.PoliyHoldingName ?? "")
                .IndexOf("TrackPathDEBUGTrackWithArrays", StringComparison.OrdinalIgnoreCase) >= 0
                ? 1
                : 0;
        }
    }
}
