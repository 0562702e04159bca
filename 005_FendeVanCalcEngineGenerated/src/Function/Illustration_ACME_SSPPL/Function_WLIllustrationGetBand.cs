/*
 * Maps a segment amount to a two-digit band code. It asks the band-rules function for the six
 * minimum and maximum bounds that apply to the product and converts each bound to a double. It
 * then tests the amount against the bands in order and returns "00" when no band holds the amount.
 */
using System.Collections.Generic;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationGetBand
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static string Execute(IllustrationContext illusCtx,string SegmentProductCode,double SegmentAmount)
        {
            string retVal=string.Empty;
            Dictionary<string, object> BandsLIMRRV=new Dictionary<string, object>();
            double BandMaximumAmount_01_FromMap = 0.0;
            double BandMinimumAmount_01_FromMap = 0.0;
            double BandMaximumAmount_02_FromMap = 0.0;
            double BandMinimumAmount_02_FromMap = 0.0;
            double BandMaximumAmount_03_FromMap = 0.0;
            double BandMinimumAmount_03_FromMap = 0.0;
            double BandMaximumAmount_04_FromMap = 0.0;
            double BandMinimumAmount_04_FromMap = 0.0;
            double BandMaximumAmount_05_FromMap = 0.0;
            double BandMinimumAmount_05_FromMap = 0.0;
            double BandMaximumAmount_06_FromMap = 0.0;
            double BandMinimumAmount_06_FromMap = 0.0;
            // "00" is returned unchanged when no band matches. A negative amount gets "00", and so
            // does 49999.5 under the default table, because it falls in the gap between band 01's
            // maximum of 49999 and band 02's minimum of 50000.
            retVal = "00";
            BandsLIMRRV = Function_WLIllustrationGetBandsRules.Execute(illusCtx,SegmentProductCode);
            // The rules map stores bounds as strings, so each one is converted here. These key
            // strings must match the ones written by the band-rules function exactly.
            BandMaximumAmount_01_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(BandsLIMRRV, "BandMaximumAmount_01_FromMap"));
            BandMinimumAmount_01_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(BandsLIMRRV, "BandMinimumAmount_01_FromMap"));
            BandMaximumAmount_02_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(BandsLIMRRV, "BandMaximumAmount_02_FromMap"));
            BandMinimumAmount_02_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(BandsLIMRRV, "BandMinimumAmount_02_FromMap"));
            BandMaximumAmount_03_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(BandsLIMRRV, "BandMaximumAmount_03_FromMap"));
            BandMinimumAmount_03_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(BandsLIMRRV, "BandMinimumAmount_03_FromMap"));
            BandMaximumAmount_04_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(BandsLIMRRV, "BandMaximumAmount_04_FromMap"));
            BandMinimumAmount_04_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(BandsLIMRRV, "BandMinimumAmount_04_FromMap"));
            BandMaximumAmount_05_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(BandsLIMRRV, "BandMaximumAmount_05_FromMap"));
            BandMinimumAmount_05_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(BandsLIMRRV, "BandMinimumAmount_05_FromMap"));
            BandMaximumAmount_06_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(BandsLIMRRV, "BandMaximumAmount_06_FromMap"));
            BandMinimumAmount_06_FromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(BandsLIMRRV, "BandMinimumAmount_06_FromMap"));
            // Both ends of each band are inclusive. Each later test overwrites the result, so if
            // bands overlapped the highest-numbered match would win. For an amount of 75000 under
            // the default table only band 02 matches, and "02" is returned.
            if(SegmentAmount>=BandMinimumAmount_01_FromMap&&SegmentAmount<=BandMaximumAmount_01_FromMap)
            {
                retVal = "01";
            }

            if(SegmentAmount>=BandMinimumAmount_02_FromMap&&SegmentAmount<=BandMaximumAmount_02_FromMap)
            {
                retVal = "02";
            }

            if(SegmentAmount>=BandMinimumAmount_03_FromMap&&SegmentAmount<=BandMaximumAmount_03_FromMap)
            {
                retVal = "03";
            }

            if(SegmentAmount>=BandMinimumAmount_04_FromMap&&SegmentAmount<=BandMaximumAmount_04_FromMap)
            {
                retVal = "04";
            }

            if(SegmentAmount>=BandMinimumAmount_05_FromMap&&SegmentAmount<=BandMaximumAmount_05_FromMap)
            {
                retVal = "05";
            }

            // An amount above band 06's maximum of 999999999 matches nothing and keeps "00".
            if(SegmentAmount>=BandMinimumAmount_06_FromMap&&SegmentAmount<=BandMaximumAmount_06_FromMap)
            {
                retVal = "06";
            }

            return retVal;
        }
     }
}
