/*
 * Builds a per-year COI trigger list sized to the number of illustrated years and returns the last
 * trigger value set. Years whose zero-based index is below COIDuration are marked 1, and every
 * other year stays 0. The list parameter is passed by ref and replaced with a new list, so the
 * caller's variable ends up pointing at that new list and any list it held before is left
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR  {
    using FendeVan.Engine.Library.Helpers.Interface;
    
    public static class Function_WLIllustrationGetCOITriggerArray {
	    /// <summary>
	    /// Resolved from the Ninject kernel once, when the class initialises, and shared by every
	    /// call.
	    /// </summary>
	    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	    
	    public static int Execute(IllustrationContext illusCtx, int YearsToIllustrate, int COIDuration, 
	        ref List<int?> COITriggerArray) {
	        double FieldValue_Infinity = 0;
	        int COI_Guarantee_ONLY = 0;
	        double FieldValue_Number_1 = 0;
	        double FieldValue_Number_0 = 0;
	        int FieldValue_TriState_False = 0;
	        int FieldValue_TriState_True = 0;
	        double FieldValue_Number_Negative_1 = 0;
	        string FieldValue_CheckState_Checked = string.Empty;
	        string FieldValue_CheckState_Unchecked = string.Empty;
	        bool FieldValue_Bool_True = false;
	        bool FieldValue_Bool_False = false;
	        string IndividualGender_Male = string.Empty;
	        string IndividualGender_Female = string.Empty;
	        int Guaranteed_Naught = 0;
	        int Guaranteed_One = 0;
	        string RiderDesignation_Rider_NA = string.Empty;
	        double InsuranceConstants_PI = 0;
	        int Predetermined_Values_2 = 0;
	        int COI_Trigger = 0;
	        FieldValue_Infinity = AsHelper.ToDouble(999999999999L);
	        COI_Guarantee_ONLY = AsHelper.ToInt(1);
	        FieldValue_Number_1 = AsHelper.ToDouble(1);
	        FieldValue_Number_0 = AsHelper.ToDouble(0);
	        FieldValue_TriState_False = AsHelper.ToInt(0);
	        FieldValue_TriState_True = AsHelper.ToInt(-1);
	        FieldValue_Number_Negative_1 = AsHelper.ToDouble(-1);
	        FieldValue_CheckState_Checked = System.Convert.ToString("CHECKED");
	        FieldValue_CheckState_Unchecked = System.Convert.ToString("UNCHECKED");
	        FieldValue_Bool_True = AsHelper.ToBool(true);
	        FieldValue_Bool_False = AsHelper.ToBool(false);
	        IndividualGender_Male = System.Convert.ToString("01");
	        IndividualGender_Female = System.Convert.ToString("00");
	        Guaranteed_Naught = AsHelper.ToInt(1);
	        Guaranteed_One = AsHelper.ToInt(0);
	        RiderDesignation_Rider_NA = System.Convert.ToString("NA");
	        InsuranceConstants_PI = AsHelper.ToDouble(3.141592);
	        Predetermined_Values_2 = AsHelper.ToInt(2);
	        // Starts at 0, so the method returns 0 when no year gets marked.
	        COI_Trigger = FieldValue_TriState_False;
	        // The list is created with YearsToIllustrate entries, all set to 0. A count of zero
	        // yields an empty list, the loop body never runs, and the method returns 0.
	        COITriggerArray = new List<int?>(AsHelper.ToInt(YearsToIllustrate));
	        COITriggerArray.AddRange(Enumerable.Repeat((int?)(0), AsHelper.ToInt(YearsToIllustrate)));

	        // Example: YearsToIllustrate 5 and COIDuration 3 give [1,1,1,0,0] and return 1. A
	        // COIDuration of 0 or less leaves every entry 0 and returns 0. A COIDuration at or
	        // beyond the year count marks every year.
	        for (int i = 0, loopTo = YearsToIllustrate - 1; i <= loopTo; i++) {
	            // do loop
	            int CoiYr = i;

	            if (CoiYr < COIDuration) {
	                // COI_Guarantee_ONLY is 1, so each marked year holds 1 and the returned
	                // trigger becomes 1.
	                COI_Trigger = COI_Guarantee_ONLY;
	                COITriggerArray[CoiYr] = COI_Trigger;
	            }
	        }

	        

	        // Returns 1 when at least one year was marked and 0 otherwise. Whenever the list is
	        // non-empty, this value matches the list's first entry, because year 0 is the first to
	        // be marked.
	        return COI_Trigger;
	    }
    }
}
