/*
 * This collects the second life's base rate for each quick-compare product into
 * QuickCompareBaseRatesJointArray and stores that list under SegmentCovID in
 * AllCoveragesQuickCompareBaseInitialRateJoint. CopyBook_QuickCompareBasePremiums reads the list
 * when SegmentLivesType is "02". Each product code and its "PREM" rate description are set in the
 * context before CopyBook_CALCRetrieveRateArray runs. The first element of the resulting
 * SegmentRateArray is taken as that product's rate.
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
    public class CopyBook_QuickCompareBaseRateJointCollection : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper asHelper = NinjectKernelHelper.GetAsHelper();
            // A new list is built on every call, replacing earlier contents. It is filled with
            // zeros so Count reaches NumberOfQuickCompares and the indexed writes below stay in
            // range.
            genCtx.QuickCompareBaseRatesJointArray = new List<double?>((int)asHelper.ToInt(genCtx.NumberOfQuickCompares));
            genCtx.QuickCompareBaseRatesJointArray.AddRange(Enumerable.Repeat((double?)(0), (int)asHelper.ToInt(genCtx.NumberOfQuickCompares)));
            
            genCtx.QuickCompareBaseRateJointLoop_Indexer = 0;
            while (genCtx.QuickCompareBaseRateJointLoop_Indexer < genCtx.NumberOfQuickCompares)
            {
                genCtx.QuickCompareBaseRateJointLoopIndex = genCtx.QuickCompareBaseRateJointLoop_Indexer;
                genCtx.SegmentProductCode = Convert.ToString(asHelper.ItemAtIndex(genCtx.QuickCompareProductCodeArray, (int)(genCtx.QuickCompareBaseRateJointLoopIndex)));
                genCtx.RateDescription = (genCtx.SegmentProductCode + "PREM");
                new CopyBook_CALCRetrieveRateArray().Process(illusCtx, genCtx);
                genCtx.ThisQuickCompareSegmentRateDescription = genCtx.SegmentRateDescription;
                genCtx.ThisQuickCompareSegmentRateJointArray = asHelper.DeepClone(genCtx.SegmentRateArray);
                genCtx.ThisQuickCompareBaseRateJoint = asHelper.ToDouble(asHelper.ItemAtIndex(genCtx.SegmentRateArray, 0));
                // The joint override comes from SegmentCOIRateOverrideJointFTD. It applies only to
                // the illustrated product, and -1 means none is set.
                if ((genCtx.IllustratedSegmentProductCode == genCtx.SegmentProductCode) && !(((double)genCtx.SegmentCOIRateOverrideJointFTD) == -1))
                {
                    genCtx.ThisQuickCompareBaseRateJoint = ((double)genCtx.SegmentCOIRateOverrideJointFTD);
                }
                genCtx.QuickCompareBaseRatesJointArray[(int)(((double)genCtx.QuickCompareBaseRateJointLoopIndex))] = ((double?)((double)genCtx.ThisQuickCompareBaseRateJoint));
                genCtx.QuickCompareBaseRateJointLoop_Indexer++;
            }
            // Keyed by coverage ID, in the same way as the first-life rates.
            asHelper.CollectionSetValue(genCtx.AllCoveragesQuickCompareBaseInitialRateJoint, genCtx.SegmentCovID, genCtx.QuickCompareBaseRatesJointArray);
            // SegmentProductCode was overwritten inside the loop, so it is restored here for the
            // steps that follow.
            genCtx.SegmentProductCode = genCtx.InitialSegmentProductCode;
        }
    }
}
