/*
 * Computes three pairs of account-value-weighted blended rates (fund, term and universal life)
 * from lists stored in a shared dictionary and writes the results back into that same dictionary.
 * Each section runs the same steps. It reads its active flag. It reads the account-value list and
 * the two rate lists (regular and restart). It seeds each result with the first rate. It then
 * replaces that seed with the sum of value times rate divided by total value, but only when the
 * total value is positive. The sections run one after another and share only the dictionary and
 * the helper, so their order does not change the results.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System.Linq;
    using System;
    using System.Collections.Generic;

    using Ninject;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;

    using AsHelper = FendeVan.Engine.Library.Helpers.Interface.IAsHelper;
    /// <summary>
    /// Derive Blended ETP Rates
    /// </summary>
    public static class Function_ULIllustrationGetETPBlendedRates
    {
        /// <summary>
        /// Helper resolved once from the Ninject kernel when the class is first used. Every
        /// conversion, dictionary read and write, and list resize in Execute goes through this
        /// single shared instance.
        /// </summary>
        private static readonly AsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<AsHelper>();

        /// <summary>
        /// Takes the dictionary that holds the ETP inputs and returns that same instance after six
        /// rate entries have been set on it. The inputs are the active flags and the account-value,
        /// rate and restart-rate lists for the fund, term and UL sections. Any cast of a stored
        /// list fails with InvalidCastException unless the stored object is a List&lt;double?&gt;.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> ETPsDataCollection)
        {
            double CONSTDOUBLENETEVENTTHRESHOLD = AsHelper.ToDouble(999999999999);
            // A section is blended only when its active flag converts to exactly this value (1).
            // Any other value, including 0, leaves that section's rates at the default.
            int CONSTINTLOWINDEX = AsHelper.ToInt(1);
            double CONSTDBLDEFAULTBLENDEDRATE = AsHelper.ToDouble(1);
            // Zero default used three ways: as the starting rate of every section, as the bound
            // that an account-value count must exceed, and as the bound that an account-value
            // total must exceed.
            double CONSTDBLDEF = AsHelper.ToDouble(0);
            int CONSTINTDEF = AsHelper.ToInt(0);
            int CONSTINTDEFNA = AsHelper.ToInt(-1);
            double CONSTDBLDEFNA = AsHelper.ToDouble(-1d);
            string CONSTSTRCHECKED = Convert.ToString("CHECKED");
            string CONSTSTRUNCHECKED = Convert.ToString("UNCHECKED");
            bool CONSTBOOLTRUE = AsHelper.ToBool(true);
            bool CONSTBOOLFALSE = AsHelper.ToBool(false);
            string CONSTSTR01 = Convert.ToString("01");
            string CONSTSTR00 = Convert.ToString("00");
            int CONSTINTACTIVE = AsHelper.ToInt(1);
            int CONSTINTINACTIVE = AsHelper.ToInt(0);
            string CONSTSTRNA = Convert.ToString("NA");
            double CONSTDBLPI = AsHelper.ToDouble(3.141592);
            int CONSTINTTWO = AsHelper.ToInt(2);
            string CONSTSTR01RPB_TERM_RATES = Convert.ToString("01");
            string CONSTSTR02RPB_TERM_RATES = Convert.ToString("02");
            string CONSTSTR01RPB_UL_RATES = Convert.ToString("01");
            string CONSTSTR02RPB_UL_RATES = Convert.ToString("02");
            string CONSTSTR01AssetBasedCoIMSubCat = Convert.ToString("01");
            string CONSTSTR03AssetBasedCoIMSubCat = Convert.ToString("03");
            string CONSTSTR01FundStatus = Convert.ToString("01");
            string CONSTSTR03FundStatus = Convert.ToString("12");
            string CONSTSTRT10 = Convert.ToString("T10");
            string CONSTSTRT10RPB = Convert.ToString("T10RPB");
            string CONSTSTRT15 = Convert.ToString("T15");
            string CONSTSTRT20 = Convert.ToString("T20");
            string CONSTSTRT30 = Convert.ToString("T30");
            string CONSTSTR01RPB_FUND_NET_RATES = Convert.ToString("01");
            string CONSTSTR02RPB_FUND_NET_RATES = Convert.ToString("02");
            string CONSTSTR03RPB_FUND_NET_RATES = Convert.ToString("03");
            string CONSTSTR01COIChargeBasis = Convert.ToString("01");
            string CONSTSTR03COIChargeBasis = Convert.ToString("03");
            string CONSTSTR02ALTERNATIVEINVESTSUBCAT = Convert.ToString("02");
            string CONSTSTR04ALTERNATIVEINVESTSUBCAT = Convert.ToString("04");
            string CONSTSTR37CURRENCY = Convert.ToString("37");
            string CONSTSTR01DEFAULTCEDINGCOMPANY = Convert.ToString("01");
            string CONSTSTR35DEFAULTINSUREDGENDER = Convert.ToString("35");
            string CONSTSTR20DEFAULTINSURANCECLASS = Convert.ToString("20");
            string CONSTSTR07DEFAULTPLAN = Convert.ToString("07");
            string CONSTSTR00UNDERWRITINGREQ = Convert.ToString("00");
            string CONSTSTR01MORBIDITYTABLE = Convert.ToString("01");
            string CONSTSTR02MORBIDITYTABLE = Convert.ToString("02");
            string CONSTSTR01MORTALITYTABLE = Convert.ToString("01");
            string CONSTSTR02MORTALITYTABLE = Convert.ToString("02");
            string CONSTSTR00PREMIUMPATTERN = Convert.ToString("00");
            string CONSTSTR11PREMIUMS = Convert.ToString("11");
            string CONSTSTR10PREMIUMS = Convert.ToString("10");
            string CONSTSTR79TRADITIONALTERMPRODUCTID = Convert.ToString("79");
            string CONSTSTR01ALTERNATIVEPRODUCTID = Convert.ToString("01");
            string CONSTSTR04ALTERNATIVEPRODUCTID = Convert.ToString("04");
            string CONSTSTR71UNIVERSALLIFEPRODUCTID = Convert.ToString("71");
            string CONSTSTR34ADD_IN_BENEFIT_CATEGORY = Convert.ToString("34");
            string CONSTSTR01RATE_RETURN_RATE_TYPE = Convert.ToString("01");
            string CONSTSTR02RATE_RETURN_RATE_TYPE = Convert.ToString("02");
            string CONSTSTR03RATE_RETURN_RATE_TYPE = Convert.ToString("03");
            string CONSTSTR04RATE_RETURN_RATE_TYPE = Convert.ToString("04");
            string CONSTSTR01BENEFITS_COLA_RIDER = Convert.ToString("01");
            string CONSTSTR02BENEFITS_COLA_RIDER = Convert.ToString("02");
            string CONSTSTR34BENEFITCATEGORY = Convert.ToString("34");
            string CONSTSTR300BENEFITCODE = Convert.ToString("300");
            string CONSTSTR341BENEFITCODE = Convert.ToString("341");
            string CONSTSTR301BENEFITCODE = Convert.ToString("301");
            string CONSTSTR340BENEFITCODE = Convert.ToString("340");
            string CONSTSTR701BENEFITCODE = Convert.ToString("701");
            string CONSTSTR700BENEFITCODE = Convert.ToString("700");
            string CONSTSTR3401BENEFITCODE = Convert.ToString("3401");
            string CONSTSTR3402BENEFITCODE = Convert.ToString("3402");
            string CONSTSTR3403BENEFITCODE = Convert.ToString("3403");
            string CONSTSTR131BENEFITCODE = Convert.ToString("131");
            string CONSTSTR137BENEFITCODE = Convert.ToString("137");
            string CONSTSTR520BENEFITCODE = Convert.ToString("520");
            string CONSTSTR530BENEFITCODE = Convert.ToString("530");
            string CONSTSTR700BENEFITTYPECODE = Convert.ToString("700");
            string CONSTSTR701BENEFITTYPECODE = Convert.ToString("701");
            string CONSTSTR01RATINGBASISS = Convert.ToString("01");
            string CONSTSTR02RATINGBASISS = Convert.ToString("02");
            string CONSTSTR01SMOKER_STATUS_CODE = Convert.ToString("01");
            string CONSTSTR02SMOKER_STATUS_CODE = Convert.ToString("02");
            string CONSTSTR03SMOKER_STATUS_CODE = Convert.ToString("03");
            string CONSTSTR01GENDER = Convert.ToString("01");
            string CONSTSTR02GENDER = Convert.ToString("02");
            string CONSTSTR01DISCOUNTPROGRAMTYPE = Convert.ToString("01");
            string CONSTSTR02DISCOUNTPROGRAMTYPE = Convert.ToString("02");
            string CONSTSTR03DISCOUNTPROGRAMTYPE = Convert.ToString("03");
            string CONSTSTR04DISCOUNTPROGRAMTYPE = Convert.ToString("04");
            string CONSTSTR05DISCOUNTPROGRAMTYPE = Convert.ToString("05");
            string CONSTSTR01UNDERWRITINTENDCATEGORY = Convert.ToString("01");
            string CONSTSTR02UNDERWRITINTENDCATEGORY = Convert.ToString("02");
            string CONSTSTR03UNDERWRITINTENDCATEGORY = Convert.ToString("03");
            string CONSTSTR04UNDERWRITINTENDCATEGORY = Convert.ToString("04");
            string CONSTSTR22UNDSUBCLASS = Convert.ToString("22");
            string CONSTSTR34UNDSUBCLASS = Convert.ToString("34");
            string CONSTSTR75OPTOUTFLAGS = Convert.ToString("75");
            string CONSTSTR76OPTOUTFLAGS = Convert.ToString("76");
            string CONSTSTR77OPTOUTFLAGS = Convert.ToString("77");
            string CONSTSTR78OPTOUTFLAGS = Convert.ToString("78");
            string CONSTSTR08CHANGEREASON = Convert.ToString("08");
            string CONSTSTR80VENDOR = Convert.ToString("80");
            string CONSTSTR01MODELINGLEVEL = Convert.ToString("01");
            string CONSTSTR02MODELINGLEVEL = Convert.ToString("02");
            int INTMINLENGTH = AsHelper.ToInt(3);
            int INTONE = AsHelper.ToInt(CONSTINTLOWINDEX);
            int INTTWO = AsHelper.ToInt(CONSTINTTWO);
            // Fund results start at 0 and keep that value unless the fund section is active and
            // its account-value list is non-empty.
            double toBlendedRate = AsHelper.ToDouble(CONSTDBLDEF);
            double tfBlendedRate = AsHelper.ToDouble(CONSTDBLDEF);
            // The fund active flag is read from the dictionary and converted to int before it is
            // compared with 1.
            int toIsBlendedRateActive = AsHelper.ToInt(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_ActiveKey"));
            if ((toIsBlendedRateActive == CONSTINTLOWINDEX))
            {
                System.Collections.Generic.List<double?> toBlendedFundAccountValue = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                toBlendedFundAccountValue.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                // The stored account-value list replaces the local variable. Its entries are the
                // weights for both fund rate lists.
                toBlendedFundAccountValue = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_FA_ArrayKey");
                int toFANumberOfElements = toBlendedFundAccountValue.Count;
                // An empty account-value list skips the whole fund computation, so the rate lists
                // are never read and both fund results stay 0.
                if ((toFANumberOfElements > CONSTINTDEF))
                {
                    System.Collections.Generic.List<double?> toBlendedEETProducts = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                    toBlendedEETProducts.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                    // Regular fund rates, paired index by index with the account values.
                    toBlendedEETProducts = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Rate_ArrayKey");
                    System.Collections.Generic.List<double?> toBlendedRESTARTEETProducts = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                    toBlendedRESTARTEETProducts.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                    // Restart fund rates, weighted by the same account values as the regular
                    // rates.
                    toBlendedRESTARTEETProducts = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey");
                    // Seeds both fund results with the first entry of each rate list. These seeds
                    // are what gets stored when the account values add up to zero or less.
                    toBlendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(toBlendedEETProducts, 0));
                    tfBlendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(toBlendedRESTARTEETProducts, 0));
                    // Enumerable.Sum over double? skips null entries and returns 0 for a list made
                    // only of nulls. The cast to double therefore never sees a null here.
                    double toBlendedFundAccountValueTotal = (double)System.Linq.Enumerable.Sum(toBlendedFundAccountValue);
                    // A positive total is required before dividing, so a zero total cannot cause a
                    // division by zero. A zero or negative total keeps the first-rate seeds.
                    if ((toBlendedFundAccountValueTotal > CONSTDBLDEF))
                    {
                        System.Collections.Generic.List<double?> toBlendedEETProductsMulpBlendedFundAccountValue = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                        toBlendedEETProductsMulpBlendedFundAccountValue.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                        // The product list is sized by AsHelper.GetMinLength over the
                        // account-value and regular-rate lists. Resize receives the list by ref so
                        // it can replace it, and the loop below runs to the resulting count.
                        AsHelper.Resize<double?>(ref toBlendedEETProductsMulpBlendedFundAccountValue, AsHelper.GetMinLength(toBlendedFundAccountValue, toBlendedEETProducts));
                        for (int loopCount = 0; (loopCount < toBlendedEETProductsMulpBlendedFundAccountValue.Count); loopCount = (loopCount + 1))
                        {
                            // Each slot holds account value times rate at the same index. Casting
                            // a null entry of either list to double throws
                            // InvalidOperationException, even though the sum above ignored nulls.
                            toBlendedEETProductsMulpBlendedFundAccountValue[loopCount] = (double)toBlendedFundAccountValue[loopCount] * (double)toBlendedEETProducts[loopCount];
                        }
                        double toBlendedEETProductsMulpBlendedFundAccountValueTotal = (double)System.Linq.Enumerable.Sum(toBlendedEETProductsMulpBlendedFundAccountValue);
                        // The weighted average is the sum of products divided by the total account
                        // value. For example, values [100, 300] with rates [0.02, 0.04] give (2 +
                        // 12) / 400 = 0.035.
                        toBlendedRate = toBlendedEETProductsMulpBlendedFundAccountValueTotal / toBlendedFundAccountValueTotal;
                        toBlendedEETProductsMulpBlendedFundAccountValue = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                        toBlendedEETProductsMulpBlendedFundAccountValue.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                        // The product list is rebuilt and resized against the restart-rate list,
                        // so the restart result may pair a different number of entries than the
                        // regular result.
                        AsHelper.Resize<double?>(ref toBlendedEETProductsMulpBlendedFundAccountValue, AsHelper.GetMinLength(toBlendedFundAccountValue, toBlendedRESTARTEETProducts));
                        for (int loopCount = 0; (loopCount < toBlendedEETProductsMulpBlendedFundAccountValue.Count); loopCount = (loopCount + 1))
                        {
                            toBlendedEETProductsMulpBlendedFundAccountValue[loopCount] = (double)toBlendedFundAccountValue[loopCount] * (double)toBlendedRESTARTEETProducts[loopCount];
                        }
                        toBlendedEETProductsMulpBlendedFundAccountValueTotal = (double)System.Linq.Enumerable.Sum(toBlendedEETProductsMulpBlendedFundAccountValue);
                        // Restart fund rate computed with the same formula. With the same values
                        // [100, 300] and restart rates [0.01, 0.05], the result is (1 + 15) / 400
                        // = 0.04.
                        tfBlendedRate = toBlendedEETProductsMulpBlendedFundAccountValueTotal / toBlendedFundAccountValueTotal;
                    }
                }
            }
            // Both fund results are written even when the section is inactive. In that case the
            // stored values are the 0 defaults, so later readers always find these two keys set.
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Blended_RateKey", toBlendedRate);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_RESTART_Blended_RateKey", tfBlendedRate);
            // Term results start at 0 and are computed independently of the fund section. They use
            // the same active-flag, non-empty and positive-total gates.
            double tdtBlendedRate = AsHelper.ToDouble(CONSTDBLDEF);
            double tdfBlendedRate = AsHelper.ToDouble(CONSTDBLDEF);
            // The term active flag must convert to 1 for either term rate to be derived.
            int tdtIsBlendedRateActive = AsHelper.ToInt(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_ActiveKey"));
            if ((tdtIsBlendedRateActive == CONSTINTLOWINDEX))
            {
                System.Collections.Generic.List<double?> tdtBlendedTermAccountValue = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                tdtBlendedTermAccountValue.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                // The term account values weight both term rate lists. An empty list leaves both
                // term results at 0.
                tdtBlendedTermAccountValue = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_ArrayKey");
                int tdtFANumberOfElements = tdtBlendedTermAccountValue.Count;
                // The term rate lists are read only past this check, so an inactive or empty term
                // section never touches them.
                if ((tdtFANumberOfElements > CONSTINTDEF))
                {
                    System.Collections.Generic.List<double?> toBlendedDetProducts = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                    toBlendedDetProducts.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                    // Regular term rates, paired with the term account values by index.
                    toBlendedDetProducts = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Rate_ArrayKey");
                    System.Collections.Generic.List<double?> toBlendedRESTARTDeTProducts = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                    toBlendedRESTARTDeTProducts.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                    // Restart term rates, blended with the same account-value weights.
                    toBlendedRESTARTDeTProducts = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Rate_Restart_ArrayKey");
                    // The first entry of each term rate list becomes that rate's result when the
                    // term account values do not add up to a positive number.
                    tdtBlendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(toBlendedDetProducts, 0));
                    tdfBlendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(toBlendedRESTARTDeTProducts, 0));
                    // Null account values are skipped by the sum but would still throw when cast
                    // to double inside the product loops below.
                    double tdtBlendedTermAccountValueTotal = (double)System.Linq.Enumerable.Sum(tdtBlendedTermAccountValue);
                    // Division happens only past this check, so the divisor is always strictly
                    // positive.
                    if ((tdtBlendedTermAccountValueTotal > CONSTDBLDEF))
                    {
                        System.Collections.Generic.List<double?> toBlendedDetProductsMulpBlendedFundAccountValue = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                        toBlendedDetProductsMulpBlendedFundAccountValue.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                        // Products for the regular term rate, sized by GetMinLength over the term
                        // account values and the regular term rates.
                        AsHelper.Resize<double?>(ref toBlendedDetProductsMulpBlendedFundAccountValue, AsHelper.GetMinLength(tdtBlendedTermAccountValue, toBlendedDetProducts));
                        for (int loopCount = 0; (loopCount < toBlendedDetProductsMulpBlendedFundAccountValue.Count); loopCount = (loopCount + 1))
                        {
                            // Account value times regular term rate at the same index.
                            toBlendedDetProductsMulpBlendedFundAccountValue[loopCount] = (double)tdtBlendedTermAccountValue[loopCount] * (double)toBlendedDetProducts[loopCount];
                        }
                        double toBlendedDET_Product_Multp_BSending_Fund_AV = (double)System.Linq.Enumerable.Sum(toBlendedDetProductsMulpBlendedFundAccountValue);
                        // Regular term blended rate, as a weighted mean. For example, values [200,
                        // 200] with rates [0.03, 0.05] give (6 + 10) / 400 = 0.04.
                        tdtBlendedRate = toBlendedDET_Product_Multp_BSending_Fund_AV / tdtBlendedTermAccountValueTotal;
                        toBlendedDetProductsMulpBlendedFundAccountValue = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                        toBlendedDetProductsMulpBlendedFundAccountValue.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                        // A fresh product list is sized against the restart term rates before the
                        // restart loop overwrites it.
                        AsHelper.Resize<double?>(ref toBlendedDetProductsMulpBlendedFundAccountValue, AsHelper.GetMinLength(tdtBlendedTermAccountValue, toBlendedRESTARTDeTProducts));
                        for (int loopCount = 0; (loopCount < toBlendedDetProductsMulpBlendedFundAccountValue.Count); loopCount = (loopCount + 1))
                        {
                            toBlendedDetProductsMulpBlendedFundAccountValue[loopCount] = (double)tdtBlendedTermAccountValue[loopCount] * (double)toBlendedRESTARTDeTProducts[loopCount];
                        }
                        toBlendedDET_Product_Multp_BSending_Fund_AV = (double)System.Linq.Enumerable.Sum(toBlendedDetProductsMulpBlendedFundAccountValue);
                        // The restart term rate is divided by the same account-value total as the
                        // regular term rate.
                        tdfBlendedRate = toBlendedDET_Product_Multp_BSending_Fund_AV / tdtBlendedTermAccountValueTotal;
                    }
                }
            }
            // Both term keys are set on every call, holding the blended value, the first-rate seed
            // or 0.
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Blended_RateKey", tdtBlendedRate);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_RESTART_Blended_RateKey", tdfBlendedRate);
            // UL results start at 0 and follow the same three gates as the fund and term sections.
            double tUBlendedRate = AsHelper.ToDouble(CONSTDBLDEF);
            double tUfBlendedRate = AsHelper.ToDouble(CONSTDBLDEF);
            // The UL active flag must convert to 1 for either UL rate to be derived.
            int tUIsBlendedRateActive = AsHelper.ToInt(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_ActiveKey"));
            if ((tUIsBlendedRateActive == CONSTINTLOWINDEX))
            {
                System.Collections.Generic.List<double?> tUBlendedDetProductAccountValue = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                tUBlendedDetProductAccountValue.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                // The stored UL account-value list supplies the weights for both UL rate lists.
                tUBlendedDetProductAccountValue = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
                int tUFANumberOfElements = tUBlendedDetProductAccountValue.Count;
                // An empty UL account-value list leaves both UL results at 0, and the UL rate
                // lists are not read.
                if ((tUFANumberOfElements > CONSTINTDEF))
                {
                    System.Collections.Generic.List<double?> tUBlendedULProducts = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                    tUBlendedULProducts.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                    // Regular UL rates, paired with the UL account values index by index.
                    tUBlendedULProducts = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_ArrayKey");
                    System.Collections.Generic.List<double?> toBlendedRESTARTULProducts = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                    toBlendedRESTARTULProducts.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                    // Restart UL rates, weighted by the same UL account values.
                    toBlendedRESTARTULProducts = (System.Collections.Generic.List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey");
                    // The first entry of each UL rate list is the result when the UL account
                    // values total zero or less.
                    tUBlendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(tUBlendedULProducts, 0));
                    tUfBlendedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(toBlendedRESTARTULProducts, 0));
                    // The UL account-value total is the shared denominator for both UL averages.
                    double toBlendedUL_AV_Total = (double)System.Linq.Enumerable.Sum(tUBlendedDetProductAccountValue);
                    // Only a strictly positive total lets the weighted averages replace the
                    // first-rate seeds.
                    if ((toBlendedUL_AV_Total > CONSTDBLDEF))
                    {
                        System.Collections.Generic.List<double?> tUBlendedULProdMulpBlendedDETProdAccountValue = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                        tUBlendedULProdMulpBlendedDETProdAccountValue.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                        // Products for the regular UL rate, sized by GetMinLength over the UL
                        // account values and the regular UL rates.
                        AsHelper.Resize<double?>(ref tUBlendedULProdMulpBlendedDETProdAccountValue, AsHelper.GetMinLength(tUBlendedDetProductAccountValue, tUBlendedULProducts));
                        for (int loopCount = 0; (loopCount < tUBlendedULProdMulpBlendedDETProdAccountValue.Count); loopCount = (loopCount + 1))
                        {
                            // Account value times regular UL rate at the same index. A null in
                            // either entry throws here.
                            tUBlendedULProdMulpBlendedDETProdAccountValue[loopCount] = (double)tUBlendedDetProductAccountValue[loopCount] * (double)tUBlendedULProducts[loopCount];
                        }
                        double tUBlendedUL_Product_Multp_BRESTARTDET_Product_AV = (double)System.Linq.Enumerable.Sum(tUBlendedULProdMulpBlendedDETProdAccountValue);
                        // For example, values [50, 150] with rates [0.02, 0.06] give (1 + 9) / 200
                        // = 0.05.
                        tUBlendedRate = tUBlendedUL_Product_Multp_BRESTARTDET_Product_AV / toBlendedUL_AV_Total;
                        tUBlendedULProdMulpBlendedDETProdAccountValue = new System.Collections.Generic.List<double?>(AsHelper.ToInt(0));
                        tUBlendedULProdMulpBlendedDETProdAccountValue.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                        // The product list is rebuilt and resized against the restart UL rates for
                        // the second average.
                        AsHelper.Resize<double?>(ref tUBlendedULProdMulpBlendedDETProdAccountValue, AsHelper.GetMinLength(tUBlendedDetProductAccountValue, toBlendedRESTARTULProducts));
                        for (int loopCount = 0; (loopCount < tUBlendedULProdMulpBlendedDETProdAccountValue.Count); loopCount = (loopCount + 1))
                        {
                            tUBlendedULProdMulpBlendedDETProdAccountValue[loopCount] = (double)tUBlendedDetProductAccountValue[loopCount] * (double)toBlendedRESTARTULProducts[loopCount];
                        }
                        tUBlendedUL_Product_Multp_BRESTARTDET_Product_AV = (double)System.Linq.Enumerable.Sum(tUBlendedULProdMulpBlendedDETProdAccountValue);
                        // Restart UL blended rate, computed over the same total as the regular UL
                        // rate.
                        tUfBlendedRate = tUBlendedUL_Product_Multp_BRESTARTDET_Product_AV / toBlendedUL_AV_Total;
                    }
                }
            }
            // Both UL keys are written whether or not the UL section was active.
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Blended_RateKey", tUBlendedRate);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_RESTART_Blended_RateKey", tUfBlendedRate);
            // Returns the caller's own dictionary instance, now holding all six blended-rate keys.
            return ETPsDataCollection;
        }
    }
}
