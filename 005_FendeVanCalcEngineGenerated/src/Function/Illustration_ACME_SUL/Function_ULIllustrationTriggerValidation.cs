 /*
  * Adds ValidationCode to the string list stored under "ValidationMessageIDArrayKey" in
  * OutputArraysCollection, but only when the list does not already hold that exact code. A status
  * string acts as the found flag: it starts as "01" and becomes "00" on a match.
  */
 using Ninject;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationTriggerValidation
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> OutputArraysCollection, string ValidationCode)
        {
            string vbNULLSTRING = String.Empty;
            string vbNullStringCodeStatus1 = String.Empty;
            int Zero = 0;

            // $REGION{Variable_Initialization}

            vbNULLSTRING = Convert.ToString("01");
            vbNullStringCodeStatus1 = Convert.ToString("00");
            Zero = AsHelper.ToInt(0);


            // $ENDREGION{Variable_Initialization}
            String vbValidationMessageCodeStatus = vbNULLSTRING;
            List<string> ValidationMessageIDArray = (List<string>)AsHelper.ItemAtIndex(OutputArraysCollection, "ValidationMessageIDArrayKey");

            int ValidationMessageIDArrayCount = ValidationMessageIDArray.Count;
            // An empty list skips the search, so the flag stays "01" and the code is always
            // appended.
            if ((ValidationMessageIDArrayCount > Zero))
            {
                for (int ii = 0; ii < ValidationMessageIDArrayCount; ii++)
                {
                    var iii = ii/*Index*/;
                    string MsgIDString = Convert.ToString(AsHelper.ItemAtIndex((IList)ValidationMessageIDArray, iii));
                    // Ordinal string equality; the loop keeps going after a match, which only sets
                    // the flag again. For example, list "A","B" with code "B" sets "00" and
                    // nothing is added.
                    if (MsgIDString == ValidationCode)
                    {
                        vbValidationMessageCodeStatus = vbNullStringCodeStatus1;
                    }
                }
            }
            if (vbValidationMessageCodeStatus == vbNULLSTRING)
            {
                AsHelper.AppendTo(ref ValidationMessageIDArray, ValidationCode);
            }
            // The list is passed by ref to AppendTo, so it is stored back under the key to keep
            // the collection holding whatever list the variable now refers to.
            AsHelper.CollectionSetValue(OutputArraysCollection, "ValidationMessageIDArrayKey", ValidationMessageIDArray);
            return OutputArraysCollection;
        }
    }
}
