/*
 * Prepares the quick-compare lists before any premiums are computed. Five lists sized to
 * NumberOfQuickCompares are filled with empty strings or zeros, and then each checked term option
 * is written into the next free name and code slot. The two totals lists created here are the same
 * ones the benefits step later reads by slot and overwrites.
 */
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
	{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using FendeVan.Engine.Library;
	using FendeVan.Engine;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;

	/// <summary>
	/// Defines the <see cref="CopyBook_QuickCompareInitialize" />.
	/// </summary>
	public class CopyBook_QuickCompareInitialize : ICopybook
	{

        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
            // The constructor argument only reserves capacity and leaves Count at 0. The AddRange
            // that follows is what makes indexes 0 to NumberOfQuickCompares − 1 assignable.
            genCtx.QuickCompareProductNameArray = new List<string>
                (ai.ToInt(genCtx.NumberOfQuickCompares));
            genCtx.QuickCompareProductNameArray.AddRange
                (Enumerable.Repeat(Convert.ToString(""), ai.ToInt(genCtx.NumberOfQuickCompares)));
            genCtx.QuickCompareProductCodeArray = new List<string>
                (ai.ToInt(genCtx.NumberOfQuickCompares));
            genCtx.QuickCompareProductCodeArray.AddRange
                (Enumerable.Repeat(Convert.ToString(""), ai.ToInt(genCtx.NumberOfQuickCompares)));
            genCtx.QuickCompareBaseRatesArray = new List<double?>
                (ai.ToInt(genCtx.NumberOfQuickCompares));
            genCtx.QuickCompareBaseRatesArray.AddRange
                (Enumerable.Repeat((double?)0, ai.ToInt(genCtx.NumberOfQuickCompares)));
            genCtx.QuickCompareTotalModalPremiumArray = new List<double?>
                (ai.ToInt(genCtx.NumberOfQuickCompares));
            genCtx.QuickCompareTotalModalPremiumArray.AddRange
                (Enumerable.Repeat((double?)0, ai.ToInt(genCtx.NumberOfQuickCompares)));
            genCtx.QuickCompareTotalAnnualPremiumArray = new List<double?>
                (ai.ToInt(genCtx.NumberOfQuickCompares));
            genCtx.QuickCompareTotalAnnualPremiumArray.AddRange
                (Enumerable.Repeat((double?)0, ai.ToInt(genCtx.NumberOfQuickCompares)));
            // QuickCompareProductArrayIndex counts the options checked so far. Each block
            // increments it and writes at index − 1, packing selections in the fixed order 10, 15,
            // 20, 30. For example, with only Base15 and Base30 checked, slot 0 gets the 15
            // product, slot 1 gets the 30 product, and the remaining slots keep "".
            genCtx.QuickCompareProductArrayIndex = ai.ToInt(0);
            // The match is an exact, case-sensitive string comparison with "CHECKED".
            if ((genCtx.QuickCompare_Base10 == "CHECKED"))
            {
                genCtx.QuickCompareProductArrayIndex = (genCtx.QuickCompareProductArrayIndex + 1);
                genCtx.QuickCompareProductName = Convert.ToString("SL_TERM_T10BASE_PREM");
                genCtx.QuickCompareProductCode = Convert.ToString("SL_TERM10_BASE_");
                // NumberOfQuickCompares must be at least the number of checked options; otherwise
                // this List indexer throws ArgumentOutOfRangeException.
                genCtx.QuickCompareProductNameArray[
                    ai.ToInt((genCtx.QuickCompareProductArrayIndex - 1))
                    ] = genCtx.QuickCompareProductName;
                genCtx.QuickCompareProductCodeArray[
                    ai.ToInt((genCtx.QuickCompareProductArrayIndex - 1))
                    ] = genCtx.QuickCompareProductCode;
            }
            if ((genCtx.QuickCompare_Base15 == "CHECKED"))
            {
                genCtx.QuickCompareProductArrayIndex = (genCtx.QuickCompareProductArrayIndex + 1);
                genCtx.QuickCompareProductName = Convert.ToString("SL_TERM_T15BASE_PREM");
                genCtx.QuickCompareProductCode = Convert.ToString("SL_TERM15_BASE_");
                genCtx.QuickCompareProductNameArray[
                    ai.ToInt((genCtx.QuickCompareProductArrayIndex - 1))
                    ] = genCtx.QuickCompareProductName;
                genCtx.QuickCompareProductCodeArray[
                    ai.ToInt((genCtx.QuickCompareProductArrayIndex - 1))
                    ] = genCtx.QuickCompareProductCode;
            }
            if ((genCtx.QuickCompare_Base20 == "CHECKED"))
            {
                genCtx.QuickCompareProductArrayIndex = (genCtx.QuickCompareProductArrayIndex + 1);
                genCtx.QuickCompareProductName = Convert.ToString("SL_TERM_T20BASE_PREM");
                genCtx.QuickCompareProductCode = Convert.ToString("SL_TERM20_BASE_");
                genCtx.QuickCompareProductNameArray[
                    ai.ToInt((genCtx.QuickCompareProductArrayIndex - 1))] 
                    = genCtx.QuickCompareProductName;
                genCtx.QuickCompareProductCodeArray[
                    ai.ToInt((genCtx.QuickCompareProductArrayIndex - 1))] 
                    = genCtx.QuickCompareProductCode;
            }
            // After the four blocks, QuickCompareProductName and QuickCompareProductCode hold the
            // values of the last checked option.
            if ((genCtx.QuickCompare_Base30 == "CHECKED"))
            {
                genCtx.QuickCompareProductArrayIndex = (genCtx.QuickCompareProductArrayIndex + 1);
                genCtx.QuickCompareProductName = Convert.ToString("SL_TERM_T30BASE_PREM");
                genCtx.QuickCompareProductCode = Convert.ToString("SL_TERM30_BASE_");
                genCtx.QuickCompareProductNameArray[
                    ai.ToInt((genCtx.QuickCompareProductArrayIndex - 1))
                    ] = genCtx.QuickCompareProductName;
                genCtx.QuickCompareProductCodeArray[
                    ai.ToInt((genCtx.QuickCompareProductArrayIndex - 1))] 
                    = genCtx.QuickCompareProductCode;
            }
            // The dictionary is created empty, and nothing in this method fills it.
            genCtx.AllCoveragesQuickCompareBaseInitialRate = new Dictionary
                <string, object>();

        }

        }
}
