/*
 * Computes guaranteed cash surrender values and their tax effect for each illustrated year. Inputs
 * are read from the premiums dictionary, and the results are written back into that same
 * dictionary. Execute picks a guaranteed-value rate table by product, looks up yearly rates for
 * the base coverage's rating criteria, and scales them to dollar values. Those values feed a chain
 * of yearly arrays: the taxable part above the ACB, tax at the marginal rate, the after-tax value,
 * and the year-over-year increase. The ACB and marginal-tax-rate arrays must already be in the
 * dictionary when Execute runs.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
   public static class Function_WLIllustrationCalcCSV
   {
      /// <summary>
      /// Resolved once from the Ninject kernel when the class is first used, then shared by every
      /// call to Execute.
      /// </summary>
      private readonly static IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
      /// <summary>
      /// Mutates and returns the dictionary it receives. IllustrationEffectiveDate must have a
      /// value, because its .Value is read for the rate request and throws
      /// InvalidOperationException when it is empty.
      /// </summary>
      public static Dictionary<string, Object> Execute(IllustrationContext illusCtx, Dictionary<string, Object> PremiumsDataCollection, Nullable<DateTime> IllustrationEffectiveDate)
      {
         #region Varaible_Declaration

         System.Int32 FIRST_YEAR = 0;
         System.Double ZERO = 0;
         System.String LIVES_TYPE_SINGLE = null;
         System.String GENDER_UNISEX = null;
         System.Int32 YEARS_TO_ILLUSTRATE = 0;
         System.Int32 BASE_AMOUNT = 0;
         System.String BASE_COI_TYPE = null;
         System.Int32 BASE_EFF_ISSUE_AGE = 0;
         System.String BASE_LIVES_TYPE = null;
         System.String BASE_TOBACCO_VALUE = null;
         System.String BASE_GENDER_VALUE = null;
         System.String PRODUCT_SHORT_NAME = null;
         System.String GUAR_CV = System.String.Empty;
         List<Nullable<Double>> CSVRateArray = new List<Nullable<Double>>();
         List<Nullable<Double>> GUARCSVArray = new List<Nullable<Double>>();
         List<Nullable<Double>> CSVArray = new List<Nullable<Double>>();
         List<Nullable<Double>> CSVIncrease = new List<Nullable<Double>>();
         List<Nullable<Double>> ACB_Array = new List<Nullable<Double>>();
         List<Nullable<Double>> TaxableCSV = new List<Nullable<Double>>();
         List<Nullable<Double>> MarginalTaxRateArray = new List<Nullable<Double>>();
         List<Nullable<Double>> TaxOnCSV = new List<Nullable<Double>>();
         List<Nullable<Double>> AfterTaxCSV = new List<Nullable<Double>>();
         System.Double PRE_YIP_CSV = 0;
         System.Double CURRENT_YIP_CSV = 0;
         System.Double CSV = 0;



	 #endregion Varaible_Declaration

         // FIRST_YEAR is the start year given to the rate lookup. ZERO is the floor in the tax
         // steps and the starting prior value in the increase loop.
         FIRST_YEAR = AsHelper.ToInt(1);
         ZERO = AsHelper.ToDouble(0);
         // The lives-type code is compared with the base lives type below, and the gender code
         // replaces the base gender in one case.
         LIVES_TYPE_SINGLE = Convert.ToString("01");
         GENDER_UNISEX = Convert.ToString("00");
         YEARS_TO_ILLUSTRATE = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
         BASE_AMOUNT = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseAmountKey"));
         BASE_COI_TYPE = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseCOITypeKey"));
         BASE_EFF_ISSUE_AGE = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
         BASE_LIVES_TYPE = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
         BASE_TOBACCO_VALUE = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey"));
         BASE_GENDER_VALUE = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey"));
         PRODUCT_SHORT_NAME = Convert.ToString(Ninject.ResolutionExtensions.Get<IPolicyTool>(NinjectKernelHelper.GetKernel()).GetPolicyField(illusCtx.Policy, "ProductShortName"));
         // Each of these two product names maps to its own guaranteed cash value rate table.
         if (PRODUCT_SHORT_NAME == "SLF_SSPPL")

		   {
             GUAR_CV = Convert.ToString("SLF_SSPPL_CV");
		 }
	  if (PRODUCT_SHORT_NAME == "SLF_PAR")
		
		  {
            GUAR_CV = Convert.ToString("SLF_PAR_GCSV");
		  }
         // For this product, a lives type other than single makes the lookup use the unisex gender
         // code. The gender stored in the collection is not changed, because BASE_GENDER_VALUE is
         // never written back.
         if ((PRODUCT_SHORT_NAME == "SLF_SSPPL") && (BASE_LIVES_TYPE != LIVES_TYPE_SINGLE))
			{
               BASE_GENDER_VALUE = GENDER_UNISEX;
     
            }
      
         CSVRateArray = new List<Nullable<Double>>(AsHelper.ToInt(0));
         CSVRateArray.AddRange(Enumerable.Repeat(new Nullable<Double>(0d), AsHelper.ToInt(0)));

      // The effective date is used as both bounds of the request. The rate array is fetched inside
      // the using block so the request is still open when it is read.
      using (RateRequest rateRequest = Ninject.ResolutionExtensions.Get<IRateCache>(NinjectKernelHelper.GetKernel()).CreateRequest(GUAR_CV, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
               {
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", BASE_GENDER_VALUE);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", BASE_TOBACCO_VALUE);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", BASE_LIVES_TYPE);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("COIType", BASE_COI_TYPE);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", BASE_EFF_ISSUE_AGE);
                                // Asks for rates from year FIRST_YEAR over YEARS_TO_ILLUSTRATE
                                // years, using the criteria set above.
                                CSVRateArray = Ninject.ResolutionExtensions.Get<IRateCache>(NinjectKernelHelper.GetKernel()).GetRateArray(rateRequest, FIRST_YEAR, YEARS_TO_ILLUSTRATE);
                            }

                             AsHelper.Resize(ref GUARCSVArray, AsHelper.GetMinLength(CSVRateArray));

                             for (int YEAR = 0; YEAR < GUARCSVArray.Count; YEAR++)
        {
            // Rates are per thousand of base amount. A rate of 12.5 on a base of 100000 gives 12.5
            // × 100000 × 0.001 = 1250.00.
            GUARCSVArray[YEAR] = AsHelper.Round((CSVRateArray[YEAR].Value * BASE_AMOUNT * 0.001), 2);
                }

        AsHelper.Resize(ref CSVArray, AsHelper.GetMinLength(GUARCSVArray));

        for (int YEAR = 0; YEAR < CSVArray.Count; YEAR++)
        {
            // Rounding an already rounded value leaves the numbers unchanged. CSVArray is still a
            // separate list from GUARCSVArray and is stored under its own key.
            CSVArray[YEAR] = AsHelper.Round(GUARCSVArray[YEAR].Value, 2);
        }
                            ACB_Array = new List<Nullable<Double>>(AsHelper.ToInt(0));
                            ACB_Array.AddRange(Enumerable.Repeat(new Nullable<Double>(), AsHelper.ToInt(0)));
                            // The ACB array is the object held in the collection, and it is cast
                            // to List<double?>. A stored value of any other type makes the cast
                            // throw.
                            ACB_Array = (List<Nullable<Double>>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ACBArrayKey");

                            AsHelper.Resize(ref TaxableCSV, AsHelper.GetMinLength(ACB_Array));
        for (int YEAR = 0; YEAR < TaxableCSV.Count; YEAR++)
        {
            // The first pass stores the ACB floored at zero, so a negative ACB counts as zero in
            // the next step.
            TaxableCSV[YEAR] = AsHelper.Round(AsHelper.MaxOf(ZERO, ACB_Array[YEAR].Value), 2);
        }

        // The list is trimmed to the years present in both CSVArray and the floored ACB. The
        // second pass then overwrites each entry in place.
        AsHelper.Resize(ref TaxableCSV, AsHelper.GetMinLength(CSVArray, TaxableCSV));
        
        for (int YEAR = 0; YEAR < TaxableCSV.Count; YEAR++)
        {
            // The taxable part is the cash value above the ACB and is never negative. CSV 1250.00
            // with ACB 900.00 gives 350.00, and with ACB 1400.00 it gives 0.
            TaxableCSV[YEAR] = AsHelper.Round(AsHelper.MaxOf(CSVArray[YEAR].Value - TaxableCSV[YEAR].Value, ZERO), 2);
        }


        MarginalTaxRateArray = new List<Nullable<Double>>(AsHelper.ToInt(0));
        MarginalTaxRateArray.AddRange(Enumerable.Repeat(new Nullable<Double>(), AsHelper.ToInt(0)));
        MarginalTaxRateArray = (List<Nullable<Double>>)AsHelper.ItemAtIndex(PremiumsDataCollection, "MarginalTaxRateArrayKey");

        AsHelper.Resize(ref TaxOnCSV, AsHelper.GetMinLength(TaxableCSV, MarginalTaxRateArray));

        for (int YEAR = 0; YEAR < TaxOnCSV.Count; YEAR++)
        {
            // Tax is the taxable part times that year's marginal rate, for example 350.00 × 0.40 =
            // 140.00.
            TaxOnCSV[YEAR] = AsHelper.Round(TaxableCSV[YEAR].Value * MarginalTaxRateArray[YEAR].Value, 2);
        }


        AsHelper.Resize(ref AfterTaxCSV, AsHelper.GetMinLength(CSVArray, TaxOnCSV));

        for (int YEAR = 0; YEAR < AfterTaxCSV.Count; YEAR++)
        {
            // The after-tax value is the cash value less its tax: 1250.00 − 140.00 = 1110.00.
            AfterTaxCSV[YEAR] = AsHelper.Round(CSVArray[YEAR].Value - TaxOnCSV[YEAR].Value, 2);
        }

        // Sized to YEARS_TO_ILLUSTRATE and filled with zeros, independent of CSVArray's length.
        CSVIncrease = new List<Nullable<Double>>(AsHelper.ToInt(YEARS_TO_ILLUSTRATE));
        CSVIncrease.AddRange(Enumerable.Repeat(new Nullable<Double>(ZERO), AsHelper.ToInt(YEARS_TO_ILLUSTRATE)));
        


        PRE_YIP_CSV =  ZERO;
        CURRENT_YIP_CSV  = ZERO;
        CSV = ZERO;
        
	  for (int  YEAR = 0; YEAR < YEARS_TO_ILLUSTRATE; YEAR++ )
	
			  {
			   int YEAR_MINUS_1;
			   // YEAR_MINUS_1 equals YEAR, so each increase is stored at the same index as the
			   // cash value it comes from.
			   YEAR_MINUS_1 = YEAR;
              CURRENT_YIP_CSV = AsHelper.ToDouble(AsHelper.ItemAtIndex(CSVArray, YEAR_MINUS_1));
		
			     // PRE_YIP_CSV starts at zero, so the first year's increase is its whole cash
			     // value. Values 1250 then 2600 give increases 1250 and 1350, which are not
			     // rounded.
			     CSV = CURRENT_YIP_CSV - PRE_YIP_CSV;
                 PRE_YIP_CSV = CURRENT_YIP_CSV;
                 CSVIncrease[YEAR_MINUS_1] =CSV;

                    }

        // Populate the output
        AsHelper.CollectionSetValue(PremiumsDataCollection, "CSVRateArrayKey", CSVRateArray);
        // The rate array is stored exactly as fetched, without being scaled by the base amount.
        AsHelper.CollectionSetValue(PremiumsDataCollection, "GUARCSVArrayKey", GUARCSVArray);
        AsHelper.CollectionSetValue(PremiumsDataCollection, "CSVArrayKey", CSVArray);
        AsHelper.CollectionSetValue(PremiumsDataCollection, "TaxableCSVArrayKey", TaxableCSV);
        AsHelper.CollectionSetValue(PremiumsDataCollection, "TaxOnCSVArrayKey", TaxOnCSV);
        AsHelper.CollectionSetValue(PremiumsDataCollection, "AfterTaxCSVArrayKey", AfterTaxCSV);
        AsHelper.CollectionSetValue(PremiumsDataCollection, "CSVIncreaseArrayKey", CSVIncrease);
         
        // The caller gets back the same dictionary instance, now holding its inputs plus the seven
        // arrays written above.
        return (PremiumsDataCollection);
        
    }
}
}
