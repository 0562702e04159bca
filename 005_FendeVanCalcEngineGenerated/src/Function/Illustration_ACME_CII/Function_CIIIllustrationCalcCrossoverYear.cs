/*
 * Finds the first policy year in which the running total of full-year premiums, less one ROPC
 * amount, is strictly greater than the base amount, and stores that year under CrossoverYearKey in
 * the premiums collection. Execute reads the year count, the premium array, the first ROPC40
 * payout year and the ROPC array from PremiumsDataCollection, and the base amount from
 * SegmentsDataCollection, so all of those entries must be filled before it runs. The ROPC
 * deduction is fixed once before the loop. Premiums are then summed year by year from index 0
 * until the net total passes the base. If it never does, the result is one year past the last
 * illustrated year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    public static class Function_CIIIllustrationCalcCrossoverYear
    {
        //********************** ROO INVOLVED CALC ***************************
        //Description of the Calculation:
        //The crossover year is the policy year in which the accumulated full year premium,
        //net of the ROPC amount at the first ROPC40 payout year, exceeds the base amount.
        //*******************************************************************

        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();


        /// <summary>
        /// The method changes PremiumsDataCollection in place and returns that same dictionary, so
        /// reading CrossoverYearKey from either gives the same value. The result is a 1-based
        /// policy year. With premiums of 1000 a year, a base of 2500 and no ROPC deduction, the
        /// running totals are 1000, 2000 and 3000, so the crossover year is 3.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx,
            Dictionary<string, object> PremiumsDataCollection, Dictionary<string, object> SegmentsDataCollection)
        {

            //**********************Declare local variables

            string str_01_a = string.Empty;
            string str_03 = string.Empty;
            string str_01_b = string.Empty;
            string str_12 = string.Empty;
            string str_99 = string.Empty;
            string str_01_c = string.Empty;
            string str_02 = string.Empty;
            string str_03_b = string.Empty;
            string str_01_d = string.Empty;
            string str_03_c = string.Empty;
            string str_02_b = string.Empty;
            string str_04 = string.Empty;
            string str_00 = string.Empty;
            int int_100 = 0;
            int int_65 = 0;
            int int_60 = 0;
            int int_60_b = 0;
            int int_70 = 0;
            int int_70_b = 0;
            int int_25 = 0;
            int int_17 = 0;
            int int_18 = 0;
            int int_16 = 0;
            double dbl_0_09 = 0;
            double dbl_12 = 0;
            string str_37 = string.Empty;
            string str_01_e = string.Empty;
            string str_35 = string.Empty;
            string str_20 = string.Empty;
            string str_07 = string.Empty;
            string str_00_b = string.Empty;
            string str_01_f = string.Empty;
            string str_02_c = string.Empty;
            string str_00_c = string.Empty;
            string str_01_g = string.Empty;
            string str_02_d = string.Empty;
            string str_50_00 = string.Empty;
            string str_100_00 = string.Empty;
            string str_250_00 = string.Empty;
            string str_500_00 = string.Empty;
            string str_04_b = string.Empty;
            string str_76 = string.Empty;
            string str_77 = string.Empty;
            string str_71 = string.Empty;
            string str_69 = string.Empty;
            string str_72 = string.Empty;
            string str_01_h = string.Empty;
            string str_02_e = string.Empty;
            string str_03_d = string.Empty;
            string str_01_i = string.Empty;
            string str_02_f = string.Empty;
            double dbl_50000_a = 0;
            double dbl_50000_b = 0;
            double dbl_50000 = 0;
            double dbl_100000 = 0;
            double dbl_250000 = 0;
            double dbl_500000 = 0;
            double dbl_50000_c = 0;
            double dbl_100000_b = 0;
            int int_6 = 0;
            int int_4 = 0;
            string str_SELDEVEX_T10_LIFEPAY = string.Empty;
            string str_SELDEVEX_T75_LIFEPAY = string.Empty;
            string str_SELDEVEX_T100_LIFEPAY = string.Empty;
            string str_SELDEVEX_T75_LIMPAY15 = string.Empty;
            string str_SELDEVEX_T100_LIMPAY10 = string.Empty;
            string str_SELDEVEX_T100_LIMPAY15 = string.Empty;
            double dbl_neg_three = 0;
            double dbl_neg_two = 0;

            double dbl_999999999999 = 0;
            int int_One = 0;
            double dbl_one = 0;
            double dbl_Zero = 0;
            int int_Zero = 0;
            int int_neg_one = 0;
            double dbl_neg_one = 0;
            string str_CHECKED = string.Empty;
            string str_UNCHECKED = string.Empty;
            bool bln_CHECKED = false;
            bool bln_UNCHECKED = false;
            string str_01 = string.Empty;
            string str_Zero_Zero = string.Empty;
            int int_1 = 0;
            int int_0 = 0;
            string str_NA = string.Empty;
            double dbl_3_141592 = 0;
            int int_2 = 0;

            //**********************Initialize local variables

            str_01_a = System.Convert.ToString("01");
            str_03 = System.Convert.ToString("03");
            str_01_b = System.Convert.ToString("01");
            str_12 = System.Convert.ToString("12");
            str_99 = System.Convert.ToString("99");
            str_01_c = System.Convert.ToString("01");
            str_02 = System.Convert.ToString("02");
            str_03_b = System.Convert.ToString("03");
            str_01_d = System.Convert.ToString("01");
            str_03_c = System.Convert.ToString("03");
            str_02_b = System.Convert.ToString("02");
            str_04 = System.Convert.ToString("04");
            str_00 = System.Convert.ToString("00");
            int_100 = AsHelper.ToInt(100);
            int_65 = AsHelper.ToInt(65);
            int_60 = AsHelper.ToInt(60);
            int_60_b = AsHelper.ToInt(60);
            int_70 = AsHelper.ToInt(70);
            int_70_b = AsHelper.ToInt(70);
            int_25 = AsHelper.ToInt(25);
            int_17 = AsHelper.ToInt(17);
            int_18 = AsHelper.ToInt(18);
            int_16 = AsHelper.ToInt(16);
            dbl_0_09 = AsHelper.ToDouble(0.09);
            dbl_12 = AsHelper.ToDouble(12.0);

            str_37 = System.Convert.ToString("37");
            str_01_e = System.Convert.ToString("01");
            str_35 = System.Convert.ToString("35");
            str_20 = System.Convert.ToString("20");
            str_07 = System.Convert.ToString("07");
            str_00_b = System.Convert.ToString("00");
            str_01_f = System.Convert.ToString("01");
            str_02_c = System.Convert.ToString("02");
            str_00_c = System.Convert.ToString("00");
            str_01_g = System.Convert.ToString("01");
            str_02_d = System.Convert.ToString("02");
            str_50_00 = System.Convert.ToString("01");
            str_100_00 = System.Convert.ToString("02");
            str_250_00 = System.Convert.ToString("03");
            str_500_00 = System.Convert.ToString("04");
            str_04_b = System.Convert.ToString("04");
            str_76 = System.Convert.ToString("76");
            str_77 = System.Convert.ToString("77");
            str_71 = System.Convert.ToString("71");
            str_69 = System.Convert.ToString("69");
            str_72 = System.Convert.ToString("72");
            str_01_h = System.Convert.ToString("01");
            str_02_e = System.Convert.ToString("02");
            str_03_d = System.Convert.ToString("03");
            str_01_i = System.Convert.ToString("01");
            str_02_f = System.Convert.ToString("02");

            dbl_50000_a = AsHelper.ToDouble((object)50000);
            dbl_50000_b = AsHelper.ToDouble((object)50000);
            dbl_50000 = AsHelper.ToDouble((object)50000);
            dbl_100000 = AsHelper.ToDouble((object)100000);
            dbl_250000 = AsHelper.ToDouble((object)250000);
            dbl_500000 = AsHelper.ToDouble((object)500000);
            dbl_50000_c = AsHelper.ToDouble((object)50000);
            dbl_100000_b = AsHelper.ToDouble((object)100000);
            int_6 = AsHelper.ToInt(6);
            int_4 = AsHelper.ToInt(4);
            str_SELDEVEX_T10_LIFEPAY = System.Convert.ToString("SELDEVEX_CII_T10_LIFEPAY");
            str_SELDEVEX_T75_LIFEPAY = System.Convert.ToString("SELDEVEX_CII_T75_LIFEPAY");
            str_SELDEVEX_T100_LIFEPAY = System.Convert.ToString("SELDEVEX_CII_T100_LIFEPAY");
            str_SELDEVEX_T75_LIMPAY15 = System.Convert.ToString("SELDEVEX_CII_T75_LIMPAY15");
            str_SELDEVEX_T100_LIMPAY10 = System.Convert.ToString("SELDEVEX_CII_T100_LIMPAY10");
            str_SELDEVEX_T100_LIMPAY15 = System.Convert.ToString("SELDEVEX_CII_T100_LIMPAY15");
            dbl_neg_three = AsHelper.ToDouble(-3);
            dbl_neg_two = AsHelper.ToDouble(-2);

            dbl_999999999999 = AsHelper.ToDouble(999999999999);
            int_One = AsHelper.ToInt(1);
            dbl_one = AsHelper.ToDouble(1);
            dbl_Zero = AsHelper.ToDouble(0);
            int_Zero = AsHelper.ToInt(0);
            int_neg_one = AsHelper.ToInt(-1);
            dbl_neg_one = AsHelper.ToDouble(-1.0);
            str_CHECKED = System.Convert.ToString("CHECKED");
            str_UNCHECKED = System.Convert.ToString("UNCHECKED");
            bln_CHECKED = AsHelper.ToBool(true);
            bln_UNCHECKED = AsHelper.ToBool(false);
            str_01 = System.Convert.ToString("01");
            str_Zero_Zero = System.Convert.ToString("00");
            int_1 = AsHelper.ToInt(1);
            int_0 = AsHelper.ToInt(0);
            str_NA = System.Convert.ToString("NA");
            dbl_3_141592 = AsHelper.ToDouble(3.141592);
            int_2 = AsHelper.ToInt(2);


            // The number of projection years sets how many times the loop below can run and the
            // size used to pre-size the working lists.
            var intYearsToIllustrate = AsHelper.ToInt((object)AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));

            // The zero-filled list built here is replaced a few lines down by the array read from
            // the collection. The premium values, and the indexes that are valid for them,
            // therefore come from that stored array.
            var dblAccumulatedPremium = new List<double?>(AsHelper.ToInt(intYearsToIllustrate));

            dblAccumulatedPremium.AddRange(Enumerable.Repeat<double?>(element: dbl_Zero, count: AsHelper.ToInt(intYearsToIllustrate)));

            //This is the premium that comes into the CrossOver year
            dblAccumulatedPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearTotalPremiumArrayKey");

            // This is the threshold that the net accumulated premium must strictly exceed. It is
            // read from the segments collection, not the premiums one.
            var dblNetPUA = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseAmountKey"));

            // This is the 1-based policy year of the first ROPC40 payout.
            var xintROPC40FirstPayout = AsHelper.ToInt((object)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPC40FirstPayoutKey"));

            // The payout year becomes a 0-based index into the ROPC array, so payout year 10 reads
            // element 9. A payout year of 0 or less gives a negative index, and the deduction
            // below then stays zero.
            var intROPCFirstPolicyYear = xintROPC40FirstPayout - int_One;

            var dblROPC40Amount = new List<double?>(AsHelper.ToInt(intYearsToIllustrate));
            dblROPC40Amount.AddRange(Enumerable.Repeat<double?>(element: dbl_Zero, count: AsHelper.ToInt(intYearsToIllustrate)));

            // As with the premium list, the zero-filled ROPC list is replaced by the stored array,
            // and only one element of that array is read.
            dblROPC40Amount = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPCAmountArrayKey");

            int XYr = 0;

            double dblAccumROPCPrem = 0;
            double dblAccumPrem = 0;
            int xintPolicyYear = 0;
            int xintNextPolicyYear = 0;
            double dblYearPremium = 0;
            double dblNetROPC40 = 0;
            int xI = 0;

            // With zero years to illustrate the result is 1 whatever the base is. The loop is
            // skipped, and the adjustment after it gives 0 + 1 when the base is not negative, or
            // leaves this starting value when it is.
            XYr = int_One;

            dblAccumPrem = dbl_Zero;

            dblAccumROPCPrem = dbl_Zero;

            if (intROPCFirstPolicyYear >= int_Zero)
            {
                // This single ROPC amount is subtracted in full from every year's running total,
                // including years before the payout, and is not accumulated across years. For
                // example, with premiums of 1000 a year, a base of 2500 and an ROPC amount of 800,
                // the net totals are 200, 1200, 2200 and 3200, giving crossover year 4.
                dblAccumROPCPrem = AsHelper.ToDouble(AsHelper.ItemAtIndex(dblROPC40Amount, intROPCFirstPolicyYear));
            }

            // Each pass adds one year's premium, so after index i the running total is the sum of
            // elements 0 to i.
            for (xI = 0; xI < intYearsToIllustrate; xI++)
            {
                //Loop through all projection years until the accumulated premium net of ROPC exceeds the base amount
                xintPolicyYear = xI;
                xintNextPolicyYear = xintPolicyYear + int_One;
                // The premium for the year is read from the stored full-year premium array by its
                // 0-based index.
                dblYearPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(dblAccumulatedPremium, xintPolicyYear));
                dblAccumPrem = dblYearPremium + dblAccumPrem;
                // The net total is compared with the base using a strict test, so a net total
                // exactly equal to the base does not end the loop.
                dblNetROPC40 = dblAccumPrem - dblAccumROPCPrem;
                // This records the 1-based year of the pass just made. When the loop breaks, it is
                // the crossover year.
                XYr = xintNextPolicyYear;

                // Breaking here keeps XYr at the first year that passes the base, so later years
                // cannot overwrite it.
                if (dblNetROPC40 > dblNetPUA)
                {
                    break;
                }
            }

            //Now follow logic based on Accum Prem v. Net PUA Amt
            if (dblNetROPC40 <= dblNetPUA)
            {
                // This line is reached when the loop ran to the end without the net total passing
                // the base, or did not run at all. xintNextPolicyYear then holds the year count,
                // so the result is one past the last illustrated year; with 3 years and no
                // crossover it is 4.
                XYr = xintNextPolicyYear + int_One;
            }

            // The year is written back into the same dictionary that the method returns.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "CrossoverYearKey", XYr);

            // The caller receives the input premiums dictionary itself, now holding the crossover
            // year.
            return PremiumsDataCollection;

        }

    }




}
