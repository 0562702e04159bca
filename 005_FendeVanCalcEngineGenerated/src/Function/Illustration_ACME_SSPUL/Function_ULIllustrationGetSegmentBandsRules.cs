/*
 * Builds a flat dictionary describing six amount bands. Each band has a code from "01" to "06", a
 * minimum and maximum amount, an effective date and a termination date, all held as strings.
 * Default limits are assigned first. Each of four recognized structure codes then reassigns the
 * limits, with the same values as the defaults, so every input gets the same table, including null
 * or an unrecognized code. The values are written under keys of the form Name_NN_FromMap, where NN
 * is the band number, and the dictionary is returned.
 */
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationGetSegmentBandsRules
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call for the dictionary writes below.
        /// </summary>
        static readonly IAsHelper AsHelper= NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// A null structure code matches no branch, because string == with null is false, so the
        /// defaults are returned.
        /// </summary>
        public static Dictionary<string,object>  Execute(FendeVan.Engine.Library.IllustrationContext illusCtx,string SegmentBandStructureCode) 
        {
            // Holds the thirty values written at the end, five for each of the six bands.
            System.Collections.Generic.Dictionary<string,object>  ULBandRulesCollection = new System.Collections.Generic.Dictionary<string,object> ();
            string BandCode01 = string.Empty;
            string BandCode02 = string.Empty;
            string BandCode03 = string.Empty;
            string BandCode04 = string.Empty;
            string BandCode05 = string.Empty;
            string BandCode06 = string.Empty;
            string BandMaximumAmount01 = string.Empty;
            string BandMaximumAmount02 = string.Empty;
            string BandMaximumAmount03 = string.Empty;
            string BandMaximumAmount04 = string.Empty;
            string BandMaximumAmount05 = string.Empty;
            string BandMaximumAmount06 = string.Empty;
            string BandMinimumAmount01 = string.Empty;
            string BandMinimumAmount02 = string.Empty;
            string BandMinimumAmount03 = string.Empty;
            string BandMinimumAmount04 = string.Empty;
            string BandMinimumAmount05 = string.Empty;
            string BandMinimumAmount06 = string.Empty;
            string EffectiveDate01 = string.Empty;
            string EffectiveDate02 = string.Empty;
            string EffectiveDate03 = string.Empty;
            string EffectiveDate04 = string.Empty;
            string EffectiveDate05 = string.Empty;
            string EffectiveDate06 = string.Empty;
            string TerminationDate01 = string.Empty;
            string TerminationDate02 = string.Empty;
            string TerminationDate03 = string.Empty;
            string TerminationDate04 = string.Empty;
            string TerminationDate05 = string.Empty;
            string TerminationDate06 = string.Empty;
            ULBandRulesCollection = new System.Collections.Generic.Dictionary<string,object> () ;
            // Band codes are two-digit, zero-padded strings, so they compare and sort as text in
            // band order.
            BandCode01 = System.Convert.ToString("01");
            BandCode02 = System.Convert.ToString("02");
            BandCode03 = System.Convert.ToString("03");
            BandCode04 = System.Convert.ToString("04");
            BandCode05 = System.Convert.ToString("05");
            BandCode06 = System.Convert.ToString("06");
            // Amounts are strings, not numbers, so any reader has to parse them. Each band's
            // maximum is one below the next band's minimum, which gives contiguous whole-amount
            // ranges. For example, 300000 falls in band 03 (250000 to 499999), and 1000000 is the
            // first amount in band 05.
            BandMaximumAmount01 = System.Convert.ToString("99999");
            BandMaximumAmount02 = System.Convert.ToString("249999");
            BandMaximumAmount03 = System.Convert.ToString("499999");
            BandMaximumAmount04 = System.Convert.ToString("999999");
            BandMaximumAmount05 = System.Convert.ToString("4999999");
            BandMaximumAmount06 = System.Convert.ToString("999999999");
            // Band 01 starts at zero, so the bands cover every whole amount from 0 up to
            // 999999999.
            BandMinimumAmount01 = System.Convert.ToString("0");
            BandMinimumAmount02 = System.Convert.ToString("100000");
            BandMinimumAmount03 = System.Convert.ToString("250000");
            BandMinimumAmount04 = System.Convert.ToString("500000");
            BandMinimumAmount05 = System.Convert.ToString("1000000");
            BandMinimumAmount06 = System.Convert.ToString("5000000");
            // All six bands share the same effective-date string.
            EffectiveDate01 = System.Convert.ToString("2000-01-01");
            EffectiveDate02 = System.Convert.ToString("2000-01-01");
            EffectiveDate03 = System.Convert.ToString("2000-01-01");
            EffectiveDate04 = System.Convert.ToString("2000-01-01");
            EffectiveDate05 = System.Convert.ToString("2000-01-01");
            EffectiveDate06 = System.Convert.ToString("2000-01-01");
            // Every band's termination date is set to an empty string.
            TerminationDate01 = System.Convert.ToString("");
            TerminationDate02 = System.Convert.ToString("");
            TerminationDate03 = System.Convert.ToString("");
            TerminationDate04 = System.Convert.ToString("");
            TerminationDate05 = System.Convert.ToString("");
            TerminationDate06 = System.Convert.ToString("");
            // These are separate if statements rather than else-if. Since the four codes differ,
            // at most one branch matches. The match is exact and case-sensitive, so a lower-case
            // code falls through to the defaults.
            if (SegmentBandStructureCode == "SELDEVEX_SSPUL_BASE")
            {
                BandMinimumAmount01 = System.Convert.ToString("0");
                BandMaximumAmount01 = System.Convert.ToString("99999");
                BandMinimumAmount02 = System.Convert.ToString("100000");
                BandMaximumAmount02 = System.Convert.ToString("249999");
                BandMinimumAmount03 = System.Convert.ToString("250000");
                BandMaximumAmount03 = System.Convert.ToString("499999");
                BandMinimumAmount04 = System.Convert.ToString("500000");
                BandMaximumAmount04 = System.Convert.ToString("999999");
                BandMinimumAmount05 = System.Convert.ToString("1000000");
                BandMaximumAmount05 = System.Convert.ToString("4999999");
                BandMinimumAmount06 = System.Convert.ToString("5000000");
                BandMaximumAmount06 = System.Convert.ToString("999999999");
            }
            // Assigns the same twelve limits as the defaults. Giving this structure different
            // bands means editing only this branch.
            if (SegmentBandStructureCode == "SELDEVEX_SSPUL_TERM")
            {
                BandMinimumAmount01 = System.Convert.ToString("0");
                BandMaximumAmount01 = System.Convert.ToString("99999");
                BandMinimumAmount02 = System.Convert.ToString("100000");
                BandMaximumAmount02 = System.Convert.ToString("249999");
                BandMinimumAmount03 = System.Convert.ToString("250000");
                BandMaximumAmount03 = System.Convert.ToString("499999");
                BandMinimumAmount04 = System.Convert.ToString("500000");
                BandMaximumAmount04 = System.Convert.ToString("999999");
                BandMinimumAmount05 = System.Convert.ToString("1000000");
                BandMaximumAmount05 = System.Convert.ToString("4999999");
                BandMinimumAmount06 = System.Convert.ToString("5000000");
                BandMaximumAmount06 = System.Convert.ToString("999999999");
            }
            // Same limits again. Any code other than these four keeps the defaults, so a new
            // structure needs its own branch to differ.
            if (SegmentBandStructureCode == "SELDEVEX_SUL_BASE")
            {
                BandMinimumAmount01 = System.Convert.ToString("0");
                BandMaximumAmount01 = System.Convert.ToString("99999");
                BandMinimumAmount02 = System.Convert.ToString("100000");
                BandMaximumAmount02 = System.Convert.ToString("249999");
                BandMinimumAmount03 = System.Convert.ToString("250000");
                BandMaximumAmount03 = System.Convert.ToString("499999");
                BandMinimumAmount04 = System.Convert.ToString("500000");
                BandMaximumAmount04 = System.Convert.ToString("999999");
                BandMinimumAmount05 = System.Convert.ToString("1000000");
                BandMaximumAmount05 = System.Convert.ToString("4999999");
                BandMinimumAmount06 = System.Convert.ToString("5000000");
                BandMaximumAmount06 = System.Convert.ToString("999999999");
            }
            // Same limits as the defaults and the other three branches.
            if (SegmentBandStructureCode == "SELDEVEX_SUL_TERM")
            {
                BandMinimumAmount01 = System.Convert.ToString("0");
                BandMaximumAmount01 = System.Convert.ToString("99999");
                BandMinimumAmount02 = System.Convert.ToString("100000");
                BandMaximumAmount02 = System.Convert.ToString("249999");
                BandMinimumAmount03 = System.Convert.ToString("250000");
                BandMaximumAmount03 = System.Convert.ToString("499999");
                BandMinimumAmount04 = System.Convert.ToString("500000");
                BandMaximumAmount04 = System.Convert.ToString("999999");
                BandMinimumAmount05 = System.Convert.ToString("1000000");
                BandMaximumAmount05 = System.Convert.ToString("4999999");
                BandMinimumAmount06 = System.Convert.ToString("5000000");
                BandMaximumAmount06 = System.Convert.ToString("999999999");
            }
            // Five keys are written per band, in band order. A reader can find each value only by
            // these exact names; for example, BandMaximumAmount_03_FromMap holds "499999".
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandCode_01_FromMap",BandCode01);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandMaximumAmount_01_FromMap",BandMaximumAmount01);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandMinimumAmount_01_FromMap",BandMinimumAmount01);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"CalculationRuleEffectiveDate_01_FromMap",EffectiveDate01);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"CalculationRuleTerminationDate_01_FromMap",TerminationDate01);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandCode_02_FromMap",BandCode02);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandMaximumAmount_02_FromMap",BandMaximumAmount02);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandMinimumAmount_02_FromMap",BandMinimumAmount02);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"CalculationRuleEffectiveDate_02_FromMap",EffectiveDate02);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"CalculationRuleTerminationDate_02_FromMap",TerminationDate02);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandCode_03_FromMap",BandCode03);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandMaximumAmount_03_FromMap",BandMaximumAmount03);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandMinimumAmount_03_FromMap",BandMinimumAmount03);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"CalculationRuleEffectiveDate_03_FromMap",EffectiveDate03);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"CalculationRuleTerminationDate_03_FromMap",TerminationDate03);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandCode_04_FromMap",BandCode04);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandMaximumAmount_04_FromMap",BandMaximumAmount04);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandMinimumAmount_04_FromMap",BandMinimumAmount04);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"CalculationRuleEffectiveDate_04_FromMap",EffectiveDate04);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"CalculationRuleTerminationDate_04_FromMap",TerminationDate04);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandCode_05_FromMap",BandCode05);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandMaximumAmount_05_FromMap",BandMaximumAmount05);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandMinimumAmount_05_FromMap",BandMinimumAmount05);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"CalculationRuleEffectiveDate_05_FromMap",EffectiveDate05);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"CalculationRuleTerminationDate_05_FromMap",TerminationDate05);
            // Band 06's maximum of 999999999 is the largest limit stored in the map.
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandCode_06_FromMap",BandCode06);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandMaximumAmount_06_FromMap",BandMaximumAmount06);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"BandMinimumAmount_06_FromMap",BandMinimumAmount06);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"CalculationRuleEffectiveDate_06_FromMap",EffectiveDate06);
            AsHelper.CollectionSetValue(ULBandRulesCollection,"CalculationRuleTerminationDate_06_FromMap",TerminationDate06);
            // A new dictionary is created on each call, so one caller's changes to it do not reach
            // another call's result.
            return ULBandRulesCollection;
        }
    }
}
