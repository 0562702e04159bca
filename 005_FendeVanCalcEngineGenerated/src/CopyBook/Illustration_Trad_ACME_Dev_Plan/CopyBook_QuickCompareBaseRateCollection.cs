/*
 * This builds, for the current coverage, a list holding one base rate per quick-compare product
 * and stores it under SegmentCovID in AllCoveragesQuickCompareBaseInitialRate. For each product,
 * the code is placed in the shared context as SegmentProductCode, with a RateDescription of the
 * code plus "PREM", before CopyBook_CALCRetrieveRateArray runs. The first element of the
 * SegmentRateArray it leaves behind becomes that product's base rate, unless an override applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_QuickCompareBaseRateCollection : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper asHelper = NinjectKernelHelper.GetAsHelper();
            // The constructor only reserves capacity. The zero fill on the next line sets Count,
            // so the indexed write at the end of each pass stays in range.
            genCtx.QuickCompareSegmentRateArray = new List<double?>((int)asHelper.ToInt(genCtx.NumberOfQuickCompares));
            genCtx.QuickCompareSegmentRateArray.AddRange(Enumerable.Repeat((double?)(0), (int)asHelper.ToInt(genCtx.NumberOfQuickCompares)));
            
            genCtx.QuickCompareBaseRateLoop_Indexer = 0;
            while (genCtx.QuickCompareBaseRateLoop_Indexer < genCtx.NumberOfQuickCompares)
            {
                genCtx.QuickCompareBaseRateLoopIndex = genCtx.QuickCompareBaseRateLoop_Indexer;
                genCtx.SegmentProductCode = Convert.ToString(asHelper.ItemAtIndex(genCtx.QuickCompareProductCodeArray, (int)(genCtx.QuickCompareBaseRateLoopIndex)));
                genCtx.RateDescription = (genCtx.SegmentProductCode + "PREM");
                genCtx.QuickCompareSegmentProductCode = Convert.ToString(asHelper.ItemAtIndex(genCtx.QuickCompareProductCodeArray, (int)(genCtx.QuickCompareBaseRateLoopIndex)));
                // The retrieval reads SegmentProductCode and RateDescription from the context, so
                // both must be set before this call.
                new CopyBook_CALCRetrieveRateArray().Process(illusCtx, genCtx);
                genCtx.ThisQuickCompareSegmentRateDescription = genCtx.SegmentRateDescription;
                genCtx.ThisQuickSegmentRateArray = asHelper.DeepClone(genCtx.SegmentRateArray);
                genCtx.ThisQuickCompareBaseRate = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.SegmentRateArray, 0));
                // An override applies only to the product being illustrated, and -1 means no
                // override. For example, an override of 2.5 replaces the retrieved rate, while -1
                // keeps it.
                if ((genCtx.IllustratedSegmentProductCode == genCtx.SegmentProductCode) && !(((double)genCtx.SegmentCOIRateOverride) == -1))
                {
                    genCtx.ThisQuickCompareBaseRate = ((double)genCtx.SegmentCOIRateOverride);
                }
                genCtx.QuickCompareSegmentRateArray[(int)(((double)genCtx.QuickCompareBaseRateLoopIndex))] = ((double?)((double)genCtx.ThisQuickCompareBaseRate));
                genCtx.QuickCompareBaseRateLoop_Indexer++;
            }
            // The finished list is keyed by coverage, so each coverage keeps its own set of
            // quick-compare rates.
            asHelper.CollectionSetValue(genCtx.AllCoveragesQuickCompareBaseInitialRate, genCtx.SegmentCovID, genCtx.QuickCompareSegmentRateArray);
            // The loop overwrote SegmentProductCode, so it is restored from
            // InitialSegmentProductCode for the steps that follow.
            genCtx.SegmentProductCode = genCtx.InitialSegmentProductCode;
        }
    }
}
