/*
 * Builds a three-column quick-compare premium output from premium data already placed on the
 * generated context. It reads three sets each of monthly total, yearly total, monthly ROPC and
 * yearly ROPC premiums, plus per-year premium lists. It takes the base segment name from the third
 * slot of BaseSegmentQCArray and reorders every set into a fixed column order for the life-pay or
 * limited-pay family that name belongs to. It then walks the illustrated years, marks each
 * column's yearly premium as expired, paid up or the NEG_ONE_DECIMAL marker, and samples years 0,
 * 10, 15, 20 and 30 into five-slot report lists. A second pass turns slots still at zero into
 * QC_EXPIRED before the lists are copied into the OUTPUT_ fields, with all state held on genCtx
 * and the two global-constant copybooks run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_CII;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_CII
{
	/// <summary>
	/// Copybook whose single Process call does all the work. It keeps no fields of its own, so
	/// every input and every result passes through the IllustrationContext and GeneratedContext it
	/// is given.
	/// </summary>
	public class CopyBook_CIIIllustrationGetOutputQCData : ICopybook
	{

		/// <summary>
		/// Expects earlier steps to have filled BaseSegmentQCArray, the four QC premium arrays,
		/// PremiumsDataCollection and PolicyAgeArray on genCtx. When the base name belongs to a
		/// known family, it also overwrites BaseSegmentQCArray, so a second call on the same
		/// context would read a different base name from slot 2.
		/// </summary>
		public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
		{
			// Every list or keyed-collection read and every numeric conversion below goes through
			// this helper rather than through direct indexing or casts.
			IAsHelper as__ = NinjectKernelHelper.GetAsHelper();
			// Both constant copybooks run before any comparison, so whatever constant fields they
			// set on genCtx are in place before segment names and premium markers are compared
			// below.
			new CopyBook_GlobalConstants_Numeric().Process(illusCtx, genCtx);
			new CopyBook_GlobalConstants_AllCodes().Process(illusCtx, genCtx);
			// The base segment comes from the third entry (index 2), not the first. Each family
			// branch below places the Third premium slot into the base segment's own column.
			genCtx.BaseSegmentShortName = Convert.ToString(as__.ItemAtIndex(genCtx.BaseSegmentQCArray, 2));
			// Slot n of each incoming array goes into a First/Second/Third scalar. These scalars
			// keep input order and are reordered only when they are written into the OUTPUT_
			// arrays.
			genCtx.FirstQCMonthlyTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QCMonthlyTotalPremiumArray, 0));
			genCtx.SecondQCMonthlyTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QCMonthlyTotalPremiumArray, 1));
			genCtx.ThirdQCMonthlyTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QCMonthlyTotalPremiumArray, 2));
			genCtx.FirstQCYearlyTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QCYearlyTotalPremiumArray, 0));
			genCtx.SecondQCYearlyTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QCYearlyTotalPremiumArray, 1));
			genCtx.ThirdQCYearlyTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QCYearlyTotalPremiumArray, 2));
			genCtx.FirstQCMonthlyROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QCMonthlyROPCPremiumArray, 0));
			genCtx.SecondQCMonthlyROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QCMonthlyROPCPremiumArray, 1));
			genCtx.ThirdQCMonthlyROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QCMonthlyROPCPremiumArray, 2));
			genCtx.FirstQCYearlyROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QCYearlyROPCPremiumArray, 0));
			genCtx.SecondQCYearlyROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QCYearlyROPCPremiumArray, 1));
			genCtx.ThirdQCYearlyROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QCYearlyROPCPremiumArray, 2));
			// Each per-year QC list starts empty, with count 0, and is replaced wholesale a few
			// lines down by the list stored in PremiumsDataCollection under the matching key.
			genCtx.QC1_TotalPremiumArray = new List<double?>(as__.ToInt(0));
			genCtx.QC1_TotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(0)));
			genCtx.QC1_ROPCPremiumArray = new List<double?>(as__.ToInt(0));
			genCtx.QC1_ROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(0)));
			genCtx.QC2_TotalPremiumArray = new List<double?>(as__.ToInt(0));
			genCtx.QC2_TotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(0)));
			genCtx.QC2_ROPCPremiumArray = new List<double?>(as__.ToInt(0));
			genCtx.QC2_ROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(0)));
			genCtx.QC3_TotalPremiumArray = new List<double?>(as__.ToInt(0));
			genCtx.QC3_TotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(0)));
			genCtx.QC3_ROPCPremiumArray = new List<double?>(as__.ToInt(0));
			genCtx.QC3_ROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(0)));
			// The explicit cast requires the stored item to be a List<double?>; an item of any
			// other type throws InvalidCastException at this point.
			genCtx.QC1_TotalPremiumArray = (List<double?>)as__.ItemAtIndex(genCtx.PremiumsDataCollection, "QC1_TotalPremiumArrayKey");
			genCtx.QC1_ROPCPremiumArray = (List<double?>)as__.ItemAtIndex(genCtx.PremiumsDataCollection, "QC1_ROPCPremiumArrayKey");
			genCtx.QC2_TotalPremiumArray = (List<double?>)as__.ItemAtIndex(genCtx.PremiumsDataCollection, "QC2_TotalPremiumArrayKey");
			genCtx.QC2_ROPCPremiumArray = (List<double?>)as__.ItemAtIndex(genCtx.PremiumsDataCollection, "QC2_ROPCPremiumArrayKey");
			genCtx.QC3_TotalPremiumArray = (List<double?>)as__.ItemAtIndex(genCtx.PremiumsDataCollection, "QC3_TotalPremiumArrayKey");
			genCtx.QC3_ROPCPremiumArray = (List<double?>)as__.ItemAtIndex(genCtx.PremiumsDataCollection, "QC3_ROPCPremiumArrayKey");
			// Three zero-filled columns. When the base name matches neither family, every slot
			// keeps 0.0, so all three first-year premiums read further down are zero.
			genCtx.OUTPUT_QCMonthlyTotalPremiumArray = new List<double?>(as__.ToInt(3));
			genCtx.OUTPUT_QCMonthlyTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(3)));
			genCtx.OUTPUT_QCYearlyTotalPremiumArray = new List<double?>(as__.ToInt(3));
			genCtx.OUTPUT_QCYearlyTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(3)));
			genCtx.OUTPUT_QCMonthlyROPCPremiumArray = new List<double?>(as__.ToInt(3));
			genCtx.OUTPUT_QCMonthlyROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(3)));
			genCtx.OUTPUT_QCYearlyROPCPremiumArray = new List<double?>(as__.ToInt(3));
			genCtx.OUTPUT_QCYearlyROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(3)));
			// Life-pay family. The fixed column order it produces is T10, T75, T100 Life Pay,
			// matching the names written into BaseSegmentQCArray at the end of this block.
			if ((genCtx.BaseSegmentShortName == genCtx.SELDEVEX_CII_T10_LIFEPAY) || (genCtx.BaseSegmentShortName == genCtx.SELDEVEX_CII_T75_LIFEPAY) || (genCtx.BaseSegmentShortName == genCtx.SELDEVEX_CII_T100_LIFEPAY))
			{

				// With a T10 base, the columns become [Third, First, Second]: the base's own
				// premiums from the Third slot land in column 0, and the other two keep their
				// relative order. Example: yearly totals First=500, Second=800, Third=300 give
				// OUTPUT yearly [300, 500, 800].
				if (genCtx.BaseSegmentShortName == genCtx.SELDEVEX_CII_T10_LIFEPAY)
				{

					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[0] = Convert.ToDouble(genCtx.ThirdQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[1] = Convert.ToDouble(genCtx.FirstQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[0] = Convert.ToDouble(genCtx.ThirdQCYearlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[1] = Convert.ToDouble(genCtx.FirstQCYearlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCYearlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[0] = Convert.ToDouble(genCtx.ThirdQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[1] = Convert.ToDouble(genCtx.FirstQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[0] = Convert.ToDouble(genCtx.ThirdQCYearlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[1] = Convert.ToDouble(genCtx.FirstQCYearlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCYearlyROPCPremium);
					// The ORDER_ per-year lists follow the same permutation as the OUTPUT_
					// columns: column 1 takes QC3, column 2 takes QC1, column 3 takes QC2. Each
					// target is resized from its source through GetMinLength and filled element by
					// element, and .Value throws InvalidOperationException if a source element is
					// null.
					as__.Resize<double?>(ref genCtx.ORDER_QC1_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC3_TotalPremiumArray}));
					for (int x = 0; x < genCtx.ORDER_QC1_TotalPremiumArray.Count; x++)
					{
						genCtx.ORDER_QC1_TotalPremiumArray[x] = genCtx.QC3_TotalPremiumArray[x].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC2_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC1_TotalPremiumArray}));
					for (int y = 0; y < genCtx.ORDER_QC2_TotalPremiumArray.Count; y++)
					{
						genCtx.ORDER_QC2_TotalPremiumArray[y] = genCtx.QC1_TotalPremiumArray[y].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC3_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC2_TotalPremiumArray}));
					for (int z = 0; z < genCtx.ORDER_QC3_TotalPremiumArray.Count; z++)
					{
						genCtx.ORDER_QC3_TotalPremiumArray[z] = genCtx.QC2_TotalPremiumArray[z].Value;

					}
					// ROPC series use exactly the same mapping as the totals, so a column's total
					// and ROPC per-year values always come from the same source QC list.
					as__.Resize<double?>(ref genCtx.ORDER_QC1_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC3_ROPCPremiumArray}));
					for (int aa = 0; aa < genCtx.ORDER_QC1_ROPCPremiumArray.Count; aa++)
					{
						genCtx.ORDER_QC1_ROPCPremiumArray[aa] = genCtx.QC3_ROPCPremiumArray[aa].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC2_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC1_ROPCPremiumArray}));
					for (int ab = 0; ab < genCtx.ORDER_QC2_ROPCPremiumArray.Count; ab++)
					{
						genCtx.ORDER_QC2_ROPCPremiumArray[ab] = genCtx.QC1_ROPCPremiumArray[ab].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC3_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC2_ROPCPremiumArray}));
					for (int ac = 0; ac < genCtx.ORDER_QC3_ROPCPremiumArray.Count; ac++)
					{
						genCtx.ORDER_QC3_ROPCPremiumArray[ac] = genCtx.QC2_ROPCPremiumArray[ac].Value;

					}

				}
				// With a T75 base, the columns become [First, Third, Second], which puts the base
				// in column 1. Example: yearly totals First=500, Second=800, Third=300 give [500,
				// 300, 800].
				if (genCtx.BaseSegmentShortName == genCtx.SELDEVEX_CII_T75_LIFEPAY)
				{

					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[1] = Convert.ToDouble(genCtx.ThirdQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCYearlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[1] = Convert.ToDouble(genCtx.ThirdQCYearlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCYearlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[1] = Convert.ToDouble(genCtx.ThirdQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCYearlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[1] = Convert.ToDouble(genCtx.ThirdQCYearlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCYearlyROPCPremium);
					// For this base the ORDER_ lists take QC1, QC3, QC2, mirroring the column
					// permutation above.
					as__.Resize<double?>(ref genCtx.ORDER_QC1_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC1_TotalPremiumArray}));
					for (int ad = 0; ad < genCtx.ORDER_QC1_TotalPremiumArray.Count; ad++)
					{
						genCtx.ORDER_QC1_TotalPremiumArray[ad] = genCtx.QC1_TotalPremiumArray[ad].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC2_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC3_TotalPremiumArray}));
					for (int ae = 0; ae < genCtx.ORDER_QC2_TotalPremiumArray.Count; ae++)
					{
						genCtx.ORDER_QC2_TotalPremiumArray[ae] = genCtx.QC3_TotalPremiumArray[ae].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC3_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC2_TotalPremiumArray}));
					for (int af = 0; af < genCtx.ORDER_QC3_TotalPremiumArray.Count; af++)
					{
						genCtx.ORDER_QC3_TotalPremiumArray[af] = genCtx.QC2_TotalPremiumArray[af].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC1_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC1_ROPCPremiumArray}));
					for (int ag = 0; ag < genCtx.ORDER_QC1_ROPCPremiumArray.Count; ag++)
					{
						genCtx.ORDER_QC1_ROPCPremiumArray[ag] = genCtx.QC1_ROPCPremiumArray[ag].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC2_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC3_ROPCPremiumArray}));
					for (int ah = 0; ah < genCtx.ORDER_QC2_ROPCPremiumArray.Count; ah++)
					{
						genCtx.ORDER_QC2_ROPCPremiumArray[ah] = genCtx.QC3_ROPCPremiumArray[ah].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC3_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC2_ROPCPremiumArray}));
					for (int ai = 0; ai < genCtx.ORDER_QC3_ROPCPremiumArray.Count; ai++)
					{
						genCtx.ORDER_QC3_ROPCPremiumArray[ai] = genCtx.QC2_ROPCPremiumArray[ai].Value;

					}

				}
				// With a T100 base, the input order is already the fixed order, so every column
				// and every ORDER_ list copies straight across.
				if (genCtx.BaseSegmentShortName == genCtx.SELDEVEX_CII_T100_LIFEPAY)
				{

					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[1] = Convert.ToDouble(genCtx.SecondQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[2] = Convert.ToDouble(genCtx.ThirdQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCYearlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[1] = Convert.ToDouble(genCtx.SecondQCYearlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[2] = Convert.ToDouble(genCtx.ThirdQCYearlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[1] = Convert.ToDouble(genCtx.SecondQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[2] = Convert.ToDouble(genCtx.ThirdQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCYearlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[1] = Convert.ToDouble(genCtx.SecondQCYearlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[2] = Convert.ToDouble(genCtx.ThirdQCYearlyROPCPremium);
					// Identity mapping: each ORDER_QCn list is filled from the QCn list with the
					// same number.
					as__.Resize<double?>(ref genCtx.ORDER_QC1_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC1_TotalPremiumArray}));
					for (int aj = 0; aj < genCtx.ORDER_QC1_TotalPremiumArray.Count; aj++)
					{
						genCtx.ORDER_QC1_TotalPremiumArray[aj] = genCtx.QC1_TotalPremiumArray[aj].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC2_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC2_TotalPremiumArray}));
					for (int ak = 0; ak < genCtx.ORDER_QC2_TotalPremiumArray.Count; ak++)
					{
						genCtx.ORDER_QC2_TotalPremiumArray[ak] = genCtx.QC2_TotalPremiumArray[ak].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC3_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC3_TotalPremiumArray}));
					for (int al = 0; al < genCtx.ORDER_QC3_TotalPremiumArray.Count; al++)
					{
						genCtx.ORDER_QC3_TotalPremiumArray[al] = genCtx.QC3_TotalPremiumArray[al].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC1_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC1_ROPCPremiumArray}));
					for (int am = 0; am < genCtx.ORDER_QC1_ROPCPremiumArray.Count; am++)
					{
						genCtx.ORDER_QC1_ROPCPremiumArray[am] = genCtx.QC1_ROPCPremiumArray[am].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC2_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC2_ROPCPremiumArray}));
					for (int an = 0; an < genCtx.ORDER_QC2_ROPCPremiumArray.Count; an++)
					{
						genCtx.ORDER_QC2_ROPCPremiumArray[an] = genCtx.QC2_ROPCPremiumArray[an].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC3_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC3_ROPCPremiumArray}));
					for (int ao = 0; ao < genCtx.ORDER_QC3_ROPCPremiumArray.Count; ao++)
					{
						genCtx.ORDER_QC3_ROPCPremiumArray[ao] = genCtx.QC3_ROPCPremiumArray[ao].Value;

					}

				}
				// Rewrites the names into the fixed column order, so QC1..QC3_ShortName below
				// describe the reordered columns rather than the input order. Slot 2 no longer
				// holds the base name after this point.
				genCtx.BaseSegmentQCArray[0] = genCtx.SELDEVEX_CII_T10_LIFEPAY;
				genCtx.BaseSegmentQCArray[1] = genCtx.SELDEVEX_CII_T75_LIFEPAY;
				genCtx.BaseSegmentQCArray[2] = genCtx.SELDEVEX_CII_T100_LIFEPAY;

			}
			// This is the limited-pay family. Its fixed column order is T75 LimPay15, T100
			// LimPay15, T100 LimPay10. A base name in neither family leaves the OUTPUT arrays at
			// zero and leaves the ORDER_ arrays unchanged by this method.
			if ((genCtx.BaseSegmentShortName == genCtx.SELDEVEX_CII_T75_LIMPAY15) || (genCtx.BaseSegmentShortName == genCtx.SELDEVEX_CII_T100_LIMPAY10) || (genCtx.BaseSegmentShortName == genCtx.SELDEVEX_CII_T100_LIMPAY15))
			{

				// With a T75 LimPay15 base, the permutation is [Third, First, Second], the same as
				// the T10 life-pay case, so the base lands in column 0.
				if (genCtx.BaseSegmentShortName == genCtx.SELDEVEX_CII_T75_LIMPAY15)
				{

					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[0] = Convert.ToDouble(genCtx.ThirdQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[1] = Convert.ToDouble(genCtx.FirstQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[0] = Convert.ToDouble(genCtx.ThirdQCYearlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[1] = Convert.ToDouble(genCtx.FirstQCYearlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCYearlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[0] = Convert.ToDouble(genCtx.ThirdQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[1] = Convert.ToDouble(genCtx.FirstQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[0] = Convert.ToDouble(genCtx.ThirdQCYearlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[1] = Convert.ToDouble(genCtx.FirstQCYearlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCYearlyROPCPremium);
					// The ORDER_ lists take QC3, QC1, QC2 in that order, mirroring the OUTPUT_
					// columns just set.
					as__.Resize<double?>(ref genCtx.ORDER_QC1_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC3_TotalPremiumArray}));
					for (int ap = 0; ap < genCtx.ORDER_QC1_TotalPremiumArray.Count; ap++)
					{
						genCtx.ORDER_QC1_TotalPremiumArray[ap] = genCtx.QC3_TotalPremiumArray[ap].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC2_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC1_TotalPremiumArray}));
					for (int aq = 0; aq < genCtx.ORDER_QC2_TotalPremiumArray.Count; aq++)
					{
						genCtx.ORDER_QC2_TotalPremiumArray[aq] = genCtx.QC1_TotalPremiumArray[aq].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC3_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC2_TotalPremiumArray}));
					for (int ar = 0; ar < genCtx.ORDER_QC3_TotalPremiumArray.Count; ar++)
					{
						genCtx.ORDER_QC3_TotalPremiumArray[ar] = genCtx.QC2_TotalPremiumArray[ar].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC1_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC3_ROPCPremiumArray}));
					for (int @as = 0; @as < genCtx.ORDER_QC1_ROPCPremiumArray.Count; @as++)
					{
						genCtx.ORDER_QC1_ROPCPremiumArray[@as] = genCtx.QC3_ROPCPremiumArray[@as].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC2_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC1_ROPCPremiumArray}));
					for (int at = 0; at < genCtx.ORDER_QC2_ROPCPremiumArray.Count; at++)
					{
						genCtx.ORDER_QC2_ROPCPremiumArray[at] = genCtx.QC1_ROPCPremiumArray[at].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC3_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC2_ROPCPremiumArray}));
					for (int au = 0; au < genCtx.ORDER_QC3_ROPCPremiumArray.Count; au++)
					{
						genCtx.ORDER_QC3_ROPCPremiumArray[au] = genCtx.QC2_ROPCPremiumArray[au].Value;

					}

				}
				// With a T100 LimPay15 base, the permutation is [First, Third, Second], putting
				// the base in column 1, as in the T75 life-pay case.
				if (genCtx.BaseSegmentShortName == genCtx.SELDEVEX_CII_T100_LIMPAY15)
				{

					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[1] = Convert.ToDouble(genCtx.ThirdQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCYearlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[1] = Convert.ToDouble(genCtx.ThirdQCYearlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCYearlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[1] = Convert.ToDouble(genCtx.ThirdQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCYearlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[1] = Convert.ToDouble(genCtx.ThirdQCYearlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[2] = Convert.ToDouble(genCtx.SecondQCYearlyROPCPremium);
					// The ORDER_ lists take QC1, QC3, QC2, matching the column permutation above.
					as__.Resize<double?>(ref genCtx.ORDER_QC1_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC1_TotalPremiumArray}));
					for (int av = 0; av < genCtx.ORDER_QC1_TotalPremiumArray.Count; av++)
					{
						genCtx.ORDER_QC1_TotalPremiumArray[av] = genCtx.QC1_TotalPremiumArray[av].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC2_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC3_TotalPremiumArray}));
					for (int aw = 0; aw < genCtx.ORDER_QC2_TotalPremiumArray.Count; aw++)
					{
						genCtx.ORDER_QC2_TotalPremiumArray[aw] = genCtx.QC3_TotalPremiumArray[aw].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC3_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC2_TotalPremiumArray}));
					for (int ax = 0; ax < genCtx.ORDER_QC3_TotalPremiumArray.Count; ax++)
					{
						genCtx.ORDER_QC3_TotalPremiumArray[ax] = genCtx.QC2_TotalPremiumArray[ax].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC1_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC1_ROPCPremiumArray}));
					for (int ay = 0; ay < genCtx.ORDER_QC1_ROPCPremiumArray.Count; ay++)
					{
						genCtx.ORDER_QC1_ROPCPremiumArray[ay] = genCtx.QC1_ROPCPremiumArray[ay].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC2_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC3_ROPCPremiumArray}));
					for (int az = 0; az < genCtx.ORDER_QC2_ROPCPremiumArray.Count; az++)
					{
						genCtx.ORDER_QC2_ROPCPremiumArray[az] = genCtx.QC3_ROPCPremiumArray[az].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC3_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC2_ROPCPremiumArray}));
					for (int ba = 0; ba < genCtx.ORDER_QC3_ROPCPremiumArray.Count; ba++)
					{
						genCtx.ORDER_QC3_ROPCPremiumArray[ba] = genCtx.QC2_ROPCPremiumArray[ba].Value;

					}

				}
				// With a T100 LimPay10 base, the input order is kept, since the base is already in
				// column 2.
				if (genCtx.BaseSegmentShortName == genCtx.SELDEVEX_CII_T100_LIMPAY10)
				{

					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[1] = Convert.ToDouble(genCtx.SecondQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyTotalPremiumArray[2] = Convert.ToDouble(genCtx.ThirdQCMonthlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCYearlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[1] = Convert.ToDouble(genCtx.SecondQCYearlyTotalPremium);
					genCtx.OUTPUT_QCYearlyTotalPremiumArray[2] = Convert.ToDouble(genCtx.ThirdQCYearlyTotalPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[1] = Convert.ToDouble(genCtx.SecondQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCMonthlyROPCPremiumArray[2] = Convert.ToDouble(genCtx.ThirdQCMonthlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[0] = Convert.ToDouble(genCtx.FirstQCYearlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[1] = Convert.ToDouble(genCtx.SecondQCYearlyROPCPremium);
					genCtx.OUTPUT_QCYearlyROPCPremiumArray[2] = Convert.ToDouble(genCtx.ThirdQCYearlyROPCPremium);
					// Identity mapping: each ORDER_QCn list is filled from QCn.
					as__.Resize<double?>(ref genCtx.ORDER_QC1_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC1_TotalPremiumArray}));
					for (int bb = 0; bb < genCtx.ORDER_QC1_TotalPremiumArray.Count; bb++)
					{
						genCtx.ORDER_QC1_TotalPremiumArray[bb] = genCtx.QC1_TotalPremiumArray[bb].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC2_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC2_TotalPremiumArray}));
					for (int bc = 0; bc < genCtx.ORDER_QC2_TotalPremiumArray.Count; bc++)
					{
						genCtx.ORDER_QC2_TotalPremiumArray[bc] = genCtx.QC2_TotalPremiumArray[bc].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC3_TotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC3_TotalPremiumArray}));
					for (int bd = 0; bd < genCtx.ORDER_QC3_TotalPremiumArray.Count; bd++)
					{
						genCtx.ORDER_QC3_TotalPremiumArray[bd] = genCtx.QC3_TotalPremiumArray[bd].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC1_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC1_ROPCPremiumArray}));
					for (int be = 0; be < genCtx.ORDER_QC1_ROPCPremiumArray.Count; be++)
					{
						genCtx.ORDER_QC1_ROPCPremiumArray[be] = genCtx.QC1_ROPCPremiumArray[be].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC2_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC2_ROPCPremiumArray}));
					for (int bf = 0; bf < genCtx.ORDER_QC2_ROPCPremiumArray.Count; bf++)
					{
						genCtx.ORDER_QC2_ROPCPremiumArray[bf] = genCtx.QC2_ROPCPremiumArray[bf].Value;

					}
					as__.Resize<double?>(ref genCtx.ORDER_QC3_ROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC3_ROPCPremiumArray}));
					for (int bg = 0; bg < genCtx.ORDER_QC3_ROPCPremiumArray.Count; bg++)
					{
						genCtx.ORDER_QC3_ROPCPremiumArray[bg] = genCtx.QC3_ROPCPremiumArray[bg].Value;

					}

				}
				// Same renaming step as in the life-pay block, so the column names read below
				// match the reordered premiums.
				genCtx.BaseSegmentQCArray[0] = genCtx.SELDEVEX_CII_T75_LIMPAY15;
				genCtx.BaseSegmentQCArray[1] = genCtx.SELDEVEX_CII_T100_LIMPAY15;
				genCtx.BaseSegmentQCArray[2] = genCtx.SELDEVEX_CII_T100_LIMPAY10;

			}
			// Column names are read after any rewrite. When no family matched, they are simply the
			// input names in input order.
			genCtx.QC1_ShortName = Convert.ToString(as__.ItemAtIndex(genCtx.BaseSegmentQCArray, 0));
			genCtx.QC2_ShortName = Convert.ToString(as__.ItemAtIndex(genCtx.BaseSegmentQCArray, 1));
			genCtx.QC3_ShortName = Convert.ToString(as__.ItemAtIndex(genCtx.BaseSegmentQCArray, 2));
			// Maturity age defaults to 75 and becomes 100 for any of the three T100 names.
			// Example: in life-pay order, QC1 (T10) and QC2 (T75) get 75 and QC3 (T100) gets 100.
			genCtx.QC1_MaturityAge = as__.ToInt(75);
			if ((genCtx.QC1_ShortName == genCtx.SELDEVEX_CII_T100_LIMPAY10) || (genCtx.QC1_ShortName == genCtx.SELDEVEX_CII_T100_LIMPAY15) || (genCtx.QC1_ShortName == genCtx.SELDEVEX_CII_T100_LIFEPAY))
			{

				genCtx.QC1_MaturityAge = as__.ToInt(100);

			}
			genCtx.QC2_MaturityAge = as__.ToInt(75);
			if ((genCtx.QC2_ShortName == genCtx.SELDEVEX_CII_T100_LIMPAY10) || (genCtx.QC2_ShortName == genCtx.SELDEVEX_CII_T100_LIMPAY15) || (genCtx.QC2_ShortName == genCtx.SELDEVEX_CII_T100_LIFEPAY))
			{

				genCtx.QC2_MaturityAge = as__.ToInt(100);

			}
			genCtx.QC3_MaturityAge = as__.ToInt(75);
			if ((genCtx.QC3_ShortName == genCtx.SELDEVEX_CII_T100_LIMPAY10) || (genCtx.QC3_ShortName == genCtx.SELDEVEX_CII_T100_LIMPAY15) || (genCtx.QC3_ShortName == genCtx.SELDEVEX_CII_T100_LIFEPAY))
			{

				genCtx.QC3_MaturityAge = as__.ToInt(100);

			}
			// First-year yearly premiums come from the reordered OUTPUT_ columns, so column n's
			// flag lines up with column n's ORDER_ list. They are compared only against
			// NEG_ONE_DECIMAL, which forces that column's report values to that marker in every
			// year.
			genCtx.QC1_FirstYearTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.OUTPUT_QCYearlyTotalPremiumArray, 0));
			genCtx.QC1_FirstYearROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.OUTPUT_QCYearlyROPCPremiumArray, 0));
			genCtx.QC2_FirstYearTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.OUTPUT_QCYearlyTotalPremiumArray, 1));
			genCtx.QC2_FirstYearROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.OUTPUT_QCYearlyROPCPremiumArray, 1));
			genCtx.QC3_FirstYearTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.OUTPUT_QCYearlyTotalPremiumArray, 2));
			genCtx.QC3_FirstYearROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.OUTPUT_QCYearlyROPCPremiumArray, 2));
			// Five report slots per column, one for each sampled year (0, 10, 15, 20, 30). Every
			// slot starts at 0.0, and a slot the year loop never reaches stays zero until the
			// second pass.
			genCtx.QC1_ReportTotalPremiumArray = new List<double?>(as__.ToInt(5));
			genCtx.QC1_ReportTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(5)));
			genCtx.QC2_ReportTotalPremiumArray = new List<double?>(as__.ToInt(5));
			genCtx.QC2_ReportTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(5)));
			genCtx.QC3_ReportTotalPremiumArray = new List<double?>(as__.ToInt(5));
			genCtx.QC3_ReportTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(5)));
			genCtx.QC1_ReportROPCPremiumArray = new List<double?>(as__.ToInt(5));
			genCtx.QC1_ReportROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(5)));
			genCtx.QC2_ReportROPCPremiumArray = new List<double?>(as__.ToInt(5));
			genCtx.QC2_ReportROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(5)));
			genCtx.QC3_ReportROPCPremiumArray = new List<double?>(as__.ToInt(5));
			genCtx.QC3_ReportROPCPremiumArray.AddRange(Enumerable.Repeat<double?>(0.0, as__.ToInt(5)));
			// Sets how many years the loop visits: the index runs from 0 to YearsToIllustrate - 1.
			// A count of zero or less skips the loop and leaves every report slot at 0.0.
			genCtx.YearsToIllustrate = as__.ToInt(as__.ItemAtIndex(genCtx.PremiumsDataCollection, "YearsToIllustrateKey"));
			genCtx.QuickCompareLoop_Indexer = 0;
			// The counter lives in genCtx fields, and the indexer is advanced from
			// QuickCompareLoopIndex at the bottom. Changing QuickCompareLoopIndex inside the body
			// would change the next year visited.
			while (genCtx.QuickCompareLoop_Indexer < genCtx.YearsToIllustrate)
			{
				genCtx.QuickCompareLoopIndex = genCtx.QuickCompareLoop_Indexer;
				// Remainder of the year index divided by 10: 0 for years 0, 10 and 20, and 5 for
				// year 15. It is only stored; the sampling below tests the index itself.
				genCtx.ShowValueTrigger = (genCtx.QuickCompareLoopIndex % 10);
				// Policy age for this year, compared against each column's maturity age in the
				// tests that follow.
				genCtx.ThisPolicyAge = as__.ToInt(as__.ItemAtIndex(genCtx.PolicyAgeArray, genCtx.QuickCompareLoopIndex));
				// For each column, the year's premium is read from its reordered ORDER_ list and
				// then overridden in a fixed order. It becomes expired when age has reached
				// maturity, paid up when still in force with a ZERO_DECIMAL total, and finally the
				// NEG_ONE_DECIMAL marker, which wins over both.
				genCtx.QC1_ReportTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.ORDER_QC1_TotalPremiumArray, genCtx.QuickCompareLoopIndex));
				genCtx.QC1_ReportROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.ORDER_QC1_ROPCPremiumArray, genCtx.QuickCompareLoopIndex));
				// Age equal to maturity already counts as expired: age 75 against a maturity of 75
				// sets both values to QC_EXPIRED.
				if (!((genCtx.ThisPolicyAge < genCtx.QC1_MaturityAge)))
				{

					genCtx.QC1_ReportTotalPremium = genCtx.QC_EXPIRED;
					genCtx.QC1_ReportROPCPremium = genCtx.QC_EXPIRED;

				}
				// The age test stops an expired column from being relabelled as paid up. The ROPC
				// value follows the total here even when the ROPC premium itself was nonzero.
				if ((genCtx.ThisPolicyAge < genCtx.QC1_MaturityAge) && (genCtx.QC1_ReportTotalPremium == genCtx.ZERO_DECIMAL))
				{

					genCtx.QC1_ReportTotalPremium = genCtx.QC_PAIDUP;
					genCtx.QC1_ReportROPCPremium = genCtx.QC_PAIDUP;

				}
				// The total is forced to NEG_ONE_DECIMAL only by the total flag, while ROPC in the
				// next check is forced by either flag.
				if (genCtx.QC1_FirstYearTotalPremium == genCtx.NEG_ONE_DECIMAL)
				{

					genCtx.QC1_ReportTotalPremium = genCtx.NEG_ONE_DECIMAL;

				}
				if ((genCtx.QC1_FirstYearTotalPremium == genCtx.NEG_ONE_DECIMAL) || (genCtx.QC1_FirstYearROPCPremium == genCtx.NEG_ONE_DECIMAL))
				{

					genCtx.QC1_ReportROPCPremium = genCtx.NEG_ONE_DECIMAL;

				}
				// Column 2 applies the same expired, paid-up and marker rules, using QC2's
				// maturity age and first-year flags.
				genCtx.QC2_ReportTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.ORDER_QC2_TotalPremiumArray, genCtx.QuickCompareLoopIndex));
				genCtx.QC2_ReportROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.ORDER_QC2_ROPCPremiumArray, genCtx.QuickCompareLoopIndex));
				if (!((genCtx.ThisPolicyAge < genCtx.QC2_MaturityAge)))
				{

					genCtx.QC2_ReportTotalPremium = genCtx.QC_EXPIRED;
					genCtx.QC2_ReportROPCPremium = genCtx.QC_EXPIRED;

				}
				if ((genCtx.ThisPolicyAge < genCtx.QC2_MaturityAge) && (genCtx.QC2_ReportTotalPremium == genCtx.ZERO_DECIMAL))
				{

					genCtx.QC2_ReportTotalPremium = genCtx.QC_PAIDUP;
					genCtx.QC2_ReportROPCPremium = genCtx.QC_PAIDUP;

				}
				if (genCtx.QC2_FirstYearTotalPremium == genCtx.NEG_ONE_DECIMAL)
				{

					genCtx.QC2_ReportTotalPremium = genCtx.NEG_ONE_DECIMAL;

				}
				if ((genCtx.QC2_FirstYearTotalPremium == genCtx.NEG_ONE_DECIMAL) || (genCtx.QC2_FirstYearROPCPremium == genCtx.NEG_ONE_DECIMAL))
				{

					genCtx.QC2_ReportROPCPremium = genCtx.NEG_ONE_DECIMAL;

				}
				// Column 3 applies the same rules, using QC3's maturity age and first-year flags.
				genCtx.QC3_ReportTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.ORDER_QC3_TotalPremiumArray, genCtx.QuickCompareLoopIndex));
				genCtx.QC3_ReportROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.ORDER_QC3_ROPCPremiumArray, genCtx.QuickCompareLoopIndex));
				if (!((genCtx.ThisPolicyAge < genCtx.QC3_MaturityAge)))
				{

					genCtx.QC3_ReportTotalPremium = genCtx.QC_EXPIRED;
					genCtx.QC3_ReportROPCPremium = genCtx.QC_EXPIRED;

				}
				if ((genCtx.ThisPolicyAge < genCtx.QC3_MaturityAge) && (genCtx.QC3_ReportTotalPremium == genCtx.ZERO_DECIMAL))
				{

					genCtx.QC3_ReportTotalPremium = genCtx.QC_PAIDUP;
					genCtx.QC3_ReportROPCPremium = genCtx.QC_PAIDUP;

				}
				if (genCtx.QC3_FirstYearTotalPremium == genCtx.NEG_ONE_DECIMAL)
				{

					genCtx.QC3_ReportTotalPremium = genCtx.NEG_ONE_DECIMAL;

				}
				if ((genCtx.QC3_FirstYearTotalPremium == genCtx.NEG_ONE_DECIMAL) || (genCtx.QC3_FirstYearROPCPremium == genCtx.NEG_ONE_DECIMAL))
				{

					genCtx.QC3_ReportROPCPremium = genCtx.NEG_ONE_DECIMAL;

				}
				// Only years 0, 10, 15, 20 and 30 are stored; values computed for other years are
				// overwritten on the next pass. A run shorter than 31 years leaves later slots
				// unfilled: YearsToIllustrate of 12 fills slots 0 and 1 only.
				if ((genCtx.QuickCompareLoopIndex == 0) || (genCtx.QuickCompareLoopIndex == 10) || (genCtx.QuickCompareLoopIndex == 15) || (genCtx.QuickCompareLoopIndex == 20) || (genCtx.QuickCompareLoopIndex == 30))
				{

					// Maps each sampled year to its slot: 0 to 0, 10 to 1, 15 to 2, 20 to 3, 30 to
					// 4.
					if (genCtx.QuickCompareLoopIndex == 0)
					{

						genCtx.ReportIndex = as__.ToInt(0);

					}
					if (genCtx.QuickCompareLoopIndex == 10)
					{

						genCtx.ReportIndex = as__.ToInt(1);

					}
					if (genCtx.QuickCompareLoopIndex == 15)
					{

						genCtx.ReportIndex = as__.ToInt(2);

					}
					if (genCtx.QuickCompareLoopIndex == 20)
					{

						genCtx.ReportIndex = as__.ToInt(3);

					}
					if (genCtx.QuickCompareLoopIndex == 30)
					{

						genCtx.ReportIndex = as__.ToInt(4);

					}
					// Within this branch ReportIndex is always between 0 and 4, so the guard
					// passes and indexing stays inside the five-slot lists.
					if (genCtx.ReportIndex < 5)
					{

						// Slots are written as non-null doubles, which lets the final copy loops
						// read .Value without meeting a null.
						genCtx.QC1_ReportTotalPremiumArray[genCtx.ReportIndex] = Convert.ToDouble(genCtx.QC1_ReportTotalPremium);
						genCtx.QC1_ReportROPCPremiumArray[genCtx.ReportIndex] = Convert.ToDouble(genCtx.QC1_ReportROPCPremium);
						genCtx.QC2_ReportTotalPremiumArray[genCtx.ReportIndex] = Convert.ToDouble(genCtx.QC2_ReportTotalPremium);
						genCtx.QC2_ReportROPCPremiumArray[genCtx.ReportIndex] = Convert.ToDouble(genCtx.QC2_ReportROPCPremium);
						genCtx.QC3_ReportTotalPremiumArray[genCtx.ReportIndex] = Convert.ToDouble(genCtx.QC3_ReportTotalPremium);
						genCtx.QC3_ReportROPCPremiumArray[genCtx.ReportIndex] = Convert.ToDouble(genCtx.QC3_ReportROPCPremium);

					}

				}
				// Advances the stored counter by one from the current index, which ends the loop
				// after the YearsToIllustrate-th year.
				genCtx.QuickCompareLoop_Indexer = genCtx.QuickCompareLoopIndex + 1;

			}
			// A second pass over the five slots. Any total still at ZERO_DECIMAL, such as a slot
			// for a year the loop never reached, becomes QC_EXPIRED for both total and ROPC. The
			// NEG_ONE_DECIMAL flags are then applied again so they still win.
			genCtx.QuickCompareReportLoop_Indexer = 0;
			// The fixed count of five matches the size given to the report lists above, so
			// changing one requires changing the other.
			while (genCtx.QuickCompareReportLoop_Indexer < 5)
			{
				genCtx.QuickCompareReportLoopIndex = genCtx.QuickCompareReportLoop_Indexer;
				genCtx.QC1_ReportTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QC1_ReportTotalPremiumArray, genCtx.QuickCompareReportLoopIndex));
				genCtx.QC1_ReportROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QC1_ReportROPCPremiumArray, genCtx.QuickCompareReportLoopIndex));
				genCtx.QC2_ReportTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QC2_ReportTotalPremiumArray, genCtx.QuickCompareReportLoopIndex));
				genCtx.QC2_ReportROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QC2_ReportROPCPremiumArray, genCtx.QuickCompareReportLoopIndex));
				genCtx.QC3_ReportTotalPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QC3_ReportTotalPremiumArray, genCtx.QuickCompareReportLoopIndex));
				genCtx.QC3_ReportROPCPremium = as__.ToDouble(as__.ItemAtIndex(genCtx.QC3_ReportROPCPremiumArray, genCtx.QuickCompareReportLoopIndex));
				// Only the total decides here: the ROPC slot is replaced with QC_EXPIRED even if
				// it held another value.
				if (genCtx.QC1_ReportTotalPremium == genCtx.ZERO_DECIMAL)
				{

					genCtx.QC1_ReportTotalPremium = genCtx.QC_EXPIRED;
					genCtx.QC1_ReportROPCPremium = genCtx.QC_EXPIRED;

				}
				// Applied again so that slots the year loop never filled also carry the marker
				// instead of QC_EXPIRED.
				if (genCtx.QC1_FirstYearTotalPremium == genCtx.NEG_ONE_DECIMAL)
				{

					genCtx.QC1_ReportTotalPremium = genCtx.NEG_ONE_DECIMAL;

				}
				if ((genCtx.QC1_FirstYearTotalPremium == genCtx.NEG_ONE_DECIMAL) || (genCtx.QC1_FirstYearROPCPremium == genCtx.NEG_ONE_DECIMAL))
				{

					genCtx.QC1_ReportROPCPremium = genCtx.NEG_ONE_DECIMAL;

				}
				// Column 2 follows the same zero-to-expired rule and marker override.
				if (genCtx.QC2_ReportTotalPremium == genCtx.ZERO_DECIMAL)
				{

					genCtx.QC2_ReportTotalPremium = genCtx.QC_EXPIRED;
					genCtx.QC2_ReportROPCPremium = genCtx.QC_EXPIRED;

				}
				if (genCtx.QC2_FirstYearTotalPremium == genCtx.NEG_ONE_DECIMAL)
				{

					genCtx.QC2_ReportTotalPremium = genCtx.NEG_ONE_DECIMAL;

				}
				if ((genCtx.QC2_FirstYearTotalPremium == genCtx.NEG_ONE_DECIMAL) || (genCtx.QC2_FirstYearROPCPremium == genCtx.NEG_ONE_DECIMAL))
				{

					genCtx.QC2_ReportROPCPremium = genCtx.NEG_ONE_DECIMAL;

				}
				// Column 3 follows the same zero-to-expired rule and marker override.
				if (genCtx.QC3_ReportTotalPremium == genCtx.ZERO_DECIMAL)
				{

					genCtx.QC3_ReportTotalPremium = genCtx.QC_EXPIRED;
					genCtx.QC3_ReportROPCPremium = genCtx.QC_EXPIRED;

				}
				if (genCtx.QC3_FirstYearTotalPremium == genCtx.NEG_ONE_DECIMAL)
				{

					genCtx.QC3_ReportTotalPremium = genCtx.NEG_ONE_DECIMAL;

				}
				if ((genCtx.QC3_FirstYearTotalPremium == genCtx.NEG_ONE_DECIMAL) || (genCtx.QC3_FirstYearROPCPremium == genCtx.NEG_ONE_DECIMAL))
				{

					genCtx.QC3_ReportROPCPremium = genCtx.NEG_ONE_DECIMAL;

				}
				// Writes back in place. Each slot is read before it is written and no slot depends
				// on another, so the visiting order does not affect the result.
				genCtx.QC1_ReportTotalPremiumArray[genCtx.QuickCompareReportLoopIndex] = Convert.ToDouble(genCtx.QC1_ReportTotalPremium);
				genCtx.QC1_ReportROPCPremiumArray[genCtx.QuickCompareReportLoopIndex] = Convert.ToDouble(genCtx.QC1_ReportROPCPremium);
				genCtx.QC2_ReportTotalPremiumArray[genCtx.QuickCompareReportLoopIndex] = Convert.ToDouble(genCtx.QC2_ReportTotalPremium);
				genCtx.QC2_ReportROPCPremiumArray[genCtx.QuickCompareReportLoopIndex] = Convert.ToDouble(genCtx.QC2_ReportROPCPremium);
				genCtx.QC3_ReportTotalPremiumArray[genCtx.QuickCompareReportLoopIndex] = Convert.ToDouble(genCtx.QC3_ReportTotalPremium);
				genCtx.QC3_ReportROPCPremiumArray[genCtx.QuickCompareReportLoopIndex] = Convert.ToDouble(genCtx.QC3_ReportROPCPremium);
				genCtx.QuickCompareReportLoop_Indexer = genCtx.QuickCompareReportLoopIndex + 1;

			}
			// Publishes each report list to its OUTPUT_ field by resizing the target from the
			// source and copying the values. Every source element was set as a non-null double
			// above, so .Value cannot throw here.
			as__.Resize<double?>(ref genCtx.OUTPUT_QC1_ReportTotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC1_ReportTotalPremiumArray}));
			for (int bh = 0; bh < genCtx.OUTPUT_QC1_ReportTotalPremiumArray.Count; bh++)
			{
				genCtx.OUTPUT_QC1_ReportTotalPremiumArray[bh] = genCtx.QC1_ReportTotalPremiumArray[bh].Value;

			}
			as__.Resize<double?>(ref genCtx.OUTPUT_QC1_ReportROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC1_ReportROPCPremiumArray}));
			for (int bi = 0; bi < genCtx.OUTPUT_QC1_ReportROPCPremiumArray.Count; bi++)
			{
				genCtx.OUTPUT_QC1_ReportROPCPremiumArray[bi] = genCtx.QC1_ReportROPCPremiumArray[bi].Value;

			}
			as__.Resize<double?>(ref genCtx.OUTPUT_QC2_ReportTotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC2_ReportTotalPremiumArray}));
			for (int bj = 0; bj < genCtx.OUTPUT_QC2_ReportTotalPremiumArray.Count; bj++)
			{
				genCtx.OUTPUT_QC2_ReportTotalPremiumArray[bj] = genCtx.QC2_ReportTotalPremiumArray[bj].Value;

			}
			as__.Resize<double?>(ref genCtx.OUTPUT_QC2_ReportROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC2_ReportROPCPremiumArray}));
			for (int bk = 0; bk < genCtx.OUTPUT_QC2_ReportROPCPremiumArray.Count; bk++)
			{
				genCtx.OUTPUT_QC2_ReportROPCPremiumArray[bk] = genCtx.QC2_ReportROPCPremiumArray[bk].Value;

			}
			as__.Resize<double?>(ref genCtx.OUTPUT_QC3_ReportTotalPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC3_ReportTotalPremiumArray}));
			for (int bl = 0; bl < genCtx.OUTPUT_QC3_ReportTotalPremiumArray.Count; bl++)
			{
				genCtx.OUTPUT_QC3_ReportTotalPremiumArray[bl] = genCtx.QC3_ReportTotalPremiumArray[bl].Value;

			}
			as__.Resize<double?>(ref genCtx.OUTPUT_QC3_ReportROPCPremiumArray, as__.GetMinLength(new System.Collections.IList[]{genCtx.QC3_ReportROPCPremiumArray}));
			for (int bm = 0; bm < genCtx.OUTPUT_QC3_ReportROPCPremiumArray.Count; bm++)
			{
				genCtx.OUTPUT_QC3_ReportROPCPremiumArray[bm] = genCtx.QC3_ReportROPCPremiumArray[bm].Value;

			}
			// Starts empty and is replaced by the list stored under
			// ValidationMessageReportIDArrayKey. The cast throws InvalidCastException if that item
			// is not a List<string>.
			genCtx.OUTPUT_ValidationMessageReportIDArray = new List<string>(as__.ToInt(0));
			genCtx.OUTPUT_ValidationMessageReportIDArray.AddRange(Enumerable.Repeat<string>(null, as__.ToInt(0)));
			genCtx.OUTPUT_ValidationMessageReportIDArray = (List<string>)as__.ItemAtIndex(genCtx.PremiumsDataCollection, "ValidationMessageReportIDArrayKey");

		}

	}

}
