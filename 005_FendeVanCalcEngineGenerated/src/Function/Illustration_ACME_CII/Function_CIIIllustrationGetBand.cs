/// <summary>
/// Version : 2.3.0.0
/// </summary>
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    using System;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;
    /// <summary>
    /// Holds one static method that maps a segment's amount and effective issue age to a
    /// two-character band code.
    /// </summary>
    public static class Function_CIIIllustrationGetBand
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used; here it only
        /// converts the constants below.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Chooses one of two band tables by issue age, then the band within that table by amount,
        /// and returns a code between "00" and "05": ages 18 and over can reach "05", younger ages
        /// at most "03".
        /// </summary>
        public static string Execute(IllustrationContext illusCtx, string SegmentProductCode, double SegmentAmount, int SegmentEffIssueAge)
        {
            #region Variable_Declaration
            string ValueDD01 = default(System.String);
            string ValueDD02 = default(System.String);
            string ValueDD03 = default(System.String);
            string ValueDD04 = default(System.String);
            string ValueDD05 = default(System.String);
            string ValueDD06 = default(System.String);
            string ValueDD07 = default(System.String);
            string ValueDD08 = default(System.String);
            string ValueDD09 = default(System.String);
            string ValueDD10 = default(System.String);
            string ValueDD11 = default(System.String);
            string ValueDD12 = default(System.String);
            string ValueDD13 = default(System.String);
            int ValueN01 = default(System.Int32);
            int ValueN02 = default(System.Int32);
            int ValueN03 = default(System.Int32);
            int ValueN04 = default(System.Int32);
            int ValueN05 = default(System.Int32);
            int ValueN06 = default(System.Int32);
            int ValueN07 = default(System.Int32);
            int ValueN08 = default(System.Int32);
            int ValueN09 = default(System.Int32);
            int ValueN10 = default(System.Int32);
            double ValueND01 = default(System.Double);
            double ValueND02 = default(System.Double);
            string ValueDT01 = default(System.String);
            string ValueDT02 = default(System.String);
            string ValueDT03 = default(System.String);
            string ValueDT04 = default(System.String);
            string ValueDT05 = default(System.String);
            string ValueDT06 = default(System.String);
            string ValueDT07 = default(System.String);
            string ValueDT08 = default(System.String);
            string ValueDT09 = default(System.String);
            string ValueDT10 = default(System.String);
            string ValueDT11 = default(System.String);
            string ValueDT12 = default(System.String);
            string ValueDT13 = default(System.String);
            string ValueDT14 = default(System.String);
            string ValueDT15 = default(System.String);
            string ValueDT16 = default(System.String);
            string ValueDT17 = default(System.String);
            string ValueDT18 = default(System.String);
            string ValueDT19 = default(System.String);
            string ValueDT31 = default(System.String);
            string ValueDT32 = default(System.String);
            string ValueDT33 = default(System.String);
            string ValueDT34 = default(System.String);
            string ValueDT35 = default(System.String);
            string ValueDT36 = default(System.String);
            string ValueDT37 = default(System.String);
            double ValueD01 = default(System.Double);
            double ValueD02 = default(System.Double);
            double ValueD03 = default(System.Double);
            double ValueD04 = default(System.Double);
            double ValueD05 = default(System.Double);
            double ValueD06 = default(System.Double);
            double ValueD07 = default(System.Double);
            double ValueD08 = default(System.Double);
            int ValueBN01 = default(System.Int32);
            int ValueBN02 = default(System.Int32);
            string ValueDT20 = default(System.String);
            string ValueDT21 = default(System.String);
            string ValueDT22 = default(System.String);
            string ValueDT23 = default(System.String);
            string ValueDT24 = default(System.String);
            string ValueDT25 = default(System.String);
            double ValueD09 = default(System.Double);
            double ValueD10 = default(System.Double);
            string ReturnDT = default(System.String);
            #endregion
            ValueDD01 = System.Convert.ToString("01");
            ValueDD02 = System.Convert.ToString("03");
            ValueDD03 = System.Convert.ToString("01");
            ValueDD04 = System.Convert.ToString("12");
            ValueDD05 = System.Convert.ToString("99");
            ValueDD06 = System.Convert.ToString("01");
            ValueDD07 = System.Convert.ToString("02");
            ValueDD08 = System.Convert.ToString("03");
            ValueDD09 = System.Convert.ToString("01");
            ValueDD10 = System.Convert.ToString("03");
            ValueDD11 = System.Convert.ToString("02");
            ValueDD12 = System.Convert.ToString("04");
            ValueDD13 = System.Convert.ToString("00");
            ValueN01 = AsHelper.ToInt(100);
            ValueN02 = AsHelper.ToInt(65);
            ValueN03 = AsHelper.ToInt(60);
            ValueN04 = AsHelper.ToInt(60);
            ValueN05 = AsHelper.ToInt(70);
            ValueN06 = AsHelper.ToInt(70);
            ValueN07 = AsHelper.ToInt(25);
            ValueN08 = AsHelper.ToInt(17);
            // ValueN09 (18) is the age cutoff: an effective issue age of 18 or more uses the
            // five-band table, anything lower uses the three-band table.
            ValueN09 = AsHelper.ToInt(18);
            ValueN10 = AsHelper.ToInt(16);
            ValueND01 = AsHelper.ToDouble(0.09);
            ValueND02 = AsHelper.ToDouble(12);
            ValueDT01 = System.Convert.ToString("37");
            ValueDT02 = System.Convert.ToString("01");
            ValueDT03 = System.Convert.ToString("35");
            ValueDT04 = System.Convert.ToString("20");
            ValueDT05 = System.Convert.ToString("07");
            ValueDT06 = System.Convert.ToString("00");
            ValueDT07 = System.Convert.ToString("01");
            ValueDT08 = System.Convert.ToString("02");
            ValueDT09 = System.Convert.ToString("00");
            ValueDT10 = System.Convert.ToString("01");
            ValueDT11 = System.Convert.ToString("02");
            ValueDT12 = System.Convert.ToString("01");
            ValueDT13 = System.Convert.ToString("02");
            ValueDT14 = System.Convert.ToString("03");
            ValueDT15 = System.Convert.ToString("04");
            ValueDT16 = System.Convert.ToString("04");
            ValueDT17 = System.Convert.ToString("76");
            ValueDT18 = System.Convert.ToString("77");
            ValueDT19 = System.Convert.ToString("71");
            ValueDT31 = System.Convert.ToString("69");
            ValueDT32 = System.Convert.ToString("72");
            ValueDT33 = System.Convert.ToString("01");
            ValueDT34 = System.Convert.ToString("02");
            ValueDT35 = System.Convert.ToString("03");
            ValueDT36 = System.Convert.ToString("01");
            ValueDT37 = System.Convert.ToString("02");
            ValueD01 = AsHelper.ToDouble(50000);
            ValueD02 = AsHelper.ToDouble(50000);
            // ValueD03 through ValueD06 (50,000, 100,000, 250,000 and 500,000) are the bounds of
            // the five-band table.
            ValueD03 = AsHelper.ToDouble(50000);
            ValueD04 = AsHelper.ToDouble(100000);
            ValueD05 = AsHelper.ToDouble(250000);
            ValueD06 = AsHelper.ToDouble(500000);
            // ValueD07 and ValueD08 (50,000 and 100,000) are the bounds of the three-band table.
            ValueD07 = AsHelper.ToDouble(50000);
            ValueD08 = AsHelper.ToDouble(100000);
            ValueBN01 = AsHelper.ToInt(6);
            ValueBN02 = AsHelper.ToInt(4);
            ValueDT20 = System.Convert.ToString("SLF_CII_T10_LIFEPAY");
            ValueDT21 = System.Convert.ToString("SLF_CII_T75_LIFEPAY");
            ValueDT22 = System.Convert.ToString("SLF_CII_T100_LIFEPAY");
            ValueDT23 = System.Convert.ToString("SLF_CII_T75_LIMPAY15");
            ValueDT24 = System.Convert.ToString("SLF_CII_T100_LIMPAY10");
            ValueDT25 = System.Convert.ToString("SLF_CII_T100_LIMPAY15");
            ValueD09 = AsHelper.ToDouble(-3);
            ValueD10 = AsHelper.ToDouble(-2);
            // "00" is the fallback. Every non-NaN amount matches exactly one band in whichever
            // table applies, so "00" comes back only for a NaN amount, because every comparison
            // with NaN is false.
            ReturnDT = "00";
            // Each band test is a separate if rather than else-if; this works because the ranges
            // are disjoint, with inclusive lower and exclusive upper bounds, so at most one
            // assignment runs. Example: age 30 with 75,000 matches only the
            // 50,000-to-under-100,000 test and yields "02".
            if((SegmentEffIssueAge >= ValueN09))
            {
            // Amounts below 50,000, including zero and negative amounts, give "01".
            if((SegmentAmount < ValueD03))
            {
            ReturnDT = "01";
            }
            // An amount of exactly 50,000 falls here rather than in "01", because the lower bound
            // is inclusive.
            if((SegmentAmount >= ValueD03) && (SegmentAmount < ValueD04))
            {
            ReturnDT = "02";
            }
            if((SegmentAmount >= ValueD04) && (SegmentAmount < ValueD05))
            {
            ReturnDT = "03";
            }
            if((SegmentAmount >= ValueD05) && (SegmentAmount < ValueD06))
            {
            ReturnDT = "04";
            }
            // 500,000 or more, with no upper limit, gives "05".
            if(SegmentAmount >= ValueD06)
            {
            ReturnDT = "05";
            }
            }
            // This test is the exact complement of the age test above, so for any age exactly one
            // table is consulted.
            if((SegmentEffIssueAge < ValueN09))
            {
            // Below age 18 the table stops at three bands; for example, age 16 with 150,000 fails
            // the first two tests and gets "03" from the 100,000-and-over test.
            if((SegmentAmount < ValueD07))
            {
            ReturnDT = "01";
            }
            if((SegmentAmount >= ValueD07) && (SegmentAmount < ValueD08))
            {
            ReturnDT = "02";
            }
            // Every amount of 100,000 or more is capped at "03" here, including amounts that would
            // reach "04" or "05" at age 18 or over.
            if(SegmentAmount >= ValueD08)
            {
            ReturnDT = "03";
            }
            }
            // The band is returned as a string, so its leading zero is kept.
            return ReturnDT;
        }
    }
}
