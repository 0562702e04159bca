/*
 * Resets the copybook track-path bookkeeping on genCtx. The counters and level values go to zero,
 * the name, level and pointer lists are rebuilt, and the two pointer track strings are emptied.
 * TrackPathWithArrays is switched on only when the stored holding name asks for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Tools.Interface;

using FendeVan.ModelObject.Library;
using CSharpLibrary;

using Ninject;

using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;


namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_IllusTroubleShootTrackPathInit : FendeVan.Engine.Library.Interface.ICopybook 
    { 
        public void Process(FendeVan.Engine.Library.IllustrationContext illusCtx, FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext genCtx)
        {
            IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
            genCtx.CopyBookCount = AsHelper.ToInt( 0 );
            genCtx.DifferentCopyBookCount = AsHelper.ToInt( 0 );
            genCtx.CopyBookLevel = AsHelper.ToInt( 0 );
            genCtx.MaxLevelReached = AsHelper.ToInt( 0 );
            // Each list is sized from a counter zeroed just above, so its capacity is 0 and
            // Enumerable.Repeat adds no items: all four lists start empty, not padded.
            genCtx.CopyBookNameArray = new List<string>( AsHelper.ToInt( genCtx.DifferentCopyBookCount ) );
            genCtx.CopyBookNameArray.AddRange(Enumerable.Repeat<string>(Convert.ToString( ""), AsHelper.ToInt( genCtx.DifferentCopyBookCount ) ));
            genCtx.CopyBookNameAtLevel = new List<int?>( AsHelper.ToInt( genCtx.MaxLevelReached ) );
            genCtx.CopyBookNameAtLevel.AddRange(Enumerable.Repeat<int?>( 0 , AsHelper.ToInt( genCtx.MaxLevelReached ) ));
            genCtx.TroubleShootTrackPathPointers = new List<int?>( AsHelper.ToInt( genCtx.CopyBookCount ) );
            genCtx.TroubleShootTrackPathPointers.AddRange(Enumerable.Repeat<int?>( 0 , AsHelper.ToInt( genCtx.CopyBookCount ) ));
            genCtx.TroubleShootTrackLevelPointers = new List<int?>( AsHelper.ToInt( genCtx.CopyBookCount ) );
            genCtx.TroubleShootTrackLevelPointers.AddRange(Enumerable.Repeat<int?>( 0 , AsHelper.ToInt( genCtx.CopyBookCount ) ));
            genCtx.TroubleShootTrackPathPointersTrackValues = Convert.ToString( "");
            genCtx.TroubleShootTrackLevelPointersTrackValues = Convert.ToString( "");
            // Case-insensitive substring test on the holding name, with null treated as empty; for
            // example "Plan_trackpathdebugtrackwithARRAYS_A" gives 1 and "Plan_A" gives 0.
            genCtx.TrackPathWithArrays = (genCtx.PoliyHoldingName ?? "").IndexOf("TrackPathDEBUGTrackWithArrays", StringComparison.OrdinalIgnoreCase) >= 0 ? 1 : 0;
        }
    }
}
