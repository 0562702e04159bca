/*
 * Gathers premium and commission settings for one illustration run from the transactions on the
 * policy's first illustration request, and stores them back into the caller's input collection. It
 * reads the policy fee and GUID through the policy tool, and reads the effective date, request
 * GUID and years to illustrate from the input collection. It then walks the transactions and keeps
 * those whose IllustrationRequestGUID matches the requested one. Planned-premium transactions set
 * the specified premium and solve type, and commission-override transactions set the commission
 * rate. The same dictionary is changed in place and returned, so callers see the five written keys
 * whether or not they use the return value.
 */
using System;
using FendeVan.Engine.Library;
using System.Collections.Generic;
using FendeVan.Engine.Library.Dcl;
using System.Linq;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Parameters;
using Ninject.Syntax;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    /// <summary>
    /// Keeps no state between calls apart from the shared AsHelper field. Everything Execute works
    /// on comes from its two arguments or from services resolved through the Ninject kernel.
    /// </summary>
    public static class Function_CIIIllustrationGetIllusTxnData
    {
        /// <summary>
        /// Requires illusCtx.Policy to hold at least one illustration request, because First()
        /// throws InvalidOperationException on an empty sequence. The collection is expected to
        /// carry the request GUID key that filters the transactions. The method returns the same
        /// dictionary it was given, after setting PremiumFrequencyKey, SolveTypeKey,
        /// SpecifiedPremiumKey, PolicyFeeKey and CommissionOverrideRateKey.
        /// </summary>
        public static Dictionary<string, Object> Execute(IllustrationContext illusCtx, Dictionary<string, Object> IllustrationInputDataCollection)
        {
             
            // i_declare variables
            double lv_maximumCoiCutoffAge;
            int lv_val_signing;
            double lv_one;
            double lv_zero;
            int lv_twelve;
            int lv_eleven;
            double lv_negativeOne;
            string lv_valChecked;
            string lv_valUnchecked;
            bool lv_valTrue;
            bool lv_valFalse;
            string lv_valStateAK;
            string lv_valPremiaState;
            int lv_valInt;
            int lv_valIntZero;
            string lv_valNotApplicable;
            double lv_valDoubleUsedRepeatedly;
            int lv_valTwo;
            string lv_valUsageTypeLife;
            string lv_valUsageTypeSettlementLife;
            string lv_valAttributeTypeHomeCountryCode;
            string lv_valCountryCodeUS;
            string lv_valTransactionModeCheck;
            string lv_valTransactionModeWire;
            string lv_valUsaCountryCode;
            string lv_valTransactionModePremiumList;
            string lv_valTransactionModeSalaryDeductionList;
            string lv_valTransactionModeCreditCard;
            string lv_valTransactionModeDirectBilled;
            string lv_valStateInd;
            string lv_valStateNone;
            int lv_valDuration100;
            int lv_valDuration65;
            int lv_valDuration60;
            int lv_valAge60;
            int lv_valAge70;
            int lv_valDuration70;
            int lv_valAge25;
            int lv_valDuration17;
            int lv_valDuration18;
            int lv_valDuration16;
            double lv_valMinInterestRate;
            double lv_valDefaultCIFactorForOutOfRangeAge;
            string lv_valAttributeTypeLifeSpecifiedAmountRiderROPC;
            string lv_valAttributeTypeRiderInd;
            string lv_valAttributeTypeWaiveRiderIndROPC;
            string lv_valAttributeTypePremiumWaiverRiderType;
            string lv_valAttributeTypeResidenceStateCode;
            string lv_valAttributeTypePaymentMode;
            string lv_valCIIWaiverInd;
            string lv_valCIIWaiverType;
            string lv_valRiderAttributeRopcDurationSegment;
            string lv_valRiderAttributeRopcDuration15;
            string lv_valRiderAttributeRopcDuration35;
            string lv_valOwnerWaiverTypeDI;
            string lv_valOwnerWaiverTypeD;
            string lv_valRiderAttributeRopcDuration40;
            string lv_valRiderAttributeRopcDuration65;
            string lv_valRiderAttributeRopcDuration75;
            string lv_valRiderAttributeRopcDurationMonthly300;
            string lv_valRiderAttributeRopcDurationMonthly400;
            string lv_valRiderAttributeRopcDurationMonthly50;
            string lv_valRiderAttributeRopcDurationMonthly60;
            string lv_valRiderAttributeRopcDurationMonthly70;
            string lv_valRiderAttributeRopcDurationMonthly90;
            string lv_valModeCode02;
            string lv_valModeCode03;
            string lv_valSolveTypeSpecifiedPremium;
            string lv_valSolveTypeDefault;
            double lv_valDefaultSpecifiedAmount;
            double lv_valMinFaceAmount;
            double lv_valMinRiderAmount;
            double lv_valFaceAmountBand1;
            double lv_valFaceAmountBand2;
            double lv_valFaceAmountBand3;
            double lv_valMinRopcAmount;
            double lv_valMaxRopcAmount;
            int lv_valIntSix;
            int lv_valIntFour;
            string lv_valSegmentT10LifePay;
            string lv_valSegmentT75LifePay;
            string lv_valSegmentT100LifePay;
            string lv_valSegmentT75LimPay15;
            string lv_valSegmentT100LimPay10;
            string lv_valSegmentT100LimPay15;
            double lv_valIntMinusThree;
            double lv_valIntMinusTwo;
            string lv_valPremiumFrequencyCode04;
            string lv_valPremiumFrequencyDefault;
            string lv_valPremiumFrequencyCode02;
            string lv_valPrimaryTypePremium;
            string lv_valSecondaryTypePlannedPremium;
            string lv_valSecondaryTypeCode34;
            string lv_valPrimaryTypeCommission;
            string lv_valSecondaryTypeCommissionOverride;
            // declare all CacheVariable
            // declare all KnownValue
            // declare all input
            double lv_policyFee;
            string lv_policyGUID;
            DateTime? lv_illustrationCalculationDate;
            string lv_illustrationRequestGUID;
            int lv_yearsToIllustrate;
            // declare all output
            // declare all temp
            string lv_premiumFrequency;
            // Together with lv_premiumFrequency above, lv_solveType, lv_specifiedPremium and
            // lv_commissionOverrideRate are the loop results that are written back to the
            // collection at the end.
            string lv_solveType;
            double lv_specifiedPremium;
            double lv_commissionOverrideRate;
            int lv_count;
            List<IllustrationTransactionDcl> lv_illustrationTransactions;
            int lv_index;
            Object lv_currentIllustrationTransaction;
            string lv_illustrationRequestId;
            string lv_illustrationTransactionGUID;
            string lv_primaryType;
            string lv_secondaryType;
            string lv_tertiaryType;
            double lv_amount;
            string lv_transactionMode;
             
            // i_initialize variables
            lv_maximumCoiCutoffAge = AsHelper.ToDouble(999999999999L);
            lv_val_signing = AsHelper.ToInt(1);
            lv_one = AsHelper.ToDouble(1);
            lv_zero = AsHelper.ToDouble(0);
            // lv_twelve is assigned 0 here, and lv_count starts from it, so the match count begins
            // at zero.
            lv_twelve = AsHelper.ToInt(0);
            lv_eleven = AsHelper.ToInt((-1));
            lv_negativeOne = AsHelper.ToDouble(-1);
            lv_valChecked = Convert.ToString("CHECKED");
            lv_valUnchecked = Convert.ToString("UNCHECKED");
            lv_valTrue = AsHelper.ToBool(true);
            lv_valFalse = AsHelper.ToBool(false);
            lv_valStateAK = Convert.ToString("01");
            lv_valPremiaState = Convert.ToString("00");
            lv_valInt = AsHelper.ToInt(1);
            lv_valIntZero = AsHelper.ToInt(0);
            lv_valNotApplicable = Convert.ToString("NA");
            lv_valDoubleUsedRepeatedly = AsHelper.ToDouble(3.141592);
            lv_valTwo = AsHelper.ToInt(2);
            lv_valUsageTypeLife = Convert.ToString("01");
            lv_valUsageTypeSettlementLife = Convert.ToString("03");
            lv_valAttributeTypeHomeCountryCode = Convert.ToString("01");
            lv_valCountryCodeUS = Convert.ToString("12");
            lv_valTransactionModeCheck = Convert.ToString("99");
            lv_valTransactionModeWire = Convert.ToString("01");
            lv_valUsaCountryCode = Convert.ToString("02");
            lv_valTransactionModePremiumList = Convert.ToString("03");
            lv_valTransactionModeSalaryDeductionList = Convert.ToString("01");
            lv_valTransactionModeCreditCard = Convert.ToString("03");
            lv_valTransactionModeDirectBilled = Convert.ToString("02");
            lv_valStateInd = Convert.ToString("04");
            lv_valStateNone = Convert.ToString("00");
            lv_valDuration100 = AsHelper.ToInt(100);
            lv_valDuration65 = AsHelper.ToInt(65);
            lv_valDuration60 = AsHelper.ToInt(60);
            lv_valAge60 = AsHelper.ToInt(60);
            lv_valAge70 = AsHelper.ToInt(70);
            lv_valDuration70 = AsHelper.ToInt(70);
            lv_valAge25 = AsHelper.ToInt(25);
            lv_valDuration17 = AsHelper.ToInt(17);
            lv_valDuration18 = AsHelper.ToInt(18);
            lv_valDuration16 = AsHelper.ToInt(16);
            lv_valMinInterestRate = AsHelper.ToDouble(0.09);
            lv_valDefaultCIFactorForOutOfRangeAge = AsHelper.ToDouble(12);
            lv_valAttributeTypeLifeSpecifiedAmountRiderROPC = Convert.ToString("37");
            lv_valAttributeTypeRiderInd = Convert.ToString("01");
            lv_valAttributeTypeWaiveRiderIndROPC = Convert.ToString("35");
            lv_valAttributeTypePremiumWaiverRiderType = Convert.ToString("20");
            lv_valAttributeTypeResidenceStateCode = Convert.ToString("07");
            lv_valAttributeTypePaymentMode = Convert.ToString("00");
            lv_valCIIWaiverInd = Convert.ToString("01");
            lv_valCIIWaiverType = Convert.ToString("02");
            lv_valRiderAttributeRopcDurationSegment = Convert.ToString("00");
            lv_valRiderAttributeRopcDuration15 = Convert.ToString("01");
            lv_valRiderAttributeRopcDuration35 = Convert.ToString("02");
            lv_valOwnerWaiverTypeDI = Convert.ToString("01");
            lv_valOwnerWaiverTypeD = Convert.ToString("02");
            lv_valRiderAttributeRopcDuration40 = Convert.ToString("03");
            lv_valRiderAttributeRopcDuration65 = Convert.ToString("04");
            lv_valRiderAttributeRopcDuration75 = Convert.ToString("04");
            lv_valRiderAttributeRopcDurationMonthly300 = Convert.ToString("76");
            lv_valRiderAttributeRopcDurationMonthly400 = Convert.ToString("77");
            lv_valRiderAttributeRopcDurationMonthly50 = Convert.ToString("71");
            lv_valRiderAttributeRopcDurationMonthly60 = Convert.ToString("69");
            lv_valRiderAttributeRopcDurationMonthly70 = Convert.ToString("72");
            lv_valRiderAttributeRopcDurationMonthly90 = Convert.ToString("01");
            lv_valModeCode02 = Convert.ToString("02");
            lv_valModeCode03 = Convert.ToString("03");
            lv_valSolveTypeSpecifiedPremium = Convert.ToString("01");
            lv_valSolveTypeDefault = Convert.ToString("02");
            lv_valDefaultSpecifiedAmount = AsHelper.ToDouble(50000);
            lv_valMinFaceAmount = AsHelper.ToDouble(50000);
            lv_valMinRiderAmount = AsHelper.ToDouble(50000);
            lv_valFaceAmountBand1 = AsHelper.ToDouble(100000);
            lv_valFaceAmountBand2 = AsHelper.ToDouble(250000);
            lv_valFaceAmountBand3 = AsHelper.ToDouble(500000);
            lv_valMinRopcAmount = AsHelper.ToDouble(50000);
            lv_valMaxRopcAmount = AsHelper.ToDouble(100000);
            lv_valIntSix = AsHelper.ToInt(6);
            lv_valIntFour = AsHelper.ToInt(4);
            lv_valSegmentT10LifePay = Convert.ToString("SELDEVEX_CII_T10_LIFEPAY");
            lv_valSegmentT75LifePay = Convert.ToString("SELDEVEX_CII_T75_LIFEPAY");
            lv_valSegmentT100LifePay = Convert.ToString("SELDEVEX_CII_T100_LIFEPAY");
            lv_valSegmentT75LimPay15 = Convert.ToString("SELDEVEX_CII_T75_LIMPAY15");
            lv_valSegmentT100LimPay10 = Convert.ToString("SELDEVEX_CII_T100_LIMPAY10");
            lv_valSegmentT100LimPay15 = Convert.ToString("SELDEVEX_CII_T100_LIMPAY15");
            lv_valIntMinusThree = AsHelper.ToDouble((-3));
            lv_valIntMinusTwo = AsHelper.ToDouble((-2));
            lv_valPremiumFrequencyCode04 = Convert.ToString("04");
            // The default premium frequency "01" and the default solve type "02" seed the working
            // values that are written back when no matching transaction replaces them.
            lv_valPremiumFrequencyDefault = Convert.ToString("01");
            lv_valPremiumFrequencyCode02 = Convert.ToString("02");
            lv_valSolveTypeSpecifiedPremium = Convert.ToString("01");
            lv_valSolveTypeDefault = Convert.ToString("02");
            // Transaction type codes are compared as strings with ==, which in C# is ordinal and
            // case-sensitive. A transaction whose PrimaryType converts to "03" rather than "3"
            // therefore does not match the premium code.
            lv_valPrimaryTypePremium = Convert.ToString("3");
            lv_valSecondaryTypePlannedPremium = Convert.ToString("30");
            lv_valSecondaryTypeCode34 = Convert.ToString("34");
            lv_valPrimaryTypeCommission = Convert.ToString("70");
            lv_valSecondaryTypeCommissionOverride = Convert.ToString("704");
            lv_valUsageTypeLife = Convert.ToString("01");
            lv_valUsageTypeSettlementLife = Convert.ToString("03");
            lv_valAttributeTypeHomeCountryCode = Convert.ToString("01");
            lv_valCountryCodeUS = Convert.ToString("12");
            lv_valTransactionModeCheck = Convert.ToString("99");
            lv_valTransactionModeWire = Convert.ToString("01");
            lv_valUsaCountryCode = Convert.ToString("02");
            lv_valTransactionModePremiumList = Convert.ToString("03");
            lv_valTransactionModeSalaryDeductionList = Convert.ToString("01");
            lv_valTransactionModeCreditCard = Convert.ToString("03");
            lv_valTransactionModeDirectBilled = Convert.ToString("02");
            lv_valStateInd = Convert.ToString("04");
            lv_valStateNone = Convert.ToString("00");
            lv_valDuration100 = AsHelper.ToInt(100);
            lv_valDuration65 = AsHelper.ToInt(65);
            lv_valDuration60 = AsHelper.ToInt(60);
            lv_valAge60 = AsHelper.ToInt(60);
            lv_valAge70 = AsHelper.ToInt(70);
            lv_valDuration70 = AsHelper.ToInt(70);
            lv_valAge25 = AsHelper.ToInt(25);
            lv_valDuration17 = AsHelper.ToInt(17);
            lv_valDuration18 = AsHelper.ToInt(18);
            lv_valDuration16 = AsHelper.ToInt(16);
            lv_valMinInterestRate = AsHelper.ToDouble(0.09);
            lv_valDefaultCIFactorForOutOfRangeAge = AsHelper.ToDouble(12);
            lv_valAttributeTypeLifeSpecifiedAmountRiderROPC = Convert.ToString("37");
            lv_valAttributeTypeRiderInd = Convert.ToString("01");
            lv_valAttributeTypeWaiveRiderIndROPC = Convert.ToString("35");
            lv_valAttributeTypePremiumWaiverRiderType = Convert.ToString("20");
            lv_valAttributeTypeResidenceStateCode = Convert.ToString("07");
            lv_valAttributeTypePaymentMode = Convert.ToString("00");
            lv_valCIIWaiverInd = Convert.ToString("01");
            lv_valCIIWaiverType = Convert.ToString("02");
            lv_valRiderAttributeRopcDurationSegment = Convert.ToString("00");
            lv_valRiderAttributeRopcDuration15 = Convert.ToString("01");
            lv_valRiderAttributeRopcDuration35 = Convert.ToString("02");
            lv_valOwnerWaiverTypeDI = Convert.ToString("01");
            lv_valOwnerWaiverTypeD = Convert.ToString("02");
            lv_valRiderAttributeRopcDuration40 = Convert.ToString("03");
            lv_valRiderAttributeRopcDuration65 = Convert.ToString("04");
            lv_valRiderAttributeRopcDuration75 = Convert.ToString("04");
            lv_valRiderAttributeRopcDurationMonthly300 = Convert.ToString("76");
            lv_valRiderAttributeRopcDurationMonthly400 = Convert.ToString("77");
            lv_valRiderAttributeRopcDurationMonthly50 = Convert.ToString("71");
            lv_valRiderAttributeRopcDurationMonthly60 = Convert.ToString("69");
            lv_valRiderAttributeRopcDurationMonthly70 = Convert.ToString("72");
            lv_valRiderAttributeRopcDurationMonthly90 = Convert.ToString("01");
            lv_valModeCode02 = Convert.ToString("02");
            lv_valModeCode03 = Convert.ToString("03");
            lv_valSolveTypeSpecifiedPremium = Convert.ToString("01");
            lv_valSolveTypeDefault = Convert.ToString("02");
            lv_valDefaultSpecifiedAmount = AsHelper.ToDouble(50000);
            lv_valMinFaceAmount = AsHelper.ToDouble(50000);
            lv_valMinRiderAmount = AsHelper.ToDouble(50000);
            lv_valFaceAmountBand1 = AsHelper.ToDouble(100000);
            lv_valFaceAmountBand2 = AsHelper.ToDouble(250000);
            lv_valFaceAmountBand3 = AsHelper.ToDouble(500000);
            lv_valMinRopcAmount = AsHelper.ToDouble(50000);
            lv_valMaxRopcAmount = AsHelper.ToDouble(100000);
            lv_valIntSix = AsHelper.ToInt(6);
            lv_valIntFour = AsHelper.ToInt(4);
            lv_valSegmentT10LifePay = Convert.ToString("SELDEVEX_CII_T10_LIFEPAY");
            lv_valSegmentT75LifePay = Convert.ToString("SELDEVEX_CII_T75_LIFEPAY");
            lv_valSegmentT100LifePay = Convert.ToString("SELDEVEX_CII_T100_LIFEPAY");
            lv_valSegmentT75LimPay15 = Convert.ToString("SELDEVEX_CII_T75_LIMPAY15");
            lv_valSegmentT100LimPay10 = Convert.ToString("SELDEVEX_CII_T100_LIMPAY10");
            lv_valSegmentT100LimPay15 = Convert.ToString("SELDEVEX_CII_T100_LIMPAY15");
            lv_valIntMinusThree = AsHelper.ToDouble((-3));
            lv_valIntMinusTwo = AsHelper.ToDouble((-2));
             
            // i_initialize cachevariable
            // i_initialize KnownValue
            // i_initialize input
            lv_policyFee = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyFee"));
            // Both policy reads resolve IPolicyTool from the kernel and fetch a field by name from
            // illusCtx.Policy. The fee read just above is copied unchanged into PolicyFeeKey at
            // the end.
            lv_policyGUID = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
            // The effective date is read by key from the input collection and becomes a nullable
            // DateTime through AsHelper.ConvertToDateTime.
            lv_illustrationCalculationDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
            // This GUID decides which transactions count. If the item is null, Convert.ToString
            // turns it into an empty string, and the later == test is then an exact,
            // case-sensitive comparison against that value.
            lv_illustrationRequestGUID = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationRequestGUIDKey"));
            lv_yearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
             
            // i_initialize output
             
            // i_initialize temp
            lv_premiumFrequency = lv_valPremiumFrequencyDefault;
            // Together with the frequency default "01" set just above, these give solve type "02"
            // and a premium and rate of zero. These are the values written back when no
            // transaction matches.
            lv_solveType = lv_valSolveTypeDefault;
            lv_specifiedPremium = lv_zero;
            lv_commissionOverrideRate = lv_zero;
            // lv_twelve holds 0, so the number of matched transactions is counted from zero.
            lv_count = lv_twelve;
            // Only the first illustration request on the policy is read. The cast throws
            // InvalidCastException if that request is not a BaseIllustrationRequestDcl. The loop
            // runs over this list in its stored order, and that order decides which transaction
            // wins when several set the same value.
            lv_illustrationTransactions = ((BaseIllustrationRequestDcl)illusCtx.Policy.IllustrationRequests.First()).IllustrationTransactions;
             
            // Visits every transaction by index. A later match overwrites any value that an
            // earlier match set.
            for(lv_index=0; lv_index<lv_illustrationTransactions.Count; lv_index++)
            {
                // i_declare CheckClause
                Dictionary<string, Object> conditionRequestGUID = new Dictionary<string, Object>()
                {
                    {"IllustrationRequestGUID", lv_illustrationRequestGUID},
                };
                // The condition dictionary pairs the property name IllustrationRequestGUID with
                // the requested GUID. When ConditionIsFalse returns true for a transaction, that
                // transaction is skipped before any of its fields are read. The condition helper
                // is resolved from the kernel again on each iteration.
                if (NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(conditionRequestGUID,lv_illustrationTransactions[lv_index]))
                {
                    continue;
                }
                // Held as object, so each field below is fetched by property name through
                // AsHelper.GetProperty.
                lv_currentIllustrationTransaction = lv_illustrationTransactions[lv_index];
                // i_declare local variable
                 
                // i_declare local feature
                 
                // i_declare local transactionValueAccessor
                 
                // i_declare local featureConfigAccessor
                 
                // i_declare local ledgerAccessor
                 
                // i_declare local transaction
                lv_illustrationRequestId = Convert.ToString(AsHelper.GetProperty(lv_currentIllustrationTransaction,"IllustrationRequestGUID"));
                // The GUID is read again and compared by ordinal string equality. A transaction
                // contributes values and is counted only if it passes both this test and the
                // condition check above.
                if (lv_illustrationRequestId == lv_illustrationRequestGUID)
                {
                    lv_illustrationTransactionGUID = Convert.ToString(AsHelper.GetProperty(lv_currentIllustrationTransaction,"IllustrationTransactionGUID"));
                    lv_primaryType = Convert.ToString(AsHelper.GetProperty(lv_currentIllustrationTransaction,"PrimaryType"));
                     
                    lv_secondaryType = Convert.ToString(AsHelper.GetProperty(lv_currentIllustrationTransaction,"SecondaryType"));
                    lv_tertiaryType = Convert.ToString(AsHelper.GetProperty(lv_currentIllustrationTransaction,"TertiaryType"));
                    lv_amount = AsHelper.ToDouble(AsHelper.GetProperty(lv_currentIllustrationTransaction,"Amount"));
                     
                    lv_transactionMode = Convert.ToString(AsHelper.GetProperty(lv_currentIllustrationTransaction,"TransactionMode"));
                     
                    // Every matching transaction sets the frequency to its own transaction mode,
                    // whatever its type, so the value written out is the mode of the last match.
                    // For example, a planned premium in mode "02" followed by a commission
                    // override in mode "04" leaves the frequency at "04".
                    lv_premiumFrequency = lv_transactionMode;
                    // PrimaryType "3" with SecondaryType "30" makes the amount the specified
                    // premium and switches the solve type to "01". Other secondary types under the
                    // premium code change nothing here.
                    if (lv_primaryType == lv_valPrimaryTypePremium)
                    {
                         
                        if (lv_secondaryType == lv_valSecondaryTypePlannedPremium)
                        {
                            // If two planned premiums match the same request, the later one
                            // replaces the earlier. For example, amounts of 1000 and then 1500
                            // leave 1500.
                            lv_specifiedPremium = lv_amount;
                             
                            lv_premiumFrequency = lv_transactionMode;
                            // Once any planned premium matches, the solve type stays "01" for the
                            // rest of the loop, because nothing sets it back to the default.
                            lv_solveType = lv_valSolveTypeSpecifiedPremium;
                        }
                    }
                    // PrimaryType "70" with SecondaryType "704" stores the amount as the override
                    // rate, so 0.05 stays 0.05. This if runs independently of the premium one, but
                    // the two primary codes differ, so a transaction can match at most one of
                    // them.
                    if ( lv_primaryType == lv_valPrimaryTypeCommission)
                    {
                         
                        if (lv_secondaryType == lv_valSecondaryTypeCommissionOverride)
                        {
                            lv_commissionOverrideRate = lv_amount;
                        }
                    }
                    // Counts every transaction that passed both GUID filters, whatever its type.
                    lv_count = lv_count + 1;
                }
            }
            // Results go into the caller's dictionary, not a new one. For one matching planned
            // premium of 1200 in mode "02" and a later commission override of 0.05 in mode "04",
            // the keys receive frequency "04", solve type "01", premium 1200, the policy fee and
            // rate 0.05.
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PremiumFrequencyKey", lv_premiumFrequency);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SolveTypeKey", lv_solveType);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SpecifiedPremiumKey", lv_specifiedPremium);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "PolicyFeeKey", lv_policyFee);
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "CommissionOverrideRateKey", lv_commissionOverrideRate);
            // Returns the same instance that was passed in, now carrying the five keys set above.
            return IllustrationInputDataCollection;
        }
        /// <summary>
        /// Resolved once from the Ninject kernel during static initialization, before Execute first
        /// reads it, and shared by every call. An IAsHelper binding must already exist at that
        /// point, otherwise using the class fails with a TypeInitializationException.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    }
}
