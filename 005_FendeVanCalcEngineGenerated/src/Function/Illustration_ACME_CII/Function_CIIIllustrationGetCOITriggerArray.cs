/*
 * Builds a per-year flag list for an illustration: every year before COIDuration is marked with
 * ONE and every later year stays zero. The list is replaced through the ref parameter. The return
 * value tells whether any year was flagged. For example, YearsToIllustrate 5 and COIDuration 3
 * give [ONE, ONE, ONE, 0, 0] and return ONE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    public static class Function_CIIIllustrationGetCOITriggerArray
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// The caller's list is discarded and rebuilt on each call, so anything it held beforehand
        /// is lost.
        /// </summary>
        public static int Execute(IllustrationContext illusCtx, int YearsToIllustrate, int COIDuration, ref List<int?> COITriggerArray)
        {
            double BIGNUM = 0;
            int ONE = 0;
            double OFFSET = 0;
            double ZERO = 0;
            int COIsTo521 = 0;
            int I = 0;
            double AGE_TOP = 0;
            string AsIs = string.Empty;
            string AsOf = string.Empty;
            bool TrueValue = true;
            bool FalseValue = false;
            string Month = string.Empty;
            string Day = string.Empty;
            int l_ProcessingYear = 0;
            int l_ProcessingMonth = 0;
            string strNA = string.Empty;
            double Pi = 0;
            int ee_to520 = 0;
            int Execute = 0;


            BIGNUM = AsHelper.ToDouble(999999999999);

            ONE = AsHelper.ToInt(1);

            OFFSET = AsHelper.ToDouble(1);

            ZERO = AsHelper.ToDouble(0);

            COIsTo521 = AsHelper.ToInt(0);

            I = AsHelper.ToInt(-1);

            AGE_TOP = AsHelper.ToDouble(-1.0);

            AsIs = System.Convert.ToString("CHECKED");

            AsOf = System.Convert.ToString("UNCHECKED");

            TrueValue = AsHelper.ToBool(true);

            FalseValue = AsHelper.ToBool(false);

            Month = System.Convert.ToString("01");

            Day = System.Convert.ToString("00");

            l_ProcessingYear = AsHelper.ToInt(1);

            l_ProcessingMonth = AsHelper.ToInt(0);

            strNA = System.Convert.ToString("NA");

            Pi = AsHelper.ToDouble(3.141592);

            Execute = AsHelper.ToInt(2);

            // Starts the result at zero, so it stays zero if no year gets flagged.
            ee_to520 = COIsTo521;

            //#$#####################################
            //#$ DEFINE COI TRIGGER ARRAY
            //#$#####################################
            COITriggerArray = new List<int?>(AsHelper.ToInt(YearsToIllustrate));
            // Pre-fills one zero per year so that the loop can assign entries by index.
            COITriggerArray.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(YearsToIllustrate)));

            for(int loop__I = 0; loop__I < YearsToIllustrate; loop__I++)
            {
                I = loop__I;

                // Indexes are zero-based, so COIDuration 3 flags indexes 0 to 2. A COIDuration of
                // zero or less flags nothing, and one at or above YearsToIllustrate flags every
                // year.
                if(I < COIDuration)
                {
                    ee_to520 = ONE;

                    COITriggerArray[I] = ee_to520;
                }
            }

            // Returns ONE once any year was flagged and zero otherwise, including when
            // YearsToIllustrate is zero.
            return ee_to520;
        }
    }
}
