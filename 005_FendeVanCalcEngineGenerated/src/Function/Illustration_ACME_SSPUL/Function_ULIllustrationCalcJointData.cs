/*
 * Builds per-segment and per-role illustration data for one policy and attaches it to the
 * illustration input collection. Execute walks the policy's segments and keeps those whose policy
 * GUID equals the policy's own. For each kept segment it stores the segment's calculation rules
 * map, then scans the policy's roles tied to that segment. Role code 01 entries only feed an
 * owners list. Other roles have their date of birth, issue age, gender, tobacco basis,
 * underwriting class and flat extras written into a role data collection keyed by field name and
 * role GUID, which is then passed to the effective flat extra, gender, issue age and tobacco
 * functions, whose results are stored under keys suffixed with the segment GUID. Client GUIDs are
 * gathered once across all segments, and the whole output dictionary is placed into the input
 * collection, which is changed in place and returned.
 */
using System;
using System.Collections.Generic; 
using System.Xml.XPath;
using System.Linq;

using Ninject;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Dcl;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Tools.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Holds no per-call state of its own apart from the shared helper; every result flows out
    /// through the returned dictionary.
    /// </summary>
    public static class Function_ULIllustrationCalcJointData
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used and shared by every
        /// call, while the policy tool and condition helper are fetched from the kernel again at
        /// each use.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// The input collection must already hold IllustrationEffectiveDateKey, which is read as
        /// the anniversary date passed to the effective issue age calculation;
        /// SegmentsDataCollectionKey and, for product code 04 segments, EffIssueAgeKey are added to
        /// it.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx,
            Dictionary<string, object> IllustrationInputDataCollection)
        {
            // Begin Local variables 
            //  of type: string
            string vPolicyGUIDVal = string.Empty;
            // Segment-level values here are overwritten on each segment pass, and the role-level
            // ones below on each role pass, so they only hold the current item's data.
            string vSegmentPolicyGUIDVal = string.Empty;
            string vSegmentGUIDVal = string.Empty;
            string vProductCodeVal = string.Empty;
            string vLivesTypeVal = string.Empty;
            string vSegmentShortNameVal = string.Empty;
            string vSegmentCalculationRulesMapKey = string.Empty;
            string vSegmentOwnersGUIDArrayKey = string.Empty;
            string vRoleSegmentGUIDVal = string.Empty;
            string vClientGUIDVal = string.Empty;
            string vRoleGUIDVal = string.Empty;
            string vRoleClientGUIDKey = string.Empty;
            string vRoleCodeVal = string.Empty;
            string vSegmentRolesGUIDArrayKey = string.Empty;
            string vRoleDateOfBirthKey = string.Empty;
            string vRoleIssueAgeKey = string.Empty;
            string vRoleGenderVal = string.Empty;
            string vRoleGenderKey = string.Empty;
            string vRoleTobaccoPremiumBasisVal = string.Empty;
            string vRoleTobaccoPremiumBasisKey = string.Empty;
            string vRoleUnderwritingClassVal = string.Empty;
            string vRoleUnderwritingClassKey = string.Empty;
            string vRolePermTableRatingKey = string.Empty;
            string vRolePermFlatAmtKey = string.Empty;
            string vRoleTempFlatExtraAmtKey = string.Empty;
            string vRoleTempFlatExtraStartDateKey = string.Empty;
            string vRoleTempFlatExtraEndDateKey = string.Empty;
            string vSegmentRolesDataCollectionKey = string.Empty;
            string vEffPermFlatExtraAmtKey = string.Empty;
            string vEffGenderVal = string.Empty;
            string vEffGenderKey = string.Empty;
            string vEffIssueAgeKey = string.Empty;
            string vEffTobaccoPremiumBasisVal = string.Empty;
            string vEffTobaccoPremiumBasisKey = string.Empty;
            // End Local variables of type: string

            // Begin Local variables
            //  of type: double
            double vRolePermTableRating;
            double vRolePermFlatExtraAmt;
            double vRoleTempFlatExtraAmt;
            double vEffPermFlatExtraAmt;
            // End Local variables of type: double

            // Begin Local variables
            //  of type: int
            int vRoleIssueAge;
            int vEffIssueAge;
            int vClientExistsVal;
            // End Local variables of type: int

            #region help

            // Begin Local variables
            //  of type: DateTime
            DateTime? vAnnivDate = new DateTime?(DateTime.MinValue);
            // Date locals start as DateTime.MinValue wrapped in a nullable rather than as null.
            DateTime? vSegmentIssueDate = new DateTime?(DateTime.MinValue);
            DateTime? vRoleDateOfBirth = new DateTime?(DateTime.MinValue);
            DateTime? vRoleTempFlatExtraStartDate = new DateTime?(DateTime.MinValue);
            DateTime? vRoleTempFlatExtraEndDate = new DateTime?(DateTime.MinValue);
            // End Local variables of type: DateTime

            // Begin Local variables
            //  of type: Array
            List<string> vClientsGUIDArray = new List<string>(0);
            // End Local variables of type: Array

            #endregion

            // Begin Local variables
            //  of type: Dictionary
            Dictionary<string, object> vFunctionOutput = new Dictionary<string, object>();
            // Created once before the segment loop and never cleared, so role entries from earlier
            // segments remain in it when later segments pass it to the effective value functions;
            // alongside it each call gets a role GUID array holding only the current segment's
            // non-owner roles.
            Dictionary<string, object> vSegmentRolesDataCollection = new Dictionary<string, object>();
            // End Local variables of type: Dictionary

            vPolicyGUIDVal = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>()
                .GetPolicyField(illusCtx.Policy, "PolicyGUID"));

            //Create vFunctionOutput collection
            vFunctionOutput = new Dictionary<string, object>();

            // Assign the Containers
            vSegmentRolesDataCollection = new Dictionary<string, object>();

            // Begin Local variables
            //  of type: DateTime
            vAnnivDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
            // End Local variables of type: DateTime

            // Begin Local variables
            //  of type: Array
            vClientsGUIDArray = new List<string>(0);
            // Repeating a string zero times adds nothing, so the client list starts empty; the
            // same pattern on the per-segment lists below leaves them empty too.
            vClientsGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), 0));
            // End Local variables of type: Array

            foreach (var item in illusCtx.Policy.Segments)
            {
                // Segments belonging to another policy are skipped by comparing this GUID with the
                // policy GUID read at the start.
                vSegmentPolicyGUIDVal = Convert.ToString(AsHelper.GetProperty(item, "PolicyGUID"));

                if (vSegmentPolicyGUIDVal == vPolicyGUIDVal)
                {
                    vSegmentGUIDVal = Convert.ToString(AsHelper.GetProperty(item, "SegmentGUID"));
                    vSegmentIssueDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(item, "SegmentIssueDate"));
                    vProductCodeVal = Convert.ToString(AsHelper.GetProperty(item, "ProductCode"));
                    vLivesTypeVal = Convert.ToString(AsHelper.GetProperty(item, "LivesType"));

                    // Only segments with product code 04 set BaseLivesTypeKey; if more than one
                    // such segment matches, the later one writes the key again.
                    if (vProductCodeVal == "04")
                    {
                        AsHelper.CollectionSetValue(vFunctionOutput, "BaseLivesTypeKey", vLivesTypeVal);
                    }

                    vSegmentShortNameVal = Convert.ToString(AsHelper.GetProperty(item, "SegmentShortName"));

                    // Rules are looked up by the segment short name but stored under the segment
                    // GUID, so a segment with GUID S1 gets the key
                    // ULSegmentCalculationRulesMap_S1.
                    Dictionary<string, object> vSegmentCalculationRulesMap =
                        Function_ULIllustrationGetSegmentCalculationRules.Execute(illusCtx, vSegmentShortNameVal);

                    vSegmentCalculationRulesMapKey =
                        String.Format("{0}_{1}", "ULSegmentCalculationRulesMap", vSegmentGUIDVal);
                    AsHelper.CollectionSetValue(vFunctionOutput, vSegmentCalculationRulesMapKey, vSegmentCalculationRulesMap);


                    // Begin Local variables
                    //  of type: Array
                    List<string> vSegmentOwnersGUIDArray = new List<string>(0);
                    // Built fresh for each segment so the owners and roles of one segment do not
                    // carry into the next.
                    vSegmentOwnersGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), 0));
                    List<string> vSegmentRolesGUIDArray = new List<string>(0);
                    vSegmentRolesGUIDArray.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), 0));
                    // End Local variables of type: Array

                    foreach (var roleItem in illusCtx.Policy.Roles)
                    {
                        // The context handed to the condition helper carries only the current
                        // segment GUID.
                        var vCondContextRole = new Dictionary<string, object>
                        {
                            {"SegmentGUID", vSegmentGUIDVal}
                        };

                        // Roles for which the condition helper reports false are dropped before
                        // the explicit segment GUID comparison below, so a role must pass both
                        // tests to be used.
                        if (NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(vCondContextRole,
                            roleItem))
                            continue;

                        vRoleSegmentGUIDVal = Convert.ToString(AsHelper.GetProperty(roleItem, "SegmentGUID"));

                        if (vRoleSegmentGUIDVal != vSegmentGUIDVal)
                            continue;

                        vRoleGUIDVal = Convert.ToString(AsHelper.GetProperty(roleItem, "RoleGUID"));
                        vRoleCodeVal = Convert.ToString(AsHelper.GetProperty(roleItem, "RoleCode"));
                        vClientGUIDVal = Convert.ToString(AsHelper.GetProperty(roleItem, "ClientGUID"));

                        // Segment Owners & Client Guids Array
                        if (vRoleCodeVal == "01")
                        {
                            // Role code 01 roles add only their client GUID here and to the client
                            // list; none of their attributes reach the role data collection, so
                            // they take no part in the effective values.
                            AsHelper.AppendTo(ref vSegmentOwnersGUIDArray, vClientGUIDVal);
                        }

                        if (vRoleCodeVal != "01")
                        {
                            // Every other role code goes through the per-role capture, and each
                            // value is keyed as name_RoleGUID, for example role R7's gender under
                            // RoleGender_R7, so entries for different roles in the shared
                            // collection do not collide.
                            vRoleClientGUIDKey = String.Format("{0}_{1}", "RoleClientGUID", vRoleGUIDVal);
                            AsHelper.CollectionSetValue(vSegmentRolesDataCollection, vRoleClientGUIDKey, vClientGUIDVal);

                            // Appends follow the order of illusCtx.Policy.Roles, which is the
                            // order the effective value functions receive.
                            AsHelper.AppendTo(ref vSegmentRolesGUIDArray, vRoleGUIDVal);

                            vRoleDateOfBirth = AsHelper.ConvertToDateTime(AsHelper.GetProperty(roleItem, "DateOfBirth"));
                            vRoleDateOfBirthKey = String.Format("{0}_{1}", "DateOfBirth", vRoleGUIDVal);
                            AsHelper.CollectionSetValue(vSegmentRolesDataCollection, vRoleDateOfBirthKey, vRoleDateOfBirth);

                            // Issue age runs from date of birth to the segment issue date, not to
                            // the illustration effective date; the "01" argument is passed to
                            // Function_CalculateAge as it stands.
                            vRoleIssueAge = Function_CalculateAge.Execute(illusCtx, vRoleDateOfBirth, vSegmentIssueDate, "01");
                            vRoleIssueAgeKey = String.Format("{0}_{1}", "RoleIssueAge", vRoleGUIDVal);
                            AsHelper.CollectionSetValue(vSegmentRolesDataCollection, vRoleIssueAgeKey, vRoleIssueAge);

                            vRoleGenderVal = Convert.ToString(AsHelper.GetProperty(roleItem, "Gender"));
                            vRoleGenderKey = String.Format("{0}_{1}", "RoleGender", vRoleGUIDVal);
                            AsHelper.CollectionSetValue(vSegmentRolesDataCollection, vRoleGenderKey, vRoleGenderVal);

                            vRoleTobaccoPremiumBasisVal = Convert.ToString(AsHelper.GetProperty(roleItem, "TobaccoPremiumBasis"));
                            vRoleTobaccoPremiumBasisKey = String.Format("{0}_{1}", "RoleTobaccoPremiumBasis", vRoleGUIDVal);
                            AsHelper.CollectionSetValue(vSegmentRolesDataCollection, vRoleTobaccoPremiumBasisKey, vRoleTobaccoPremiumBasisVal);

                            vRoleUnderwritingClassVal = Convert.ToString(AsHelper.GetProperty(roleItem, "UnderwritingClass"));
                            vRoleUnderwritingClassKey = String.Format("{0}_{1}", "RoleUnderwritingClass", vRoleGUIDVal);
                            AsHelper.CollectionSetValue(vSegmentRolesDataCollection, vRoleUnderwritingClassKey, vRoleUnderwritingClassVal);

                            vRolePermTableRating = AsHelper.ToDouble(AsHelper.GetProperty(roleItem, "PermTableRating"));
                            vRolePermTableRatingKey = String.Format("{0}_{1}", "RolePermTableRating", vRoleGUIDVal);
                            AsHelper.CollectionSetValue(vSegmentRolesDataCollection, vRolePermTableRatingKey, vRolePermTableRating);

                            vRolePermFlatExtraAmt = AsHelper.ToDouble(AsHelper.GetProperty(roleItem, "PermFlatExtraAmt"));
                            vRolePermFlatAmtKey = String.Format("{0}_{1}", "RolePermFlatExtraAmt", vRoleGUIDVal);
                            AsHelper.CollectionSetValue(vSegmentRolesDataCollection, vRolePermFlatAmtKey, vRolePermFlatExtraAmt);

                            vRoleTempFlatExtraAmt = AsHelper.ToDouble(AsHelper.GetProperty(roleItem, "TempFlatExtraAmt"));
                            vRoleTempFlatExtraAmtKey = String.Format("{0}_{1}", "RoleTempFlatExtraAmt", vRoleGUIDVal);
                            AsHelper.CollectionSetValue(vSegmentRolesDataCollection, vRoleTempFlatExtraAmtKey, vRoleTempFlatExtraAmt);

                            vRoleTempFlatExtraStartDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(roleItem, "TempFlatExtraStartDate"));
                            vRoleTempFlatExtraStartDateKey = String.Format("{0}_{1}", "RoleTempFlatExtraStartDate",
                                vRoleGUIDVal);
                            AsHelper.CollectionSetValue(vSegmentRolesDataCollection, vRoleTempFlatExtraStartDateKey, vRoleTempFlatExtraStartDate);

                            vRoleTempFlatExtraEndDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(roleItem, "TempFlatExtraEndDate"));
                            vRoleTempFlatExtraEndDateKey = String.Format("{0}_{1}", "RoleTempFlatExtraEndDate", vRoleGUIDVal);
                            AsHelper.CollectionSetValue(vSegmentRolesDataCollection, vRoleTempFlatExtraEndDateKey, vRoleTempFlatExtraEndDate);
                        }

                        // The client list spans all segments and includes owners; an Exists result
                        // that converts to 0 means the GUID is not yet present, so a client
                        // holding roles in several segments is added once.
                        vClientExistsVal = AsHelper.ToInt(AsHelper.Exists<string>(vClientsGUIDArray, vClientGUIDVal));
                        if (vClientExistsVal == 0)
                        {
                            AsHelper.AppendTo(ref vClientsGUIDArray, vClientGUIDVal);
                        }
                    }

                    // Owner and role GUID lists are stored per segment, e.g.
                    // SegmentOwnersGUIDArray_S1 and SegmentRolesGUIDArray_S1.
                    vSegmentOwnersGUIDArrayKey =
                        String.Format("{0}_{1}", "SegmentOwnersGUIDArray", vSegmentGUIDVal);
                    AsHelper.CollectionSetValue(vFunctionOutput, vSegmentOwnersGUIDArrayKey, vSegmentOwnersGUIDArray);

                    vSegmentRolesGUIDArrayKey =
                        String.Format("{0}_{1}", "SegmentRolesGUIDArray", vSegmentGUIDVal);
                    AsHelper.CollectionSetValue(vFunctionOutput, vSegmentRolesGUIDArrayKey, vSegmentRolesGUIDArray);

                    // Each effective value function receives the same segment role list and the
                    // shared role data collection; only the issue age call also gets the
                    // anniversary date and the segment lives type.
                    vEffPermFlatExtraAmt = Function_ULIllustrationCalcEffPermFlatExtraAmt.Execute(illusCtx, vSegmentRolesGUIDArray, vSegmentRolesDataCollection);
                    vEffPermFlatExtraAmtKey = String.Format("{0}_{1}", "EffPermFlatExtraAmt", vSegmentGUIDVal);
                    AsHelper.CollectionSetValue(vFunctionOutput, vEffPermFlatExtraAmtKey, vEffPermFlatExtraAmt);

                    vEffGenderVal = Function_ULIllustrationCalcEffGender.Execute(illusCtx, vSegmentRolesGUIDArray, vSegmentRolesDataCollection);
                    vEffGenderKey = String.Format("{0}_{1}", "EffGender", vSegmentGUIDVal);
                    AsHelper.CollectionSetValue(vFunctionOutput, vEffGenderKey, vEffGenderVal);

                    vEffIssueAge = Function_ULIllustrationCalcEffIssueAge.Execute(illusCtx, vSegmentRolesGUIDArray, vSegmentRolesDataCollection, vAnnivDate, vLivesTypeVal);
                    vEffIssueAgeKey = String.Format("{0}_{1}", "EffIssueAge", vSegmentGUIDVal);
                    AsHelper.CollectionSetValue(vFunctionOutput, vEffIssueAgeKey, vEffIssueAge);

                    if (vProductCodeVal == "04")
                    {
                        // For product code 04 the effective issue age is also copied to the top
                        // level of the input collection, outside the segment output, so it can be
                        // read without a segment GUID.
                        AsHelper.CollectionSetValue(IllustrationInputDataCollection, "EffIssueAgeKey", vEffIssueAge);
                    }

                    vEffTobaccoPremiumBasisVal = Function_ULIllustrationCalcEffTobacco.Execute(illusCtx, vSegmentRolesGUIDArray, vSegmentRolesDataCollection);
                    vEffTobaccoPremiumBasisKey = String.Format("{0}_{1}", "EffTobaccoPremiumBasis", vSegmentGUIDVal);
                    AsHelper.CollectionSetValue(vFunctionOutput, vEffTobaccoPremiumBasisKey, vEffTobaccoPremiumBasisVal);
                }

                // Stored as SegmentRolesDataCollection_ followed by the GUID held in
                // vSegmentGUIDVal, e.g. SegmentRolesDataCollection_S1; the collection written is
                // the one shared across segments.
                vSegmentRolesDataCollectionKey = String.Format("{0}_{1}", "SegmentRolesDataCollection", vSegmentGUIDVal);
                AsHelper.CollectionSetValue(vFunctionOutput, vSegmentRolesDataCollectionKey, vSegmentRolesDataCollection);
            }

            // Written after the loop so it holds client GUIDs from every matching segment.
            AsHelper.CollectionSetValue(vFunctionOutput, "ClientsGUIDArrayKey",
                vClientsGUIDArray);

            // Attaches the whole segment output to the caller's collection; callers reach the
            // segment data through SegmentsDataCollectionKey and the GUID-suffixed keys inside it.
            AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SegmentsDataCollectionKey", vFunctionOutput);

            // Returns the same collection that was passed in, now changed in place.
            return IllustrationInputDataCollection;
        }
    }
}
