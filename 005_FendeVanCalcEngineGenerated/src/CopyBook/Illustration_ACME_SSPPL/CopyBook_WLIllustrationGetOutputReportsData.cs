/*
 * Builds the quick-compare report tables for four columns (QC1 to QC4). For each column it takes
 * the annual and monthly total premium at anniversaries 1, 11, 16, 21 and 31 and copies them into
 * the matching OUTPUT_ lists. It first runs two constant copybooks on the same context, then
 * prepares eight five-slot lists filled with zero. It then walks years 0 to 30, reading each
 * year's premiums from the QC*_AnnualTotalPremiumArray and QC*_MonthlyTotalPremiumArray lists.
 * Finally it resizes each OUTPUT list and copies the values across as plain doubles. The loop
 * counter and the per-year scalar fields live on genCtx, so they keep their last-pass values after
 * the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPPL;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Interface;
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPPL
{
    public class CopyBook_WLIllustrationGetOutputReportsData : ICopybook
    {
        #region Public Methods

        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            // Get the interface object for all helpers
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
            // These run before the loop because the loop reads genCtx.ZERO_DECIMAL and
            // genCtx.ONE_INTEGER. Moving the calls later would leave the loop using whatever those
            // fields held beforehand.
            new CopyBook_GlobalConstants_Numeric().Process(illusCtx, genCtx);
            new CopyBook_GlobalConstants_AllCodes().Process(illusCtx, genCtx);
            // Each report list gets five slots, one for each reported anniversary (1, 11, 16, 21,
            // 31 map to slots 0 to 4). The capacity argument alone creates no elements. The
            // AddRange of five zeros is what makes indexes 0 to 4 assignable below, and it lets a
            // slot whose anniversary is never reached stay 0 rather than null.
            genCtx.QC1_AnnualReportTotalPremiumArray = new List<double?>(ai.ToInt(5));
            genCtx.QC1_AnnualReportTotalPremiumArray.AddRange(Enumerable.Repeat(new double?(0), ai.ToInt(5)));
            genCtx.QC1_MonthlyReportTotalPremiumArray = new List<double?>(ai.ToInt(5));
            genCtx.QC1_MonthlyReportTotalPremiumArray.AddRange(Enumerable.Repeat(new double?(0), ai.ToInt(5)));
            genCtx.QC2_AnnualReportTotalPremiumArray = new List<double?>(ai.ToInt(5));
            genCtx.QC2_AnnualReportTotalPremiumArray.AddRange(Enumerable.Repeat(new double?(0), ai.ToInt(5)));
            genCtx.QC2_MonthlyReportTotalPremiumArray = new List<double?>(ai.ToInt(5));
            genCtx.QC2_MonthlyReportTotalPremiumArray.AddRange(Enumerable.Repeat(new double?(0), ai.ToInt(5)));
            genCtx.QC3_AnnualReportTotalPremiumArray = new List<double?>(ai.ToInt(5));
            genCtx.QC3_AnnualReportTotalPremiumArray.AddRange(Enumerable.Repeat(new double?(0), ai.ToInt(5)));
            genCtx.QC3_MonthlyReportTotalPremiumArray = new List<double?>(ai.ToInt(5));
            genCtx.QC3_MonthlyReportTotalPremiumArray.AddRange(Enumerable.Repeat(new double?(0), ai.ToInt(5)));
            genCtx.QC4_AnnualReportTotalPremiumArray = new List<double?>(ai.ToInt(5));
            genCtx.QC4_AnnualReportTotalPremiumArray.AddRange(Enumerable.Repeat(new double?(0), ai.ToInt(5)));
            genCtx.QC4_MonthlyReportTotalPremiumArray = new List<double?>(ai.ToInt(5));
            genCtx.QC4_MonthlyReportTotalPremiumArray.AddRange(Enumerable.Repeat(new double?(0), ai.ToInt(5)));
            
            // The loop makes 31 passes, for years 0 to 30, so the anniversary runs from 1 to 31
            // and reaches the last reported slot at 31. Because the counter is a genCtx field, it
            // holds 31 after the loop ends.
            for (genCtx.QuickCompareReportLoop_Indexer = 0; genCtx.QuickCompareReportLoop_Indexer < 31; genCtx.QuickCompareReportLoop_Indexer++)
            {
                // The year equals the pass index, and the anniversary is one more. For example,
                // year 10 gives anniversary 11, which lands in slot 1.
                genCtx.QuickCompareReportLoopIndex = genCtx.QuickCompareReportLoop_Indexer;
                genCtx.QuickCompareYear = genCtx.QuickCompareReportLoopIndex;
                genCtx.QuickCompareAnniversary = genCtx.QuickCompareReportLoopIndex + genCtx.ONE_INTEGER;
                // These fields are reset on every pass. For years at or beyond YearsToIllustrate,
                // the scalar premium fields then read zero instead of the previous year's values.
                genCtx.QC1_AnnualReportTotalPremium = genCtx.ZERO_DECIMAL;
                genCtx.QC1_MonthlyReportTotalPremium = genCtx.ZERO_DECIMAL;
                genCtx.QC2_AnnualReportTotalPremium = genCtx.ZERO_DECIMAL;
                genCtx.QC2_MonthlyReportTotalPremium = genCtx.ZERO_DECIMAL;
                genCtx.QC3_AnnualReportTotalPremium = genCtx.ZERO_DECIMAL;
                genCtx.QC3_MonthlyReportTotalPremium = genCtx.ZERO_DECIMAL;
                genCtx.QC4_AnnualReportTotalPremium = genCtx.ZERO_DECIMAL;
                genCtx.QC4_MonthlyReportTotalPremium = genCtx.ZERO_DECIMAL;
                
                // Only years before YearsToIllustrate are read. For example, with
                // YearsToIllustrate 20 the passes run for years 0 to 19, which are anniversaries 1
                // to 20. Slots 0, 1 and 2 (anniversaries 1, 11, 16) are filled, and slots 3 and 4
                // keep their seeded zero.
                if (genCtx.YearsToIllustrate > genCtx.QuickCompareYear)
                {
                    // The first four entries of AnnualQuickCompareArray serve as one test value
                    // per column. They are read by fixed index, so every pass gets the same four
                    // values regardless of the year.
                    genCtx.QC1_Reports_Test = ai.ToDouble(ai.ItemAtIndex(genCtx.AnnualQuickCompareArray, 0));
                    genCtx.QC2_Reports_Test = ai.ToDouble(ai.ItemAtIndex(genCtx.AnnualQuickCompareArray, 1));
                    genCtx.QC3_Reports_Test = ai.ToDouble(ai.ItemAtIndex(genCtx.AnnualQuickCompareArray, 2));
                    genCtx.QC4_Reports_Test = ai.ToDouble(ai.ItemAtIndex(genCtx.AnnualQuickCompareArray, 3));
                    // Each column's premium for this year is read at index QuickCompareYear, which
                    // is cast to int for ItemAtIndex.
                    genCtx.QC1_AnnualReportTotalPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.QC1_AnnualTotalPremiumArray, (int)genCtx.QuickCompareYear));
                    genCtx.QC1_MonthlyReportTotalPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.QC1_MonthlyTotalPremiumArray, (int)genCtx.QuickCompareYear));
                    genCtx.QC2_AnnualReportTotalPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.QC2_AnnualTotalPremiumArray, (int)genCtx.QuickCompareYear));
                    genCtx.QC2_MonthlyReportTotalPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.QC2_MonthlyTotalPremiumArray, (int)genCtx.QuickCompareYear));
                    genCtx.QC3_AnnualReportTotalPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.QC3_AnnualTotalPremiumArray, (int)genCtx.QuickCompareYear));
                    genCtx.QC3_MonthlyReportTotalPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.QC3_MonthlyTotalPremiumArray, (int)genCtx.QuickCompareYear));
                    genCtx.QC4_AnnualReportTotalPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.QC4_AnnualTotalPremiumArray, (int)genCtx.QuickCompareYear));
                    genCtx.QC4_MonthlyReportTotalPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.QC4_MonthlyTotalPremiumArray, (int)genCtx.QuickCompareYear));
                    
                    // This check runs after the reads above, so a negative test value overrides
                    // both that column's annual and monthly premium with -1. For example, if
                    // AnnualQuickCompareArray[1] is -0.5, every slot this loop fills for QC2 ends
                    // up holding -1.
                    if (genCtx.QC1_Reports_Test < genCtx.ZERO_DECIMAL)
                    {
                        genCtx.QC1_AnnualReportTotalPremium = -1;
                        genCtx.QC1_MonthlyReportTotalPremium = -1;
                    }
                    
                    if (genCtx.QC2_Reports_Test < genCtx.ZERO_DECIMAL)
                    {
                        genCtx.QC2_AnnualReportTotalPremium = -1;
                        genCtx.QC2_MonthlyReportTotalPremium = -1;
                    }
                    
                    if (genCtx.QC3_Reports_Test < genCtx.ZERO_DECIMAL)
                    {
                        genCtx.QC3_AnnualReportTotalPremium = -1;
                        genCtx.QC3_MonthlyReportTotalPremium = -1;
                    }
                    
                    if (genCtx.QC4_Reports_Test < genCtx.ZERO_DECIMAL)
                    {
                        genCtx.QC4_AnnualReportTotalPremium = -1;
                        genCtx.QC4_MonthlyReportTotalPremium = -1;
                    }
                    
                    // Only anniversaries 1, 11, 16, 21 and 31 are stored, into slots 0 to 4. The
                    // premiums computed in every other year are overwritten on the next pass and
                    // never kept.
                    if (genCtx.QuickCompareAnniversary == 1)
                    {
                        genCtx.QC1_AnnualReportTotalPremiumArray[0] = genCtx.QC1_AnnualReportTotalPremium;
                        genCtx.QC1_MonthlyReportTotalPremiumArray[0] = genCtx.QC1_MonthlyReportTotalPremium;
                        genCtx.QC2_AnnualReportTotalPremiumArray[0] = genCtx.QC2_AnnualReportTotalPremium;
                        genCtx.QC2_MonthlyReportTotalPremiumArray[0] = genCtx.QC2_MonthlyReportTotalPremium;
                        genCtx.QC3_AnnualReportTotalPremiumArray[0] = genCtx.QC3_AnnualReportTotalPremium;
                        genCtx.QC3_MonthlyReportTotalPremiumArray[0] = genCtx.QC3_MonthlyReportTotalPremium;
                        genCtx.QC4_AnnualReportTotalPremiumArray[0] = genCtx.QC4_AnnualReportTotalPremium;
                        genCtx.QC4_MonthlyReportTotalPremiumArray[0] = genCtx.QC4_MonthlyReportTotalPremium;
                    }
                    
                    // Anniversary 11 corresponds to year 10, so this slot fills only when
                    // YearsToIllustrate is greater than 10.
                    if (genCtx.QuickCompareAnniversary == 11)
                    {
                        genCtx.QC1_AnnualReportTotalPremiumArray[1] = genCtx.QC1_AnnualReportTotalPremium;
                        genCtx.QC1_MonthlyReportTotalPremiumArray[1] = genCtx.QC1_MonthlyReportTotalPremium;
                        genCtx.QC2_AnnualReportTotalPremiumArray[1] = genCtx.QC2_AnnualReportTotalPremium;
                        genCtx.QC2_MonthlyReportTotalPremiumArray[1] = genCtx.QC2_MonthlyReportTotalPremium;
                        genCtx.QC3_AnnualReportTotalPremiumArray[1] = genCtx.QC3_AnnualReportTotalPremium;
                        genCtx.QC3_MonthlyReportTotalPremiumArray[1] = genCtx.QC3_MonthlyReportTotalPremium;
                        genCtx.QC4_AnnualReportTotalPremiumArray[1] = genCtx.QC4_AnnualReportTotalPremium;
                        genCtx.QC4_MonthlyReportTotalPremiumArray[1] = genCtx.QC4_MonthlyReportTotalPremium;
                    }
                    
                    if (genCtx.QuickCompareAnniversary == 16)
                    {
                        genCtx.QC1_AnnualReportTotalPremiumArray[2] = genCtx.QC1_AnnualReportTotalPremium;
                        genCtx.QC1_MonthlyReportTotalPremiumArray[2] = genCtx.QC1_MonthlyReportTotalPremium;
                        genCtx.QC2_AnnualReportTotalPremiumArray[2] = genCtx.QC2_AnnualReportTotalPremium;
                        genCtx.QC2_MonthlyReportTotalPremiumArray[2] = genCtx.QC2_MonthlyReportTotalPremium;
                        genCtx.QC3_AnnualReportTotalPremiumArray[2] = genCtx.QC3_AnnualReportTotalPremium;
                        genCtx.QC3_MonthlyReportTotalPremiumArray[2] = genCtx.QC3_MonthlyReportTotalPremium;
                        genCtx.QC4_AnnualReportTotalPremiumArray[2] = genCtx.QC4_AnnualReportTotalPremium;
                        genCtx.QC4_MonthlyReportTotalPremiumArray[2] = genCtx.QC4_MonthlyReportTotalPremium;
                    }
                    
                    if (genCtx.QuickCompareAnniversary == 21)
                    {
                        genCtx.QC1_AnnualReportTotalPremiumArray[3] = genCtx.QC1_AnnualReportTotalPremium;
                        genCtx.QC1_MonthlyReportTotalPremiumArray[3] = genCtx.QC1_MonthlyReportTotalPremium;
                        genCtx.QC2_AnnualReportTotalPremiumArray[3] = genCtx.QC2_AnnualReportTotalPremium;
                        genCtx.QC2_MonthlyReportTotalPremiumArray[3] = genCtx.QC2_MonthlyReportTotalPremium;
                        genCtx.QC3_AnnualReportTotalPremiumArray[3] = genCtx.QC3_AnnualReportTotalPremium;
                        genCtx.QC3_MonthlyReportTotalPremiumArray[3] = genCtx.QC3_MonthlyReportTotalPremium;
                        genCtx.QC4_AnnualReportTotalPremiumArray[3] = genCtx.QC4_AnnualReportTotalPremium;
                        genCtx.QC4_MonthlyReportTotalPremiumArray[3] = genCtx.QC4_MonthlyReportTotalPremium;
                    }
                    
                    // Anniversary 31 is year 30, the final pass, so slot 4 is filled only when
                    // YearsToIllustrate is greater than 30.
                    if (genCtx.QuickCompareAnniversary == 31)
                    {
                        genCtx.QC1_AnnualReportTotalPremiumArray[4] = genCtx.QC1_AnnualReportTotalPremium;
                        genCtx.QC1_MonthlyReportTotalPremiumArray[4] = genCtx.QC1_MonthlyReportTotalPremium;
                        genCtx.QC2_AnnualReportTotalPremiumArray[4] = genCtx.QC2_AnnualReportTotalPremium;
                        genCtx.QC2_MonthlyReportTotalPremiumArray[4] = genCtx.QC2_MonthlyReportTotalPremium;
                        genCtx.QC3_AnnualReportTotalPremiumArray[4] = genCtx.QC3_AnnualReportTotalPremium;
                        genCtx.QC3_MonthlyReportTotalPremiumArray[4] = genCtx.QC3_MonthlyReportTotalPremium;
                        genCtx.QC4_AnnualReportTotalPremiumArray[4] = genCtx.QC4_AnnualReportTotalPremium;
                        genCtx.QC4_MonthlyReportTotalPremiumArray[4] = genCtx.QC4_MonthlyReportTotalPremium;
                    }
                }
            }
            
            ai.Resize(ref genCtx.OUTPUT_QC1_AnnualReportTotalPremiumArray, ai.GetMinLength(genCtx.QC1_AnnualReportTotalPremiumArray));
            
            for (int x_1iz = 0; x_1iz < genCtx.OUTPUT_QC1_AnnualReportTotalPremiumArray.Count; x_1iz++)
            {
                genCtx.OUTPUT_QC1_AnnualReportTotalPremiumArray[x_1iz] = Convert.ToDouble(genCtx.QC1_AnnualReportTotalPremiumArray[x_1iz]);
            }
            
            // The same resize-then-copy step is repeated for each of the remaining seven lists.
            // Each OUTPUT list depends only on its own source list.
            ai.Resize(ref genCtx.OUTPUT_QC1_MonthlyReportTotalPremiumArray, ai.GetMinLength(genCtx.QC1_MonthlyReportTotalPremiumArray));
            
            for (int x_2iz = 0; x_2iz < genCtx.OUTPUT_QC1_MonthlyReportTotalPremiumArray.Count; x_2iz++)
            {
                genCtx.OUTPUT_QC1_MonthlyReportTotalPremiumArray[x_2iz] = Convert.ToDouble(genCtx.QC1_MonthlyReportTotalPremiumArray[x_2iz]);
            }
            
            ai.Resize(ref genCtx.OUTPUT_QC2_AnnualReportTotalPremiumArray, ai.GetMinLength(genCtx.QC2_AnnualReportTotalPremiumArray));
            
            for (int x_3iz = 0; x_3iz < genCtx.OUTPUT_QC2_AnnualReportTotalPremiumArray.Count; x_3iz++)
            {
                genCtx.OUTPUT_QC2_AnnualReportTotalPremiumArray[x_3iz] = Convert.ToDouble(genCtx.QC2_AnnualReportTotalPremiumArray[x_3iz]);
            }
            
            ai.Resize(ref genCtx.OUTPUT_QC2_MonthlyReportTotalPremiumArray, ai.GetMinLength(genCtx.QC2_MonthlyReportTotalPremiumArray));
            
            for (int x_4iz = 0; x_4iz < genCtx.OUTPUT_QC2_MonthlyReportTotalPremiumArray.Count; x_4iz++)
            {
                genCtx.OUTPUT_QC2_MonthlyReportTotalPremiumArray[x_4iz] = Convert.ToDouble(genCtx.QC2_MonthlyReportTotalPremiumArray[x_4iz]);
            }
            
            ai.Resize(ref genCtx.OUTPUT_QC3_AnnualReportTotalPremiumArray, ai.GetMinLength(genCtx.QC3_AnnualReportTotalPremiumArray));
            
            for (int x_5iz = 0; x_5iz < genCtx.OUTPUT_QC3_AnnualReportTotalPremiumArray.Count; x_5iz++)
            {
                genCtx.OUTPUT_QC3_AnnualReportTotalPremiumArray[x_5iz] = Convert.ToDouble(genCtx.QC3_AnnualReportTotalPremiumArray[x_5iz]);
            }
            
            ai.Resize(ref genCtx.OUTPUT_QC3_MonthlyReportTotalPremiumArray, ai.GetMinLength(genCtx.QC3_MonthlyReportTotalPremiumArray));
            
            for (int x_6iz = 0; x_6iz < genCtx.OUTPUT_QC3_MonthlyReportTotalPremiumArray.Count; x_6iz++)
            {
                genCtx.OUTPUT_QC3_MonthlyReportTotalPremiumArray[x_6iz] = Convert.ToDouble(genCtx.QC3_MonthlyReportTotalPremiumArray[x_6iz]);
            }
            
            ai.Resize(ref genCtx.OUTPUT_QC4_AnnualReportTotalPremiumArray, ai.GetMinLength(genCtx.QC4_AnnualReportTotalPremiumArray));
            
            for (int x_7iz = 0; x_7iz < genCtx.OUTPUT_QC4_AnnualReportTotalPremiumArray.Count; x_7iz++)
            {
                genCtx.OUTPUT_QC4_AnnualReportTotalPremiumArray[x_7iz] = Convert.ToDouble(genCtx.QC4_AnnualReportTotalPremiumArray[x_7iz]);
            }
            
            // This is the last of the eight copies. A new column would need its own five-slot list
            // and loop assignments above as well as its own resize-and-copy pair here.
            ai.Resize(ref genCtx.OUTPUT_QC4_MonthlyReportTotalPremiumArray, ai.GetMinLength(genCtx.QC4_MonthlyReportTotalPremiumArray));
            
            for (int x_8iz = 0; x_8iz < genCtx.OUTPUT_QC4_MonthlyReportTotalPremiumArray.Count; x_8iz++)
            {
                genCtx.OUTPUT_QC4_MonthlyReportTotalPremiumArray[x_8iz] = Convert.ToDouble(genCtx.QC4_MonthlyReportTotalPremiumArray[x_8iz]);
            }
        }

        #endregion

    }
}
