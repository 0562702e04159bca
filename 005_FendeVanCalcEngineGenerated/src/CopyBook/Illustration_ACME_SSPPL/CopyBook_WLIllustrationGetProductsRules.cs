/*
 * Reads the policy's ProductShortName and, for two recognised names, writes rate-table description
 * strings and numeric rule values into genCtx. Each branch fills its own set of fields, and the
 * two sets are not identical. Only the SSPPL branch sets RPURateDescription. Only the PAR branch
 * sets the RPU NSP and rating-factor descriptions, the interest rates for dividends and PUA, the
 * loan, withdrawal, enhancement and plus-premium minimums, and the plus-premium load factor. A
 * name matching neither branch leaves all of these fields unchanged.
 */
using System;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_SSPPL;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;
namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_SSPPL
{
    public class CopyBook_WLIllustrationGetProductsRules : ICopybook
    {
        #region Public Methods

        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            // Get the interface object for all helpers
            IAsHelper ai = NinjectKernelHelper.GetAsHelper();
            // The field is fetched through the kernel's IPolicyTool by name. Convert.ToString
            // turns a null result into an empty string, which matches neither branch below.
            genCtx.ProductShortName = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
            
            // The comparison is exact and case-sensitive. The two checks are separate ifs rather
            // than if/else, but because the two names differ, at most one branch runs.
            if (genCtx.ProductShortName == "SLF_SSPPL")
            {
                genCtx.GCSVRateDescription = Convert.ToString("SLF_SSPPL_CV");
                genCtx.MortalityTableRateDescription = Convert.ToString("SLF_SSPPL_MORT_RATE");
                genCtx.MortalityFactorProductFromRules = Convert.ToString("SSPPL");
                genCtx.NCPIRateDescription = Convert.ToString("SLF_SSPPL_NCPI_RATE");
                genCtx.JuvenileNCPIRateDescription = Convert.ToString("SLF_WL_NCPI_BLENDED");
                genCtx.NPRRateDescription = Convert.ToString("SLF_SSPPL_NPR_RATE");
                genCtx.RatingFactorJointTableDescription = Convert.ToString("SLF_SSPPL_JOINT_RATING");
                genCtx.RatingFactorSingleTableDescription = Convert.ToString("SLF_SSPPL_SINGLE_RATING");
                genCtx.RPURateDescription = Convert.ToString("SLF_SSPPL_RPU");
                // The joint rating interest rate is 0.065 for this product, against 0.025 in the
                // other branch.
                genCtx.JointRatingIntRateFromRules = ai.ToDouble(0.065);
                // Four quick-compare columns are set here, the same count as the QC1 to QC4
                // columns the report copybook fills.
                genCtx.NUMBER_OF_QUICK_COMPARE = ai.ToInt(4);
            }
            
            // This branch sets NUMBER_OF_QUICK_COMPARE to 0 and adds the minimum amounts, the
            // dividend and PUA rates, and the load factor, none of which the first branch sets.
            if (genCtx.ProductShortName == "SLF_PAR")
            {
                genCtx.GCSVRateDescription = Convert.ToString("SLF_PAR_GCSV");
                genCtx.MortalityTableRateDescription = Convert.ToString("SLF_PAR_MORT");
                genCtx.MortalityFactorProductFromRules = Convert.ToString("SPAR");
                genCtx.NCPIRateDescription = Convert.ToString("SLF_PAR_NCPI");
                genCtx.JuvenileNCPIRateDescription = Convert.ToString("SLF_WL_NCPI_BLENDED");
                genCtx.NPRRateDescription = Convert.ToString("SLF_SSPPL_NPR_RATE");
                genCtx.RatingFactorJointTableDescription = Convert.ToString("SLF_PAR_JOINT_RATING");
                genCtx.RatingFactorSingleTableDescription = Convert.ToString("SLF_PAR_SINGLE_RATING");
                genCtx.RPU_NSP_RateDescription = Convert.ToString("SLF_PAR_RPU_NSP");
                genCtx.RPURatingFactorDescription = Convert.ToString("SLF_PAR_RPU_RF");
                genCtx.DivPUA_GIntRateFromRules = ai.ToDouble(0.035);
                genCtx.DODInterestRateFromRules = ai.ToDouble(0.0225);
                genCtx.JointRatingIntRateFromRules = ai.ToDouble(0.025);
                genCtx.MinimumLoanFromRules = ai.ToDouble(250);
                genCtx.MinimumWithdrawalFromRules = ai.ToDouble(250);
                genCtx.MinimumEnhancementAmount = ai.ToDouble(1000);
                genCtx.MinimumPlusPremiumAmount = ai.ToDouble(1000);
                genCtx.NUMBER_OF_QUICK_COMPARE = ai.ToInt(0);
                genCtx.PlusPremiumLoadFactor = ai.ToDouble(0.1);
            }
        }

        #endregion

    }
}
