/*
 * Fills a four-slot quick-compare list of alternative premium-payment segments for the illustrated
 * policy. It reads the issue age and the target list from PremiumsDataCollection, then, only when
 * the policy's ProductShortName is "SELDEVEX_SSPPL", overwrites slots 0 to 3 with "ANCHOR" for the
 * segment being illustrated, "NA" where the issue age falls outside that segment's limits, or
 * otherwise the segment's short name. It returns the same dictionary instance it was given.
 */
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library;
using Ninject;
using System;
using System.Collections.Generic;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationGetQuickCompareArray
    {
        /// <summary>
        /// Resolved once, when the class is first used, from the shared Ninject kernel, and reused
        /// by every call.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// SegmentShortName marks the segment already being illustrated; SegmentLivesType "01"
        /// selects the single-life age rule, and any other value selects the other-lives rule.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string SegmentLivesType, string SegmentShortName, Dictionary<string, object> PremiumsDataCollection) 
        {
            // variable declaration
            int Integer_18 = 0;
            // Stays 0 unless the product name matches one of the two branches below, which leaves
            // the list unchanged.
            int varSegmentCount = 0;
            int Integer_19 = 0;
            int QuerySegmentIdx = 0;
            string Vt1 = string.Empty;
            List<string> QuickCompareShortNameArray = new List<string>();

            // initialize variables
            string ARG_SELDEVEX_WL_FRM_NA = Convert.ToString("NA");
            string varSELDEVEX_WL_BASELivesCovered_01 = Convert.ToString("01");
            // Upper issue-age limit for the LIMPAY10, LIMPAY15 and LIFEPAY slots.
            int ARG_BASEMAXISSUEAGE = AsHelper.ToInt(85);                                      
            // Lower issue-age limit, applied only when the lives type is not "01".
            int ARG_ADDEDYEAR_18 = AsHelper.ToInt(18);                                        
            // Tighter upper issue-age limit, used only for the LIMPAY20 slot.
            int ARG_LIMPAY20_MAXISSUEAGE = AsHelper.ToInt(80);

            // deterministic variables
            string SELDEVEX_WL_SINGLELIFE = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));                                                    

            if (SELDEVEX_WL_SINGLELIFE == "SELDEVEX_SSPPL")
            {
                    varSegmentCount = AsHelper.ToInt(4);
                
            }
            else if (SELDEVEX_WL_SINGLELIFE == "SELDEVEX_PAR")
            {
                    varSegmentCount = AsHelper.ToInt(0);
                
            }

            // The issue age drives every "NA" decision below; for example, a single-life age of 82
            // keeps LIMPAY10 (82 ≤ 85) but marks LIMPAY20 as "NA" (82 > 80).
            Integer_18 = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey"));                                                          
            // The cast expects the entry to hold a List<string>; any other type makes the cast
            // throw InvalidCastException.
            QuickCompareShortNameArray = (List<string>)AsHelper.ItemAtIndex(PremiumsDataCollection, "QuickCompareShortNameArrayKey");                                  
            Integer_19 = AsHelper.ToInt(0);                                                                                                              
            // Runs four times for SELDEVEX_SSPPL and never for SELDEVEX_PAR or any other product,
            // so in those cases the list is returned untouched.
            while (Integer_19 < varSegmentCount)
            {
                QuerySegmentIdx = Integer_19;                                       
                // "ANCHOR" is the default, so a slot whose segment equals SegmentShortName keeps
                // it, because its inner block is skipped.
                Vt1 = Convert.ToString("ANCHOR");                                             

                if (QuerySegmentIdx == 0)
                {
                    if (SegmentShortName != "SELDEVEX_SSPPL_BASE_LIMPAY10")
                    {
                        Vt1 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY10");                  
                        // Single life only has an upper bound; ages equal to the limit still
                        // qualify.
                        if (SegmentLivesType == varSELDEVEX_WL_BASELivesCovered_01 && Integer_18 > ARG_BASEMAXISSUEAGE)
                        {
                            Vt1 = ARG_SELDEVEX_WL_FRM_NA;                                        
                        }
                        // Other lives need both bounds; for example, an issue age of 17 fails the
                        // lower limit of 18, so every non-anchor slot becomes "NA".
                        if ((SegmentLivesType != varSELDEVEX_WL_BASELivesCovered_01) && (Integer_18 < ARG_ADDEDYEAR_18 || Integer_18 > ARG_BASEMAXISSUEAGE))
                        {
                            Vt1 = ARG_SELDEVEX_WL_FRM_NA;                                        
                        }
                    }
                }
                if (QuerySegmentIdx == 1)
                {
                    if (SegmentShortName != "SELDEVEX_SSPPL_BASE_LIMPAY15")
                    {
                        Vt1 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY15");                 
                        if (SegmentLivesType == varSELDEVEX_WL_BASELivesCovered_01 && Integer_18 > ARG_BASEMAXISSUEAGE)
                        {
                            Vt1 = ARG_SELDEVEX_WL_FRM_NA;                                        
                        }
                        if ((SegmentLivesType != varSELDEVEX_WL_BASELivesCovered_01) && (Integer_18 < ARG_ADDEDYEAR_18 || Integer_18 > ARG_BASEMAXISSUEAGE))
                        {
                            Vt1 = ARG_SELDEVEX_WL_FRM_NA;                                        
                        }
                    }
                }
                if (QuerySegmentIdx == 2)
                {
                    if (SegmentShortName != "SELDEVEX_SSPPL_BASE_LIMPAY20")
                    {
                        Vt1 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY20");                 
                        // Same two checks as the other slots but against the limit of 80, so ages
                        // 81 to 85 pass for LIMPAY10, LIMPAY15 and LIFEPAY but not here.
                        if (SegmentLivesType == varSELDEVEX_WL_BASELivesCovered_01 && Integer_18 > ARG_LIMPAY20_MAXISSUEAGE)
                        {
                            Vt1 = ARG_SELDEVEX_WL_FRM_NA;                                        
                        }
                        if ((SegmentLivesType != varSELDEVEX_WL_BASELivesCovered_01) && (Integer_18 < ARG_ADDEDYEAR_18 || Integer_18 > ARG_LIMPAY20_MAXISSUEAGE))
                        {
                            Vt1 = ARG_SELDEVEX_WL_FRM_NA;                                        
                        }
                    }
                }
                if (QuerySegmentIdx == 3)
                {
                    if (SegmentShortName != "SELDEVEX_SSPPL_BASE_LIFEPAY")
                    {
                        Vt1 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIFEPAY");                  
                        if (SegmentLivesType == varSELDEVEX_WL_BASELivesCovered_01 && Integer_18 > ARG_BASEMAXISSUEAGE)
                        {
                            Vt1 = ARG_SELDEVEX_WL_FRM_NA;                                        
                        }
                        if ((SegmentLivesType != varSELDEVEX_WL_BASELivesCovered_01) && (Integer_18 < ARG_ADDEDYEAR_18 || Integer_18 > ARG_BASEMAXISSUEAGE))
                        {
                            Vt1 = ARG_SELDEVEX_WL_FRM_NA;                                        
                        }
                    }
                }

                // Writes by position with the List indexer, so the list must already hold at least
                // four entries, or this throws ArgumentOutOfRangeException; slot order is
                // LIMPAY10, LIMPAY15, LIMPAY20, LIFEPAY.
                QuickCompareShortNameArray[QuerySegmentIdx] = Vt1;                          
                Integer_19++;                                                               
            }
            // Nothing is added to or replaced in the dictionary here; the only writes are to the
            // list read from it.
            return PremiumsDataCollection;
        }
    }
}
