/*
 * Builds the per-year NCPI rate list for one segment and returns it through the ref parameter
 * NCPIRateArray. It first gathers each role's issue age, gender, tobacco basis and permanent table
 * rating from RolesDataCollection. It then fills the rates from the SLF_SSPPL_NCPI_RATE table and,
 * for young base ages, swaps early years for rates from the SLF_WL_NCPI_BLENDED table. For product
 * code "04" it writes a derived ROPD rate list into PremiumsDataCollection. Finally it scales
 * every rate by a joint rating percent times 0.001. Mortality lookups and rate filling are passed
 * on to Function_WLIllustrationGetMortalityTable and
 * Function_WLIllustrationCalcMortalityRateArray.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace  FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    /// <summary>
    /// Stateless apart from the shared helper, so every call depends only on its arguments, and its
    /// results come back through the ref list and PremiumsDataCollection.
    /// </summary>
    public static class  Function_WLIllustrationCalcNCPIRateArray
{
  		#region Private members
												/// <summary>
												/// Resolved once from the Ninject kernel when the
												/// class is first used, then shared by every call to
												/// Execute for all value conversions and collection
												/// lookups.
												/// </summary>
												private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
						 		#endregion

        #region Public members

        /// <summary>
        /// Calculates the NCPI rate array for the segment and returns "NA".
        /// </summary>
        public static string Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, string SegmentProductCode, string SegmentLivesType, string COIType, Dictionary<string,object> RolesDataCollection, Dictionary<string,object> PremiumsDataCollection, ref List<double?> NCPIRateArray)
        { 
 // START OF FUNCTION EXECUTION
              double iNInfinity = AsHelper.ToDouble(999999999999);
            
            // Named codes and limits follow; the ones that steer the logic below are AGE_LIMT_NCET
            // (17), AG_LIMTNCETC18D (18), RateGroupProdTypeADB ("04"), ProdWC ("08"), ProdIntWCT
            // ("80") and RateGroupInsurProdTypeNR ("01").
            int One = AsHelper.ToInt(1);
            
            double OneNumeric = AsHelper.ToDouble(1);
            
            double ZeroDecimal = AsHelper.ToDouble(0);
            
            int Zero = AsHelper.ToInt(0);
            
            int NegativeOnePosInteger = AsHelper.ToInt(-1);
            
            double NegativeOne = AsHelper.ToDouble(-1);
            
            string Checked = Convert.ToString("CHECKED");
            
            string Unchecked = Convert.ToString("UNCHECKED");
            
            bool True = AsHelper.ToBool(true);
            
            bool False = AsHelper.ToBool(false);
            
            string InvestmentProductLife = Convert.ToString("01");
            
            string InvestmentProductCOI = Convert.ToString("00");
            
            int NumPlanYears = AsHelper.ToInt(1);
            
            int NumAccountingYears = AsHelper.ToInt(0);
            
            string NA = Convert.ToString("NA");
            
            double PI = AsHelper.ToDouble(3.141592);
            
            int NumOfDays = AsHelper.ToInt(2);
            
            string WaiverProductGroup = Convert.ToString("01");
            
            string TermProductGroup = Convert.ToString("02");
            
            string KindOfBusinessLifeInsurance = Convert.ToString("01");
            
            string KindOfBusinessInvestmentProduct = Convert.ToString("03");
            
            string ProductFormatTypeTrad = Convert.ToString("01");
            
            string ProductFormatTypeSuppFeat = Convert.ToString("12");
            
            string ProductFormatTypeBlankCheck = Convert.ToString("99");
            
            string SunsetProvisionValueFullBenefit = Convert.ToString("T10");
            
            string SunsetProvisionValueReducedPaidUpBenefit = Convert.ToString("T10RPB");
            
            string SunsetProvisionValueTerm15 = Convert.ToString("T15");
            
            string SunsetProvisionValueTerm20 = Convert.ToString("T20");
            
            string SunsetProvisionValueTerm30 = Convert.ToString("T30");
            
            string TxPremBasisTobaccoNonTobacco = Convert.ToString("01");
            
            string TxPremBasisTobaccoTobacco = Convert.ToString("02");
            
            string TxPremBasisTobaccoAggregate = Convert.ToString("03");
            
            string RateGroupInsurProdTypeNR = Convert.ToString("01");
            
            string RateGroupInsurProdTypeADB = Convert.ToString("03");
            
            string RateGroupInsurProdTypeWPUA = Convert.ToString("02");
            
            string RateGroupInsurProdTypeWPRA = Convert.ToString("04");
            
            string RateGroupInsurProdTypeOther = Convert.ToString("00");
            
            int AGE_LIMT_9980CET = AsHelper.ToInt(100);
            
            int AG_LMT_9980CETS = AsHelper.ToInt(85);
            
            int AGE_LIMT_9980EQS = AsHelper.ToInt(70);
            
            int AG_LMT_9980EQTS = AsHelper.ToInt(70);
            
            int AGE_LIMT_9980EQS18 = AsHelper.ToInt(20);
            
            int AGE_LIMIT_9980EQS = AsHelper.ToInt(55);
            
            int AGE_LIMTGPEQ = AsHelper.ToInt(10);
            
            int AGE_LIMT2001CET = AsHelper.ToInt(60);
            
            int AGE_LIMT2001CTS = AsHelper.ToInt(60);
            
            int AGE_LIMT2001EQS = AsHelper.ToInt(70);
            
            int AGE_LIMT_2001EQTS = AsHelper.ToInt(70);
            
            int AGE_LIMT_CDSXCPS = AsHelper.ToInt(25);
            
            int AGE_LIMT_NCET = AsHelper.ToInt(17);
            
            int AG_LIMTNCETC18D = AsHelper.ToInt(18);
            
            int AGE_LIMT_NCS = AsHelper.ToInt(16);
            
            int AG_LIMT_NCTSC18D = AsHelper.ToInt(9);
            
            double INTEREST_RATE = AsHelper.ToDouble(1.035);
            
            int AGELIMIT2011MIN = AsHelper.ToInt(8);
            
            double BLENDCLMTBL_PCT = AsHelper.ToDouble(0.09);
            
            string MortalityTableSLFTobaccoNCPI = Convert.ToString("37");
            
            string MortalityTableSLFTobaccoNCPIPrefix = Convert.ToString("01");
            
            string MortalityTableSLFNCPIBlend = Convert.ToString("35");
            
            string MortalityTableSLFSSPPLTbNCPI = Convert.ToString("20");
            
            string MortalityTableSLFNCPITableRate = Convert.ToString("07");
            
            string MortalityTableSLFAggregateNCPISuffix = Convert.ToString("00");
            
            string MortalityTableSLFTobaccoNCPITable1 = Convert.ToString("01");
            
            string MortalityTableSLFTobaccoNCPITable2 = Convert.ToString("02");
            
            string MortalityTableSLFTobaccoNCPISuffix = Convert.ToString("00");
            
            string MortalityTableSLFNonTobaccoNCPITable1 = Convert.ToString("01");
            
            string MortalityTableSLFNonTobaccoNCPITable2 = Convert.ToString("02");
            
            string MortalityTableSLFNonTobaccoNCPISuffix = Convert.ToString("00");
            
            string MortalityTableSLFIndsSSPPLNCPIPrefix = Convert.ToString("04");
            
            string MortalityTableSLFIndTbSSPPLNCPI = Convert.ToString("71");
            
            string MortalityTableSLFInds2020NCPI = Convert.ToString("34");
            
            string TxPremBasisGeneric = Convert.ToString("01");
            
            string TxPremBasisOKModerate = Convert.ToString("02");
            
            string TxPremBasisOKHeavy = Convert.ToString("03");
            
            string TxPremBasisOKAggregate = Convert.ToString("04");
            
            string RateGroupProdTypeADB = Convert.ToString("04");
            
            string InsuranceProductTypeWP = Convert.ToString("22");
            
            string MortalityTableSSPPLNCPI = Convert.ToString("34");
            
            string MortalityTableS753CSONCPI = Convert.ToString("75");
            
            string MortalityTableS753CTONCPI = Convert.ToString("76");
            
            string MortalityTableS603CSONCPI = Convert.ToString("77");
            
            string MortalityTableS603CTONCPI = Convert.ToString("78");
            
            string ProdWC = Convert.ToString("08");
            
            string ProdIntWCT = Convert.ToString("80");
            
            string TxPremBasisSSPPLNCPI = Convert.ToString("71");
            
            double CONST100 = AsHelper.ToDouble(100);
            
            string ColNameLimPay10 = Convert.ToString("SLF_SSPPL_BASE_LIMPAY10");
            
            string ColNameLimPay15 = Convert.ToString("SLF_SSPPL_BASE_LIMPAY15");
            
            string ColNameLimPay20 = Convert.ToString("SLF_SSPPL_BASE_LIMPAY20");
            
            string ColNameLimPayYRT100 = Convert.ToString("SLF_SSPPL_BASE_YRT100");
            
            string KindOfBusinessAnchor = Convert.ToString("ANCHOR");
            
            CONST100 = AsHelper.ToDouble(100);
            
            string NCPIBaseCOISexM = Convert.ToString("01");
            
            string NCPIBaseCOISexF = Convert.ToString("02");
            
            string NCPIBaseCOISexX = Convert.ToString("03");
            
            string NCPIJointCOISexM = Convert.ToString("01");
            
            string NCPIJointCOISexF = Convert.ToString("02");
            
            string MortalityTableBYTERROPD = Convert.ToString("1618");
            
            // The illustration length read from the premiums data sets the size of both rate lists
            // and the number of years walked in the blended-rate loop.
            int NumMortalityYears = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            // Pre-filled with one zero per year so the list has a slot for each year before it is
            // passed by ref to the rate-filling call.
            NCPIRateArray = new List<double?>(AsHelper.ToInt(NumMortalityYears));
            NCPIRateArray.AddRange(Enumerable.Repeat(new double?(ZeroDecimal), AsHelper.ToInt(NumMortalityYears)));
            
            // Second array holds the rates read from the blended table.
            List<double?> NCPIRateArrayOriginal = new List<double?>(AsHelper.ToInt(NumMortalityYears));
            // Sized like NCPIRateArray so the blended-rate loop can read it with the same year
            // index.
            NCPIRateArrayOriginal.AddRange(Enumerable.Repeat(new double?(ZeroDecimal), AsHelper.ToInt(NumMortalityYears)));
                
            // One life per role GUID; a count above one switches the mortality lookup to fixed
            // joint codes further down.
            int NumLives = (SegmentRolesGUIDArray.Count); 
                      
            // These per-role lists start empty and grow by one entry per role in the loop, so
            // index i in each matches SegmentRolesGUIDArray[i].
            List<int?> IssueAgeArray = new List<int?>(AsHelper.ToInt(Zero));
            IssueAgeArray.AddRange(Enumerable.Repeat(new int?(Zero), AsHelper.ToInt(Zero)));
                
            List<string> RoleSexArray = new List<string>(AsHelper.ToInt(Zero));
            RoleSexArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(Zero)));
            
            List<string> TobaccoPremiumBasisArray = new List<string>(AsHelper.ToInt(Zero));
            TobaccoPremiumBasisArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(Zero)));
                
            List<double?> PermTableRatingArray = new List<double?>(AsHelper.ToInt(Zero));
            PermTableRatingArray.AddRange(Enumerable.Repeat(new double?(ZeroDecimal), AsHelper.ToInt(Zero)));
            
            // The default starting age for the rate tables, which may be replaced for products
            // "08" and "80" below.
            int BaseEffectiveIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
            
            int ctSegRoleGUID = Zero;
            for(ctSegRoleGUID = Zero; ctSegRoleGUID < NumLives; ctSegRoleGUID++)
            {
                // Each role's data is stored under keys built as a field prefix plus the GUID, for
                // example "RoleGender_" + RoleGUID.
                string RoleGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, ctSegRoleGUID));
                
                string RoleGenderKey = "RoleGender_" + RoleGUID;
                string RoleGender = Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, RoleGenderKey));
                
                string RolePermTableRatingKey = "RolePermTableRating_" + RoleGUID;
                double RolePermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RolePermTableRatingKey));
                
                string RoleTobaccoPremiumBasisKey = "RoleTobaccoPremiumBasis_" + RoleGUID;
                string RoleTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, RoleTobaccoPremiumBasisKey));
                
                string RoleIssueAgeKey = "RoleIssueAge_" + RoleGUID;
                int RoleIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, RoleIssueAgeKey));
                IssueAgeArray.Add(new int?(RoleIssueAge));
     
                AsHelper.AppendTo(ref RoleSexArray, (object)RoleGender);
                PermTableRatingArray.Add(new double?(RolePermTableRating));
                AsHelper.AppendTo(ref TobaccoPremiumBasisArray, (object)RoleTobaccoPremiumBasis);
            }
            
            // For product codes "08" and "80" the table start age comes from the first role's
            // issue age, not from the premiums data.
            if(SegmentProductCode == ProdWC || SegmentProductCode == ProdIntWCT)
            {           
                BaseEffectiveIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(IssueAgeArray, 0));
            }   
            
            // With a single life, the first role's gender and tobacco basis choose the mortality
            // table.
            string SegmentRoleSex = Convert.ToString(AsHelper.ItemAtIndex(RoleSexArray, Zero));
                   
            string BasePremiumSegTobaccoBasis = Convert.ToString(AsHelper.ItemAtIndex(TobaccoPremiumBasisArray, Zero));
    
            // With two or more lives, the individual values are replaced by the fixed codes held
            // in MortalityTableSLFTobaccoNCPITable1 and MortalityTableSLFNonTobaccoNCPITable2.
            if(NumLives > One)
            {                  
                SegmentRoleSex = MortalityTableSLFTobaccoNCPITable1;
                BasePremiumSegTobaccoBasis = MortalityTableSLFNonTobaccoNCPITable2;
            }
                        
            // The same variable is reused: it first names the SSPPL NCPI table, then the blended
            // table if the base age is young enough.
            string HardTableCOI_NCPI__FunctionCall__Name = Convert.ToString("SLF_SSPPL_NCPI_RATE");
               
            // Looks up the table definition for this name, sex and tobacco basis; the returned
            // dictionary is the input for the rate-filling call that follows.
            Dictionary<string,object> UITableCOI_NCPI__FunctionCall_1 = Function_WLIllustrationGetMortalityTable.Execute(illusCtx,HardTableCOI_NCPI__FunctionCall__Name,SegmentRoleSex,BasePremiumSegTobaccoBasis);             
            
            // Return Value of Function Call is not being used.
            string HardTableCOI_NCPI__FunctionCall_Error = Function_WLIllustrationCalcMortalityRateArray.Execute(illusCtx,HardTableCOI_NCPI__FunctionCall__Name,NumMortalityYears,BaseEffectiveIssueAge,UITableCOI_NCPI__FunctionCall_1,ref NCPIRateArray);
            
            
            // Only base effective issue ages under 17 take the blended-table pass; at 17 or older
            // the SSPPL rates stand unchanged.
            if(BaseEffectiveIssueAge < AGE_LIMT_NCET)
            {
            
            HardTableCOI_NCPI__FunctionCall__Name = Convert.ToString("SLF_WL_NCPI_BLENDED");
               
            // The blended lookup always uses the suffix code "00" as its tobacco basis, whatever
            // the segment's own basis was.
            UITableCOI_NCPI__FunctionCall_1 = Function_WLIllustrationGetMortalityTable.Execute(illusCtx,HardTableCOI_NCPI__FunctionCall__Name,SegmentRoleSex,MortalityTableSLFTobaccoNCPISuffix);                   
            
            // Return Value of Function Call is not being used.
            HardTableCOI_NCPI__FunctionCall_Error = Function_WLIllustrationCalcMortalityRateArray.Execute(illusCtx,HardTableCOI_NCPI__FunctionCall__Name,NumMortalityYears,BaseEffectiveIssueAge,UITableCOI_NCPI__FunctionCall_1,ref NCPIRateArrayOriginal);
            
            // Holds the chosen rate for one year before it is written back.
            double NCPIRateTemp = ZeroDecimal;
            
            // Walks every illustrated year, merging the two tables one year at a time.
            for(int ctMortalityYears = Zero; ctMortalityYears < NumMortalityYears; ctMortalityYears++)
            {    
                // Year index 0 is the first policy year, so the attained age equals the base
                // effective issue age in that year.
                int PolicyYear = ctMortalityYears;
                //calculates current age for policy year
                int ctMortalityAge = BaseEffectiveIssueAge + PolicyYear;
                
                // Start from the NCPI rate read from the first table.
                NCPIRateTemp = AsHelper.ToDouble(AsHelper.ItemAtIndex(NCPIRateArray, PolicyYear));
                
                // The blended rate is taken while the attained age is under 18, or for every year
                // when COIType is not "LIFE" and the product code is "04". For example, base age
                // 10 uses blended rates for years 0 to 7 (ages 10 to 17) and SSPPL rates from year
                // 8 (age 18) on.
                if(ctMortalityAge < AG_LIMTNCETC18D || ((COIType != "LIFE") && (SegmentProductCode == RateGroupProdTypeADB)))
                {
                    // PolicyYear and ctMortalityYears hold the same value, so this reads the
                    // blended rate for the same year.
                    NCPIRateTemp = AsHelper.ToDouble(AsHelper.ItemAtIndex(NCPIRateArrayOriginal, ctMortalityYears));
                }
                              
                // Overwrites the year in place; years not replaced keep the SSPPL rate read above.
                NCPIRateArray[ctMortalityYears] = new double?(NCPIRateTemp);

            }
                
            }
            
            // Joint Rating percent calculations.  
                  
            double JointRatingPercent =  ZeroDecimal;
            
            // Lives type "01" or product "08"/"80" take the first role's permanent table rating as
            // the multiplier.
            if(SegmentLivesType == RateGroupInsurProdTypeNR || SegmentProductCode == ProdWC || SegmentProductCode == ProdIntWCT)
                {
                    JointRatingPercent = AsHelper.ToDouble(AsHelper.ItemAtIndex(PermTableRatingArray, Zero));
                }
            
            // The two branches cannot both apply: the first needs lives type "01" or a product of
            // "08"/"80", and this one needs a lives type other than "01" with product "04". If
            // neither applies, the multiplier stays 0, and every rate becomes 0 in the final loop.
            if((!(SegmentLivesType == RateGroupInsurProdTypeNR)) && (SegmentProductCode == RateGroupProdTypeADB))
            
                {
                    // Taken from the premiums data and raised by 1, so a stored 0.5 gives a
                    // multiplier of 1.5.
                    JointRatingPercent = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey"));
                    JointRatingPercent += OneNumeric;
                }
                
             // ROPD NCPI rates.     
             if(SegmentProductCode == RateGroupProdTypeADB)
             {   
             // The ROPD rates use the first role's permanent table rating as their percent.
             double ROPDNCPIPercent = AsHelper.ToDouble(AsHelper.ItemAtIndex(PermTableRatingArray, Zero));                                
             
             // Create a list object and resize it with NCPIRate Array.
             List<double?> ROPDNCPIRateArray = new List<double?>();
             // Sized from the helper's length of NCPIRateArray, so the loop covers each year it
             // holds.
             AsHelper.Resize(ref ROPDNCPIRateArray,AsHelper.GetMinLength(NCPIRateArray));
             
             for(int ctSegmentRate =0;ctSegmentRate<ROPDNCPIRateArray.Count;ctSegmentRate++)
             {
             // Computed before the joint rating is applied, so ROPD rates use the unrated NCPI
             // rates. For example, a rate of 2.0 with a percent of 150 gives 2.0 × 150 × 0.001 =
             // 0.3. A null entry makes .Value throw.
             ROPDNCPIRateArray[ctSegmentRate] = NCPIRateArray[ctSegmentRate].Value * ROPDNCPIPercent * 0.001 ;
             }
             // Stored in the caller's dictionary under "ROPDNCPIRateArrayKey", so the caller sees
             // it after Execute returns.
             AsHelper.CollectionSetValue( PremiumsDataCollection, "ROPDNCPIRateArrayKey", ROPDNCPIRateArray);
             }
                
             // Sizes the list from the helper's length of its own contents before the final
             // scaling pass.
             AsHelper.Resize(ref NCPIRateArray,AsHelper.GetMinLength(NCPIRateArray)); 
             // Scales each year in place. For example, a rate of 1.2 with JointRatingPercent 100
             // gives 1.2 × 100 × 0.001 = 0.12. The (double) cast throws if an entry is null.
             for (int ctCreditedRateYears = 0; ctCreditedRateYears < NCPIRateArray.Count; ctCreditedRateYears++)
                {
                    //apply the rating percent to the NCPI rates
                    NCPIRateArray[ctCreditedRateYears] = (double)NCPIRateArray[ctCreditedRateYears] * ((double)(JointRatingPercent)) * 0.001;
                }   
                
            // The result is always "NA"; the real outputs are the ref list and the ROPD entry in
            // PremiumsDataCollection.
            return NA;
        }    
        
    #endregion
    }
}
