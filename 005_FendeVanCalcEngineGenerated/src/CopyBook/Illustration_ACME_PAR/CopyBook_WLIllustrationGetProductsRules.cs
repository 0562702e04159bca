/*
 * Loads product-specific rule settings into the generated context, based on the policy's product
 * short name. Table description strings and numeric limits are written to genCtx fields, which
 * later steps can read. Only two names are recognised, and each one fills its own set of fields.
 * Any other name leaves every field at its previous value.
 */
using System;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Infrastructure;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library;
using System.Diagnostics;
using System.Dynamic;
using FendeVan.Engine.Library.Helpers;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_PAR;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_PAR
{
    public class CopyBook_WLIllustrationGetProductsRules : ICopybook
    {
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
			#region AsHelper Declarations
			IAsHelper ai = NinjectKernelHelper.GetAsHelper();
			#endregion
			#region Step_477
			genCtx.ProductShortName = System.Convert.ToString((NinjectKernelHelper.GetKernel().Get<IPolicyTool>()).GetPolicyField(illusCtx.Policy, "ProductShortName"));
            #endregion

			#region Step_478
			// This is an exact, case-sensitive string comparison. A name that differs only in
			// letter case matches neither branch.
			if (genCtx.ProductShortName == "SLF_SSPPL")
			#endregion
			{
				#region Step_479
				genCtx.GCSVRateDescription = System.Convert.ToString("SLF_SSPPL_CV");
				#endregion
				#region Step_480
				genCtx.MortalityTableRateDescription = System.Convert.ToString("SLF_SSPPL_MORT_RATE");
				#endregion
				#region Step_481
				genCtx.MortalityFactorProductFromRules = System.Convert.ToString("SSPPL");
				#endregion
				#region Step_482
				genCtx.NCPIRateDescription = System.Convert.ToString("SLF_SSPPL_NCPI_RATE");
				#endregion
				#region Step_483
				genCtx.JuvenileNCPIRateDescription = System.Convert.ToString("SLF_WL_NCPI_BLENDED");
				#endregion
				#region Step_484
				genCtx.NPRRateDescription = System.Convert.ToString("SLF_SSPPL_NPR_RATE");
				#endregion
				#region Step_487
				genCtx.RatingFactorJointTableDescription = System.Convert.ToString("SLF_SSPPL_JOINT_RATING");
				#endregion
				#region Step_488
				genCtx.RatingFactorSingleTableDescription = System.Convert.ToString("SLF_SSPPL_SINGLE_RATING");
				#endregion
				#region Step_485
				// This branch sets RPURateDescription, while the PAR branch sets
				// RPU_NSP_RateDescription and RPURatingFactorDescription instead. So the RPU
				// fields a later step finds filled depend on the product.
				genCtx.RPURateDescription = System.Convert.ToString("SLF_SSPPL_RPU");
				#endregion
				#region Step_492
				// The joint rating interest rate differs by product: 0.065 here and 0.025 in the
				// PAR branch.
				genCtx.JointRatingIntRateFromRules = ai.ToDouble(0.065);
				#endregion
				#region Step_489
				// The quick-compare count is 4 for this product and 0 for PAR. Both branches set
				// it, so neither product inherits the other's value.
				genCtx.NUMBER_OF_QUICK_COMPARE = ai.ToInt(4);
				#endregion
			}
			#region Step_494
			// This is a separate if rather than an else, but the two names are distinct, so at
			// most one branch runs.
			if (genCtx.ProductShortName == "SLF_PAR")
			#endregion
			{
				#region Step_495
				genCtx.GCSVRateDescription = System.Convert.ToString("SLF_PAR_GCSV");
				#endregion
				#region Step_478
				genCtx.MortalityTableRateDescription = System.Convert.ToString("SLF_PAR_MORT");
				#endregion
				#region Step_497
				genCtx.MortalityFactorProductFromRules = System.Convert.ToString("SPAR");
				#endregion
				#region Step_498
				genCtx.NCPIRateDescription = System.Convert.ToString("SLF_PAR_NCPI");
				#endregion
				#region Step_499
				genCtx.JuvenileNCPIRateDescription = System.Convert.ToString("SLF_WL_NCPI_BLENDED");
				#endregion
				#region Step_500
				genCtx.NPRRateDescription = System.Convert.ToString("SLF_SSPPL_NPR_RATE");
				#endregion
				#region Step_503
				genCtx.RatingFactorJointTableDescription = System.Convert.ToString("SLF_PAR_JOINT_RATING");
				#endregion
				#region Step_504
				genCtx.RatingFactorSingleTableDescription = System.Convert.ToString("SLF_PAR_SINGLE_RATING");
				#endregion
				#region Step_505
				genCtx.RPU_NSP_RateDescription = System.Convert.ToString("SLF_PAR_RPU_NSP");
				#endregion
				#region Step_506
				genCtx.RPURatingFactorDescription = System.Convert.ToString("SLF_PAR_RPU_RF");
				#endregion
				#region Step_514
				// The dividend, loan, withdrawal, enhancement and plus-premium values are set only
				// for this product. Under the SSPPL branch, these fields keep whatever values they
				// already held.
				genCtx.DivPUA_GIntRateFromRules = ai.ToDouble(0.035);
				#endregion
				#region Step_512
				genCtx.DODInterestRateFromRules = ai.ToDouble(0.0225);
				#endregion
				#region Step_515
				genCtx.JointRatingIntRateFromRules = ai.ToDouble(0.025);
				#endregion
				#region Step_517
				genCtx.MinimumLoanFromRules = ai.ToDouble(250);
				#endregion
				#region Step_520
				genCtx.MinimumWithdrawalFromRules = ai.ToDouble(250);
				#endregion
				#region Step_521
				genCtx.MinimumEnhancementAmount = ai.ToDouble(1000);
				#endregion
				#region Step_522
				genCtx.MinimumPlusPremiumAmount = ai.ToDouble(1000);
				#endregion
				#region Step_523
				genCtx.NUMBER_OF_QUICK_COMPARE = ai.ToInt(0);
				#endregion
				#region Step_524
				genCtx.PlusPremiumLoadFactor = ai.ToDouble(0.1);
				#endregion
			}
        }
    }
}
