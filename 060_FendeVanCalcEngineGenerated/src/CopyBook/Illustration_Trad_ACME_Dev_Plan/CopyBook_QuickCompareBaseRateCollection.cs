/*
 * Collects the initial base rate of each quick-compare product for the current coverage. For each
 * index up to NumberOfQuickCompares it points the shared SegmentProductCode and RateDescription at
 * that product, runs the rate-array retrieval, and keeps the first entry of the resulting
 * SegmentRateArray. The list of rates is stored under SegmentCovID in
 * AllCoveragesQuickCompareBaseInitialRate, and SegmentProductCode is restored afterwards.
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
    public class CopyBook_QuickCompareBaseRateCollection : FendeVan.Engine.Library.Interface.ICopybook 
    { 
        public void Process(FendeVan.Engine.Library.IllustrationContext illusCtx, FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext genCtx)
        {
            IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
            // A new list of NumberOfQuickCompares zeros is built on every call, so the map entry
            // set at the end is this call's own list.
            genCtx.QuickCompareSegmentRateArray = new List<double?>( AsHelper.ToInt( genCtx.NumberOfQuickCompares ) );
            genCtx.QuickCompareSegmentRateArray.AddRange(Enumerable.Repeat<double?>( 0 , AsHelper.ToInt( genCtx.NumberOfQuickCompares ) ));
            // Initialize fields for iterator
            genCtx.QuickCompareBaseRateLoop_Indexer = 0;
            while (genCtx.QuickCompareBaseRateLoop_Indexer < genCtx.NumberOfQuickCompares)
            {
                // Loop_Body operations for iterator
                genCtx.QuickCompareBaseRateLoopIndex = genCtx.QuickCompareBaseRateLoop_Indexer;
                genCtx.SegmentProductCode = Convert.ToString( AsHelper. ItemAtIndex( genCtx.QuickCompareProductCodeArray, genCtx.QuickCompareBaseRateLoopIndex));
                // The rate description is the product code plus "PREM", so "AB1" gives "AB1PREM".
                genCtx.RateDescription = genCtx.SegmentProductCode + "PREM";
                genCtx.QuickCompareSegmentProductCode = Convert.ToString( AsHelper. ItemAtIndex( genCtx.QuickCompareProductCodeArray, genCtx.QuickCompareBaseRateLoopIndex));
                // The description and rate array read next are taken after this retrieval runs for
                // the current product.
                new CopyBook_CALCRetrieveRateArray().Process(illusCtx, genCtx);
                genCtx.ThisQuickCompareSegmentRateDescription = genCtx.SegmentRateDescription;
                genCtx.ThisQuickSegmentRateArray = ( List<double?> )AsHelper.DeepClone( genCtx.SegmentRateArray );
                // Only entry 0 of the retrieved rate array is kept as this product's base rate.
                genCtx.ThisQuickCompareBaseRate = AsHelper.ToDouble( AsHelper. ItemAtIndex( genCtx.SegmentRateArray, 0));
                genCtx.QuickCompareSegmentRateArray[genCtx.QuickCompareBaseRateLoopIndex] = genCtx.ThisQuickCompareBaseRate;
                // Increment fields for iterator
                genCtx.QuickCompareBaseRateLoop_Indexer ++ ;
            }
            AsHelper.CollectionSetValue(genCtx.AllCoveragesQuickCompareBaseInitialRate,genCtx.SegmentCovID, genCtx.QuickCompareSegmentRateArray);
            // The loop overwrote the shared SegmentProductCode, so it is set back to
            // InitialSegmentProductCode for the code that runs after.
            genCtx.SegmentProductCode = genCtx.InitialSegmentProductCode;
        }
    }
}
