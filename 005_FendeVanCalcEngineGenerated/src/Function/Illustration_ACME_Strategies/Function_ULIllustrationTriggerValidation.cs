/*
 * Adds a validation code, at most once, to the string list stored under
 * "ValidationMessageIDArrayKey" in the output collection. The stored list is scanned with an
 * exact, case-sensitive comparison; if no entry matches, the code is appended. The list is written
 * back under the same key either way, and the dictionary instance passed in is returned, changed
 * in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
    public static class Function_ULIllustrationTriggerValidation
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Adds the validation code to the validation message list of the output collection unless it is already there.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> OutputArraysCollection, string ValidationCode)
        {
            var pePercentCurrentSelected = Convert.ToDouble(999999999999L);
            var numCtimer = Convert.ToInt32(1);
            var doublePPFadeFactor = Convert.ToDouble(1);
            var doublePointZero = Convert.ToDouble(0);
            var H1 = Convert.ToInt32(0);
            var Minus1 = Convert.ToInt32(-1);
            var doubleMinus1 = Convert.ToDouble(-1);
            var aCheckboxSnowFlake = Convert.ToString("CHECKED");
            var aTextSnowFlake = Convert.ToString("UNCHECKED");
            var booleanTrue = Convert.ToBoolean(true);
            var booleanFalse = Convert.ToBoolean(false);
            var xx01 = Convert.ToString("01");
            var xx00 = Convert.ToString("00");
            var numC2Trigram = Convert.ToInt32(1);
            var numC0Trigram = Convert.ToInt32(0);
            var iPPLeadingSpace = Convert.ToString("NA");
            var doublePPRadianConstant = Convert.ToDouble(3.141592);
            var zz2 = Convert.ToInt32(2);
            var string_trigram_70886 = Convert.ToString("01");
            var string_trigram_182555 = Convert.ToString("03");
            var string_trigram_12272 = Convert.ToString("01");
            var string_trigram_10366 = Convert.ToString("12");
            var string_trigram_15633 = Convert.ToString("10");
            var string_trigram_51903 = Convert.ToString("11");
            var string_trigram_68947 = Convert.ToString("12");
            var string_trigram_27402 = Convert.ToString("20");
            var string_trigram_78193 = Convert.ToString("01");
            var string_trigram_54319 = Convert.ToString("02");
            var string_trigram_96309 = Convert.ToString("03");
            var string_trigram_34606 = Convert.ToString("01");
            var string_trigram_21492 = Convert.ToString("02");
            var string_trigram_92211 = Convert.ToString("03");
            var string_trigram_60475 = Convert.ToString("35");
            var string_trigram_24116 = Convert.ToString("20");
            var string_trigram_58057 = Convert.ToString("07");
            var string_trigram_72646 = Convert.ToString("00");
            var string_trigram_47064 = Convert.ToString("01");
            var string_trigram_5523 = Convert.ToString("02");
            var string_trigram_3055 = Convert.ToString("01");
            var string_trigram_41089 = Convert.ToString("03");
            var string_trigram_64026 = Convert.ToString("00");
            var string_trigram_8951 = Convert.ToString("00");
            var string_trigram_4758 = Convert.ToString("01");
            var string_trigram_76627 = Convert.ToString("02");
            var string_trigram_46169 = Convert.ToString("03");
            var string_trigram_50530 = Convert.ToString("04");
            var string_trigram_57226 = Convert.ToString("11");
            var string_trigram_47464 = Convert.ToString("10");
            var string_trigram_92102 = Convert.ToString("79");
            var string_trigram_52398 = Convert.ToString("01");
            var string_trigram_90558 = Convert.ToString("03");
            var string_trigram_46522 = Convert.ToString("04");
            var string_trigram_15773 = Convert.ToString("01");
            var string_trigram_51662 = Convert.ToString("03");
            var string_trigram_14422 = Convert.ToString("04");
            var string_trigram_39668 = Convert.ToString("01");
            var string_trigram_43616 = Convert.ToString("02");
            var string_trigram_35172 = Convert.ToString("01");
            var string_trigram_81458 = Convert.ToString("04");
            var string_trigram_27520 = Convert.ToString("01");
            var string_trigram_65274 = Convert.ToString("00");
            var string_trigram_72967 = Convert.ToString("01");
            var string_trigram_39075 = Convert.ToString("00");
            var string_trigram_23556 = Convert.ToString("01");
            var string_trigram_65134 = Convert.ToString("03");
            var string_trigram_24276 = Convert.ToString("07");
            var string_trigram_38719 = Convert.ToString("32");
            var string_trigram_76464 = Convert.ToString("90");
            // Flag held as a string: "01" means append and "00" means the code is already present.
            // It starts at "01", so an empty list always gets the code.
            var vTriggerCheck = xx01;
            // Starts as an empty list and is replaced below by the list held in the collection.
            var zzValidationMessageArray = new List<string>(AsHelper.ToInt(H1));
            zzValidationMessageArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(H1)));
            int H2;
            int H3;
            string aValidationMessageItem;

            // The stored value is cast straight to List<string>, so a value of any other type
            // under this key makes the cast throw.
            zzValidationMessageArray = (List<string>) AsHelper.ItemAtIndex(OutputArraysCollection, "ValidationMessageIDArrayKey");
            H2 = zzValidationMessageArray.Count;
            // H1 is 0, so the scan is skipped only for an empty list, which then gets the code
            // appended.
            if (H2 > H1)
            {
                // The scan does not stop at a match. A list that already holds the code several
                // times keeps every copy and gains no new one.
                for (H3 = 0; H3 < H2; H3++)
                {
                    // Convert.ToString turns a null entry into an empty string, so null entries
                    // are compared without throwing.
                    aValidationMessageItem = Convert.ToString(AsHelper.ItemAtIndex((IList)zzValidationMessageArray, H3));
                    if (aValidationMessageItem == ValidationCode)
                    {
                        vTriggerCheck = xx00;
                    }
                }
            }
            if (vTriggerCheck == xx01)
            {
                // AppendTo takes the list by ref, so the reference written back below is whichever
                // list it leaves in the variable.
                AsHelper.AppendTo(ref zzValidationMessageArray, ValidationCode);
            }
            // The list is written back even when nothing was appended.
            AsHelper.CollectionSetValue(OutputArraysCollection, "ValidationMessageIDArrayKey", zzValidationMessageArray);
            return OutputArraysCollection;
        }

    }
}
