/*
 * Derives two per-year ROPD premium arrays from a shared dictionary of premium data and writes
 * them back into that same dictionary. The single Execute method reads stored nullable-double
 * arrays from named keys and folds the primary and secondary rider arrays into combined totals. It
 * then adds those totals to the base-with-fee, GIB, BVPB and OWB arrays and scales the sum by
 * 0.01. That scaled total is multiplied element by element with the ROPD COI rate array, and a
 * second array applies a 0.09 factor to that product. Each element-wise step sizes its output from
 * the helper's minimum-length call over its inputs, so a shorter stored array shortens every
 * result built on it.
 */
using System.Collections.Generic;
using System.Dynamic;
using System;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Calculates the total and monthly ROPD premium arrays.
    /// </summary>
    public static class Function_WLIllustrationCalcROPDPremium
    {
        

        
        #region Public Methods
        /// <summary>
        /// Execute Function
        /// </summary>
        public static System.Collections.Generic.Dictionary<System.String, System.Object> Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<System.String, System.Object> PremiumsDataCollection)
        {
		var maxValInType = AsHelper.ToDouble(999999999999L);
		var oneInType = AsHelper.ToInt(1);
		var oneFVInType = AsHelper.ToDouble(1);
		var zeroInType = AsHelper.ToInt(0);
		var zeroFVInType = AsHelper.ToDouble(0);
		var minOneInType = AsHelper.ToInt(-1);
		var minOneFVInType = AsHelper.ToDouble(-1);
		var checkedInType = System.Convert.ToString("CHECKED");
		var uncheckedInType = System.Convert.ToString("UNCHECKED");
		var trueInType = AsHelper.ToBool(true);
		var falseInType = AsHelper.ToBool(false);
		var result16BoolStatusDefInType = System.Convert.ToString("01");
		var successCodeInType = System.Convert.ToString("00");
		var successStatusDefInType = AsHelper.ToInt(1);
		var failureStatusDefInType = AsHelper.ToInt(0);
		var naInType = System.Convert.ToString("NA");
		var baseCalc1InType = AsHelper.ToDouble(3.141592);
		var baseCalc2InType = AsHelper.ToInt(2);
		var result25StatusDefInType = System.Convert.ToString("01");
		var result25InvalidStatusDefInType = System.Convert.ToString("02");
		var result20StatusDefInType = System.Convert.ToString("01");
		var result20WarningStatusDefInType = System.Convert.ToString("03");
		var result28BoolStatusDefInType = System.Convert.ToString("01");
		var value27StatusDefInType = System.Convert.ToString("12");
		var value28StatusDefInType = System.Convert.ToString("99");
		var planWLTerm10InType = System.Convert.ToString("T10");
		var planWLTerm10RPBInType = System.Convert.ToString("T10RPB");
		var planWLTerm15InType = System.Convert.ToString("T15");
		var planWLTerm20InType = System.Convert.ToString("T20");
		var planWLTerm30InType = System.Convert.ToString("T30");
		var result4StatusDefInType = System.Convert.ToString("01");
		var result4InvalidStatusDefInType = System.Convert.ToString("02");
		var result4WarningStatusDefInType = System.Convert.ToString("03");
		var result13StatusDefInType = System.Convert.ToString("01");
		var result13WarningStatusDefInType = System.Convert.ToString("03");
		var result12InvalidStatusDefInType = System.Convert.ToString("02");
		var result12WarningStatusDefInType = System.Convert.ToString("04");
		var result26StatusDefInType = System.Convert.ToString("00");
		var rangeMaxIntInputInType = AsHelper.ToInt(100);
		var rangeMaxIntInputClient1InType = AsHelper.ToInt(85);
		var rangeMaxIntInputClient2InType = AsHelper.ToInt(70);
		var rangeMaxIntInputClient3InType = AsHelper.ToInt(70);
		var rangeMaxIntInputClient4InType = AsHelper.ToInt(20);
		var rangeMaxIntInputClient5InType = AsHelper.ToInt(55);
		var rangeMaxIntInputClient6InType = AsHelper.ToInt(10);
		var rangeMaxIntInputClient7InType = AsHelper.ToInt(60);
		var rangeMaxIntInputClient8InType = AsHelper.ToInt(60);
		var rangeMaxIntInputClient9InType = AsHelper.ToInt(70);
		var rangeMaxIntInputClient10InType = AsHelper.ToInt(70);
		var rangeMaxIntInputClient11InType = AsHelper.ToInt(25);
		var rangeMaxIntInputClient12InType = AsHelper.ToInt(17);
		var rangeMaxIntInputClient13InType = AsHelper.ToInt(18);
		var rangeMaxIntInputClient14InType = AsHelper.ToInt(16);
		var rangeMinIntInputClient15InType = AsHelper.ToInt(0);
		var loadingPremium1InType = AsHelper.ToDouble(1.035);
		var rangeMaxIntInputClient8BoInType = AsHelper.ToInt(8);
		// Factor applied to each rounded total ROPD premium to produce the monthly array near the
		// end of Execute.
		var rangeMaxIntInputClient3BoInType = AsHelper.ToDouble(0.09);
		var outputStatus128InType = System.Convert.ToString("37");
		var statusDefinition4024InType = System.Convert.ToString("01");
		var outputStatus133InType = System.Convert.ToString("35");
		var outputStatus125InType = System.Convert.ToString("20");
		var outputStatus129InType = System.Convert.ToString("07");
		var result21StatusDefInType = System.Convert.ToString("00");
		var result21WarningStatusDefInType = System.Convert.ToString("01");
		var result21InvalidStatusDefInType = System.Convert.ToString("02");
		var result21MissingStatusDefInType = System.Convert.ToString("00");
		var result21MissingWarningStatusDefInType = System.Convert.ToString("01");
		var result21MissingInvalidStatusDefInType = System.Convert.ToString("02");
		var result21NoDataStatusDefInType = System.Convert.ToString("00");
		var result21ErrorStatusDefInType = System.Convert.ToString("04");
		var outputStatus160InType = System.Convert.ToString("71");
		var outputStatus131InType = System.Convert.ToString("34");
		var statusDefinition5686InType = System.Convert.ToString("01");
		var value1InType = System.Convert.ToString("02");
		var value2InType = System.Convert.ToString("03");
		var value3InType = System.Convert.ToString("04");
		var result6StatusDefInType = System.Convert.ToString("04");
		var statusDefinition4109InType = System.Convert.ToString("22");
		var statusDefinition4224InType = System.Convert.ToString("34");
		var statusDefinition4906InType = System.Convert.ToString("75");
		var statusDefinition4907InType = System.Convert.ToString("76");
		var statusDefinition4908InType = System.Convert.ToString("77");
		var statusDefinition4909InType = System.Convert.ToString("78");
		var statusDefinition5368InType = System.Convert.ToString("08");
		var statusDefinition5373InType = System.Convert.ToString("80");
		var statusDefinition4023InType = System.Convert.ToString("71");
		var roundingAmountInType = AsHelper.ToDouble(100.00);
		var value4InType = System.Convert.ToString("01");
		var value5InType = System.Convert.ToString("02");
		var value6InType = System.Convert.ToString("03");
		var statusDefinition5520InType = System.Convert.ToString("01");
		var statusDefinition5521InType = System.Convert.ToString("02");
		var statusDefinition5526InType = System.Convert.ToString("03");
		var statusDefinition5545InType = System.Convert.ToString("04");
		var statusDefinition5546InType = System.Convert.ToString("05");
		var statusDefinition4431InType = System.Convert.ToString("52");
		var statusDefinition4437InType = System.Convert.ToString("53");
		var statusDefinition4438InType = System.Convert.ToString("520");
		var statusDefinition4446InType = System.Convert.ToString("530");
		var statusDefinition4553InType = System.Convert.ToString("161");
		var statusDefinition4555InType = System.Convert.ToString("162");
		var statusDefinition4557InType = System.Convert.ToString("163");
		var statusDefinition4559InType = System.Convert.ToString("164");
		var statusDefinition4562InType = System.Convert.ToString("1618");
		var statusDefinition4563InType = System.Convert.ToString("06");
		var statusDefinition4564InType = System.Convert.ToString("07");
		var statusDefinition4565InType = System.Convert.ToString("08");
		var statusDefinition4566InType = System.Convert.ToString("09");
		// Factor that scales the summed premium total before truncation. Unlike the neighbouring
		// values, it is a plain double literal and is not converted through AsHelper.
		var value4MonthlyInType = 0.01;

		var value6CalculatedInType = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "PolicyFeeKey"));
		// The years count only sets the capacity and zero fill of each placeholder list below.
		// Each placeholder is replaced by the stored list on the following line, so every working
		// array's real length comes from the dictionary rather than from this count.
		var value7CalculatedInType = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
var value8CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value8CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		// The stored object is cast directly to List<double?>. A value of any other type under
		// this key makes the cast throw InvalidCastException, and a null value leaves the working
		// array null.
		value8CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey");
		var value9CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value9CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		value9CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey");
		var value10CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value10CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		value10CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey");
		var value11CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value11CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		value11CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey");
		var value12CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value12CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		// The ADB arrays read here and on the next assignment are paired into one combined array
		// further down. The CTB and TDB arrays that follow are paired the same way.
		value12CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey");
		var value13CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value13CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		value13CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey");
		var value14CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value14CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		value14CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey");
		var value15CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value15CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		value15CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey");
		var value16CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value16CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		value16CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTDBPremiumArrayKey");
		var value17CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value17CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		value17CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTDBPremiumArrayKey");
		var value18CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value18CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		value18CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumArrayKey");
		var value19CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value19CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		// Only the policy-fee-inclusive base array enters the grand total below;
		// TotalBasePremiumWithPolFeeArrayKey must therefore hold one number per year.
		value19CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBasePremiumWithPolFeeArrayKey");
		var value20CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value20CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		value20CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalGIBPremiumArrayKey");
		var value21CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value21CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		value21CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBVPBPremiumArrayKey");
		var value22CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value22CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		value22CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalOWBPremiumArrayKey");

		var value23CalculatedInType = new List<double?>();
		// Combined CTB array. The output starts empty and is resized to the length GetMinLength
		// reports for the primary and secondary CTB arrays. The loop runs to that resized Count,
		// so it indexes the inputs only up to that length.
		AsHelper.Resize(ref value23CalculatedInType, AsHelper.GetMinLength(value14CalculatedInType, value15CalculatedInType));
		for (int doIdx21 = 0; doIdx21 < value23CalculatedInType.Count; doIdx21++)
		{
		// Calling .Value on a null element throws InvalidOperationException, so every stored
		// element within the used length must hold a number. For example, primary 12.5 plus
		// secondary 7.5 gives 20 at that index.
		value23CalculatedInType[doIdx21] = value14CalculatedInType[doIdx21].Value + value15CalculatedInType[doIdx21].Value;
		}

		var value24CalculatedInType = new List<double?>();
		// Combined ADB array, built the same way: its length is bounded by the shorter of the
		// primary and secondary ADB arrays.
		AsHelper.Resize(ref value24CalculatedInType, AsHelper.GetMinLength(value12CalculatedInType, value13CalculatedInType));
		for (int doIdx21 = 0; doIdx21 < value24CalculatedInType.Count; doIdx21++)
		{
		value24CalculatedInType[doIdx21] = value12CalculatedInType[doIdx21].Value + value13CalculatedInType[doIdx21].Value;
		}

		var value25CalculatedInType = new List<double?>();
		// Combined TDB array, pairing the primary and secondary TDB arrays under the same length
		// rule.
		AsHelper.Resize(ref value25CalculatedInType, AsHelper.GetMinLength(value16CalculatedInType, value17CalculatedInType));
		for (int doIdx21 = 0; doIdx21 < value25CalculatedInType.Count; doIdx21++)
		{
		value25CalculatedInType[doIdx21] = value16CalculatedInType[doIdx21].Value + value17CalculatedInType[doIdx21].Value;
		}

		var value26CalculatedInType = new List<double?>();
		// Total term array over four inputs: primary, primary additional, secondary and secondary
		// additional. Any one short array shortens the result.
		AsHelper.Resize(ref value26CalculatedInType, AsHelper.GetMinLength(value8CalculatedInType, value9CalculatedInType, value10CalculatedInType, value11CalculatedInType));
		for (int doIdx21 = 0; doIdx21 < value26CalculatedInType.Count; doIdx21++)
		{
		value26CalculatedInType[doIdx21] = value8CalculatedInType[doIdx21].Value + value9CalculatedInType[doIdx21].Value + value10CalculatedInType[doIdx21].Value + value11CalculatedInType[doIdx21].Value;
		}

		var value27CalculatedInType = new List<double?>();
		// The grand total's length is bounded by all eight inputs, three of which are the combined
		// arrays built above. Those arrays must therefore be computed before this step.
		AsHelper.Resize(ref value27CalculatedInType, AsHelper.GetMinLength(value19CalculatedInType, value20CalculatedInType, value21CalculatedInType, value23CalculatedInType, value24CalculatedInType, value26CalculatedInType, value25CalculatedInType, value22CalculatedInType));
		for (int doIdx21 = 0; doIdx21 < value27CalculatedInType.Count; doIdx21++)
		{
		// Worked case for one year: base-with-fee 1200, GIB 50, BVPB 30, combined CTB 20, combined
		// ADB 40, term total 300, combined TDB 10 and OWB 0 sum to 1650. Multiplying by 0.01 gives
		// 16.5.
		value27CalculatedInType[doIdx21] = (value19CalculatedInType[doIdx21].Value + value20CalculatedInType[doIdx21].Value + value21CalculatedInType[doIdx21].Value + value23CalculatedInType[doIdx21].Value + value24CalculatedInType[doIdx21].Value + value26CalculatedInType[doIdx21].Value + value25CalculatedInType[doIdx21].Value + value22CalculatedInType[doIdx21].Value) * value4MonthlyInType;
		}

		// With the total array as its only input, the resize step takes its bound from the array
		// itself. Each element then goes through TruncateNumber with 3 digits, which leaves a
		// value such as 16.5 unchanged.
		AsHelper.Resize(ref value27CalculatedInType, AsHelper.GetMinLength(value27CalculatedInType));
		for (int doIdx21 = 0; doIdx21 < value27CalculatedInType.Count; doIdx21++)
		{
		value27CalculatedInType[doIdx21] = AsHelper.TruncateNumber(value27CalculatedInType[doIdx21].Value, 3);
		}

var value29CalculatedInType = new List<double?>(AsHelper.ToInt(value7CalculatedInType));
		value29CalculatedInType.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(value7CalculatedInType)));

		// The ROPD COI rate array replaces its zero-filled placeholder in the same way. Its length
		// and the truncated total's length together bound the product below.
		value29CalculatedInType = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "ROPDCOIRateArrayKey");

		var value30CalculatedInType = new List<double?>();
		// The product must follow the truncation step because it reads the truncated totals, not
		// the raw sums.
		AsHelper.Resize(ref value30CalculatedInType, AsHelper.GetMinLength(value29CalculatedInType, value27CalculatedInType));
		for (int doIdx29 = 0; doIdx29 < value30CalculatedInType.Count; doIdx29++)
		{
		// Each year's total ROPD premium is the COI rate times the truncated total, rounded to 2
		// places. For example, rate 2.5 and total 16.5 give 41.25.
		value30CalculatedInType[doIdx29] = AsHelper.Round(value29CalculatedInType[doIdx29].Value * value27CalculatedInType[doIdx29].Value, 2);
		}

		var value31CalculatedInType = new List<double?>();
		// The monthly array reads only the rounded total array, so its length is bounded by that
		// array.
		AsHelper.Resize(ref value31CalculatedInType, AsHelper.GetMinLength(value30CalculatedInType));
		for (int doIdx30 = 0; doIdx30 < value31CalculatedInType.Count; doIdx30++)
		{
		// The 0.09 factor is applied to the already rounded total, and the product is rounded
		// again to 2 places. For example, 41.25 × 0.09 = 3.7125, which gives 3.71.
		value31CalculatedInType[doIdx30] = AsHelper.Round(value30CalculatedInType[doIdx30].Value * rangeMaxIntInputClient3BoInType, 2);
		}


		// Both results are stored through CollectionSetValue under these two keys, for later steps
		// to read from the dictionary.
		AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalROPDPremiumArrayKey", value30CalculatedInType);
		AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalROPDPremiumArrayKey", value31CalculatedInType);
		// The method returns the same dictionary instance it received, not a new one, so the
		// caller's reference and the return value point to one object.
		return PremiumsDataCollection;
        }
        #endregion
        #region class members
        /// <summary>
        /// Because the field is static readonly, the helper is resolved from the Ninject kernel
        /// once, during type initialization, and is shared by every call to Execute. If resolution
        /// fails, the first use of the class throws a TypeInitializationException.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        #endregion
    }
}
