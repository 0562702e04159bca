/*
 * Gathers segment and role data for one policy and derives each qualifying segment's effective
 * gender, effective issue age, years to illustrate and list of base ages. Execute walks
 * illusCtx.Policy.Segments and keeps the segments whose PolicyGUID equals the argument. It records
 * each kept segment's product code and goes further only for code "04" (SegmentProductCode_WL).
 * For those segments it scans illusCtx.Policy.Roles and writes role facts into
 * RolesDataCollection, keyed by role GUID, and segment facts into SegmentsDataCollection, keyed by
 * segment GUID. The gender and issue-age helpers then read RolesDataCollection back, so the role
 * loop must finish before them. The results go into IllustrationInputDataCollection, which is
 * returned.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    /// <summary>
    /// Holds no state of its own apart from the shared AsHelper field, so separate calls exchange
    /// data only through the context and the dictionaries passed in.
    /// </summary>
    public static class Function_WLIllustrationGetMiniCalcData
    {
        /// <summary>
        /// Fills three caller-supplied dictionaries. IllustrationInputDataCollection must already
        /// hold IllustrationEffectiveDateKey whenever a segment passes both filters, because the
        /// segment loop reads that key for each such segment.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, string PolicyGUID, System.Collections.Generic.Dictionary<string, object> SegmentsDataCollection, System.Collections.Generic.Dictionary<string, object> RolesDataCollection, System.Collections.Generic.Dictionary<string, object> IllustrationInputDataCollection)
        {
            // Every local is declared here with a placeholder default; the constant-like names get
            // their real values in the assignment block further down.
            double BIG_NUMBER = 0D;
            int BASE_VERSION = 0;
            double PERCENTAGE_HUNDRED = 0D;
            double ZERO = 0D;
            int ZERO_INTEGER = 0;
            int NEGATIVE_ONE = 0;
            double NEGATIVE_ONE_DOUBLE = 0D;
            string CheckBoxChecked = string.Empty;
            string CheckBoxUnchecked = string.Empty;
            bool TRUE_BOOLEAN = false;
            bool FALSE_BOOLEAN = false;
            string Code_01_A = string.Empty;
            string Code_00_A = string.Empty;
            int RIDER_PREMIUM_VERSION = 0;
            int RIDER_INSURED = 0;
            string NOT_APPLICABLE = string.Empty;
            double PI = 0D;
            int TABLE_RATING_INCREMENT = 0;
            string LivesType_First = string.Empty;
            string LivesType_Second = string.Empty;
            string Code_01_B = string.Empty;
            string Code_03_A = string.Empty;
            string Code_01_C = string.Empty;
            string Code_12 = string.Empty;
            string Code_99 = string.Empty;
            string PremiumPaymentType_T10 = string.Empty;
            string PremiumPaymentType_T10RPB = string.Empty;
            string PremiumPaymentType_T15 = string.Empty;
            string PremiumPaymentType_T20 = string.Empty;
            string PremiumPaymentType_T30 = string.Empty;
            string Code_01_D = string.Empty;
            string Code_02_A = string.Empty;
            string Code_03_B = string.Empty;
            string Code_01_E = string.Empty;
            string Code_03_C = string.Empty;
            string Code_02_B = string.Empty;
            string Code_04_A = string.Empty;
            string Code_00_B = string.Empty;
            int MATURITY_AGE = 0;
            int NUMBER_85 = 0;
            int NUMBER_70_A = 0;
            int NUMBER_70_B = 0;
            int NUMBER_20 = 0;
            int NUMBER_55 = 0;
            int NUMBER_10 = 0;
            int NUMBER_60_A = 0;
            int NUMBER_60_B = 0;
            int NUMBER_70_C = 0;
            int NUMBER_70_D = 0;
            int NUMBER_25 = 0;
            int NUMBER_17 = 0;
            int NUMBER_18 = 0;
            int NUMBER_16 = 0;
            int NUMBER_9 = 0;
            double FACTOR_1_035 = 0D;
            int NUMBER_8 = 0;
            double RATE_0_09 = 0D;
            string Code_37 = string.Empty;
            string RoleCode_Primary = string.Empty;
            string Code_35 = string.Empty;
            string Code_20 = string.Empty;
            string Code_07 = string.Empty;
            string Code_00_C = string.Empty;
            string Code_01_F = string.Empty;
            string Code_02_C = string.Empty;
            string Code_00_D = string.Empty;
            string Code_01_G = string.Empty;
            string Code_02_D = string.Empty;
            string Code_00_E = string.Empty;
            string Code_04_B = string.Empty;
            string Code_71_A = string.Empty;
            string Code_34_A = string.Empty;
            string Code_01_H = string.Empty;
            string Code_02_E = string.Empty;
            string Code_03_D = string.Empty;
            string Code_04_C = string.Empty;
            string SegmentProductCode_WL = string.Empty;
            string Code_22 = string.Empty;
            string Code_34_B = string.Empty;
            string Code_75 = string.Empty;
            string Code_76 = string.Empty;
            string Code_77 = string.Empty;
            string Code_78 = string.Empty;
            string Code_08 = string.Empty;
            string Code_80 = string.Empty;
            string Code_71_B = string.Empty;
            double PERCENTAGE_DENOMINATOR = 0D;
            string RateMapQueryName_LimitedPay10 = string.Empty;
            string RateMapQueryName_LimitedPay15 = string.Empty;
            string RateMapQueryName_LimitedPay20 = string.Empty;
            string RateMapQueryName_Yrt100 = string.Empty;
            string MortalityTableKeyword_ANCHOR = string.Empty;
            string Code_01_I = string.Empty;
            string Code_02_F = string.Empty;
            string Code_03_E = string.Empty;
            string Code_01_J = string.Empty;
            string Code_02_G = string.Empty;
            string Code_1618 = string.Empty;
            string AgeCalculationCode = string.Empty;
            string Code_02_H = string.Empty;
            string Code_03_F = string.Empty;
            string Code_04_D = string.Empty;
            string Code_05 = string.Empty;
            int LOOP_START = 0;
            int LOOP_END = 0;
            // Date locals start at DateTime.MinValue rather than null, and like the other locals
            // they keep their last assigned value from one loop iteration to the next.
            System.Nullable<System.DateTime> illustrationEffectiveDate = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
            System.Collections.Generic.Dictionary<string, object> DividendsLimits = new System.Collections.Generic.Dictionary<string, object>();
            object segmentItem = null;
            string segmentPolicyGUID = string.Empty;
            string _SegmentGUID = string.Empty;
            string _SegmentProductCode = string.Empty;
            string productCodeKeyName = string.Empty;
            string _SegmentLivesType = string.Empty;
            string livesTypeKeyName = string.Empty;
            System.Nullable<System.DateTime> SegmentIssueDate = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
            string issueDateKeyName = string.Empty;
            System.Collections.Generic.List<string> EffGenderOwnersOnly = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> EffGenderAllRoleGUIDs = new System.Collections.Generic.List<string>();
            object roleItem = null;
            string roleSegmentGUID = string.Empty;
            string _RoleGUID = string.Empty;
            string _RoleCode = string.Empty;
            string _ClientGUID = string.Empty;
            string clientGUIDKeyName = string.Empty;
            System.Nullable<System.DateTime> _RoleDateOfBirth = new System.Nullable<System.DateTime>(System.DateTime.MinValue);
            string dateOfBirthKeyName = string.Empty;
            int roleIssueAge = 0;
            string roleIssueAgeKeyName = string.Empty;
            string _RoleGender = string.Empty;
            string genderKeyName = string.Empty;
            string _RoleTobaccoPremiumBasis = string.Empty;
            string tobaccoKeyName = string.Empty;
            string _SegmentOwnersGUIDArrayKeyName = string.Empty;
            string _SegmentRolesGUIDArrayKeyName = string.Empty;
            string effectiveGender = string.Empty;
            string _EffGenderKeyName = string.Empty;
            int SegmentEffIssueAge = 0;
            int YearsToIllustrate = 0;
            int RolesCount = 0;
            int rolesCountIndex = 0;
            string roleGUIDAtIndex = string.Empty;
            // Holds one issue age for each non-primary role of the current segment, in the order
            // those roles were found, and is rebuilt for each qualifying segment.
            System.Collections.Generic.List<int?> BaseAgeArray = new System.Collections.Generic.List<int?>();
            int segmentIndex = 0;
            System.Collections.Generic.List<FendeVan.Engine.Library.Dcl.SegmentDcl> segments = new System.Collections.Generic.List<FendeVan.Engine.Library.Dcl.SegmentDcl>();
            int roleIndex = 0;
            System.Collections.Generic.List<FendeVan.Engine.Library.Dcl.RoleDcl> roles = new System.Collections.Generic.List<FendeVan.Engine.Library.Dcl.RoleDcl>();
            int loopIndex = 0;
            // Assigns the constant values. The loop below reads SegmentProductCode_WL ("04"),
            // RoleCode_Primary ("01"), AgeCalculationCode ("01") and MATURITY_AGE (100).
            BIG_NUMBER = AsHelper.ToDouble(999999999999L);
            BASE_VERSION = AsHelper.ToInt(1);
            PERCENTAGE_HUNDRED = AsHelper.ToDouble(1);
            ZERO = AsHelper.ToDouble(0);
            ZERO_INTEGER = AsHelper.ToInt(0);
            NEGATIVE_ONE = AsHelper.ToInt(-1);
            NEGATIVE_ONE_DOUBLE = AsHelper.ToDouble(-1D);
            CheckBoxChecked = System.Convert.ToString("CHECKED");
            CheckBoxUnchecked = System.Convert.ToString("UNCHECKED");
            TRUE_BOOLEAN = AsHelper.ToBool(true);
            FALSE_BOOLEAN = AsHelper.ToBool(false);
            Code_01_A = System.Convert.ToString("01");
            Code_00_A = System.Convert.ToString("00");
            RIDER_PREMIUM_VERSION = AsHelper.ToInt(1);
            RIDER_INSURED = AsHelper.ToInt(0);
            NOT_APPLICABLE = System.Convert.ToString("NA");
            PI = AsHelper.ToDouble(3.141592);
            TABLE_RATING_INCREMENT = AsHelper.ToInt(2);
            LivesType_First = System.Convert.ToString("01");
            LivesType_Second = System.Convert.ToString("02");
            Code_01_B = System.Convert.ToString("01");
            Code_03_A = System.Convert.ToString("03");
            Code_01_C = System.Convert.ToString("01");
            Code_12 = System.Convert.ToString("12");
            Code_99 = System.Convert.ToString("99");
            PremiumPaymentType_T10 = System.Convert.ToString("T10");
            PremiumPaymentType_T10RPB = System.Convert.ToString("T10RPB");
            PremiumPaymentType_T15 = System.Convert.ToString("T15");
            PremiumPaymentType_T20 = System.Convert.ToString("T20");
            PremiumPaymentType_T30 = System.Convert.ToString("T30");
            Code_01_D = System.Convert.ToString("01");
            Code_02_A = System.Convert.ToString("02");
            Code_03_B = System.Convert.ToString("03");
            Code_01_E = System.Convert.ToString("01");
            Code_03_C = System.Convert.ToString("03");
            Code_02_B = System.Convert.ToString("02");
            Code_04_A = System.Convert.ToString("04");
            Code_00_B = System.Convert.ToString("00");
            MATURITY_AGE = AsHelper.ToInt(100);
            NUMBER_85 = AsHelper.ToInt(85);
            NUMBER_70_A = AsHelper.ToInt(70);
            NUMBER_70_B = AsHelper.ToInt(70);
            NUMBER_20 = AsHelper.ToInt(20);
            NUMBER_55 = AsHelper.ToInt(55);
            NUMBER_10 = AsHelper.ToInt(10);
            NUMBER_60_A = AsHelper.ToInt(60);
            NUMBER_60_B = AsHelper.ToInt(60);
            NUMBER_70_C = AsHelper.ToInt(70);
            NUMBER_70_D = AsHelper.ToInt(70);
            NUMBER_25 = AsHelper.ToInt(25);
            NUMBER_17 = AsHelper.ToInt(17);
            NUMBER_18 = AsHelper.ToInt(18);
            NUMBER_16 = AsHelper.ToInt(16);
            NUMBER_9 = AsHelper.ToInt(9);
            FACTOR_1_035 = AsHelper.ToDouble(1.035);
            NUMBER_8 = AsHelper.ToInt(8);
            RATE_0_09 = AsHelper.ToDouble(0.09);
            Code_37 = System.Convert.ToString("37");
            RoleCode_Primary = System.Convert.ToString("01");
            Code_35 = System.Convert.ToString("35");
            Code_20 = System.Convert.ToString("20");
            Code_07 = System.Convert.ToString("07");
            Code_00_C = System.Convert.ToString("00");
            Code_01_F = System.Convert.ToString("01");
            Code_02_C = System.Convert.ToString("02");
            Code_00_D = System.Convert.ToString("00");
            Code_01_G = System.Convert.ToString("01");
            Code_02_D = System.Convert.ToString("02");
            Code_00_E = System.Convert.ToString("00");
            Code_04_B = System.Convert.ToString("04");
            Code_71_A = System.Convert.ToString("71");
            Code_34_A = System.Convert.ToString("34");
            Code_01_H = System.Convert.ToString("01");
            Code_02_E = System.Convert.ToString("02");
            Code_03_D = System.Convert.ToString("03");
            Code_04_C = System.Convert.ToString("04");
            SegmentProductCode_WL = System.Convert.ToString("04");
            Code_22 = System.Convert.ToString("22");
            Code_34_B = System.Convert.ToString("34");
            Code_75 = System.Convert.ToString("75");
            Code_76 = System.Convert.ToString("76");
            Code_77 = System.Convert.ToString("77");
            Code_78 = System.Convert.ToString("78");
            Code_08 = System.Convert.ToString("08");
            Code_80 = System.Convert.ToString("80");
            Code_71_B = System.Convert.ToString("71");
            PERCENTAGE_DENOMINATOR = AsHelper.ToDouble(100D);
            RateMapQueryName_LimitedPay10 = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY10");
            RateMapQueryName_LimitedPay15 = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY15");
            RateMapQueryName_LimitedPay20 = System.Convert.ToString("SLF_SSPPL_BASE_LIMPAY20");
            RateMapQueryName_Yrt100 = System.Convert.ToString("SLF_SSPPL_BASE_YRT100");
            MortalityTableKeyword_ANCHOR = System.Convert.ToString("ANCHOR");
            PERCENTAGE_DENOMINATOR = AsHelper.ToDouble(100D);
            Code_01_I = System.Convert.ToString("01");
            Code_02_F = System.Convert.ToString("02");
            Code_03_E = System.Convert.ToString("03");
            Code_01_J = System.Convert.ToString("01");
            Code_02_G = System.Convert.ToString("02");
            Code_1618 = System.Convert.ToString("1618");
            AgeCalculationCode = System.Convert.ToString("01");
            Code_02_H = System.Convert.ToString("02");
            Code_03_F = System.Convert.ToString("03");
            Code_04_D = System.Convert.ToString("04");
            Code_05 = System.Convert.ToString("05");
            LOOP_START = AsHelper.ToInt(0);
            LOOP_END = AsHelper.ToInt(11);
            if (FALSE_BOOLEAN)
            {
                illustrationEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
                DividendsLimits = new System.Collections.Generic.Dictionary<string, object>();
                DividendsLimits = Function_WLIllustrationMinicalcDividendsLimits.Execute(illusCtx, illustrationEffectiveDate, ZERO_INTEGER, ZERO_INTEGER, NOT_APPLICABLE, NOT_APPLICABLE, NOT_APPLICABLE, NOT_APPLICABLE, NOT_APPLICABLE, NOT_APPLICABLE, FALSE_BOOLEAN, FALSE_BOOLEAN, FALSE_BOOLEAN, ZERO, ZERO, ZERO, ZERO, ZERO, ZERO, ZERO);
            }
            // Visits every segment on the policy in the context. The PolicyGUID test below uses C#
            // string inequality, an exact and case-sensitive comparison, so a GUID that differs
            // only in letter case is skipped.
            segments = illusCtx.Policy.Segments;
            for (segmentIndex = 0; segmentIndex < segments.Count; segmentIndex++)
            {
                segmentItem = segments[segmentIndex];
                segmentPolicyGUID = System.Convert.ToString(AsHelper.GetProperty(segmentItem, "PolicyGUID"));
                if (segmentPolicyGUID != PolicyGUID)
                {
                    continue;
                }
                _SegmentGUID = System.Convert.ToString(AsHelper.GetProperty(segmentItem, "SegmentGUID"));
                _SegmentProductCode = System.Convert.ToString(AsHelper.GetProperty(segmentItem, "ProductCode"));
                // The product code is recorded for every segment of this policy before the product
                // filter, so segments with other codes still get an entry; for segment GUID S1 the
                // key is SegmentProductCode_S1.
                productCodeKeyName = "SegmentProductCode_" + _SegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, productCodeKeyName, _SegmentProductCode);
                // Only segments whose product code is exactly "04" go on to the lives type, issue
                // date, role data and age calculations.
                if (_SegmentProductCode != SegmentProductCode_WL)
                {
                    continue;
                }
                _SegmentLivesType = System.Convert.ToString(AsHelper.GetProperty(segmentItem, "LivesType"));
                livesTypeKeyName = "SegmentLivesType_" + _SegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, livesTypeKeyName, _SegmentLivesType);
                // The segment's issue date is kept because each role's issue age below is measured
                // up to this date.
                SegmentIssueDate = AsHelper.ConvertToDateTime(AsHelper.GetProperty(segmentItem, "SegmentIssueDate"));
                issueDateKeyName = "SegmentIssueDate_" + _SegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, issueDateKeyName, SegmentIssueDate);
                // Both GUID lists are replaced with new empty lists for each segment, so GUIDs
                // gathered for one segment never carry into the next segment's lists. The
                // zero-count AddRange calls add no items.
                EffGenderOwnersOnly = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
                EffGenderOwnersOnly.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString("''"), AsHelper.ToInt(0)));
                EffGenderAllRoleGUIDs = new System.Collections.Generic.List<string>(AsHelper.ToInt(0));
                EffGenderAllRoleGUIDs.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString("''"), AsHelper.ToInt(0)));
                // All roles of the policy are scanned again for each qualifying segment, so the
                // work grows with the number of segments times the number of roles.
                roles = illusCtx.Policy.Roles;
                for (roleIndex = 0; roleIndex < roles.Count; roleIndex++)
                {
                    // Builds a condition that asks for this segment's GUID; when the condition
                    // helper reports it false, the role is skipped. The role's own SegmentGUID
                    // property is then compared directly regardless of that result.
                    System.Collections.Generic.Dictionary<string, object> _EffectiveConditionCollection1 = new System.Collections.Generic.Dictionary<string, object>() { { "SegmentGUID", _SegmentGUID } };
                    if (Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IConditionHelper>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()).ConditionIsFalse(_EffectiveConditionCollection1, roles[roleIndex]))
                    {
                        continue;
                    }
                    roleItem = roles[roleIndex];
                    roleSegmentGUID = System.Convert.ToString(AsHelper.GetProperty(roleItem, "SegmentGUID"));
                    if (roleSegmentGUID != _SegmentGUID)
                    {
                        continue;
                    }
                    _RoleGUID = System.Convert.ToString(AsHelper.GetProperty(roleItem, "RoleGUID"));
                    _RoleCode = System.Convert.ToString(AsHelper.GetProperty(roleItem, "RoleCode"));
                    _ClientGUID = System.Convert.ToString(AsHelper.GetProperty(roleItem, "ClientGUID"));
                    // A role with code "01" adds its ClientGUID, not its RoleGUID, to the owners
                    // list and writes nothing to RolesDataCollection. The two if statements test
                    // complementary conditions, so each role takes exactly one of the two
                    // branches.
                    if (_RoleCode == RoleCode_Primary)
                    {
                        AsHelper.AppendTo(ref EffGenderOwnersOnly, _ClientGUID);
                    }
                    if (_RoleCode != RoleCode_Primary)
                    {
                        // Every other role code stores its data under keys suffixed with its
                        // RoleGUID; for example, role R2 yields RoleClientGUID_R2, DateOfBirth_R2,
                        // RoleIssueAge_R2, RoleGender_R2 and RoleTobaccoPremiumBasis_R2.
                        clientGUIDKeyName = "RoleClientGUID_" + _RoleGUID;
                        AsHelper.CollectionSetValue(RolesDataCollection, clientGUIDKeyName, _ClientGUID);
                        AsHelper.AppendTo(ref EffGenderAllRoleGUIDs, _RoleGUID);
                        _RoleDateOfBirth = AsHelper.ConvertToDateTime(AsHelper.GetProperty(roleItem, "DateOfBirth"));
                        dateOfBirthKeyName = "DateOfBirth_" + _RoleGUID;
                        AsHelper.CollectionSetValue(RolesDataCollection, dateOfBirthKeyName, _RoleDateOfBirth);
                        // The issue age is measured from the role's date of birth to the segment
                        // issue date using age calculation code "01". The illustration effective
                        // date is used only later, for the segment's effective issue age.
                        roleIssueAge = Function_CalculateAge.Execute(illusCtx, _RoleDateOfBirth, SegmentIssueDate, AgeCalculationCode);
                        roleIssueAgeKeyName = "RoleIssueAge_" + _RoleGUID;
                        AsHelper.CollectionSetValue(RolesDataCollection, roleIssueAgeKeyName, roleIssueAge);
                        _RoleGender = System.Convert.ToString(AsHelper.GetProperty(roleItem, "Gender"));
                        genderKeyName = "RoleGender_" + _RoleGUID;
                        AsHelper.CollectionSetValue(RolesDataCollection, genderKeyName, _RoleGender);
                        _RoleTobaccoPremiumBasis = System.Convert.ToString(AsHelper.GetProperty(roleItem, "TobaccoPremiumBasis"));
                        tobaccoKeyName = "RoleTobaccoPremiumBasis_" + _RoleGUID;
                        AsHelper.CollectionSetValue(RolesDataCollection, tobaccoKeyName, _RoleTobaccoPremiumBasis);
                    }
                }
                // The owners list (client GUIDs of code "01" roles) and the roles list (role GUIDs
                // of all other roles) are stored per segment under
                // SegmentOwnersGUIDArray_<SegmentGUID> and SegmentRolesGUIDArray_<SegmentGUID>.
                _SegmentOwnersGUIDArrayKeyName = "SegmentOwnersGUIDArray_" + _SegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, _SegmentOwnersGUIDArrayKeyName, EffGenderOwnersOnly);
                _SegmentRolesGUIDArrayKeyName = "SegmentRolesGUIDArray_" + _SegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, _SegmentRolesGUIDArrayKeyName, EffGenderAllRoleGUIDs);
                // Effective gender is derived from the non-primary role GUIDs together with
                // RolesDataCollection, so this call must come after the role loop has written each
                // role's entries. The result is stored per segment as EffGender_<SegmentGUID>.
                effectiveGender = Function_WLIllustrationCalcEffGender.Execute(illusCtx, EffGenderAllRoleGUIDs, RolesDataCollection);
                _EffGenderKeyName = "EffGender_" + _SegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, _EffGenderKeyName, effectiveGender);
                // The illustration effective date is read from IllustrationInputDataCollection for
                // each qualifying segment and passed, along with the segment's lives type, to the
                // effective issue age calculation.
                illustrationEffectiveDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
                SegmentEffIssueAge = Function_WLIllustrationCalcEffIssueAge.Execute(illusCtx, EffGenderAllRoleGUIDs, RolesDataCollection, illustrationEffectiveDate, _SegmentLivesType);
                // Years to illustrate is computed from a maturity age of 100 and the effective
                // issue age found just before, so these two calls must stay in this order.
                YearsToIllustrate = Function_WLIllustrationCalcYearsToIllustrate.Execute(illusCtx, MATURITY_AGE, SegmentEffIssueAge);
                // These keys are fixed rather than suffixed with a segment GUID, so when several
                // segments pass both filters, the values from the last segment processed are the
                // ones that remain.
                AsHelper.CollectionSetValue(IllustrationInputDataCollection, "YearsToIllustrateKey", YearsToIllustrate);
                AsHelper.CollectionSetValue(IllustrationInputDataCollection, "SegmentEffIssueAgeKey", SegmentEffIssueAge);
                // The base age list reads each role's issue age back from RolesDataCollection, in
                // the order of EffGenderAllRoleGUIDs. For roles R2 and R3 with issue ages 45 and
                // 50 the list becomes [45, 50]; a segment with no non-primary roles yields an
                // empty list.
                RolesCount = EffGenderAllRoleGUIDs.Count;
                BaseAgeArray = new System.Collections.Generic.List<int?>(AsHelper.ToInt(0));
                BaseAgeArray.AddRange(System.Linq.Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
                for (loopIndex = 0; loopIndex < RolesCount; loopIndex++)
                {
                    rolesCountIndex = loopIndex;
                    roleGUIDAtIndex = System.Convert.ToString(AsHelper.ItemAtIndex((System.Collections.IList)EffGenderAllRoleGUIDs, rolesCountIndex));
                    roleIssueAgeKeyName = "RoleIssueAge_" + roleGUIDAtIndex;
                    roleIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, roleIssueAgeKeyName));
                    BaseAgeArray.Add(new int?(roleIssueAge));
                }
                // Also written under a fixed key, so each later qualifying segment replaces the
                // list stored by an earlier one.
                AsHelper.CollectionSetValue(IllustrationInputDataCollection, "BaseAgeArrayKey", BaseAgeArray);
            }
            // Returns the same dictionary instance that was passed in. When no segment matches
            // both the PolicyGUID and product code "04", none of the per-segment keys above are
            // written to it.
            return IllustrationInputDataCollection;
        }

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is initialized and shared by every
        /// call to Execute; all conversions, property reads and dictionary reads and writes above
        /// go through it.
        /// </summary>
        private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel());

    }
}
