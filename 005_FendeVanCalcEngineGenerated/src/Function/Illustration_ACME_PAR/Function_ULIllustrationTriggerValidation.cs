/*
 * Adds a validation code to the shared output collection unless it is already there. The string
 * list stored under "ValidationMessageIDArrayKey" is read, ValidationCode is appended only if no
 * entry equals it, and the list is written back under the same key. The same dictionary object is
 * returned. Repeated calls with one code leave a single entry, and codes keep the order of their
 * first call.
 */
using System;
using System.Collections.Generic;
using Ninject;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_ULIllustrationTriggerValidation
    {
           /// <summary>
           /// Resolved once from the Ninject kernel when the class is first used, then shared by
           /// every call. The list reading, appending and storing below go through it.
           /// </summary>
           static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    
           /// <summary>
           /// OutputArraysCollection must already hold a List&lt;string&gt; under the key. The cast
           /// below throws if the stored object is another type, and a null entry fails at Count.
           /// The dictionary is changed in place, so the caller's own object is what comes back.
           /// </summary>
           public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> OutputArraysCollection, string ValidationCode)
          {
    		double vv99999999 = 0;
    		int vv1 = 0;
    		double vv1Dec = 0;
    		double vv0 = 0;
    		int vv0Int = 0;
    		int vvMinus1 = 0;
    		double vvMinus1Dec = 0;
    		string vvCHECKED = "";
    		string vvUNCHECKED = "";
    		bool vvTrue = false;
    		bool vvFalse = false;
    		string vv01 = "";
    		string vv00 = "";
    		int vv1Int = 0;
    		int vv0Int2 = 0;
    		string vvNa = "";
    		double vvPiNumber = 0;
    		int vvIrrCalculationMethod = 0;
    		string vvAfterPolicy_ISSUANCE = "";
    		string vvAfterBilling_ANNIVERSARY = "";
    		string vvAfterBilling_NOTICE = "";
    		string vvAfterPolicy_PREANNIVERSARY = "";
    		string vvDetailedAnalysis = "";
    		string vvLongtermCare = "";
    		string vvLongtermCare_RiderOption = "";
    		string vvLongtermCare_CareRiderLevel_1 = "";
    		string vvLongtermCare_CareRiderLevel_2 = "";
    		string vvLongtermCare_CareRiderLevel_3 = "";
    		string vvLongtermCare_CareRiderLevel_4 = "";
    		string vvLongtermCare_CareRiderLevel_5 = "";
    		string vvOptionSetA_1 = "";
    		string vvOptionSetA_2 = "";
    		string vvOptionSetA_3 = "";
    		string vvOptionSetB_1 = "";
    		string vvOptionSetB_2 = "";
    		string vvOptionSetB_3 = "";
    		string vvOptionSetB_4 = "";
    		string vvOptionSetB_5 = "";
    		int vvMaxAge = 0;
    		int vvMaxAge_ShortPay = 0;
    		int vvMaxAge_Sustainability = 0;
    		int vvMinPolicyTerm = 0;
    		int vvMinPolicyTerm_ShortPay = 0;
    		int vvMinPolicyTerm_Sustainability = 0;
    		int vvMinAge = 0;
    		int vvMinAge_ShortPay = 0;
    		int vvMinAge_Sustainability = 0;
    		int vvMaxRetireAge = 0;
    		int vvMaxRetireAge_ShortPay = 0;
    		int vvMaxRetirementAge_Sustainability = 0;
    		int vvMinRetireAge = 0;
    		int vvMinRetireAge_ShortPay = 0;
    		int vvMinRetireAge_Sustainability = 0;
    		int vvIfPolicyTermIsWhole_Then_EndAge_Is = 0;
    		double vvMaxCommissionRatePeriod1 = 0;
    		int vvMaxCommissionPeriod1 = 0;
    		double vvMaxCommissionRatePeriod2 = 0;
    		string vvTrigger_ls = "";
    		string vvTrigger_HI = "";
    		string vvTrigger_LO = "";
    		string vvTrigger_CR = "";
    		string vvTrigger_fx = "";
    		string vvTrigger_cs = "";
    		string vvTrigger_el = "";
    		string vvTrigger_cr = "";
    		string vvTrigger_SD = "";
    		string vvTrigger_RC = "";
    		string vvTrigger_AC = "";
    		string vvTrigger_MO = "";
    		string vvTrigger_AM = "";
    		string vvTrigger_CM = "";
    		string vvTrigger_YO = "";
    		string vvTrigger_AC2 = "";
    		string vvTrigger_MO2 = "";
    		string vvTrigger_CM2 = "";
    		string vvTrigger_BA = "";
    		string vvTrigger_BE = "";
    		string vvTrigger_BL = "";
    		string vvTrigger_BP = "";
    		string vvTrigger_PL = "";
    		string vvTrigger_VN = "";
    		string vvTrigger_BN = "";
    		string vvTrigger_PF = "";
    		string vvTrigger_ACCBALPF = "";
    		string vvTrigger_EV = "";
    		string vvTrigger_ES = "";
    		double vvTrigger_CV = 0;
    		string vvTrigger_TV = "";
    		string vvTrigger_BATERV = "";
    		string vvTrigger_IRR = "";
    		string vvTrigger_IR = "";
    		string vvTrigger_BAC = "";
    		string vvTrigger_IRRAIRC = "";
    		string vvTrigger_IRRIIRC = "";
    		string vvTrigger_OIIRR = "";
    		string vvTrigger_CF = "";
    		string vvTrigger_LTC = "";
    		string vvTrigger_CFCIRR = "";
    		string vvTrigger_LTC_RO = "";
    		string vvTrigger_LTRC = "";
    		string vvTrigger_IRRC1 = "";
    		string vvTrigger_IRRC2 = "";
    		string vvTrigger_IRRC3 = "";
    		string vvTrigger_PG = "";
    		string vvTrigger_GT = "";
    		string vvTrigger_GTSST = "";
    		string vvTrigger_GTAV = "";
    		string vvTrigger_PMG = "";
    		string vvMode = "";
    		List<string> vvValidationMessageIDArray = new List<string>();
    		int vvValidationMessageIDArrayLength = 0;
    		int vvLoop2 = 0;
    		string vvValidationMessageID2 = "";
    		int mExitLoopVV1;
    		vv99999999 = AsHelper.ToDouble((object)999999999999);
    		vv1 = AsHelper.ToInt(1);
    		vv1Dec = AsHelper.ToDouble((object)1);
    		vv0 = AsHelper.ToDouble((object)0);
    		vv0Int = AsHelper.ToInt(0);
    		vvMinus1 = AsHelper.ToInt(-1);
    		vvMinus1Dec = AsHelper.ToDouble((object)-1);
    		vvCHECKED = Convert.ToString("CHECKED");
    		vvUNCHECKED = Convert.ToString("UNCHECKED");
    		vvTrue = AsHelper.ToBool(true);
    		vvFalse = AsHelper.ToBool(false);
    		vv01 = Convert.ToString("01");
    		vv00 = Convert.ToString("00");
    		vv1Int = AsHelper.ToInt(1);
    		vv0Int2 = AsHelper.ToInt(0);
    		vvNa = Convert.ToString("NA");
    		vvPiNumber = AsHelper.ToDouble((object)3.141592);
    		vvIrrCalculationMethod = AsHelper.ToInt(2);
    		vvAfterPolicy_ISSUANCE = Convert.ToString("01");
    		vvAfterBilling_ANNIVERSARY = Convert.ToString("02");
    		vvAfterPolicy_PREANNIVERSARY = Convert.ToString("01");
    		vvAfterBilling_NOTICE = Convert.ToString("03");
    		vvDetailedAnalysis = Convert.ToString("01");
    		vvLongtermCare = Convert.ToString("12");
    		vvLongtermCare_RiderOption = Convert.ToString("99");
    		vvLongtermCare_CareRiderLevel_1 = Convert.ToString("T10");
    		vvLongtermCare_CareRiderLevel_2 = Convert.ToString("T10RPB");
    		vvLongtermCare_CareRiderLevel_3 = Convert.ToString("T15");
    		vvLongtermCare_CareRiderLevel_4 = Convert.ToString("T20");
    		vvLongtermCare_CareRiderLevel_5 = Convert.ToString("T30");
    		vvOptionSetA_1 = Convert.ToString("01");
    		vvOptionSetA_2 = Convert.ToString("02");
    		vvOptionSetA_3 = Convert.ToString("03");
    		vvOptionSetB_1 = Convert.ToString("01");
    		vvOptionSetB_2 = Convert.ToString("03");
    		vvOptionSetB_3 = Convert.ToString("02");
    		vvOptionSetB_4 = Convert.ToString("04");
    		vvOptionSetB_5 = Convert.ToString("00");
    		vvMaxAge = AsHelper.ToInt(100);
    		vvMaxAge_ShortPay = AsHelper.ToInt(85);
    		vvMaxAge_Sustainability = AsHelper.ToInt(70);
    		vvMinPolicyTerm = AsHelper.ToInt(70);
    		vvMinPolicyTerm_ShortPay = AsHelper.ToInt(20);
    		vvMinPolicyTerm_Sustainability = AsHelper.ToInt(55);
    		vvMinAge = AsHelper.ToInt(10);
    		vvMinAge_ShortPay = AsHelper.ToInt(60);
    		vvMinAge_Sustainability = AsHelper.ToInt(60);
    		vvMaxRetireAge = AsHelper.ToInt(70);
    		vvMaxRetireAge_ShortPay = AsHelper.ToInt(70);
    		vvMaxRetirementAge_Sustainability = AsHelper.ToInt(25);
    		vvMinRetireAge = AsHelper.ToInt(17);
    		vvMinRetireAge_ShortPay = AsHelper.ToInt(18);
    		vvMinRetireAge_Sustainability = AsHelper.ToInt(16);
    		vvIfPolicyTermIsWhole_Then_EndAge_Is = AsHelper.ToInt(0);
    		vvMaxCommissionRatePeriod1 = AsHelper.ToDouble((object)1.035);
    		vvMaxCommissionPeriod1 = AsHelper.ToInt(8);
    		vvMaxCommissionRatePeriod2 = AsHelper.ToDouble((object)0.09);
    		vvTrigger_ls = Convert.ToString("37");
    		vvTrigger_HI = Convert.ToString("01");
    		vvTrigger_LO = Convert.ToString("35");
    		vvTrigger_CR = Convert.ToString("20");
    		vvTrigger_fx = Convert.ToString("07");
    		vvTrigger_cs = Convert.ToString("00");
    		vvTrigger_el = Convert.ToString("01");
    		vvTrigger_cr = Convert.ToString("02");
    		vvTrigger_SD = Convert.ToString("00");
    		vvTrigger_RC = Convert.ToString("01");
    		vvTrigger_AC = Convert.ToString("02");
    		vvTrigger_MO = Convert.ToString("00");
    		vvTrigger_AM = Convert.ToString("04");
    		vvTrigger_CM = Convert.ToString("71");
    		vvTrigger_YO = Convert.ToString("34");
    		vvTrigger_AC2 = Convert.ToString("01");
    		vvTrigger_MO2 = Convert.ToString("02");
    		vvTrigger_CM2 = Convert.ToString("03");
    		vvTrigger_BA = Convert.ToString("04");
    		vvTrigger_BE = Convert.ToString("04");
    		vvTrigger_BL = Convert.ToString("22");
    		vvTrigger_BP = Convert.ToString("34");
    		vvTrigger_PL = Convert.ToString("75");
    		vvTrigger_VN = Convert.ToString("76");
    		vvTrigger_BN = Convert.ToString("77");
    		vvTrigger_PF = Convert.ToString("78");
    		vvTrigger_ACCBALPF = Convert.ToString("08");
    		vvTrigger_EV = Convert.ToString("80");
    		vvTrigger_ES = Convert.ToString("71");
    		vvTrigger_CV = AsHelper.ToDouble((object)100d);
    		vvTrigger_TV = Convert.ToString("01");
    		vvTrigger_BATERV = Convert.ToString("02");
    		vvTrigger_IRR = Convert.ToString("03");
    		vvTrigger_IR = Convert.ToString("01");
    		vvTrigger_BAC = Convert.ToString("02");
    		vvTrigger_IRRAIRC = Convert.ToString("03");
    		vvTrigger_IRRIIRC = Convert.ToString("04");
    		vvTrigger_OIIRR = Convert.ToString("05");
    		vvTrigger_CF = Convert.ToString("52");
    		vvTrigger_LTC = Convert.ToString("53");
    		vvTrigger_CFCIRR = Convert.ToString("520");
    		vvTrigger_LTC_RO = Convert.ToString("530");
    		vvTrigger_LTRC = Convert.ToString("161");
    		vvTrigger_IRRC1 = Convert.ToString("162");
    		vvTrigger_IRRC2 = Convert.ToString("163");
    		vvTrigger_IRRC3 = Convert.ToString("164");
    		vvTrigger_PG = Convert.ToString("1618");
    		vvTrigger_GT = Convert.ToString("06");
    		vvTrigger_GTSST = Convert.ToString("07");
    		vvTrigger_GTAV = Convert.ToString("08");
    		vvTrigger_PMG = Convert.ToString("09");
    		// vvMode acts as a flag. "01" means the code is new and must be appended, and "00"
    		// means a matching entry was found.
    		vvMode = vv01;
    		// This empty list is replaced at once by the object read from the collection under the
    		// key.
    		vvValidationMessageIDArray = new List<string>(AsHelper.ToInt(vv0Int));
    		vvValidationMessageIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(vv0Int)));
    		vvValidationMessageIDArray = (List<string>)AsHelper.ItemAtIndex(OutputArraysCollection, "ValidationMessageIDArrayKey");
    		vvValidationMessageIDArrayLength = vvValidationMessageIDArray.Count;
    		// The guard skips the scan when the list is empty. The scan has no break, so it visits
    		// every entry even after a match.
    		if (vvValidationMessageIDArrayLength > vv0Int)
    		{
    			for (mExitLoopVV1 = 0; mExitLoopVV1 < vvValidationMessageIDArrayLength; mExitLoopVV1++)
    			{
    				vvLoop2 = mExitLoopVV1;
    				vvValidationMessageID2 = Convert.ToString(AsHelper.ItemAtIndex((System.Collections.IList)vvValidationMessageIDArray, vvLoop2));
    				// The comparison is exact, case-sensitive string equality. With ["A", "B"],
    				// code "B" leaves the list unchanged, while code "C" gives ["A", "B", "C"].
    				if (vvValidationMessageID2 == ValidationCode)
    				{
    					vvMode = vv00;
    				}
    				
    			}
    			
    		}
    		
    		if (vvMode == vv01)
    		{
    			// AppendTo takes the list by ref, so the variable may refer to a different list
    			// afterwards. Writing it back under the key below keeps the collection in step
    			// either way.
    			AsHelper.AppendTo(ref vvValidationMessageIDArray, (object)ValidationCode);
    		}
    		
    		// This write runs even when nothing was appended, in which case it stores the same
    		// list again under the key.
    		AsHelper.CollectionSetValue(OutputArraysCollection, "ValidationMessageIDArrayKey", vvValidationMessageIDArray);
    		return OutputArraysCollection;
          }
    }
    
}
