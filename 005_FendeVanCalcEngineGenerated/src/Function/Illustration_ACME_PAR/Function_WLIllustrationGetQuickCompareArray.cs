/*
 * Fills a four-slot quick-compare title list held in PremiumsDataCollection, but only when the
 * policy's ProductShortName is "SLF_SSPPL"; for any other product the loop runs zero times. Each
 * index 0–3 is tied to one fixed segment name. The slot gets "ANCHOR" when that name equals
 * SegmentShortName, the name itself when the base effective issue age fits its range, and "NA"
 * otherwise. The list is changed in place.
 */
using System;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_WLIllustrationGetQuickCompareArray
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext
            illusCtx, String SegmentLivesType, String SegmentShortName, Dictionary<string, object>
            PremiumsDataCollection)
        {
            string LineCodeForQuickCompare = "";
            string BoolModeOne = "";
            int SegKeyForSSPPLOnly = 0;
            string ProdShortName = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
            int GenerateIllusSize = 0;
            List<string> QCQuickCompareShortNameArray = null;
            int BaseEffIssueAgeForPPLProdsOnly = 0;
            int index1 = 0;
            string QCompareIllTitle = "ANCHOR";
            // "NA" is the title written when the issue age falls outside a slot's allowed range.
            LineCodeForQuickCompare = System.Convert.ToString("NA");
            BoolModeOne = System.Convert.ToString("01");
            // Only this product sets a nonzero size, so only it changes the list.
            if (ProdShortName == "SLF_SSPPL") {
                GenerateIllusSize = AsHelper.ToInt(4);
            }
            BaseEffIssueAgeForPPLProdsOnly = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));
            // Slots are assigned by index rather than added, so the list must already hold at
            // least four entries or the assignment throws.
            QCQuickCompareShortNameArray = (List<string>)AsHelper.ItemAtIndex(PremiumsDataCollection, "QuickCompareShortNameArrayKey");
            for (index1 = AsHelper.ToInt(0); (index1 < GenerateIllusSize); index1++) {
                SegKeyForSSPPLOnly = index1;
                // Reset on each pass so that a slot whose segment name equals SegmentShortName
                // keeps "ANCHOR", because none of the branches below then fires.
                QCompareIllTitle = System.Convert.ToString("ANCHOR");
                if ((SegKeyForSSPPLOnly == AsHelper.ToInt(0) && SegmentShortName != "SLF_SSPPL_BASE_LIMPAY10")) {
                    QCompareIllTitle = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY10");
                    // When SegmentLivesType equals "01", only the upper age limit applies; any
                    // other value also rejects ages under 18.
                    if (SegmentLivesType == BoolModeOne && BaseEffIssueAgeForPPLProdsOnly > 85) {
                        QCompareIllTitle = LineCodeForQuickCompare;
                    }
                    if (SegmentLivesType != BoolModeOne && (BaseEffIssueAgeForPPLProdsOnly < 18 || BaseEffIssueAgeForPPLProdsOnly > 85)) {
                        QCompareIllTitle = LineCodeForQuickCompare;
                    }
                }
                if ((SegKeyForSSPPLOnly == 1 && SegmentShortName != "SLF_SSPPL_BASE_LIMPAY15")) {
                    QCompareIllTitle = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY15");
                    if (SegmentLivesType == BoolModeOne && BaseEffIssueAgeForPPLProdsOnly > 85) {
                        QCompareIllTitle = LineCodeForQuickCompare;
                    }
                    if (SegmentLivesType != BoolModeOne && (BaseEffIssueAgeForPPLProdsOnly < 18 || BaseEffIssueAgeForPPLProdsOnly > 85)) {
                        QCompareIllTitle = LineCodeForQuickCompare;
                    }
                }
                // Slot 2 caps at 80 instead of 85; for example, lives type "01" with age 82 gives
                // "NA" here while slots 1 and 3 keep their names.
                if ((SegKeyForSSPPLOnly == 2 && SegmentShortName != "SLF_SSPPL_BASE_LIMPAY20")) {
                    QCompareIllTitle = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY20");
                    if (SegmentLivesType == BoolModeOne && BaseEffIssueAgeForPPLProdsOnly > 80) {
                        QCompareIllTitle = LineCodeForQuickCompare;
                    }
                    if (SegmentLivesType != BoolModeOne && (BaseEffIssueAgeForPPLProdsOnly < 18 || BaseEffIssueAgeForPPLProdsOnly > 80)) {
                        QCompareIllTitle = LineCodeForQuickCompare;
                    }
                }
                if ((SegKeyForSSPPLOnly == 3 && SegmentShortName != "SLF_SSPPL_BASE_LIFEPAY")) {
                    QCompareIllTitle = System.Convert.ToString("SLF_SSPPL_BASE_LIFEPAY");
                    if (SegmentLivesType == BoolModeOne && BaseEffIssueAgeForPPLProdsOnly > 85) {
                        QCompareIllTitle = LineCodeForQuickCompare;
                    }
                    if (SegmentLivesType != BoolModeOne && (BaseEffIssueAgeForPPLProdsOnly < 18 || BaseEffIssueAgeForPPLProdsOnly > 85)) {
                        QCompareIllTitle = LineCodeForQuickCompare;
                    }
                }
                QCQuickCompareShortNameArray[index1] = QCompareIllTitle;
            }
            // Returns the same dictionary that was passed in; the new titles are visible through
            // the list it holds.
            return PremiumsDataCollection;
        }
    }
}
