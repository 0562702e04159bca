/*
 * Works out a segment's additional COI rate from the roles attached to it and returns it rounded
 * to two places, with 1 as the floor. It reads the segment's rule map and effective issue age from
 * SegmentsDataCollection, and each role's issue age, gender, tobacco basis and perm table rating
 * from RolesDataCollection, using string prefixes joined to GUIDs as keys. A first pass over the
 * roles finds the youngest issue age. A second pass builds attained-age mortality arrays and
 * writes them into RolesDataCollection as RoleMortalityRate_ entries before any joint calculation
 * runs. With one role the rate is a multiplier looked up directly; with several it combines a
 * ratio of two joint calls and, when the segment rules select it, the lowest single COI across the
 * roles divided by a rate-cache value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Rate;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationCalcEffAdditionalCOI
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static double Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, List<System.String> SegmentRolesGUIDArray, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> IllustrationInputDataCollection, Dictionary<string, object> SegmentsDataCollection, System.String SegmentGUID)
        {
            double maxMortRate = AsHelper.ToDouble((System.Int64)999999999999);
            int unchecked_params_count = AsHelper.ToInt(1);
            double unit = AsHelper.ToDouble((System.Int32)(1));
            double zero = AsHelper.ToDouble((System.Int32)(0));
            int zero_int = AsHelper.ToInt(0);
            int negone = AsHelper.ToInt((-1));
            double negone_dbl = AsHelper.ToDouble((-1));
            System.String checked_str = System.Convert.ToString("CHECKED");
            System.String unchecked_str = System.Convert.ToString("UNCHECKED");
            bool checked_bln = AsHelper.ToBool(true);
            bool unchecked_bln = AsHelper.ToBool(false);
            System.String joint01 = System.Convert.ToString("01");
            System.String single00 = System.Convert.ToString("00");
            int one = AsHelper.ToInt(1);
            int zero1 = AsHelper.ToInt(0);
            System.String na = System.Convert.ToString("NA");
            double pi_str = AsHelper.ToDouble((System.Decimal)(3.141592));
            int two = AsHelper.ToInt(2);
            System.String t01 = System.Convert.ToString("01");
            System.String t02 = System.Convert.ToString("02");
            System.String c01 = System.Convert.ToString("01");
            System.String c02 = System.Convert.ToString("02");
            System.String single01 = System.Convert.ToString("01");
            System.String single03 = System.Convert.ToString("03");
            System.String join01 = System.Convert.ToString("01");
            System.String join12 = System.Convert.ToString("12");
            System.String cov01 = System.Convert.ToString("T10");
            System.String cov02 = System.Convert.ToString("T10RPB");
            System.String cov03 = System.Convert.ToString("T15");
            System.String cov04 = System.Convert.ToString("T20");
            System.String cov05 = System.Convert.ToString("T30");
            System.String base01 = System.Convert.ToString("01");
            System.String base02 = System.Convert.ToString("02");
            System.String base03 = System.Convert.ToString("03");
            System.String eetd1 = System.Convert.ToString("01");
            System.String eetd2 = System.Convert.ToString("03");
            System.String eetd3 = System.Convert.ToString("02");
            System.String eetd4 = System.Convert.ToString("04");
            System.String eli1 = System.Convert.ToString("37");
            System.String eli2 = System.Convert.ToString("01");
            System.String eli3 = System.Convert.ToString("35");
            System.String eli4 = System.Convert.ToString("20");
            System.String eli5 = System.Convert.ToString("07");
            System.String eli6 = System.Convert.ToString("00");
            System.String eiaa10 = System.Convert.ToString("01");
            System.String eiaa11 = System.Convert.ToString("02");
            System.String ieaa20 = System.Convert.ToString("01");
            System.String ieaa21 = System.Convert.ToString("02");
            System.String eiaa20 = System.Convert.ToString("00");
            System.String ixrarix1 = System.Convert.ToString("11");
            System.String ixrarix2 = System.Convert.ToString("10");
            System.String ixrarix3 = System.Convert.ToString("79");
            System.String es1 = System.Convert.ToString("01");
            System.String es2 = System.Convert.ToString("04");
            System.String es3 = System.Convert.ToString("71");
            System.String eps1 = System.Convert.ToString("34");
            System.String ps1 = System.Convert.ToString("01");
            System.String ps2 = System.Convert.ToString("02");
            System.String ps3 = System.Convert.ToString("03");
            System.String ps4 = System.Convert.ToString("04");
            System.String calm1 = System.Convert.ToString("01");
            System.String calm2 = System.Convert.ToString("02");
            System.String bsgm = System.Convert.ToString("34");
            System.String scct1 = System.Convert.ToString("300");
            System.String scct2 = System.Convert.ToString("341");
            System.String scct3 = System.Convert.ToString("301");
            System.String scct4 = System.Convert.ToString("340");
            System.String scct5 = System.Convert.ToString("701");
            System.String scct6 = System.Convert.ToString("700");
            System.String scct7 = System.Convert.ToString("3401");
            System.String scct8 = System.Convert.ToString("3402");
            System.String scct9 = System.Convert.ToString("3403");
            System.String tt1 = System.Convert.ToString("131");
            System.String tt2 = System.Convert.ToString("137");
            System.String tt3 = System.Convert.ToString("520");
            System.String tt4 = System.Convert.ToString("530");
            System.String tt5 = System.Convert.ToString("700");
            System.String tt6 = System.Convert.ToString("701");
            System.String cimm1 = System.Convert.ToString("01");
            System.String cimm2 = System.Convert.ToString("02");
            System.String cam1 = System.Convert.ToString("01");
            System.String cam2 = System.Convert.ToString("02");
            System.String cam3 = System.Convert.ToString("03");
            System.String cailm1 = System.Convert.ToString("01");
            System.String cailm2 = System.Convert.ToString("02");
            System.String cmm1 = System.Convert.ToString("01");
            System.String cmm2 = System.Convert.ToString("02");
            System.String cmm3 = System.Convert.ToString("03");
            System.String cmm4 = System.Convert.ToString("04");
            System.String cmm5 = System.Convert.ToString("05");
            System.String cmm6 = System.Convert.ToString("01");
            System.String cmm7 = System.Convert.ToString("02");
            System.String cmm8 = System.Convert.ToString("03");
            System.String cmm9 = System.Convert.ToString("04");
            System.String cmm10 = System.Convert.ToString("22");
            System.String cmm11 = System.Convert.ToString("34");
            System.String cmm12 = System.Convert.ToString("75");
            System.String cmm13 = System.Convert.ToString("76");
            System.String cmm14 = System.Convert.ToString("77");
            System.String cmm15 = System.Convert.ToString("78");
            System.String av08 = System.Convert.ToString("08");
            System.String av80 = System.Convert.ToString("80");
            System.String curr01 = System.Convert.ToString("01");
            System.String curr02 = System.Convert.ToString("02");
            int x1 = AsHelper.ToInt(3);
            int x5 = AsHelper.ToInt(1);
            int x6 = AsHelper.ToInt(2);
            // The effective date is used only by the rate request further down, where .Value
            // throws InvalidOperationException if no date was converted; that path runs only when
            // firstLoopCheck is set.
            DateTime? illustrationEffectiveDateValue = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
            // Passed unchanged to both joint calls.
            double targetPremRateAmt = AsHelper.ToDouble((System.Double)(0.0625));
            // Cap applied to the final rate; it stays 1000 unless the multi-role branch replaces
            // it with the joint ratio.
            double MaxAdditionalCOI = AsHelper.ToDouble((System.Int64)1000);
            double AdditionalCOI = AsHelper.ToDouble((System.Int64)1000);
            // Divisor for AdditionalCOI; it stays 1 unless the rate cache supplies a value.
            double EffectiveIssueAmount = unit;
            System.String EffectiveGuid = na;
            System.String segmentMapGUID = System.Convert.ToString("ULSegmentCalculationRulesMap_" + SegmentGUID);
            // Each segment has its own rule map, keyed by its GUID, which supplies the COI
            // calculation type and the COI structure read next.
            Dictionary<string, object> segmentMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, segmentMapGUID);
            System.String COICalculationTypeFromMap = System.Convert.ToString((System.Object)AsHelper.ItemAtIndex(segmentMap, "COICalculationTypeFromMap"));
            System.String COIStructureFromMap = System.Convert.ToString((System.Object)AsHelper.ItemAtIndex(segmentMap, "COIStructureFromMap"));
            // Unlike the other segment values, this one is read with a fixed key, with no segment
            // GUID appended.
            System.String BaseLivesTypeKey = System.Convert.ToString((System.Object)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseLivesTypeKey"));
            System.String issueAgeKey = "EffIssueAge_" + SegmentGUID;
            // Used only as the IssueAge criterion of the rate request.
            int effectiveIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, issueAgeKey));
            // Starts at int.MaxValue so the first role's age always replaces it; with no roles it
            // stays there and loopCount stays 0.
            int minIssueAge = int.MaxValue;
            Dictionary<string, object> MortalityCollection = new Dictionary<string, object>();
            // One additional COI table per calculation type; both the single-role and multi-role
            // lookups read their multipliers from it.
            System.String COIMortalityTableKey = "AdditionalCOICollection_" + COICalculationTypeFromMap;
            Dictionary<string, object> COIMortalityTable = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, COIMortalityTableKey);
            // When nothing is found under the key, the table is fetched for the calculation type
            // and then passed to CollectionSetValue together with the key and the segment
            // collection.
            if (AsHelper.IsEmpty(COIMortalityTable))
            {
                COIMortalityTable = Function_ULIllustrationGetAdditionalCOITable.Execute(
                    illusCtx,
                    COICalculationTypeFromMap);
                AsHelper.CollectionSetValue(
                    COIMortalityTable,
                    COIMortalityTableKey,
                    SegmentsDataCollection);
            }
            // Set only when BaseLivesTypeKey is "02" and the calculation type is "01"; it gates
            // both the rating-above-5 flag in the role loop and the single COI branch below.
            bool firstLoopCheck = unchecked_bln;
            if (BaseLivesTypeKey == t02
                && COICalculationTypeFromMap == calm1)
            {
                firstLoopCheck = checked_bln;
            }
            // Once set it is never cleared, so a role rated above 5 stops mortality building for
            // itself and every later role, while earlier roles keep their arrays.
            bool joinMaleCheck = unchecked_bln;
            int numberOfRoles = SegmentRolesGUIDArray.Count;
            // These role fields hold the last role's values after the loop, which the single-role
            // branch relies on.
            int RoleCurrentAge = 0;
            System.String RoleSex = System.String.Empty;
            System.String RoleUse = System.String.Empty;
            double RoleRatingPermAmount = 0;
            int loopCount = 0;
            // Assigned only when a mortality table is fetched; a cache hit can only follow a fetch
            // in this same call, so the key passed on is always JOINT_TOOL_MORT_TBL.
            System.String qxBlockCodeKey = System.String.Empty;
            // The first pass finds the youngest role issue age, which sets loopCount in the second
            // pass; the two passes cannot be merged. Only the role issue ages count.
            for (int index1 = 0; index1 < numberOfRoles; index1++)
            {
                int i = index1;
                System.String RoleGUIDKey = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, i));
                System.String roleIssueAgeKey = "RoleIssueAge_" + RoleGUIDKey;
                RoleCurrentAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, roleIssueAgeKey));
                minIssueAge = AsHelper.MinOf(RoleCurrentAge, minIssueAge);
            }
            for (int index2 = 0; index2 < numberOfRoles; index2++)
            {
                int i = index2;
                System.String RoleGUIDKey = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, i));
                System.String roleIssueAgeKey = "RoleIssueAge_" + RoleGUIDKey;
                RoleCurrentAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, roleIssueAgeKey));
                System.String roleGenderKey = "RoleGender_" + RoleGUIDKey;
                RoleSex = System.Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, roleGenderKey));
                System.String roleTobaccoPremiumBasisKey = "RoleTobaccoPremiumBasis_" + RoleGUIDKey;
                RoleUse = System.Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, roleTobaccoPremiumBasisKey));
                System.String rolePermRatingKey = "RolePermTableRating_" + RoleGUIDKey;
                RoleRatingPermAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, rolePermRatingKey));
                // Every role gets the same length, set by the youngest issue age: a youngest age
                // of 40 gives 60 entries.
                loopCount = 100 - minIssueAge;
                // The test is strict, so a rating of exactly 5 does not set the flag.
                if (RoleRatingPermAmount > 5
                    && firstLoopCheck == checked_bln)
                {
                    EffectiveGuid = RoleGUIDKey;
                    joinMaleCheck = checked_bln;
                }
                if (joinMaleCheck == unchecked_bln)
                {
                    // MortalityCollection is a new local dictionary, so a fetched table is reused
                    // only by roles with the same gender and tobacco basis within this call.
                    System.String MortalityTableCollectionkey = "MortalityTableCollection_" + RoleSex + "_" + RoleUse;
                    Dictionary<string, object> MortalityTable = (Dictionary<string, object>)AsHelper.ItemAtIndex(
                        MortalityCollection,
                        MortalityTableCollectionkey);
                    if (AsHelper.IsEmpty(MortalityTable))
                    {
                        qxBlockCodeKey = System.Convert.ToString("JOINT_TOOL_MORT_TBL");
                        MortalityTable = Function_ULIllustrationGetMortalityTable.Execute(
                            illusCtx,
                            qxBlockCodeKey,
                            RoleSex,
                            RoleUse);
                        AsHelper.CollectionSetValue(
                            MortalityCollection,
                            MortalityTableCollectionkey,
                            MortalityTable);
                    }
                    // Pre-filled with zeros so the ref call and the index writes below have a slot
                    // for every position.
                    List<double?> AttainedAgeMortalityRateArray = new List<double?>(AsHelper.ToInt(loopCount));
                    AttainedAgeMortalityRateArray.AddRange(Enumerable.Repeat<double?>(
                        zero,
                        AsHelper.ToInt(loopCount)));
                    // 99 is the highest attained age this code requests from the mortality table.
                    int mortTableMaxAge = AsHelper.ToInt(99);
                    int maxAttainedAge = RoleCurrentAge + loopCount;
                    int lastMortIndex = loopCount - 1;
                    System.String AttainedAgeMortalityRateRet;
                    // Taken only when the whole span stays within age 99; the array is then filled
                    // in place through the ref parameter.
                    if (maxAttainedAge <= mortTableMaxAge)
                    {
                        AttainedAgeMortalityRateRet = Function_ULIllustrationCalcMortalityRateArray.Execute(
                            illusCtx,
                            qxBlockCodeKey,
                            loopCount,
                            RoleCurrentAge,
                            MortalityTable,
                            ref AttainedAgeMortalityRateArray);
                    }
                    if (maxAttainedAge > mortTableMaxAge)
                    {
                        // Works out to 99 minus the role's age: with loopCount 60 and a role aged
                        // 45, maxAttainedAge is 105 and lastMortIndex is 60 - 6 = 54.
                        lastMortIndex = loopCount - (maxAttainedAge - mortTableMaxAge);
                        List<double?> FilteredMortList = new List<double?>(AsHelper.ToInt(lastMortIndex));
                        FilteredMortList.AddRange(Enumerable.Repeat<double?>(
                            zero,
                            AsHelper.ToInt(lastMortIndex)));
                        AttainedAgeMortalityRateRet = Function_ULIllustrationCalcMortalityRateArray.Execute(
                            illusCtx,
                            qxBlockCodeKey,
                            lastMortIndex,
                            RoleCurrentAge,
                            MortalityTable,
                            ref FilteredMortList);
                        // Copies the table rates into the first lastMortIndex positions and puts
                        // 1000 in the rest; in the example above, positions 0–53 come from the
                        // table and 54–59 hold 1000.
                        for (int index3 = 0; index3 < loopCount; index3++)
                        {
                            int k = index3;
                            double MortalityRate = 0;
                            if (k < lastMortIndex)
                            {
                                MortalityRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                    FilteredMortList,
                                    k));
                            }
                            if (!(k < lastMortIndex))
                            {
                                MortalityRate = AsHelper.ToDouble((System.Double)(1000));
                            }
                            AttainedAgeMortalityRateArray[k] = MortalityRate;
                        }
                    }
                    System.String RoleMortalityRateKey = "RoleMortalityRate_" + RoleGUIDKey;
                    // The array is written under the role's key in the shared roles collection,
                    // which the joint calls below receive.
                    AsHelper.CollectionSetValue(
                        RolesDataCollection,
                        RoleMortalityRateKey,
                        AttainedAgeMortalityRateArray);
                }
            }
            double RetAdditionalCOIRate = 0;
            // With exactly one role, the role fields still hold that role's data from the second
            // loop.
            if (numberOfRoles == one)
            {
                System.String qxRatesKey = System.Convert.ToString(
                    "SLF_UL_Joint" + "_" + "SingleMult");
                int RoleAdjustedAge = Function_ULIllustrationJointAgeRounding.Execute(
                    illusCtx,
                    COICalculationTypeFromMap,
                    RoleCurrentAge);
                // The rating is scaled by 100 and turned into integer text for the key, so 1.25
                // becomes 125 and then "125".
                var _RoleRatingPermAmount = AsHelper.ToDecimal(RoleRatingPermAmount);
                var _RoleRatingPermAmountx100 = _RoleRatingPermAmount * 100.0;
                int PermTableRatingInNumeral = AsHelper.ToInteger(_RoleRatingPermAmountx100);
                System.String TableRatingAsText = AsHelper.ToText(PermTableRatingInNumeral);
                // Only in this branch is the tobacco basis replaced by "02" for roles under 17,
                // and only for building the key.
                if (RoleCurrentAge < 17)
                {
                    RoleUse = ieaa21;
                }
                // The key joins the prefix, gender, tobacco basis, rating text and rounded age
                // with underscores, ending for example in "_125_40".
                System.String cashValueCOIKey2 = qxRatesKey + "_" + RoleSex + "_" + RoleUse + "_" + TableRatingAsText + "_" + AsHelper.ToText(RoleAdjustedAge);
                double CoiRatesBeforeMult = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                    COIMortalityTable,
                    cashValueCOIKey2));
                // The looked-up value is used as it stands; only the 1000 cap, the rounding and
                // the floor of 1 apply later.
                RetAdditionalCOIRate = CoiRatesBeforeMult;
            }
            if (numberOfRoles > one)
            {
                // The joint ratio is computed only when no role set the rating flag; otherwise the
                // cap stays 1000.
                if (joinMaleCheck == unchecked_bln)
                {
                    System.String key2 = unchecked_str;
                    // Both joint calls take the same arguments except the last one, "UNCHECKED"
                    // here and "CHECKED" next.
                    double qx1_q = Function_ULIllustrationCalcJointNLP.Execute(
                        illusCtx,
                        SegmentRolesGUIDArray,
                        RolesDataCollection,
                        SegmentsDataCollection,
                        targetPremRateAmt,
                        SegmentGUID,
                        loopCount,
                        key2);
                    key2 = checked_str;
                    double qx2_q = Function_ULIllustrationCalcJointNLP.Execute(
                        illusCtx,
                        SegmentRolesGUIDArray,
                        RolesDataCollection,
                        SegmentsDataCollection,
                        targetPremRateAmt,
                        SegmentGUID,
                        loopCount,
                        key2);
                    // The cap becomes the second result divided by the first; a zero first result
                    // gives infinity, or NaN if both are zero, under double arithmetic.
                    MaxAdditionalCOI = qx2_q / qx1_q;
                }
                if (firstLoopCheck == checked_bln)
                {
                    System.String amountKey = "SegmentAmount_" + SegmentGUID;
                    double TotalSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                        SegmentsDataCollection,
                        amountKey));
                    System.String BandCodeKey2 = "SegmentBandCode_" + SegmentGUID;
                    System.String BandCode2 = System.Convert.ToString(AsHelper.ItemAtIndex(
                        SegmentsDataCollection,
                        BandCodeKey2));
                    // The single COI table is chosen by the segment's band code and COI structure.
                    Dictionary<string, object> COIMortalityTableSingle = Function_ULIllustrationGetSingleCOITable.Execute(
                        illusCtx,
                        BandCode2,
                        COIStructureFromMap);
                    System.String jointCoiRateKey = System.Convert.ToString("SLF_UL_JointCOI");
                    // The request is keyed by band, COI structure and effective issue age, and
                    // passes the illustration effective date in both date positions; the using
                    // block disposes it after the rate is read.
                    using (RateRequest request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(
                        jointCoiRateKey,
                        illustrationEffectiveDateValue.Value,
                        illustrationEffectiveDateValue.Value))
                    {
                        request.RateCriteria.SetCriteriaFromMapping("Band", BandCode2);
                        request.RateCriteria.SetCriteriaFromMapping("COIStructure", COIStructureFromMap);
                        request.RateCriteria.SetCriteriaFromMapping("IssueAge", effectiveIssueAge);
                        // The cached rate becomes the divisor applied to the lowest single COI.
                        EffectiveIssueAmount = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(request);
                    }
                    for (int index4 = 0; index4 < numberOfRoles; index4++)
                    {
                        int i = index4;
                        System.String RoleGUIDKey = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, i));
                        // Skips every role rated above 5 and keeps the lowest single COI times its
                        // multiplier among the other roles, starting from 1000.
                        if (!(AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, "RolePermTableRating_" + RoleGUIDKey)) > 5))
                        {
                            System.String roleIssueAgeKey = "RoleIssueAge_" + RoleGUIDKey;
                            RoleCurrentAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, roleIssueAgeKey));
                            System.String roleGenderKey = "RoleGender_" + RoleGUIDKey;
                            RoleSex = System.Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, roleGenderKey));
                            System.String roleTobaccoPremiumBasisKey = "RoleTobaccoPremiumBasis_" + RoleGUIDKey;
                            RoleUse = System.Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, roleTobaccoPremiumBasisKey));
                            System.String rolePermRatingKey = "RolePermTableRating_" + RoleGUIDKey;
                            RoleRatingPermAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, rolePermRatingKey));
                            System.String qxRatesKey2 = System.Convert.ToString(
                                "SLF_UL_Joint" + "_" + "SingleCOI");
                            // The single COI key uses the role's unrounded issue age and no
                            // under-17 substitution, unlike the multiplier key below, which uses
                            // the rounded age and the rating text.
                            System.String cashValueCOIKey2 = qxRatesKey2 + "_" + RoleSex + "_" + RoleUse + "_" + AsHelper.ToText(RoleCurrentAge);
                            double CoiRatesSingleBeforeMult = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                COIMortalityTableSingle,
                                cashValueCOIKey2));
                            System.String qxRatesKey3 = System.Convert.ToString(
                                "SLF_UL_Joint" + "_" + "SingleMult");
                            int RoleAdjustedAge = Function_ULIllustrationJointAgeRounding.Execute(
                                illusCtx,
                                COICalculationTypeFromMap,
                                RoleCurrentAge);
                            var _RoleRatingPermAmount = AsHelper.ToDecimal(RoleRatingPermAmount);
                            var _RoleRatingPermAmountx100 = _RoleRatingPermAmount * 100.0;
                            int PermTableRatingInNumeral = AsHelper.ToInteger(_RoleRatingPermAmountx100);
                            System.String TableRatingAsText = AsHelper.ToText(PermTableRatingInNumeral);
                            System.String cashValueCOIKey4 = qxRatesKey3 + "_" + RoleSex + "_" + RoleUse + "_" + TableRatingAsText + "_" + AsHelper.ToText(RoleAdjustedAge);
                            double CoiRateSingleMult = AsHelper.ToDouble(AsHelper.ItemAtIndex(
                                COIMortalityTable,
                                cashValueCOIKey4));
                            // Each eligible role's candidate is its single COI scaled by its own
                            // multiplier.
                            CoiRatesSingleBeforeMult = CoiRatesSingleBeforeMult * CoiRateSingleMult;
                            AdditionalCOI = AsHelper.MinOf(
                                AdditionalCOI,
                                CoiRatesSingleBeforeMult);
                        }
                    }
                }
                // When the single COI branch does not run, this is 1000 / 1 - 0.01 = 999.99, so
                // the joint-ratio cap decides the result; otherwise a lowest COI of 3.0 with a
                // cached rate of 2.0 gives 1.49.
                RetAdditionalCOIRate = AdditionalCOI / EffectiveIssueAmount
                    - 0.01;
            }
            // The capped rate is rounded to two decimals before the floor is applied.
            double retAdditionalCOI = AsHelper.ToDouble(AsHelper.Round(
                AsHelper.MinOf(
                    MaxAdditionalCOI,
                    RetAdditionalCOIRate),
                2));
            // Results below 1 are raised to 1; with no roles neither branch runs, so 0 becomes 1.
            retAdditionalCOI = AsHelper.MaxOf(
                unit,
                retAdditionalCOI);
            return retAdditionalCOI;
        }
    }
}
