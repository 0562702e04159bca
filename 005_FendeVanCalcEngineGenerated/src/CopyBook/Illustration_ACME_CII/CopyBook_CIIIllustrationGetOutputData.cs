/*
 * Reads premium results stored under string keys in genCtx.PremiumsDataCollection and turns them
 * into the genCtx OUTPUT_ lists and scalars of the illustration. Every step reads and writes
 * fields of the shared GeneratedContext through the IAsHelper. The order of steps is: run the
 * constant copybooks, load the source lists, copy them to outputs, then build summed lists.
 * PremiumFrequency decides whether annual or monthly lists feed the premium outputs. A
 * solve-for-premium run also loads QC lists and processes the QC copybook. When the CII maturity
 * age differs from BASE_MATURITY_AGE, trailing years are cut from most outputs before the ROP and
 * base-coverage sums are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_CII;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_CII
{
    /// <summary>
    /// Copybook: CopyBook_CIIIllustrationGetOutputData
    /// </summary>
    public class CopyBook_CIIIllustrationGetOutputData : ICopybook
    {
        /// <summary>
        /// Process Copybook: CopyBook_CIIIllustrationGetOutputData
        /// </summary>
        /// <param name="illusCtx">The illusCtx.</param>
        /// <param name="genCtx">The genCtx.</param>
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            // The helper comes from the Ninject kernel. Every conversion, lookup by key or index,
            // resize, rounding, clone and removal below goes through it, so its behaviour on
            // missing keys or short lists decides how this copybook reacts to incomplete data.
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();

            // The two constant copybooks run before anything else. Later steps compare against and
            // add genCtx constants such as ZERO_INTEGER, ONE_INTEGER, ZERO_DECIMAL, the mode and
            // solve codes and BASE_MATURITY_AGE, so moving these calls further down would let
            // those reads happen before the constants are processed.
            new CopyBook_GlobalConstants_Numeric().Process(illusCtx, genCtx);

            // Runs after the numeric constants and before the first read from
            // PremiumsDataCollection. The code-valued constants it processes, such as
            // ANNUAL_MODE_CODE, MONTHLY_MODE_CODE and SOLVE_FOR_PREMIUM, are compared against
            // further down.
            new CopyBook_GlobalConstants_AllCodes().Process(illusCtx, genCtx);

            // Each source list is set up in three steps. A new list is created and pre-filled with
            // ai.ToInt(0) copies of a default value, and then the property is reassigned to the
            // object stored under its key. The value kept after the block is therefore the one
            // from PremiumsDataCollection, whatever the pre-fill held.
            genCtx.PolicyYearArray = new List<int?>(ai.ToInt(0));
            genCtx.PolicyYearArray.AddRange(Enumerable.Repeat((int?)0, ai.ToInt(0)).ToList());
            // The explicit cast needs the entry under "PolicyYearArrayKey" to be a List<int?>. Any
            // other runtime type raises InvalidCastException here, before any output is written.
            genCtx.PolicyYearArray = (List<int?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PolicyYearArrayKey");
            genCtx.PolicyAgeArray = new List<int?>(ai.ToInt(0));
            genCtx.PolicyAgeArray.AddRange(Enumerable.Repeat((int?)0, ai.ToInt(0)).ToList());
            // Later, element ZERO_INTEGER of this raw age list becomes BaseIssueAge, which drives
            // the maturity trimming. For that reason this list keeps its values unshifted, while
            // the output copy adds ONE_INTEGER.
            genCtx.PolicyAgeArray = (List<int?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PolicyAgeArrayKey");
            // Death benefits and the base and rider rate and premium lists from here to
            // OWBPremiumArray follow the same load pattern. Each is a List<double?>, and its key
            // is the property name with "Key" appended.
            genCtx.DeathBenefitArray = new List<double?>(ai.ToInt(0));
            genCtx.DeathBenefitArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.DeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "DeathBenefitArrayKey");
            genCtx.BaseCOIRateArray = new List<double?>(ai.ToInt(0));
            genCtx.BaseCOIRateArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.BaseCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseCOIRateArrayKey");
            genCtx.BaseUnratedPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.BaseUnratedPremiumArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.BaseUnratedPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseUnratedPremiumArrayKey");
            genCtx.BaseRatedPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.BaseRatedPremiumArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.BaseRatedPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseRatedPremiumArrayKey");
            genCtx.BasePremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.BasePremiumArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.BasePremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BasePremiumArrayKey");
            genCtx.ROPDCOIRateArray = new List<double?>(ai.ToInt(0));
            genCtx.ROPDCOIRateArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.ROPDCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPDCOIRateArrayKey");
            genCtx.ROPDPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.ROPDPremiumArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.ROPDPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPDPremiumArrayKey");
            genCtx.ROPCCOIRateArray = new List<double?>(ai.ToInt(0));
            genCtx.ROPCCOIRateArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.ROPCCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPCCOIRateArrayKey");
            genCtx.ROPCPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.ROPCPremiumArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.ROPCPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPCPremiumArrayKey");
            genCtx.LTCCOCOIRateArray = new List<double?>(ai.ToInt(0));
            genCtx.LTCCOCOIRateArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.LTCCOCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "LTCCOCOIRateArrayKey");
            genCtx.LTCCOPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.LTCCOPremiumArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.LTCCOPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "LTCCOPremiumArrayKey");
            genCtx.TDBCOIRateArray = new List<double?>(ai.ToInt(0));
            genCtx.TDBCOIRateArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.TDBCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TDBCOIRateArrayKey");
            genCtx.TDBPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.TDBPremiumArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.TDBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TDBPremiumArrayKey");
            genCtx.OWB_D_COIRateArray = new List<double?>(ai.ToInt(0));
            genCtx.OWB_D_COIRateArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.OWB_D_COIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "OWB_D_COIRateArrayKey");
            genCtx.OWB_DI_COIRateArray = new List<double?>(ai.ToInt(0));
            genCtx.OWB_DI_COIRateArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.OWB_DI_COIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "OWB_DI_COIRateArrayKey");
            genCtx.OWBCOIRateArray = new List<double?>(ai.ToInt(0));
            genCtx.OWBCOIRateArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.OWBCOIRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "OWBCOIRateArrayKey");
            genCtx.OWBPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.OWBPremiumArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.OWBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "OWBPremiumArrayKey");

            // The monthly premium lists are pre-filled with ZERO_DECIMAL instead of a literal 0.
            // The stored list under each key still replaces the pre-fill. These monthly lists feed
            // OUTPUT_ only when PremiumFrequency equals MONTHLY_MODE_CODE.
            genCtx.MonthlyBasePremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.MonthlyBasePremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.MonthlyBasePremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyBasePremiumArrayKey");
            genCtx.MonthlyROPDPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.MonthlyROPDPremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.MonthlyROPDPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyROPDPremiumArrayKey");
            genCtx.MonthlyROPCPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.MonthlyROPCPremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.MonthlyROPCPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyROPCPremiumArrayKey");
            genCtx.MonthlyLTCCOPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.MonthlyLTCCOPremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.MonthlyLTCCOPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyLTCCOPremiumArrayKey");
            genCtx.MonthlyTDBPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.MonthlyTDBPremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.MonthlyTDBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTDBPremiumArrayKey");
            genCtx.MonthlyOWBPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.MonthlyOWBPremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.MonthlyOWBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyOWBPremiumArrayKey");

            // Yearly and monthly policy fee lists are read side by side. The frequency check below
            // picks which one becomes OUTPUT_PolicyFeeArray.
            genCtx.PolicyFeeArray = new List<double?>(ai.ToInt(0));
            genCtx.PolicyFeeArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.PolicyFeeArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PolicyFeeArrayKey");
            genCtx.MonthlyPolicyFeeArray = new List<double?>(ai.ToInt(0));
            genCtx.MonthlyPolicyFeeArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
            genCtx.MonthlyPolicyFeeArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyPolicyFeeArrayKey");

            // The yearly and monthly total lists serve two purposes: they are the source of
            // OUTPUT_TotalPremiumArray, and their element ZERO_INTEGER gives the two scalar
            // totals.
            genCtx.TotalPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.TotalPremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.TotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalPremiumArrayKey");
            genCtx.MonthlyTotalPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.MonthlyTotalPremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.MonthlyTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalPremiumArrayKey");

            // The full-year lists are copied to outputs whatever the PremiumFrequency. The base
            // and policy fee lists are also summed into OUTPUT_BasePremiumWithPolicyFeeArray, and
            // the five rider lists into OUTPUT_FullYearBenefitPremiumArray.
            genCtx.FullYearBasePremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.FullYearBasePremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.FullYearBasePremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "FullYearBasePremiumArrayKey");
            genCtx.FullYearPolicyFeeArray = new List<double?>(ai.ToInt(0));
            genCtx.FullYearPolicyFeeArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.FullYearPolicyFeeArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "FullYearPolicyFeeArrayKey");
            genCtx.FullYearROPDPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.FullYearROPDPremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.FullYearROPDPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "FullYearROPDPremiumArrayKey");
            genCtx.FullYearROPCPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.FullYearROPCPremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.FullYearROPCPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "FullYearROPCPremiumArrayKey");
            genCtx.FullYearLTCCOPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.FullYearLTCCOPremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.FullYearLTCCOPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "FullYearLTCCOPremiumArrayKey");
            genCtx.FullYearTDBPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.FullYearTDBPremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.FullYearTDBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "FullYearTDBPremiumArrayKey");
            genCtx.FullYearOWBPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.FullYearOWBPremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.FullYearOWBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "FullYearOWBPremiumArrayKey");
            genCtx.FullYearTotalPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.FullYearTotalPremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.FullYearTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "FullYearTotalPremiumArrayKey");

            // ROPD and ROPC amounts are rounded when copied to output, while the IRR list loaded
            // with them is copied unrounded.
            genCtx.ROPDAmountArray = new List<double?>(ai.ToInt(0));
            genCtx.ROPDAmountArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.ROPDAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPDAmountArrayKey");
            genCtx.ROPCAmountArray = new List<double?>(ai.ToInt(0));
            genCtx.ROPCAmountArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.ROPCAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPCAmountArrayKey");
            genCtx.ROPCIRRArray = new List<double?>(ai.ToInt(0));
            genCtx.ROPCIRRArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            // This key does not follow the property-name pattern: ROPCIRRArray is read from
            // "IRRROPCArrayKey", so renaming either side has to keep that pair in step.
            genCtx.ROPCIRRArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "IRRROPCArrayKey");

            // The yearly other-optional-benefits list feeds the annual branch and the monthly one
            // feeds the monthly branch. Unlike the rider premiums, neither list is part of the
            // full-year benefit sum.
            genCtx.OtherOptionalBenefitsArray = new List<double?>(ai.ToInt(0));
            genCtx.OtherOptionalBenefitsArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.OtherOptionalBenefitsArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "OtherOptionalBenefitsArrayKey");
            genCtx.MonthlyOtherOptionalBenefitsArray = new List<double?>(ai.ToInt(0));
            genCtx.MonthlyOtherOptionalBenefitsArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.MonthlyOtherOptionalBenefitsArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyOtherOptionalBenefitsArrayKey");

            // The four commission lists are loaded unconditionally. Each is later rounded with
            // ai.Round to 0 digits on copy, and each is trimmed with the other outputs.
            genCtx.TotalBaseCOMMArray = new List<double?>(ai.ToInt(0));
            genCtx.TotalBaseCOMMArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.TotalBaseCOMMArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalBaseCOMMArrayKey");
            genCtx.TotalCOMMArray = new List<double?>(ai.ToInt(0));
            genCtx.TotalCOMMArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.TotalCOMMArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalCOMMArrayKey");
            genCtx.TotalBenefitCOMMArray = new List<double?>(ai.ToInt(0));
            genCtx.TotalBenefitCOMMArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.TotalBenefitCOMMArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalBenefitCOMMArrayKey");
            genCtx.TotalCOMMNoOverrideArray = new List<double?>(ai.ToInt(0));
            genCtx.TotalCOMMNoOverrideArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            genCtx.TotalCOMMNoOverrideArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalCOMMNoOverrideArrayKey");
            // CrossoverYear is converted to int through the helper and later copied as-is to
            // OUTPUT_CrossoverYear.
            genCtx.CrossoverYear = ai.ToInt(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "CrossoverYearKey"));
            // Convert.ToString returns an empty string for null, so a missing frequency entry
            // yields "" here. Then neither mode branch below matches, and the premium OUTPUT_
            // lists handled by those branches are left as they were.
            genCtx.PremiumFrequency = Convert.ToString(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PremiumFrequencyKey"));

            // Every copy block has the same shape. The target is resized to ai.GetMinLength of its
            // source(s), and the loop runs to the target's resulting Count, so indexes are bounded
            // by that length. .Value throws InvalidOperationException if a source element is null.
            ai.Resize(ref genCtx.OUTPUT_PolicyYearArray, ai.GetMinLength(genCtx.PolicyYearArray));
            for(int __i = 0; __i < genCtx.OUTPUT_PolicyYearArray.Count; __i++ )
            {
                genCtx.OUTPUT_PolicyYearArray[__i] = genCtx.PolicyYearArray[__i].Value;
            }
            ai.Resize(ref genCtx.OUTPUT_PolicyAgeArray, ai.GetMinLength(genCtx.PolicyAgeArray));
            for(int __i = 0; __i < genCtx.OUTPUT_PolicyAgeArray.Count; __i++ )
            {
                // Each output age is the stored age plus ONE_INTEGER. For example, if ONE_INTEGER
                // holds 1, a stored age of 45 is shown as 46.
                genCtx.OUTPUT_PolicyAgeArray[__i] = genCtx.PolicyAgeArray[__i].Value + genCtx.ONE_INTEGER;
            }
            ai.Resize(ref genCtx.OUTPUT_InsuranceBenefitArray, ai.GetMinLength(genCtx.DeathBenefitArray));
            for(int __i = 0; __i < genCtx.OUTPUT_InsuranceBenefitArray.Count; __i++ )
            {
                // Death benefits are rounded with ai.Round to 0 digits. For example, under
                // ordinary rounding 250000.4 becomes 250000.
                genCtx.OUTPUT_InsuranceBenefitArray[__i] = ai.Round(genCtx.DeathBenefitArray[__i].Value, 0);
            }
            // Both scalar totals take element ZERO_INTEGER, the first entry, of their lists. They
            // are set before the frequency check, so both are filled whichever mode applies.
            genCtx.OUTPUT_YearlyTotalPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.TotalPremiumArray, genCtx.ZERO_INTEGER));
            genCtx.OUTPUT_MonthlyTotalPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.MonthlyTotalPremiumArray, genCtx.ZERO_INTEGER));
            // Annual mode fills the nine frequency-dependent outputs from the yearly lists. The
            // monthly block below fills the same nine targets from the monthly lists.
            if (genCtx.PremiumFrequency == genCtx.ANNUAL_MODE_CODE)
            {
                // The target is sized from the yearly total list, not the monthly one, so with
                // annual frequency the output length follows TotalPremiumArray.
                ai.Resize(ref genCtx.OUTPUT_TotalPremiumArray, ai.GetMinLength(genCtx.TotalPremiumArray));
                for(int __i = 0; __i < genCtx.OUTPUT_TotalPremiumArray.Count; __i++ )
                {
                    genCtx.OUTPUT_TotalPremiumArray[__i] = genCtx.TotalPremiumArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_PolicyFeeArray, ai.GetMinLength(genCtx.PolicyFeeArray));
                for(int __i = 0; __i < genCtx.OUTPUT_PolicyFeeArray.Count; __i++ )
                {
                    genCtx.OUTPUT_PolicyFeeArray[__i] = genCtx.PolicyFeeArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_BasePremiumArray, ai.GetMinLength(genCtx.BasePremiumArray));
                for(int __i = 0; __i < genCtx.OUTPUT_BasePremiumArray.Count; __i++ )
                {
                    genCtx.OUTPUT_BasePremiumArray[__i] = genCtx.BasePremiumArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_ROPDPremiumArray, ai.GetMinLength(genCtx.ROPDPremiumArray));
                for(int __i = 0; __i < genCtx.OUTPUT_ROPDPremiumArray.Count; __i++ )
                {
                    genCtx.OUTPUT_ROPDPremiumArray[__i] = genCtx.ROPDPremiumArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_ROPCPremiumArray, ai.GetMinLength(genCtx.ROPCPremiumArray));
                for(int __i = 0; __i < genCtx.OUTPUT_ROPCPremiumArray.Count; __i++ )
                {
                    genCtx.OUTPUT_ROPCPremiumArray[__i] = genCtx.ROPCPremiumArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_LTCCOPremiumArray, ai.GetMinLength(genCtx.LTCCOPremiumArray));
                for(int __i = 0; __i < genCtx.OUTPUT_LTCCOPremiumArray.Count; __i++ )
                {
                    genCtx.OUTPUT_LTCCOPremiumArray[__i] = genCtx.LTCCOPremiumArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_TDBPremiumArray, ai.GetMinLength(genCtx.TDBPremiumArray));
                for(int __i = 0; __i < genCtx.OUTPUT_TDBPremiumArray.Count; __i++ )
                {
                    genCtx.OUTPUT_TDBPremiumArray[__i] = genCtx.TDBPremiumArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_OWBPremiumArray, ai.GetMinLength(genCtx.OWBPremiumArray));
                for(int __i = 0; __i < genCtx.OUTPUT_OWBPremiumArray.Count; __i++ )
                {
                    genCtx.OUTPUT_OWBPremiumArray[__i] = genCtx.OWBPremiumArray[__i].Value;
                }
                // Other optional benefits are copied per mode, but they are not in the full-year
                // benefit sum and not in the ROP sum at the end.
                ai.Resize(ref genCtx.OUTPUT_OtherOptionalBenefitsArray, ai.GetMinLength(genCtx.OtherOptionalBenefitsArray));
                for(int __i = 0; __i < genCtx.OUTPUT_OtherOptionalBenefitsArray.Count; __i++ )
                {
                    genCtx.OUTPUT_OtherOptionalBenefitsArray[__i] = genCtx.OtherOptionalBenefitsArray[__i].Value;
                }
            }
            // The check is a separate if, not else-if. Under monthly mode it fills the same nine
            // OUTPUT_ lists from the Monthly* lists instead.
            if (genCtx.PremiumFrequency == genCtx.MONTHLY_MODE_CODE)
            {
                // OUTPUT_TotalPremiumArray here holds monthly totals. Because
                // OUTPUT_SO_BaseCovPremArray is later derived from it, that result follows the
                // frequency too.
                ai.Resize(ref genCtx.OUTPUT_TotalPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalPremiumArray));
                for(int __i = 0; __i < genCtx.OUTPUT_TotalPremiumArray.Count; __i++ )
                {
                    genCtx.OUTPUT_TotalPremiumArray[__i] = genCtx.MonthlyTotalPremiumArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_PolicyFeeArray, ai.GetMinLength(genCtx.MonthlyPolicyFeeArray));
                for(int __i = 0; __i < genCtx.OUTPUT_PolicyFeeArray.Count; __i++ )
                {
                    genCtx.OUTPUT_PolicyFeeArray[__i] = genCtx.MonthlyPolicyFeeArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_BasePremiumArray, ai.GetMinLength(genCtx.MonthlyBasePremiumArray));
                for(int __i = 0; __i < genCtx.OUTPUT_BasePremiumArray.Count; __i++ )
                {
                    genCtx.OUTPUT_BasePremiumArray[__i] = genCtx.MonthlyBasePremiumArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_ROPDPremiumArray, ai.GetMinLength(genCtx.MonthlyROPDPremiumArray));
                for(int __i = 0; __i < genCtx.OUTPUT_ROPDPremiumArray.Count; __i++ )
                {
                    genCtx.OUTPUT_ROPDPremiumArray[__i] = genCtx.MonthlyROPDPremiumArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_ROPCPremiumArray, ai.GetMinLength(genCtx.MonthlyROPCPremiumArray));
                for(int __i = 0; __i < genCtx.OUTPUT_ROPCPremiumArray.Count; __i++ )
                {
                    genCtx.OUTPUT_ROPCPremiumArray[__i] = genCtx.MonthlyROPCPremiumArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_LTCCOPremiumArray, ai.GetMinLength(genCtx.MonthlyLTCCOPremiumArray));
                for(int __i = 0; __i < genCtx.OUTPUT_LTCCOPremiumArray.Count; __i++ )
                {
                    genCtx.OUTPUT_LTCCOPremiumArray[__i] = genCtx.MonthlyLTCCOPremiumArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_TDBPremiumArray, ai.GetMinLength(genCtx.MonthlyTDBPremiumArray));
                for(int __i = 0; __i < genCtx.OUTPUT_TDBPremiumArray.Count; __i++ )
                {
                    genCtx.OUTPUT_TDBPremiumArray[__i] = genCtx.MonthlyTDBPremiumArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_OWBPremiumArray, ai.GetMinLength(genCtx.MonthlyOWBPremiumArray));
                for(int __i = 0; __i < genCtx.OUTPUT_OWBPremiumArray.Count; __i++ )
                {
                    genCtx.OUTPUT_OWBPremiumArray[__i] = genCtx.MonthlyOWBPremiumArray[__i].Value;
                }
                ai.Resize(ref genCtx.OUTPUT_OtherOptionalBenefitsArray, ai.GetMinLength(genCtx.MonthlyOtherOptionalBenefitsArray));
                for(int __i = 0; __i < genCtx.OUTPUT_OtherOptionalBenefitsArray.Count; __i++ )
                {
                    genCtx.OUTPUT_OtherOptionalBenefitsArray[__i] = genCtx.MonthlyOtherOptionalBenefitsArray[__i].Value;
                }
            }
            // The full-year outputs are copied outside the frequency checks, so they are filled in
            // both modes. They are also filled when PremiumFrequency matches neither code.
            ai.Resize(ref genCtx.OUTPUT_FullYearTotalPremiumArray, ai.GetMinLength(genCtx.FullYearTotalPremiumArray));
            for(int __i = 0; __i < genCtx.OUTPUT_FullYearTotalPremiumArray.Count; __i++ )
            {
                genCtx.OUTPUT_FullYearTotalPremiumArray[__i] = genCtx.FullYearTotalPremiumArray[__i].Value;
            }
            ai.Resize(ref genCtx.OUTPUT_FullYearPolicyFeeArray, ai.GetMinLength(genCtx.FullYearPolicyFeeArray));
            for(int __i = 0; __i < genCtx.OUTPUT_FullYearPolicyFeeArray.Count; __i++ )
            {
                genCtx.OUTPUT_FullYearPolicyFeeArray[__i] = genCtx.FullYearPolicyFeeArray[__i].Value;
            }
            ai.Resize(ref genCtx.OUTPUT_FullYearBasePremiumArray, ai.GetMinLength(genCtx.FullYearBasePremiumArray));
            for(int __i = 0; __i < genCtx.OUTPUT_FullYearBasePremiumArray.Count; __i++ )
            {
                genCtx.OUTPUT_FullYearBasePremiumArray[__i] = genCtx.FullYearBasePremiumArray[__i].Value;
            }
            ai.Resize(ref genCtx.OUTPUT_FullYearROPDPremiumArray, ai.GetMinLength(genCtx.FullYearROPDPremiumArray));
            for(int __i = 0; __i < genCtx.OUTPUT_FullYearROPDPremiumArray.Count; __i++ )
            {
                genCtx.OUTPUT_FullYearROPDPremiumArray[__i] = genCtx.FullYearROPDPremiumArray[__i].Value;
            }
            ai.Resize(ref genCtx.OUTPUT_FullYearROPCPremiumArray, ai.GetMinLength(genCtx.FullYearROPCPremiumArray));
            for(int __i = 0; __i < genCtx.OUTPUT_FullYearROPCPremiumArray.Count; __i++ )
            {
                genCtx.OUTPUT_FullYearROPCPremiumArray[__i] = genCtx.FullYearROPCPremiumArray[__i].Value;
            }
            ai.Resize(ref genCtx.OUTPUT_FullYearTDBPremiumArray, ai.GetMinLength(genCtx.FullYearTDBPremiumArray));
            for(int __i = 0; __i < genCtx.OUTPUT_FullYearTDBPremiumArray.Count; __i++ )
            {
                genCtx.OUTPUT_FullYearTDBPremiumArray[__i] = genCtx.FullYearTDBPremiumArray[__i].Value;
            }
            ai.Resize(ref genCtx.OUTPUT_FullYearLTCCOPremiumArray, ai.GetMinLength(genCtx.FullYearLTCCOPremiumArray));
            for(int __i = 0; __i < genCtx.OUTPUT_FullYearLTCCOPremiumArray.Count; __i++ )
            {
                genCtx.OUTPUT_FullYearLTCCOPremiumArray[__i] = genCtx.FullYearLTCCOPremiumArray[__i].Value;
            }
            ai.Resize(ref genCtx.OUTPUT_FullYearOWBPremiumArray, ai.GetMinLength(genCtx.FullYearOWBPremiumArray));
            for(int __i = 0; __i < genCtx.OUTPUT_FullYearOWBPremiumArray.Count; __i++ )
            {
                genCtx.OUTPUT_FullYearOWBPremiumArray[__i] = genCtx.FullYearOWBPremiumArray[__i].Value;
            }
            // ROPD amounts are rounded with ai.Round to 0 digits, in the same way as the insurance
            // benefit.
            ai.Resize(ref genCtx.OUTPUT_ROPDAmountArray, ai.GetMinLength(genCtx.ROPDAmountArray));
            for(int __i = 0; __i < genCtx.OUTPUT_ROPDAmountArray.Count; __i++ )
            {
                genCtx.OUTPUT_ROPDAmountArray[__i] = ai.Round(genCtx.ROPDAmountArray[__i].Value, 0);
            }
            ai.Resize(ref genCtx.OUTPUT_ROPCAmountArray, ai.GetMinLength(genCtx.ROPCAmountArray));
            for(int __i = 0; __i < genCtx.OUTPUT_ROPCAmountArray.Count; __i++ )
            {
                genCtx.OUTPUT_ROPCAmountArray[__i] = ai.Round(genCtx.ROPCAmountArray[__i].Value, 0);
            }
            // IRR values are copied with no rounding, so fractional rates keep their precision.
            ai.Resize(ref genCtx.OUTPUT_ROPCIRRArray, ai.GetMinLength(genCtx.ROPCIRRArray));
            for(int __i = 0; __i < genCtx.OUTPUT_ROPCIRRArray.Count; __i++ )
            {
                genCtx.OUTPUT_ROPCIRRArray[__i] = genCtx.ROPCIRRArray[__i].Value;
            }
            // All four commission outputs, from here to TotalCOMMNoOverride, are rounded with
            // ai.Round to 0 digits.
            ai.Resize(ref genCtx.OUTPUT_TotalBaseCOMMArray, ai.GetMinLength(genCtx.TotalBaseCOMMArray));
            for(int __i = 0; __i < genCtx.OUTPUT_TotalBaseCOMMArray.Count; __i++ )
            {
                genCtx.OUTPUT_TotalBaseCOMMArray[__i] = ai.Round(genCtx.TotalBaseCOMMArray[__i].Value, 0);
            }
            ai.Resize(ref genCtx.OUTPUT_TotalBenefitCOMMArray, ai.GetMinLength(genCtx.TotalBenefitCOMMArray));
            for(int __i = 0; __i < genCtx.OUTPUT_TotalBenefitCOMMArray.Count; __i++ )
            {
                genCtx.OUTPUT_TotalBenefitCOMMArray[__i] = ai.Round(genCtx.TotalBenefitCOMMArray[__i].Value, 0);
            }
            ai.Resize(ref genCtx.OUTPUT_TotalCOMMArray, ai.GetMinLength(genCtx.TotalCOMMArray));
            for(int __i = 0; __i < genCtx.OUTPUT_TotalCOMMArray.Count; __i++ )
            {
                genCtx.OUTPUT_TotalCOMMArray[__i] = ai.Round(genCtx.TotalCOMMArray[__i].Value, 0);
            }
            ai.Resize(ref genCtx.OUTPUT_TotalCOMMNoOverrideArray, ai.GetMinLength(genCtx.TotalCOMMNoOverrideArray));
            for(int __i = 0; __i < genCtx.OUTPUT_TotalCOMMNoOverrideArray.Count; __i++ )
            {
                genCtx.OUTPUT_TotalCOMMNoOverrideArray[__i] = ai.Round(genCtx.TotalCOMMNoOverrideArray[__i].Value, 0);
            }
            // Unlike most values here, this rate is read from IllustrationInputDataCollection, the
            // input side, and not from the premium results.
            genCtx.OUTPUT_FirstYearCommissionOverrideRate = ai.ToDouble(ai.ItemAtIndex(genCtx.IllustrationInputDataCollection, "CommissionOverrideRateKey"));
            // The scalar read earlier is exposed unchanged. No trimming below touches it.
            genCtx.OUTPUT_CrossoverYear = genCtx.CrossoverYear;
            // The sum is taken over the shorter of the two full-year output lists. GetMinLength
            // takes both, so a missing year in either list shortens the result rather than
            // indexing past it.
            genCtx.OUTPUT_BasePremiumWithPolicyFeeArray = new List<double?>(ai.ToInt(0));
            genCtx.OUTPUT_BasePremiumWithPolicyFeeArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            ai.Resize(ref genCtx.OUTPUT_BasePremiumWithPolicyFeeArray, ai.GetMinLength(genCtx.OUTPUT_FullYearBasePremiumArray, genCtx.OUTPUT_FullYearPolicyFeeArray));
            for(int __i = 0; __i < genCtx.OUTPUT_BasePremiumWithPolicyFeeArray.Count; __i++ )
            {
                // Each entry is the full-year base premium plus the full-year policy fee. For
                // example, 1200.50 + 60.00 gives 1260.50 for that year.
                genCtx.OUTPUT_BasePremiumWithPolicyFeeArray[__i] = genCtx.OUTPUT_FullYearBasePremiumArray[__i].Value + genCtx.OUTPUT_FullYearPolicyFeeArray[__i].Value;
            }
            // Built before any trimming, this list is cut below together with the lists it is
            // summed from, so all of them keep the same length.
            genCtx.OUTPUT_FullYearBenefitPremiumArray = new List<double?>(ai.ToInt(0));
            genCtx.OUTPUT_FullYearBenefitPremiumArray.AddRange(Enumerable.Repeat((double?)genCtx.ZERO_DECIMAL, ai.ToInt(0)).ToList());
            ai.Resize(ref genCtx.OUTPUT_FullYearBenefitPremiumArray, ai.GetMinLength(genCtx.OUTPUT_FullYearOWBPremiumArray, genCtx.OUTPUT_FullYearTDBPremiumArray, genCtx.OUTPUT_FullYearROPDPremiumArray, genCtx.OUTPUT_FullYearROPCPremiumArray, genCtx.OUTPUT_FullYearLTCCOPremiumArray));
            for(int __i = 0; __i < genCtx.OUTPUT_FullYearBenefitPremiumArray.Count; __i++ )
            {
                // Adds the five full-year rider premiums for each year. For example, OWB 10 + TDB
                // 5 + ROPD 20 + ROPC 30 + LTCCO 15 gives 80.
                genCtx.OUTPUT_FullYearBenefitPremiumArray[__i] = genCtx.OUTPUT_FullYearOWBPremiumArray[__i].Value + genCtx.OUTPUT_FullYearTDBPremiumArray[__i].Value + genCtx.OUTPUT_FullYearROPDPremiumArray[__i].Value + genCtx.OUTPUT_FullYearROPCPremiumArray[__i].Value + genCtx.OUTPUT_FullYearLTCCOPremiumArray[__i].Value;
            }
            // The validation message IDs are not included in the maturity trimming below. They
            // keep whatever length the stored list has.
            genCtx.OUTPUT_ValidationMessageIDArray = new List<string>(ai.ToInt(0));
            genCtx.OUTPUT_ValidationMessageIDArray.AddRange(Enumerable.Repeat((string)null, ai.ToInt(0)).ToList());
            genCtx.OUTPUT_ValidationMessageIDArray = (List<string>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ValidationMessageIDArrayKey");
            // The first payout year and the two LTCCO summary amounts are scalars read straight
            // from the premium results through the helper's conversions.
            genCtx.OUTPUT_ROPC40FirstPayoutYear = ai.ToInt(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPC40FirstPayoutKey"));
            genCtx.OUTPUT_IllusSummaryLTCCOConversionAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "IllusSummaryLTCCOConversionAmountKey"));
            genCtx.OUTPUT_IllusSummaryLTCCOBenefitAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "IllusSummaryLTCCOBenefitAmountKey"));

            // The solve type comes from the input collection. Only SOLVE_FOR_PREMIUM loads the QC
            // lists and runs the QC copybook, and any other value skips the whole block.
            genCtx.SolveType = Convert.ToString(ai.ItemAtIndex(genCtx.IllustrationInputDataCollection, "SolveTypeKey"));
            if (genCtx.SolveType == genCtx.SOLVE_FOR_PREMIUM)
            {
                // Like the lists above, the segment and trigger QC lists are pre-filled, then
                // replaced by the entries under their keys. The casts need a List<string> and a
                // List<int?> respectively.
                genCtx.BaseSegmentQCArray = new List<string>(ai.ToInt(0));
                genCtx.BaseSegmentQCArray.AddRange(Enumerable.Repeat((string)null, ai.ToInt(0)).ToList());
                genCtx.ROPCTriggerQCArray = new List<int?>(ai.ToInt(0));
                genCtx.ROPCTriggerQCArray.AddRange(Enumerable.Repeat((int?)0, ai.ToInt(0)).ToList());
                genCtx.BaseSegmentQCArray = (List<string>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseSegmentQCArrayKey");
                genCtx.ROPCTriggerQCArray = (List<int?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ROPCTriggerQCArrayKey");
                // The four QC premium lists are all loaded before the QC copybook is processed, so
                // they are already in genCtx when it runs.
                genCtx.QCMonthlyTotalPremiumArray = new List<double?>(ai.ToInt(0));
                genCtx.QCMonthlyTotalPremiumArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
                genCtx.QCYearlyTotalPremiumArray = new List<double?>(ai.ToInt(0));
                genCtx.QCYearlyTotalPremiumArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
                genCtx.QCMonthlyROPCPremiumArray = new List<double?>(ai.ToInt(0));
                genCtx.QCMonthlyROPCPremiumArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
                genCtx.QCYearlyROPCPremiumArray = new List<double?>(ai.ToInt(0));
                genCtx.QCYearlyROPCPremiumArray.AddRange(Enumerable.Repeat((double?)0, ai.ToInt(0)).ToList());
                genCtx.QCMonthlyTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "QCMonthlyTotalPremiumArrayKey");
                genCtx.QCYearlyTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "QCYearlyTotalPremiumArrayKey");
                genCtx.QCMonthlyROPCPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "QCMonthlyROPCPremiumArrayKey");
                genCtx.QCYearlyROPCPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "QCYearlyROPCPremiumArrayKey");
                // The QC copybook runs on the same illusCtx and genCtx as this one. It is
                // processed before the maturity trimming, so it sees the OUTPUT_ lists at their
                // full length.
                new CopyBook_CIIIllustrationGetOutputQCData().Process(illusCtx, genCtx);
            }

            // The CII maturity age comes from the premium results and is compared with
            // BASE_MATURITY_AGE from genCtx. When the two are equal, no output list is trimmed.
            genCtx.BASE_CII_MATURITY_AGE = ai.ToInt(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BASE_CII_MATURITY_AGEKey"));
            // The issue age is taken from the raw PolicyAgeArray at ZERO_INTEGER, not from
            // OUTPUT_PolicyAgeArray, so it is the value without ONE_INTEGER added.
            genCtx.BaseIssueAge = ai.ToInt(ai.ItemAtIndex(genCtx.PolicyAgeArray, genCtx.ZERO_INTEGER));
            if (genCtx.BASE_CII_MATURITY_AGE != genCtx.BASE_MATURITY_AGE)
            {
                // Each maturity age minus the issue age gives a count of policy years. For
                // example, if the issue age is 45, the CII maturity age is 100 and the base
                // maturity age is 121, then New is 55, Old is 76 and Delta is 21.
                genCtx.NewBaseMaturityYear = genCtx.BASE_CII_MATURITY_AGE - genCtx.BaseIssueAge;
                genCtx.OldBaseMaturityYear = genCtx.BASE_MATURITY_AGE - genCtx.BaseIssueAge;
                genCtx.DeltaBaseMaturityYear = genCtx.OldBaseMaturityYear - genCtx.NewBaseMaturityYear;

                // The loop runs DeltaBaseMaturityYear times and not at all when Delta is 0 or
                // negative, for instance when the CII maturity age is higher. Its counter and
                // index values are kept in genCtx fields, so they stay set after the loop.
                for (genCtx.ResizeArraysLoop_Indexer = 0; genCtx.ResizeArraysLoop_Indexer < genCtx.DeltaBaseMaturityYear; genCtx.ResizeArraysLoop_Indexer++)
                {
                    genCtx.ResizeArraysLoopIndex = genCtx.ResizeArraysLoop_Indexer;
                    genCtx.ResizeArraysLoopIndexPlusOne = genCtx.ResizeArraysLoopIndex + genCtx.ONE_INTEGER;
                    // RemoveIndex steps downward from OldBaseMaturityYear - 1. In the example it
                    // goes 75, 74, … 55. For a list holding OldBaseMaturityYear entries, each
                    // removal takes the current last entry, so lower indexes never move and 55
                    // entries remain.
                    genCtx.RemoveIndex = genCtx.OldBaseMaturityYear - genCtx.ResizeArraysLoopIndexPlusOne;
                    // Each list is first replaced by ai.DeepClone of itself, and RemoveItems then
                    // acts on the returned object. The removal therefore applies to the list the
                    // property holds after this line, not the one it held before.
                    genCtx.OUTPUT_FullYearTotalPremiumArray = ai.DeepClone(genCtx.OUTPUT_FullYearTotalPremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_FullYearTotalPremiumArray, new List<int> { genCtx.RemoveIndex });
                    // The policy year, age and insurance benefit lists are trimmed with the same
                    // index, so the rows shown stay aligned year by year with the premium lists.
                    genCtx.OUTPUT_PolicyYearArray = ai.DeepClone(genCtx.OUTPUT_PolicyYearArray);
                    ai.RemoveItems(genCtx.OUTPUT_PolicyYearArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_PolicyAgeArray = ai.DeepClone(genCtx.OUTPUT_PolicyAgeArray);
                    ai.RemoveItems(genCtx.OUTPUT_PolicyAgeArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_InsuranceBenefitArray = ai.DeepClone(genCtx.OUTPUT_InsuranceBenefitArray);
                    ai.RemoveItems(genCtx.OUTPUT_InsuranceBenefitArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_TotalPremiumArray = ai.DeepClone(genCtx.OUTPUT_TotalPremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_TotalPremiumArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_PolicyFeeArray = ai.DeepClone(genCtx.OUTPUT_PolicyFeeArray);
                    ai.RemoveItems(genCtx.OUTPUT_PolicyFeeArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_BasePremiumArray = ai.DeepClone(genCtx.OUTPUT_BasePremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_BasePremiumArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_ROPDPremiumArray = ai.DeepClone(genCtx.OUTPUT_ROPDPremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_ROPDPremiumArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_ROPCPremiumArray = ai.DeepClone(genCtx.OUTPUT_ROPCPremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_ROPCPremiumArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_LTCCOPremiumArray = ai.DeepClone(genCtx.OUTPUT_LTCCOPremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_LTCCOPremiumArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_TDBPremiumArray = ai.DeepClone(genCtx.OUTPUT_TDBPremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_TDBPremiumArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_OWBPremiumArray = ai.DeepClone(genCtx.OUTPUT_OWBPremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_OWBPremiumArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_FullYearPolicyFeeArray = ai.DeepClone(genCtx.OUTPUT_FullYearPolicyFeeArray);
                    ai.RemoveItems(genCtx.OUTPUT_FullYearPolicyFeeArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_FullYearBasePremiumArray = ai.DeepClone(genCtx.OUTPUT_FullYearBasePremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_FullYearBasePremiumArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_FullYearROPDPremiumArray = ai.DeepClone(genCtx.OUTPUT_FullYearROPDPremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_FullYearROPDPremiumArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_FullYearROPCPremiumArray = ai.DeepClone(genCtx.OUTPUT_FullYearROPCPremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_FullYearROPCPremiumArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_FullYearTDBPremiumArray = ai.DeepClone(genCtx.OUTPUT_FullYearTDBPremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_FullYearTDBPremiumArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_FullYearOWBPremiumArray = ai.DeepClone(genCtx.OUTPUT_FullYearOWBPremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_FullYearOWBPremiumArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_FullYearLTCCOPremiumArray = ai.DeepClone(genCtx.OUTPUT_FullYearLTCCOPremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_FullYearLTCCOPremiumArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_ROPDAmountArray = ai.DeepClone(genCtx.OUTPUT_ROPDAmountArray);
                    ai.RemoveItems(genCtx.OUTPUT_ROPDAmountArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_ROPCAmountArray = ai.DeepClone(genCtx.OUTPUT_ROPCAmountArray);
                    ai.RemoveItems(genCtx.OUTPUT_ROPCAmountArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_ROPCIRRArray = ai.DeepClone(genCtx.OUTPUT_ROPCIRRArray);
                    ai.RemoveItems(genCtx.OUTPUT_ROPCIRRArray, new List<int> { genCtx.RemoveIndex });
                    // Other optional benefits and the four commission lists are trimmed too. This
                    // keeps every year-indexed output the same length after the cut.
                    genCtx.OUTPUT_OtherOptionalBenefitsArray = ai.DeepClone(genCtx.OUTPUT_OtherOptionalBenefitsArray);
                    ai.RemoveItems(genCtx.OUTPUT_OtherOptionalBenefitsArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_TotalBaseCOMMArray = ai.DeepClone(genCtx.OUTPUT_TotalBaseCOMMArray);
                    ai.RemoveItems(genCtx.OUTPUT_TotalBaseCOMMArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_TotalBenefitCOMMArray = ai.DeepClone(genCtx.OUTPUT_TotalBenefitCOMMArray);
                    ai.RemoveItems(genCtx.OUTPUT_TotalBenefitCOMMArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_TotalCOMMArray = ai.DeepClone(genCtx.OUTPUT_TotalCOMMArray);
                    ai.RemoveItems(genCtx.OUTPUT_TotalCOMMArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_TotalCOMMNoOverrideArray = ai.DeepClone(genCtx.OUTPUT_TotalCOMMNoOverrideArray);
                    ai.RemoveItems(genCtx.OUTPUT_TotalCOMMNoOverrideArray, new List<int> { genCtx.RemoveIndex });
                    // Both summed lists built before the loop are trimmed here, so they end at the
                    // same year as the lists they were derived from.
                    genCtx.OUTPUT_BasePremiumWithPolicyFeeArray = ai.DeepClone(genCtx.OUTPUT_BasePremiumWithPolicyFeeArray);
                    ai.RemoveItems(genCtx.OUTPUT_BasePremiumWithPolicyFeeArray, new List<int> { genCtx.RemoveIndex });
                    genCtx.OUTPUT_FullYearBenefitPremiumArray = ai.DeepClone(genCtx.OUTPUT_FullYearBenefitPremiumArray);
                    ai.RemoveItems(genCtx.OUTPUT_FullYearBenefitPremiumArray, new List<int> { genCtx.RemoveIndex });
                }
            }


            // The ROP sum is built after trimming, so it is read from the already-cut ROPD and
            // ROPC outputs and needs no trimming of its own.
            ai.Resize(ref genCtx.OUTPUT_SO_ROPPremArray, ai.GetMinLength(genCtx.OUTPUT_ROPDPremiumArray, genCtx.OUTPUT_ROPCPremiumArray));
            for (int __i = 0; __i < genCtx.OUTPUT_SO_ROPPremArray.Count; __i++)
            {
                // Each entry adds the ROPD and ROPC premiums for a year. For example, 20 + 30
                // gives 50.
                genCtx.OUTPUT_SO_ROPPremArray[__i] = genCtx.OUTPUT_ROPDPremiumArray[__i].Value + genCtx.OUTPUT_ROPCPremiumArray[__i].Value;
            }

            // It is sized by the shorter of the total premium output and the new ROP sum. Because
            // OUTPUT_TotalPremiumArray follows PremiumFrequency, this result is yearly or monthly
            // to match.
            ai.Resize(ref genCtx.OUTPUT_SO_BaseCovPremArray, ai.GetMinLength(genCtx.OUTPUT_TotalPremiumArray, genCtx.OUTPUT_SO_ROPPremArray));
            for (int __i = 0; __i < genCtx.OUTPUT_SO_BaseCovPremArray.Count; __i++)
            {
                // Base coverage premium is the total premium minus the combined ROP premium. For
                // example, a total of 500 with ROP 50 gives 450.
                genCtx.OUTPUT_SO_BaseCovPremArray[__i] = genCtx.OUTPUT_TotalPremiumArray[__i].Value - genCtx.OUTPUT_SO_ROPPremArray[__i].Value;
            }
        }
    }
}
