/*
 * Computes plus-premium arrays for an illustration and stores three result lists back into
 * DividendsDataCollection. It multiplies plus payments by premium triggers for each period and
 * scales them by premium frequency. It then applies a product-dependent rate factor and the
 * dividend factors. Execute reads from three dictionaries and the policy, writes only into
 * DividendsDataCollection, and returns that same dictionary. Lists are combined element by
 * element, and each result is cut to the length of its shortest input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library.Constants;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
  public static class Function_WLIllustrationCalcPlusPremium
  {
    /// <summary>
    /// Resolved from the Ninject kernel once, when the class is first used, and shared by every
    /// call to Execute.
    /// </summary>
    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    public static System.Collections.Generic.Dictionary<String,Object> Execute(global::FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<String,Object> DividendsInputDataCollection, System.Collections.Generic.Dictionary<String,Object> DividendsDataCollection, System.Collections.Generic.Dictionary<String,Object> PremiumsDataCollection)
    {
      var sMonthly="01";
      var sAnnual="12";
      // Divisor for annual modal payments, so a payment of 90 becomes 90 / 0.09 = 1000.
      double monthlyFactorAnnual=0.09;
      double payrollProtectionPremiumFreqFactorMonthlySSPPL=1d;
      double nonSystematicPaymentRateSSPPLAssumption=0d;
      System.Collections.Generic.List<Double?> outUnity=new List<double?>();
      double outSevenPayTestSsppl10000=0d;
      var productShortName=Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
      // Only this product lowers the rate factor, giving (1 - 0.1) / 12 = 0.075 instead of 1 / 12.
      if (productShortName=="SELDEVEX_PAR")
      {
      	nonSystematicPaymentRateSSPPLAssumption=0.1;
      }
      var premiumFrequencyKey=Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey"));
      // The empty list built here is replaced by the cast on the next line, which throws if the
      // stored value is some other type.
      System.Collections.Generic.List<Double?> premiumAmountsListM08=new List<double?>((int)(0));premiumAmountsListM08.AddRange(Enumerable.Repeat(new double?(0d), (int)(0)));
      premiumAmountsListM08=(System.Collections.Generic.List<Double?> )AsHelper.ItemAtIndex(PremiumsDataCollection, "PlusPaymentArrayKey");
      System.Collections.Generic.List<int?> premiumTriggersListM07=new List<int?>((int)(0));premiumTriggersListM07.AddRange(Enumerable.Repeat(new int?(0), (int)(0)));
      premiumTriggersListM07=(System.Collections.Generic.List<int?> )AsHelper.ItemAtIndex(DividendsDataCollection, "PremiumTriggerArrayKey");
      System.Collections.Generic.List<Double?> modalPlusPayments=new List<double?>();
      // If the frequency is neither "01" nor "12", modalPlusPayments and outUnity stay empty, so
      // all three stored arrays end up empty.
      if (premiumFrequencyKey==sMonthly)
      {
      	// The length is that of the shorter of the amounts and triggers, and a null entry in
      	// either throws on the double cast.
      	AsHelper.Resize(ref modalPlusPayments, AsHelper.GetMinLength(premiumAmountsListM08, premiumTriggersListM07));
      	for (int i=0;i<modalPlusPayments.Count;i++)
      	 modalPlusPayments[i]=(double)premiumAmountsListM08[i]*(double)premiumTriggersListM07[i];
      	// Monthly payments are used unscaled, as a copy of modalPlusPayments.
      	outUnity=AsHelper.DeepClone(modalPlusPayments);
      }
      if (premiumFrequencyKey==sAnnual)
      {
      	AsHelper.Resize(ref modalPlusPayments, AsHelper.GetMinLength(premiumAmountsListM08, premiumTriggersListM07));
      	for (int i=0;i<modalPlusPayments.Count;i++)
      	 modalPlusPayments[i]=(double)premiumAmountsListM08[i]*(double)premiumTriggersListM07[i];
      	// Annual payments are divided by 0.09 for each element.
      	AsHelper.Resize(ref outUnity, AsHelper.GetMinLength(modalPlusPayments));
      	for (int i=0;i<outUnity.Count;i++)
      	 outUnity[i]=(double)modalPlusPayments[i]/monthlyFactorAnnual;
      }
      // Rate factor shared by every period: 1 / 12 by default, or 0.075 for the product matched
      // above.
      outSevenPayTestSsppl10000=(payrollProtectionPremiumFreqFactorMonthlySSPPL-nonSystematicPaymentRateSSPPLAssumption)/12d;
      System.Collections.Generic.List<Double?> outInfiniteBenefitSsppl10000MSP=new List<double?>((int)(0));outInfiniteBenefitSsppl10000MSP.AddRange(Enumerable.Repeat(new double?(0d), (int)(0)));
      AsHelper.Resize(ref outInfiniteBenefitSsppl10000MSP, AsHelper.GetMinLength(outUnity));
      // For example, an annual payment of 90 with trigger 1 gives 1000, and 1000 times 0.075 is
      // stored as 75.00.
      for (int i=0;i<outInfiniteBenefitSsppl10000MSP.Count;i++)
       outInfiniteBenefitSsppl10000MSP[i]=AsHelper.Round(outSevenPayTestSsppl10000*(double)outUnity[i],2);
      System.Collections.Generic.List<Double?> dividendFactors=new List<double?>((int)(0));dividendFactors.AddRange(Enumerable.Repeat(new double?(0d), (int)(0)));
      dividendFactors=(System.Collections.Generic.List<Double?> )AsHelper.ItemAtIndex(DividendsInputDataCollection, "DividendFactorArrayKey");
      var yearsToIllustrate=AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
      System.Collections.Generic.List<Double?> allDividendFactors=new List<double?>();
      // RemoveItems is applied to this clone, not to dividendFactors, with yearsToIllustrate as
      // the only item passed.
      allDividendFactors=AsHelper.DeepClone<Double?>(dividendFactors);
      allDividendFactors=AsHelper.DeepClone(allDividendFactors);
      AsHelper.RemoveItems(allDividendFactors, new List<int>{yearsToIllustrate});
      System.Collections.Generic.List<Double?> outMonthlyPaymentBenefitSspplMonthlySSPPL=new List<double?>();
      // The result is cut to the shorter of the plus premiums and the remaining dividend factors.
      AsHelper.Resize(ref outMonthlyPaymentBenefitSspplMonthlySSPPL, AsHelper.GetMinLength(outInfiniteBenefitSsppl10000MSP, allDividendFactors));
      for (int i=0;i<outMonthlyPaymentBenefitSspplMonthlySSPPL.Count;i++)
       outMonthlyPaymentBenefitSspplMonthlySSPPL[i]=AsHelper.Round((double)outInfiniteBenefitSsppl10000MSP[i]*(double)allDividendFactors[i], 0);
      AsHelper.Resize(ref outMonthlyPaymentBenefitSspplMonthlySSPPL, AsHelper.GetMinLength(outMonthlyPaymentBenefitSspplMonthlySSPPL));
      // The annual figure is twelve times the rounded amount, so 30 becomes 360.
      for (int i=0;i<outMonthlyPaymentBenefitSspplMonthlySSPPL.Count;i++)
       outMonthlyPaymentBenefitSspplMonthlySSPPL[i]=(double)outMonthlyPaymentBenefitSspplMonthlySSPPL[i]*12d;
      // Callers read the three results from these keys of the dictionary that is returned.
      AsHelper.CollectionSetValue(DividendsDataCollection, "ModalPlusPaymentArrayKey", modalPlusPayments);
      AsHelper.CollectionSetValue(DividendsDataCollection, "PlusPremiumArrayKey", outInfiniteBenefitSsppl10000MSP);
      AsHelper.CollectionSetValue(DividendsDataCollection, "PUAPlusPremiumArrayKey", outMonthlyPaymentBenefitSspplMonthlySSPPL);
      return DividendsDataCollection;
    }
  }
}
