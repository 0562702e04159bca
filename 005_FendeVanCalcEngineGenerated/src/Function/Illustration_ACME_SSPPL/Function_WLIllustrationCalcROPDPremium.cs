/*
 * Computes a yearly premium list and a monthly counterpart from per-year premium lists that
 * earlier steps stored in a shared dictionary, then hands both back through that same dictionary.
 * Execute reads each rider and base list by key and adds primary and secondary pairs per year. It
 * then adds those sums to the base, GIB, BVPB and OWB totals, scales the result by 0.01 and
 * truncates it. Finally it multiplies by a per-year rate list and rounds. Every key it reads must
 * already be filled before the call, and the dictionary passed in is the one returned.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationCalcROPDPremium
    {
        /// <summary>
        /// The helper is resolved from the Ninject kernel once, when the class is first used, and
        /// is then shared by every call of Execute. If that resolution fails, the type initializer
        /// throws and the class cannot be used at all.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// The dictionary is both input and output. Each value read as a list must really be a
        /// List&lt;double?&gt;, because the casts below throw InvalidCastException otherwise. The
        /// two result keys are written to it before it is returned.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx ,Dictionary<string, object> PremiumsDataCollection)
        {
            double PolicyFeeNonGuaranteedPremium = AsHelper.ToDouble((AsHelper.ItemAtIndex(PremiumsDataCollection, "PolicyFeeKey")));
            // The year count only sizes the zero-filled lists built next. The loops are bounded by
            // the lengths of the lists actually read from the dictionary.
            int iYearsToIllustrate = AsHelper.ToInt((AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey")));
            List<double?> PrimaryTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            PrimaryTotalTermPremiumArray.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            // The list stored under the key replaces the zero-filled one, so later steps see the
            // stored list itself, with its own length and any null entries. Casting a null entry
            // to double throws InvalidOperationException.
            PrimaryTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey");
            List<double?> PrimaryAdditionalTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            PrimaryAdditionalTotalTermPremiumArray.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            PrimaryAdditionalTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey");
            List<double?> SecondaryTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            SecondaryTotalTermPremiumArray.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            SecondaryTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey");
            List<double?> SecondaryAdditionalTotalTermPremiumArray = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            SecondaryAdditionalTotalTermPremiumArray.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            SecondaryAdditionalTotalTermPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey");
            List<double?> PrimaryTotalADBPremiumArray = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            PrimaryTotalADBPremiumArray.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            PrimaryTotalADBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey");
            List<double?> SecondaryTotalADBPremiumArray = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            SecondaryTotalADBPremiumArray.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            SecondaryTotalADBPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey");
            List<double?> PrimaryCTBBasePremium = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            PrimaryCTBBasePremium.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            PrimaryCTBBasePremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey");
            List<double?> SecondaryTotalCTBBasePremium = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            SecondaryTotalCTBBasePremium.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            SecondaryTotalCTBBasePremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey");
            List<double?> PrimaryTotalTDBBasePremium = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            PrimaryTotalTDBBasePremium.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            PrimaryTotalTDBBasePremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTDBPremiumArrayKey");
            List<double?> SecondaryTotalTDBBasePremium = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            SecondaryTotalTDBBasePremium.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            SecondaryTotalTDBBasePremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTDBPremiumArrayKey");
            List<double?> TotalWLBasePremium = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            TotalWLBasePremium.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            TotalWLBasePremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumArrayKey");
            List<double?> TotalWLBasePremiumWithPF = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            TotalWLBasePremiumWithPF.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            TotalWLBasePremiumWithPF = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumWithPolFeeArrayKey");
            List<double?> TotalGIBPremium = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            TotalGIBPremium.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            TotalGIBPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalGIBPremiumArrayKey");
            List<double?> TotalBVPBPremium = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            TotalBVPBPremium.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            TotalBVPBPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBVPBPremiumArrayKey");
            List<double?> TotalOWBPremium = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            TotalOWBPremium.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            TotalOWBPremium = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalOWBPremiumArrayKey");
            List<double?> BNFTotalADBTCBPremium = new List<double?>();
            // Each combined list is sized by GetMinLength over its inputs and then filled index by
            // index. Every input must hold at least that many entries, and any null entry in range
            // throws on the double cast.
            AsHelper.Resize<double?>(ref BNFTotalADBTCBPremium,AsHelper.GetMinLength(PrimaryTotalADBPremiumArray,SecondaryTotalADBPremiumArray));
            for (int i1 = 0; i1 < BNFTotalADBTCBPremium.Count; i1++)
            {
                // Adds primary and secondary for the same year, e.g. 40 + 25 = 65.
                BNFTotalADBTCBPremium[i1] = ((double)PrimaryTotalADBPremiumArray[i1] + (double)SecondaryTotalADBPremiumArray[i1]);
            }
            List<double?> BNFTotalCTBPremium = new List<double?>();
            AsHelper.Resize<double?>(ref BNFTotalCTBPremium,AsHelper.GetMinLength(PrimaryCTBBasePremium,SecondaryTotalCTBBasePremium));
            for (int i2 = 0; i2 < BNFTotalCTBPremium.Count; i2++)
            {
                BNFTotalCTBPremium[i2] = ((double)PrimaryCTBBasePremium[i2] + (double)SecondaryTotalCTBBasePremium[i2]);
            }
            List<double?> BNFTotalTDBPremium = new List<double?>();
            AsHelper.Resize<double?>(ref BNFTotalTDBPremium,AsHelper.GetMinLength(PrimaryTotalTDBBasePremium,SecondaryTotalTDBBasePremium));
            for (int i3 = 0; i3 < BNFTotalTDBPremium.Count; i3++)
            {
                BNFTotalTDBPremium[i3] = ((double)PrimaryTotalTDBBasePremium[i3] + (double)SecondaryTotalTDBBasePremium[i3]);
            }
            List<double?> BNFTotalTermPremium = new List<double?>();
            // The term total adds four lists per year: primary, primary additional, secondary and
            // secondary additional.
            AsHelper.Resize<double?>(ref BNFTotalTermPremium,AsHelper.GetMinLength(PrimaryTotalTermPremiumArray,PrimaryAdditionalTotalTermPremiumArray,SecondaryTotalTermPremiumArray,SecondaryAdditionalTotalTermPremiumArray));
            for (int i4 = 0; i4 < BNFTotalTermPremium.Count; i4++)
            {
                BNFTotalTermPremium[i4] = ((double)PrimaryTotalTermPremiumArray[i4] + (double)PrimaryAdditionalTotalTermPremiumArray[i4] + (double)SecondaryTotalTermPremiumArray[i4] + (double)SecondaryAdditionalTotalTermPremiumArray[i4]);
            }
            List<double?> TotalBase = new List<double?>();
            // TotalBase adds eight per-year parts: base with policy fee, the GIB, BVPB and OWB
            // totals, and the four combined rider sums above. Example: 1000 + 50 + 20 + 30 + 65 +
            // 40 + 0 + 5 = 1210.
            AsHelper.Resize<double?>(ref TotalBase,AsHelper.GetMinLength(TotalWLBasePremiumWithPF,TotalGIBPremium,TotalBVPBPremium,BNFTotalCTBPremium,BNFTotalADBTCBPremium,BNFTotalTermPremium,BNFTotalTDBPremium,TotalOWBPremium));
            for (int i5 = 0; i5 < TotalBase.Count; i5++)
            {
                TotalBase[i5] = ((double)TotalWLBasePremiumWithPF[i5] + (double)TotalGIBPremium[i5] + (double)TotalBVPBPremium[i5] + (double)BNFTotalCTBPremium[i5] + (double)BNFTotalADBTCBPremium[i5] + (double)BNFTotalTermPremium[i5] + (double)BNFTotalTDBPremium[i5] + (double)TotalOWBPremium[i5]);
            }
            // Only TotalBase is passed here and at the next resize, so the scale and truncate
            // passes run over the entries just summed.
            AsHelper.Resize<double?>(ref TotalBase,AsHelper.GetMinLength(TotalBase));
            for (int i6 = 0; i6 < TotalBase.Count; i6++)
            {
                // Scales each year's sum by 0.01, so 1210 becomes 12.1.
                TotalBase[i6] = ((double)(((double)TotalBase[i6] * 0.01)));
            }

            AsHelper.Resize<double?>(ref TotalBase,AsHelper.GetMinLength(TotalBase));
            for (int i7 = 0; i7 < TotalBase.Count; i7++)
            {
                // The rate below multiplies the value returned by TruncateNumber with 3 digits,
                // not the raw scaled sum, so the digit count here feeds straight into the premium.
                TotalBase[i7] = ((AsHelper.TruncateNumber(((double)TotalBase[i7]), 3)));
            }
            List<double?> ROPDCOIRate = new List<double?>(AsHelper.ToInt(iYearsToIllustrate));
            ROPDCOIRate.AddRange(
						    Enumerable.Repeat(new double?(0), AsHelper.ToInt(iYearsToIllustrate)) 
					    );
            // The per-year rate list comes from the dictionary. The product below is sized by
            // GetMinLength over this list and TotalBase, and both must hold that many non-null
            // entries.
            ROPDCOIRate = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPDCOIRateArrayKey");
            List<double?> TotalROPDPremium = new List<double?>();
            AsHelper.Resize<double?>(ref TotalROPDPremium,AsHelper.GetMinLength(ROPDCOIRate,TotalBase));
            for (int i8 = 0; i8 < TotalROPDPremium.Count; i8++)
            {
                // For each year, rate times truncated base is rounded to 2 places. A rate of 5 and
                // a base of 12.1 give 60.5.
                TotalROPDPremium[i8] = ((AsHelper.Round(((double)ROPDCOIRate[i8] * (double)TotalBase[i8]), 2)));
            }
            double monthlyMode = System.Convert.ToDouble(((0.09)));
            List<double?> MonthlyTotalROPDPremium = new List<double?>();
            AsHelper.Resize<double?>(ref MonthlyTotalROPDPremium,AsHelper.GetMinLength(TotalROPDPremium));
            for (int i9 = 0; i9 < MonthlyTotalROPDPremium.Count; i9++)
            {
                // The monthly value is rounded again from the already rounded yearly value. For
                // example, 60.5 × 0.09 = 5.445 goes into Round with 2 digits.
                MonthlyTotalROPDPremium[i9] = ((AsHelper.Round(((double)TotalROPDPremium[i9] * monthlyMode), 2)));
            }
            // Both results are set on the passed dictionary under their keys. The same instance is
            // returned, so callers that still hold the original reference see the new entries as
            // well.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalROPDPremiumArrayKey", TotalROPDPremium);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalROPDPremiumArrayKey", MonthlyTotalROPDPremium);
            return PremiumsDataCollection;
        }
    }
}
