/*
 * Turns per-period premium arrays held in a shared premiums dictionary into full-year premium
 * arrays rounded to two decimals, and writes them back into that same dictionary. Execute reads
 * the premium frequency code and twenty source arrays from the dictionary: ten monthly arrays and
 * ten non-monthly arrays. It first builds ten full-year arrays by rounding the non-monthly arrays
 * element by element. When the frequency code is "12", it rebuilds all ten from the monthly arrays
 * multiplied by 12. The dictionary is both input and output, so earlier steps must have stored
 * every source array, and later steps read the FullYear entries from the returned instance.
 */
using FendeVan.Engine.Library;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    /// <summary>
    /// Holds no data of its own apart from the shared helper, so each call works only on the
    /// dictionary it is given.
    /// </summary>
    public static class Function_CIIIllustrationCalcFullYearCost
    {
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first initialized, and shared
        /// by every Execute call. All reading, resizing, rounding and writing of the dictionary
        /// goes through this helper.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Mutates PremiumsDataCollection in place and returns that same instance. Every source
        /// element is read through .Value, so a null entry in any array that gets copied throws
        /// InvalidOperationException rather than producing a zero.
        /// </summary>
        public static Dictionary<string,object> Execute(IllustrationContext illusCtx, Dictionary<string,object> PremiumsDataCollection)
        {
			double largeNumber = AsHelper.ToDouble(999999999999);
            int oneInt = AsHelper.ToInt(1);
            double oneDouble = 1;
            double zeroDouble = 0;
            int zeroInt = 0;
            int minusOneInt = -1;
            double minusOneDouble = -1;
            string checkedText = Convert.ToString("CHECKED");
            string uncheckedText = Convert.ToString("UNCHECKED");
            bool trueValue = AsHelper.ToBool(true);
            bool falseValue = AsHelper.ToBool(false);
            string yesCode = Convert.ToString("01");
            string noCode = Convert.ToString("00");
            int trueFlag = AsHelper.ToInt(1);
            int falseFlag = AsHelper.ToInt(0);
            string notApplicable = Convert.ToString("NA");
            double pi = AsHelper.ToDouble(3.141592);
            // Number of decimal places used for every full-year value, in both the non-monthly and
            // the monthly paths.
            int roundingDigits = AsHelper.ToInt(2);
            string optionCodeA = Convert.ToString("01");
            string optionCodeB = Convert.ToString("03");
            string annualFrequency = Convert.ToString("01");
            // The only frequency code that selects the monthly path. Any other code, including
            // annualFrequency and otherFrequency, leaves the rounded non-monthly arrays as the
            // result.
            string monthlyFrequency = Convert.ToString("12");
            string otherFrequency = Convert.ToString("99");
            string typeCodeA = Convert.ToString("01");
            string typeCodeB = Convert.ToString("02");
            string typeCodeC = Convert.ToString("03");
            string statusCodeA = Convert.ToString("01");
            string statusCodeB = Convert.ToString("03");
            string statusCodeC = Convert.ToString("02");
            string statusCodeD = Convert.ToString("04");
            string statusCodeE = Convert.ToString("00");
            int maxAge = AsHelper.ToInt(100);
            int ageLimit65 = AsHelper.ToInt(65);
            int ageLimit60 = AsHelper.ToInt(60);
            int ageLimit60Alt = AsHelper.ToInt(60);
            int ageLimit70 = AsHelper.ToInt(70);
            int ageLimit70Alt = AsHelper.ToInt(70);
            int ageLimit25 = AsHelper.ToInt(25);
            int ageLimit17 = AsHelper.ToInt(17);
            int ageLimit18 = AsHelper.ToInt(18);
            int ageLimit16 = AsHelper.ToInt(16);
            double rateNinePercent = AsHelper.ToDouble(0.09);
            double monthsPerYear = AsHelper.ToDouble(12);
            string codeA = Convert.ToString("37");
            string codeB = Convert.ToString("01");
            string codeC = Convert.ToString("35");
            string codeD = Convert.ToString("20");
            string codeE = Convert.ToString("07");
            string codeF = Convert.ToString("00");
            string codeG = Convert.ToString("01");
            string codeH = Convert.ToString("02");
            string codeI = Convert.ToString("00");
            string codeJ = Convert.ToString("01");
            string codeK = Convert.ToString("02");
            string codeL = Convert.ToString("01");
            string codeM = Convert.ToString("02");
            string codeN = Convert.ToString("03");
            string codeO = Convert.ToString("04");
            string codeP = Convert.ToString("04");
            string codeQ = Convert.ToString("76");
            string codeR = Convert.ToString("77");
            string codeS = Convert.ToString("71");
            string codeT = Convert.ToString("69");
            string codeU = Convert.ToString("72");
            string codeV = Convert.ToString("01");
            string codeW = Convert.ToString("02");
            string codeX = Convert.ToString("03");
            string codeY = Convert.ToString("01");
            string codeZ = Convert.ToString("02");
            double amountLimitA = AsHelper.ToDouble(50000);
            double amountLimitB = AsHelper.ToDouble(50000);
            double amountLimitC = AsHelper.ToDouble(50000);
            double amountLimitD = AsHelper.ToDouble(100000);
            double amountLimitE = AsHelper.ToDouble(250000);
            double amountLimitF = AsHelper.ToDouble(500000);
            double amountLimitG = AsHelper.ToDouble(50000);
            double amountLimitH = AsHelper.ToDouble(100000);
            int countSix = AsHelper.ToInt(6);
            int countFour = AsHelper.ToInt(4);
            string productT10LifePay = Convert.ToString("SLF_CII_T10_LIFEPAY");
            string productT75LifePay = Convert.ToString("SLF_CII_T75_LIFEPAY");
            string productT100LifePay = Convert.ToString("SLF_CII_T100_LIFEPAY");
            string productT75LimPay15 = Convert.ToString("SLF_CII_T75_LIMPAY15");
            string productT100LimPay10 = Convert.ToString("SLF_CII_T100_LIMPAY10");
            string productT100LimPay15 = Convert.ToString("SLF_CII_T100_LIMPAY15");
			double offsetMinusThree = AsHelper.ToDouble(-3);
            double offsetMinusTwo = AsHelper.ToDouble(-2);
            // Converted to a string so it can be compared by value with the "12" code. A missing
            // or non-matching item simply falls through to the non-monthly path.
            string premiumFrequency = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection,"PremiumFrequencyKey"));
            // Stays 0 for every non-monthly frequency. It is read only inside the later monthly
            // branch, where it is always 12, so the 0 never reaches a result.
            double frequencyFactor = 0;
            // Uses the same test as the later monthly branch. The two tests must stay in step,
            // because the factor set here only has meaning when that branch runs.
            if ((premiumFrequency==monthlyFrequency))
            {
                frequencyFactor = AsHelper.ToDouble(12);
            }
			// Each input array is first set to an empty list and then replaced by the list stored
			// under its key. The cast requires the stored value to be a List<double?>; any other
			// type throws InvalidCastException. All ten monthly arrays are read whatever the
			// frequency, so callers must store them even for non-monthly policies.
			List<Nullable<double>> monthlyBaseUnrated;
            monthlyBaseUnrated = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            monthlyBaseUnrated.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            monthlyBaseUnrated =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"MonthlyBaseUnratedPremiumArrayKey");
			List<Nullable<double>> monthlyBaseRated;
            monthlyBaseRated = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            monthlyBaseRated.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            monthlyBaseRated =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"MonthlyBaseRatedPremiumArrayKey");
			List<Nullable<double>> monthlyBase;
            monthlyBase = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            monthlyBase.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            monthlyBase =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"MonthlyBasePremiumArrayKey");
			List<Nullable<double>> monthlyPolicyFee;
            monthlyPolicyFee = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            monthlyPolicyFee.AddRange (Enumerable.Repeat(new Nullable<double>(0),AsHelper.ToInt(((int)0))));
            monthlyPolicyFee =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"MonthlyPolicyFeeArrayKey");
			List<Nullable<double>> monthlyRopd;
            monthlyRopd = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            monthlyRopd.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            monthlyRopd =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"MonthlyROPDPremiumArrayKey");
			List<Nullable<double>> monthlyRopc;
            monthlyRopc = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            monthlyRopc.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            monthlyRopc =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"MonthlyROPCPremiumArrayKey");
			List<Nullable<double>> monthlyLtcco;
            monthlyLtcco = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            monthlyLtcco.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            monthlyLtcco =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"MonthlyLTCCOPremiumArrayKey");
			List<Nullable<double>> monthlyTdb;
            monthlyTdb = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            monthlyTdb.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            monthlyTdb =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"MonthlyTDBPremiumArrayKey");
			List<Nullable<double>> monthlyOwb;
            monthlyOwb = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            monthlyOwb.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            monthlyOwb =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"MonthlyOWBPremiumArrayKey");
			// Total premium per month, read from its own key rather than summed here from the nine
			// monthly components.
			List<Nullable<double>> monthlyTotal;
            monthlyTotal = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            monthlyTotal.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            monthlyTotal =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"MonthlyTotalPremiumArrayKey"); 
            // Non-monthly source arrays, one per premium component plus the total. These feed the
            // full-year results unless the monthly branch replaces them.
            List<Nullable<double>> baseUnrated;
            baseUnrated = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            baseUnrated.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
			List<Nullable<double>> baseRated;
            baseRated = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            baseRated.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            // The unrated and rated base arrays are both declared before either is read. The two
            // reads then fill them in order.
            baseUnrated =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"BaseUnratedPremiumArrayKey");
            baseRated =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"BaseRatedPremiumArrayKey");
			List<Nullable<double>> basePremium;
            basePremium = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            basePremium.AddRange (Enumerable.Repeat(new Nullable<double>(0),AsHelper.ToInt(((int)0))));
            basePremium =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"BasePremiumArrayKey");
			List<Nullable<double>> policyFee;
            policyFee = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            policyFee.AddRange (Enumerable.Repeat(new Nullable<double>(0),AsHelper.ToInt(((int)0))));
            policyFee =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"PolicyFeeArrayKey");
			List<Nullable<double>> ropd;
            ropd = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            ropd.AddRange (Enumerable.Repeat(new Nullable<double>(0),AsHelper.ToInt(((int)0))));
            ropd =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"ROPDPremiumArrayKey");
			List<Nullable<double>> ropc;
            ropc = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            ropc.AddRange (Enumerable.Repeat(new Nullable<double>(0),AsHelper.ToInt(((int)0))));
            ropc =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"ROPCPremiumArrayKey");
			List<Nullable<double>> ltcco;
            ltcco = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            ltcco.AddRange (Enumerable.Repeat(new Nullable<double>(0),AsHelper.ToInt(((int)0))));
            ltcco =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"LTCCOPremiumArrayKey");
			List<Nullable<double>> tdb;
            tdb = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            tdb.AddRange (Enumerable.Repeat(new Nullable<double>(0),AsHelper.ToInt(((int)0))));
            tdb =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"TDBPremiumArrayKey");
			List<Nullable<double>> owb;
            owb = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            owb.AddRange (Enumerable.Repeat(new Nullable<double>(0),AsHelper.ToInt(((int)0))));
            owb =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"OWBPremiumArrayKey");
			// Last of the ten non-monthly inputs. Its position among the full-year results is
			// matched by the final Resize and loop in each path.
			List<Nullable<double>> totalPremium;
            totalPremium = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            totalPremium.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            totalPremium =(List<Nullable<double>>)AsHelper.ItemAtIndex(PremiumsDataCollection,"TotalPremiumArrayKey");
            // Each full-year list starts empty and takes its length from the Resize call below.
            // Its size therefore follows the source array it is copied from, not any fixed count
            // of years.
            List<Nullable<double>> fullYearBaseUnrated;
            fullYearBaseUnrated = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            fullYearBaseUnrated.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            List<Nullable<double>> fullYearBaseRated;
            fullYearBaseRated = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            fullYearBaseRated.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            List<Nullable<double>> fullYearBase;
            fullYearBase = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            fullYearBase.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            List<Nullable<double>> fullYearPolicyFee;
            fullYearPolicyFee = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            fullYearPolicyFee.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            List<Nullable<double>> fullYearRopd;
            fullYearRopd = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            fullYearRopd.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            List<Nullable<double>> fullYearRopc;
            fullYearRopc = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            fullYearRopc.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            List<Nullable<double>> fullYearLtcco;
            fullYearLtcco = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            fullYearLtcco.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            List<Nullable<double>> fullYearTdb;
            fullYearTdb = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            fullYearTdb.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            List<Nullable<double>> fullYearOwb;
            fullYearOwb = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            fullYearOwb.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            List<Nullable<double>> fullYearTotal;
            fullYearTotal = new List<Nullable<double>>(AsHelper.ToInt(((int)0)));
            fullYearTotal.AddRange (Enumerable.Repeat(new Nullable<double>(zeroDouble),AsHelper.ToInt(((int)0))));
            // Sizes the result to the length the helper reports for the source, then fills it
            // index by index. Because index i reads baseUnrated[i], that reported length must not
            // exceed the source's count.
            AsHelper.Resize(ref fullYearBaseUnrated,AsHelper.GetMinLength(baseUnrated));
			for (int i=0; i < fullYearBaseUnrated.Count ; i++) 
			{	
				// Rounds each stored value to two decimals; for example, 1234.567 becomes 1234.57.
				// No frequency factor is applied here, so the non-monthly arrays are taken to be
				// full-year amounts already.
				fullYearBaseUnrated[i] = AsHelper.Round(baseUnrated[i].Value,roundingDigits);
			}
            // Same resize-then-round pattern for the rated base array, giving a result as long as
            // the rated source.
            AsHelper.Resize(ref fullYearBaseRated,AsHelper.GetMinLength(baseRated));
			for (int i=0; i < fullYearBaseRated.Count ; i++) 
			{	
				fullYearBaseRated[i] = AsHelper.Round(baseRated[i].Value,roundingDigits);
			}
            // The combined base premium array is rounded on its own rather than rebuilt from the
            // rated and unrated results. Its rounded values therefore come straight from the
            // stored base amounts.
            AsHelper.Resize(ref fullYearBase,AsHelper.GetMinLength(basePremium));
			for (int i=0; i < fullYearBase.Count ; i++) 
			{	
				fullYearBase[i] = AsHelper.Round(basePremium[i].Value,roundingDigits);
			}
            // Policy fees pass through the same rounding as the premium components, so later steps
            // see them on the same two-decimal scale.
            AsHelper.Resize(ref fullYearPolicyFee,AsHelper.GetMinLength(policyFee));
			for (int i=0; i < fullYearPolicyFee.Count ; i++) 
			{	
				fullYearPolicyFee[i] = AsHelper.Round(policyFee[i].Value,roundingDigits);
			}
            // The two-letter and four-letter component arrays below are each resized to their own
            // source, so the ten full-year lists may end up with different lengths.
            AsHelper.Resize(ref fullYearRopd,AsHelper.GetMinLength(ropd));
			for (int i=0; i < fullYearRopd.Count ; i++) 
			{	
				fullYearRopd[i] = AsHelper.Round(ropd[i].Value,roundingDigits);
			}
            AsHelper.Resize(ref fullYearRopc,AsHelper.GetMinLength(ropc));
			for (int i=0; i < fullYearRopc.Count ; i++) 
			{	
				fullYearRopc[i] = AsHelper.Round(ropc[i].Value,roundingDigits);
			}
            AsHelper.Resize(ref fullYearLtcco,AsHelper.GetMinLength(ltcco));
			for (int i=0; i < fullYearLtcco.Count ; i++) 
			{	
				fullYearLtcco[i] = AsHelper.Round(ltcco[i].Value,roundingDigits);
			}
            AsHelper.Resize(ref fullYearTdb,AsHelper.GetMinLength(tdb));
			for (int i=0; i < fullYearTdb.Count ; i++) 
			{	
				fullYearTdb[i] = AsHelper.Round(tdb[i].Value,roundingDigits);
			}
            AsHelper.Resize(ref fullYearOwb,AsHelper.GetMinLength(owb));
			for (int i=0; i < fullYearOwb.Count ; i++) 
			{	
				fullYearOwb[i] = AsHelper.Round(owb[i].Value,roundingDigits);
			}
            // The total is rounded from its own stored array and is not recomputed from the
            // rounded components. The total and the sum of the rounded parts therefore need not
            // match exactly.
            AsHelper.Resize(ref fullYearTotal,AsHelper.GetMinLength(totalPremium));
			for (int i=0; i < fullYearTotal.Count ; i++) 
			{	
				fullYearTotal[i] = AsHelper.Round(totalPremium[i].Value,roundingDigits);
			}	
			// Monthly path: every full-year list built above is overwritten, including its length,
			// which now follows the monthly source instead of the non-monthly one. The earlier
			// rounding still ran, but none of its values survive this branch.
			if ((premiumFrequency==monthlyFrequency))
            {
                AsHelper.Resize(ref fullYearBaseUnrated,AsHelper.GetMinLength(monthlyBaseUnrated));
				for (int i=0; i < fullYearBaseUnrated.Count ; i++) 
				{	
					// Multiplies first and rounds after. For example, 10.333 × 12 = 123.996, which
					// rounds to 124.00, whereas twelve times the rounded monthly 10.33 would give
					// 123.96.
					fullYearBaseUnrated[i] = AsHelper.Round(monthlyBaseUnrated[i].Value* frequencyFactor,roundingDigits);
				}
                // The rated base result is sized from the monthly rated array. A shorter monthly
                // array shortens this result compared with the non-monthly path.
                AsHelper.Resize(ref fullYearBaseRated,AsHelper.GetMinLength(monthlyBaseRated));
				
				for (int i=0; i < fullYearBaseRated.Count ; i++) 
				{	
					fullYearBaseRated[i] = AsHelper.Round(monthlyBaseRated[i].Value* frequencyFactor,roundingDigits);
				}
                // The combined base array is scaled independently, so it keeps whatever relation
                // the monthly base array has to the rated and unrated monthly arrays.
                AsHelper.Resize(ref fullYearBase,AsHelper.GetMinLength(monthlyBase));
				
				for (int i=0; i < fullYearBase.Count ; i++) 
				{	
					fullYearBase[i] = AsHelper.Round(monthlyBase[i].Value* frequencyFactor,roundingDigits);
				}
                // The policy fee is scaled by 12 like every premium component. A monthly fee of
                // 2.50 becomes 30.00 for the year.
                AsHelper.Resize(ref fullYearPolicyFee,AsHelper.GetMinLength(monthlyPolicyFee));
				
				for (int i=0; i < fullYearPolicyFee.Count ; i++) 
				{	
					fullYearPolicyFee[i] = AsHelper.Round(monthlyPolicyFee[i].Value* frequencyFactor,roundingDigits);
				}
                // Component arrays from here to the total use the same multiply-then-round step
                // and take their lengths from their monthly sources.
                AsHelper.Resize(ref fullYearRopd,AsHelper.GetMinLength(monthlyRopd));
				
				for (int i=0; i < fullYearRopd.Count ; i++) 
				{	
					fullYearRopd[i] = AsHelper.Round(monthlyRopd[i].Value* frequencyFactor,roundingDigits);
				}
                AsHelper.Resize(ref fullYearRopc,AsHelper.GetMinLength(monthlyRopc));
				
				for (int i=0; i < fullYearRopc.Count ; i++) 
				{	
					fullYearRopc[i] = AsHelper.Round(monthlyRopc[i].Value* frequencyFactor,roundingDigits);
				}
                AsHelper.Resize(ref fullYearLtcco,AsHelper.GetMinLength(monthlyLtcco));
				
				for (int i=0; i < fullYearLtcco.Count ; i++) 
				{	
					fullYearLtcco[i] = AsHelper.Round(monthlyLtcco[i].Value* frequencyFactor,roundingDigits);
				}
                AsHelper.Resize(ref fullYearTdb,AsHelper.GetMinLength(monthlyTdb));
				
				for (int i=0; i < fullYearTdb.Count ; i++) 
				{	
					fullYearTdb[i] = AsHelper.Round(monthlyTdb[i].Value* frequencyFactor,roundingDigits);
				}
                AsHelper.Resize(ref fullYearOwb,AsHelper.GetMinLength(monthlyOwb));
				
				for (int i=0; i < fullYearOwb.Count ; i++) 
				{	
					fullYearOwb[i] = AsHelper.Round(monthlyOwb[i].Value* frequencyFactor,roundingDigits);
				}
                // The yearly total comes from twelve times the stored monthly total, not from the
                // sum of the scaled components. It can therefore differ by rounding from the sum
                // of those components.
                AsHelper.Resize(ref fullYearTotal,AsHelper.GetMinLength(monthlyTotal));
				
				for (int i=0; i < fullYearTotal.Count ; i++) 
				{	
					fullYearTotal[i] = AsHelper.Round(monthlyTotal[i].Value* frequencyFactor,roundingDigits);
				}
            }
            // Runs after both paths, so the FullYear keys receive the final lists whichever
            // frequency applied. All ten keys are written on every call.
            AsHelper.CollectionSetValue(PremiumsDataCollection,"FullYearBaseUnratedPremiumArrayKey",fullYearBaseUnrated);
            AsHelper.CollectionSetValue(PremiumsDataCollection,"FullYearBaseRatedPremiumArrayKey",fullYearBaseRated);
            AsHelper.CollectionSetValue(PremiumsDataCollection,"FullYearBasePremiumArrayKey",fullYearBase);
            AsHelper.CollectionSetValue(PremiumsDataCollection,"FullYearPolicyFeeArrayKey",fullYearPolicyFee);
            AsHelper.CollectionSetValue(PremiumsDataCollection,"FullYearROPDPremiumArrayKey",fullYearRopd);
            AsHelper.CollectionSetValue(PremiumsDataCollection,"FullYearROPCPremiumArrayKey",fullYearRopc);
            AsHelper.CollectionSetValue(PremiumsDataCollection,"FullYearLTCCOPremiumArrayKey",fullYearLtcco);
            AsHelper.CollectionSetValue(PremiumsDataCollection,"FullYearTDBPremiumArrayKey",fullYearTdb);
            AsHelper.CollectionSetValue(PremiumsDataCollection,"FullYearOWBPremiumArrayKey",fullYearOwb);
            // Last write. After it, the dictionary holds the ten source arrays and their ten
            // full-year counterparts side by side.
            AsHelper.CollectionSetValue(PremiumsDataCollection,"FullYearTotalPremiumArrayKey",fullYearTotal);
            // Returns the same dictionary object that was passed in, now also carrying the ten
            // FullYear arrays for later steps.
            return PremiumsDataCollection;
        }
    }
}
