/*
 * Builds a map of six segment bands for a band-structure code. Each band has a code, a minimum and
 * maximum amount, an effective date and a termination date, all stored as strings. The four
 * recognized structure codes assign the same values that the defaults already hold, so every code,
 * including an unrecognized or null one, gives the same map. Keys follow the pattern field,
 * two-digit band number, then "_FromMap", giving five keys per band and thirty in all.
 */
using System;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationGetSegmentBandsRules
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used and shared by all
        /// calls.
        /// </summary>
        private static readonly IAsHelper AsHelper =    NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// A null SegmentBandStructureCode matches none of the string == tests below, so it returns
        /// the default map without throwing.
        /// </summary>
        public static Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, string SegmentBandStructureCode)
        {
            
            

            //Dictionary
            Dictionary<string, object> SegmentBandsRules = new Dictionary<string, object>();
            string string0 = string.Empty;
            string string1 = string.Empty;
            string string2 = string.Empty;
            string string3 = string.Empty;
            string string4 = string.Empty;
            string string5 = string.Empty;
            string string6 = string.Empty;
            string string7 = string.Empty;
            string string8 = string.Empty;
            string string9 = string.Empty;
            string string10 = string.Empty;
            string string11 = string.Empty;
            string string12 = string.Empty;
            string string13 = string.Empty;
            string string14 = string.Empty;
            string string15 = string.Empty;
            string string16 = string.Empty;
            string string17 = string.Empty;
            string string18 = string.Empty;
            string string19 = string.Empty;
            string string20 = string.Empty;
            string string21 = string.Empty;
            string string22 = string.Empty;
            string string23 = string.Empty;
            string string24 = string.Empty;
            string string25 = string.Empty;
            string string26 = string.Empty;
            string string27 = string.Empty;
            string string28 = string.Empty;
            string string29 = string.Empty;



            SegmentBandsRules = new Dictionary<string, object>();

            // Band codes "01" to "06", one per band, in the same order as the amounts below.
            string0 = Convert.ToString("01");
            string1 = Convert.ToString("02");
            string2 = Convert.ToString("03");
            string3 = Convert.ToString("04");
            string4 = Convert.ToString("05");
            string5 = Convert.ToString("06");
            // Maximum amounts, one per band. The last, 999999999, caps the top band.
            string6 = Convert.ToString("99999");
            string7 = Convert.ToString("249999");
            string8 = Convert.ToString("499999");
            string9 = Convert.ToString("999999");
            string10 = Convert.ToString("4999999");
            string11 = Convert.ToString("999999999");
            // Minimum amounts. Each band's minimum is one more than the previous band's maximum,
            // so the ranges have no gaps. For example, 0–99999 is followed by 100000–249999, and
            // an amount of 300000 falls in band 03 (250000–499999).
            string12 = Convert.ToString("0");
            string13 = Convert.ToString("100000");
            string14 = Convert.ToString("250000");
            string15 = Convert.ToString("500000");
            string16 = Convert.ToString("1000000");
            string17 = Convert.ToString("5000000");
            // Every band gets the same effective date string.
            string18 = Convert.ToString("2000-01-01");
            string19 = Convert.ToString("2000-01-01");
            string20 = Convert.ToString("2000-01-01");
            string21 = Convert.ToString("2000-01-01");
            string22 = Convert.ToString("2000-01-01");
            string23 = Convert.ToString("2000-01-01");
            // Termination dates are empty strings for all six bands.
            string24 = Convert.ToString("");
            string25 = Convert.ToString("");
            string26 = Convert.ToString("");
            string27 = Convert.ToString("");
            string28 = Convert.ToString("");
            string29 = Convert.ToString("");

            // This branch writes the same twelve amounts the defaults already hold, as do the
            // three branches after it.
            if (SegmentBandStructureCode == "SELDEVEX_SSPUL_BASE")
            {
                string12 = Convert.ToString("0");
                string6 = Convert.ToString("99999");
                string13 = Convert.ToString("100000");
                string7 = Convert.ToString("249999");
                string14 = Convert.ToString("250000");
                string8 = Convert.ToString("499999");
                string15 = Convert.ToString("500000");
                string9 = Convert.ToString("999999");
                string16 = Convert.ToString("1000000");
                string10 = Convert.ToString("4999999");
                string17 = Convert.ToString("5000000");
                string11 = Convert.ToString("999999999");
            }

            // This branch writes the same values as the branch above.
            if (SegmentBandStructureCode == "SELDEVEX_SSPUL_TERM")
            {
                string12 = Convert.ToString("0");
                string6 = Convert.ToString("99999");
                string13 = Convert.ToString("100000");
                string7 = Convert.ToString("249999");
                string14 = Convert.ToString("250000");
                string8 = Convert.ToString("499999");
                string15 = Convert.ToString("500000");
                string9 = Convert.ToString("999999");
                string16 = Convert.ToString("1000000");
                string10 = Convert.ToString("4999999");
                string17 = Convert.ToString("5000000");
                string11 = Convert.ToString("999999999");
            }

            // This branch also writes the same values as the defaults.
            if (SegmentBandStructureCode == "SELDEVEX_SUL_BASE")
            {
                string12 = Convert.ToString("0");
                string6 = Convert.ToString("99999");
                string13 = Convert.ToString("100000");
                string7 = Convert.ToString("249999");
                string14 = Convert.ToString("250000");
                string8 = Convert.ToString("499999");
                string15 = Convert.ToString("500000");
                string9 = Convert.ToString("999999");
                string16 = Convert.ToString("1000000");
                string10 = Convert.ToString("4999999");
                string17 = Convert.ToString("5000000");
                string11 = Convert.ToString("999999999");
            }

            // This branch writes the same values too, so matching any of the four codes leaves the
            // map unchanged.
            if (SegmentBandStructureCode == "SELDEVEX_SUL_TERM")
            {
                string12 = Convert.ToString("0");
                string6 = Convert.ToString("99999");
                string13 = Convert.ToString("100000");
                string7 = Convert.ToString("249999");
                string14 = Convert.ToString("250000");
                string8 = Convert.ToString("499999");
                string15 = Convert.ToString("500000");
                string9 = Convert.ToString("999999");
                string16 = Convert.ToString("1000000");
                string10 = Convert.ToString("4999999");
                string17 = Convert.ToString("5000000");
                string11 = Convert.ToString("999999999");
            }

            // Band 01 pairs string0 with string6, string12, string18 and string24. Each later band
            // moves one step along each group of six variables.
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandCode_01_FromMap", string0);
            // Amounts stay strings. Compared as strings, "999999" sorts after "1000000", so a
            // numeric range check must parse the values first.
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandMaximumAmount_01_FromMap", string6);
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandMinimumAmount_01_FromMap", string12);
            AsHelper.CollectionSetValue(SegmentBandsRules, "CalculationRuleEffectiveDate_01_FromMap", string18);
            AsHelper.CollectionSetValue(SegmentBandsRules, "CalculationRuleTerminationDate_01_FromMap", string24);

            // Band 02's minimum of 100000 is one above band 01's maximum of 99999.
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandCode_02_FromMap", string1);
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandMaximumAmount_02_FromMap", string7);
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandMinimumAmount_02_FromMap", string13);
            AsHelper.CollectionSetValue(SegmentBandsRules, "CalculationRuleEffectiveDate_02_FromMap", string19);
            AsHelper.CollectionSetValue(SegmentBandsRules, "CalculationRuleTerminationDate_02_FromMap", string25);

            AsHelper.CollectionSetValue(SegmentBandsRules, "BandCode_03_FromMap", string2);
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandMaximumAmount_03_FromMap", string8);
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandMinimumAmount_03_FromMap", string14);
            AsHelper.CollectionSetValue(SegmentBandsRules, "CalculationRuleEffectiveDate_03_FromMap", string20);
            AsHelper.CollectionSetValue(SegmentBandsRules, "CalculationRuleTerminationDate_03_FromMap", string26);

            AsHelper.CollectionSetValue(SegmentBandsRules, "BandCode_04_FromMap", string3);
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandMaximumAmount_04_FromMap", string9);
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandMinimumAmount_04_FromMap", string15);
            AsHelper.CollectionSetValue(SegmentBandsRules, "CalculationRuleEffectiveDate_04_FromMap", string21);
            AsHelper.CollectionSetValue(SegmentBandsRules, "CalculationRuleTerminationDate_04_FromMap", string27);

            AsHelper.CollectionSetValue(SegmentBandsRules, "BandCode_05_FromMap", string4);
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandMaximumAmount_05_FromMap", string10);
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandMinimumAmount_05_FromMap", string16);
            AsHelper.CollectionSetValue(SegmentBandsRules, "CalculationRuleEffectiveDate_05_FromMap", string22);
            AsHelper.CollectionSetValue(SegmentBandsRules, "CalculationRuleTerminationDate_05_FromMap", string28);

            // Band 06 spans 5000000 to 999999999.
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandCode_06_FromMap", string5);
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandMaximumAmount_06_FromMap", string11);
            AsHelper.CollectionSetValue(SegmentBandsRules, "BandMinimumAmount_06_FromMap", string17);
            AsHelper.CollectionSetValue(SegmentBandsRules, "CalculationRuleEffectiveDate_06_FromMap", string23);
            AsHelper.CollectionSetValue(SegmentBandsRules, "CalculationRuleTerminationDate_06_FromMap", string29);



            // A new dictionary is built on each call, so callers may change the returned map
            // without affecting later calls.
            return SegmentBandsRules;
        }
        
    }

}
