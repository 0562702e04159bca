/*
 * Returns label text through static string properties, one property per resource key. Each getter
 * passes one fixed dotted key and the shared resourceCulture to ResourceManager.GetString and
 * returns the result unchanged. Nothing is stored or cached in a property, so every read is a
 * fresh lookup, and a change to resourceCulture shows up on the next read of any label. Most keys
 * start with "policy." and end in ".dsignp": product codes, product types, uwclass values,
 * modedepot, payment modes, and platform types and values. A few keys outside that scheme come at
 * the end. The getters need no call order among themselves, only a working ResourceManager and
 * resourceCulture at the moment they are read.
 */
namespace FendeVan.Clients.Quanedor.Web.Properties {
    public partial class Labels {
        
        /// <summary>
        /// Each property name is its key with every dot turned into an underscore, so
        /// "policy.coverage.productcode.LT00I.dsignp" becomes
        /// policy_coverage_productcode_LT00I_dsignp. Only the string literal is used at runtime.
        /// Renaming the property changes callers but not which entry is read. Editing the literal
        /// changes the entry and still compiles, so the name and the literal can drift apart
        /// without any error.
        /// </summary>
        public static string policy_coverage_productcode_LT00I_dsignp {
            get {
                // GetString on a ResourceManager returns null when no entry has this name; it does
                // not throw. A typo in the literal therefore appears only at runtime, as a null
                // label. The lookup tries resourceCulture first, then its parent cultures, then
                // the neutral resources. For example, a request under fr-CA that finds no fr-CA
                // entry falls back to fr and then to the neutral set. A null resourceCulture means
                // the current thread's UI culture is used.
                return ResourceManager.GetString("policy.coverage.productcode.LT00I.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LT10F_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LT10F.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LT10I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LT10I.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every product-code key in this class has the same shape: "policy.coverage.productcode.",
        /// then a code of exactly five characters, then ".dsignp". For LT20F the code is L, T, 2,
        /// 0, F, which is five characters. The literal must still match the resource entry name
        /// exactly. The shape is only a pattern across the keys written here; it is not checked
        /// anywhere.
        /// </summary>
        public static string policy_coverage_productcode_LT20F_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LT20F.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LT20I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LT20I.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The properties are static, so callers read them as
        /// Labels.policy_coverage_productcode_LT30F_dsignp without an instance. The result depends
        /// only on the key, on resourceCulture and on the resources ResourceManager reaches at that
        /// moment.
        /// </summary>
        public static string policy_coverage_productcode_LT30F_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LT30F.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LT30I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LT30I.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// LT65I is the last LT property, and the only LT code with 65. The number 65 appears again
        /// in the LW and MT groups further down. Each of those is a separate key with its own
        /// entry, so text for LT65I is not shared with LW65I or MT65B.
        /// </summary>
        public static string policy_coverage_productcode_LT65I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LT65I.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW00D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW00D.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the resource data holds a non-string object under this key, GetString on a standard
        /// ResourceManager throws InvalidOperationException instead of returning null. So a wrong
        /// entry type fails loudly, while a missing entry fails quietly as null.
        /// </summary>
        public static string policy_coverage_productcode_LW00E_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW00E.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW00F_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW00F.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW00I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW00I.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter passes GetString's result through with no fallback to the key text or to an
        /// empty string. Callers that concatenate, format or measure the label should be ready for
        /// null when an entry is missing for every culture in the fallback chain.
        /// </summary>
        public static string policy_coverage_productcode_LW10D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW10D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW10E_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW10E.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW10F_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW10F.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW10I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW10I.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// LW15D opens the LW15 block of four properties (D, E, F, I). The 15 middle digits appear
        /// only in the LW group among the product codes here.
        /// </summary>
        public static string policy_coverage_productcode_LW15D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW15D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW15E_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW15E.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW15F_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW15F.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW15I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW15I.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW20D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW20D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW20E_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW20E.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW20F_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW20F.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW20I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW20I.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// LW65D starts the last LW block. LW65 has all four endings here, while the matching LT65
        /// code appears only with I. Endings are listed per code, so they cannot be inferred from
        /// one group to another.
        /// </summary>
        public static string policy_coverage_productcode_LW65D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW65D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW65E_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW65E.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW65F_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW65F.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_LW65I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LW65I.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MC group has four properties, crossing the middle digits 00 and 75 with the endings
        /// Q and V: MC00Q, MC00V, MC75Q, MC75V. The MRC group further down uses the same Q and V
        /// endings. Its three-letter prefix leaves one character before the ending, as in MRC0Q and
        /// MRC7Q.
        /// </summary>
        public static string policy_coverage_productcode_MC00Q_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MC00Q.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MC00V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MC00V.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MC75Q_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MC75Q.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MC75V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MC75V.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ME group has six properties: ME20 and ME2P, each with the endings B, D and V. In
        /// ME2PB, ME2PD and ME2PV the fourth character is the letter P, not a digit. So the
        /// characters after a two-letter prefix are not always two digits, and code segments should
        /// be copied exactly rather than rebuilt from a digit pattern.
        /// </summary>
        public static string policy_coverage_productcode_ME20B_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.ME20B.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_ME20D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.ME20D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_ME20V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.ME20V.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_ME2PB_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.ME2PB.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_ME2PD_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.ME2PD.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_ME2PV_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.ME2PV.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MP group has four properties: MP10 and MP20, each with B and D. These are the same B
        /// and D endings the MT group uses below, but over a different set of middle digits.
        /// </summary>
        public static string policy_coverage_productcode_MP10B_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MP10B.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MP10D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MP10D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MP20B_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MP20B.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MP20D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MP20D.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MRC group has four properties: MRC0 and MRC7, each with Q and V. The code segment
        /// still has five characters (M, R, C, 0, Q), the same length as every other product code
        /// here.
        /// </summary>
        public static string policy_coverage_productcode_MRC0Q_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MRC0Q.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MRC0V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MRC0V.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MRC7Q_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MRC7Q.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MRC7V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MRC7V.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MT group has ten properties. There are five middle values, 00, 10, 20, 65 and 75,
        /// each with B and D: 5 × 2 = 10. The set includes both 65 and 75, which no other single
        /// group here combines.
        /// </summary>
        public static string policy_coverage_productcode_MT00B_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MT00B.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MT00D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MT00D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MT10B_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MT10B.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MT10D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MT10D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MT20B_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MT20B.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MT20D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MT20D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MT65B_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MT65B.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MT65D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MT65D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MT75B_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MT75B.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_MT75D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.MT75D.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PC group has twenty-four properties. There are six middle pairs, 00, 0D, 0V, 20, 2D
        /// and 2V, each with the endings D, E, F and I: 6 × 4 = 24. In PC0DD the letter D appears
        /// both in the middle pair and as the ending. Its key differs from the PC0DE key only in
        /// the last character of the code.
        /// </summary>
        public static string policy_coverage_productcode_PC00D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC00D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC00E_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC00E.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC00F_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC00F.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC00I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC00I.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC0DD_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC0DD.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC0DE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC0DE.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC0DF_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC0DF.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC0DI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC0DI.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC0VD_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC0VD.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC0VE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC0VE.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC0VF_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC0VF.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC0VI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC0VI.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// PC20D starts the second half of the PC block. The pairs 20, 2D and 2V repeat the layout
        /// of 00, 0D and 0V, with 2 in place of 0 as the fourth character, and each again has all
        /// four endings.
        /// </summary>
        public static string policy_coverage_productcode_PC20D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC20D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC20E_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC20E.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC20F_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC20F.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC20I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC20I.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC2DD_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC2DD.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC2DE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC2DE.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC2DF_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC2DF.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC2DI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC2DI.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC2VD_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC2VD.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC2VE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC2VE.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC2VF_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC2VF.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PC2VI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PC2VI.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PP group follows exactly the same twenty-four-slot layout as PC. Only the second
        /// letter of the code differs, as in PC2VI versus PP2VI. A literal edited from one group's
        /// code to the other's would quietly return the other group's text.
        /// </summary>
        public static string policy_coverage_productcode_PP00D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP00D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP00E_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP00E.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP00F_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP00F.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP00I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP00I.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP0DD_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP0DD.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP0DE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP0DE.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP0DF_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP0DF.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP0DI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP0DI.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP0VD_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP0VD.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP0VE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP0VE.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP0VF_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP0VF.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP0VI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP0VI.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// PP20D starts the second half of the PP block, mirroring PC20D above. The PC and PP
        /// groups together hold forty-eight properties, all ending in D, E, F or I.
        /// </summary>
        public static string policy_coverage_productcode_PP20D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP20D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP20E_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP20E.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP20F_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP20F.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP20I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP20I.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP2DD_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP2DD.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP2DE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP2DE.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP2DF_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP2DF.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP2DI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP2DI.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP2VD_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP2VD.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP2VE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP2VE.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP2VF_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP2VF.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_PP2VI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.PP2VI.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SAM group has six properties: SAMB and SAME, each with the endings A, C and S. The
        /// SDT and SRX groups below reuse the same A, C and S endings on their own stems.
        /// </summary>
        public static string policy_coverage_productcode_SAMBA_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SAMBA.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SAMBC_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SAMBC.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SAMBS_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SAMBS.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SAMEA_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SAMEA.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SAMEC_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SAMEC.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SAMES_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SAMES.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SDT group has six properties: SDTB and SDTE with A, C and S. This matches the SAM
        /// layout one for one, so SAMBA and SDTBA sit in parallel slots but read different keys.
        /// </summary>
        public static string policy_coverage_productcode_SDTBA_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SDTBA.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SDTBC_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SDTBC.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SDTBS_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SDTBS.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SDTEA_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SDTEA.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SDTEC_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SDTEC.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SDTES_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SDTES.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// SEFRA and SEMMA each stand alone. No other product code here shares its first four
        /// characters, and neither has an ending variant.
        /// </summary>
        public static string policy_coverage_productcode_SEFRA_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SEFRA.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SEMMA_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SEMMA.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SP group has eight properties. There are four stems, SPBD, SPGB, SPOE and SPPD, each
        /// with the endings L and R. It is the only product-code group here that uses L and R.
        /// </summary>
        public static string policy_coverage_productcode_SPBDL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SPBDL.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SPBDR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SPBDR.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SPGBL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SPGBL.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SPGBR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SPGBR.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SPOEL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SPOEL.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SPOER_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SPOER.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SPPDL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SPPDL.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SPPDR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SPPDR.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SRX group has nine properties: the stems SRXB, SRXE and SRXQ, each with A, C and S,
        /// so 3 × 3 = 9. It is the only A/C/S group with a third stem.
        /// </summary>
        public static string policy_coverage_productcode_SRXBA_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SRXBA.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SRXBC_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SRXBC.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SRXBS_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SRXBS.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SRXEA_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SRXEA.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SRXEC_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SRXEC.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SRXES_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SRXES.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SRXQA_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SRXQA.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SRXQC_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SRXQC.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_SRXQS_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.SRXQS.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_VT00D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.VT00D.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_VT00E_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.VT00E.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_VT00F_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.VT00F.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_VT00I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.VT00I.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_VT10I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.VT10I.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_productcode_VT20I_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.VT20I.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The product-type keys use ten-digit numeric segments, 1037400001 through 1037400005 in
        /// consecutive order. A name with digits in the middle is still a valid C# identifier
        /// because it starts with "policy_". The same five suffixes come back under
        /// policy.platform.type and policy.platform.value. The second and third key segments
        /// differ, so each of the fifteen properties reads its own entry.
        /// </summary>
        public static string policy_coverage_producttype_1037400001_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.producttype.1037400001.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_producttype_1037400002_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.producttype.1037400002.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_producttype_1037400003_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.producttype.1037400003.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_producttype_1037400004_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.producttype.1037400004.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_producttype_1037400005_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.producttype.1037400005.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The uwclass keys sit under "policy.coverage", as the product codes and types do, with
        /// the extra segment "value": "policy.coverage.uwclass.value.1.dsignp". Only the values 1
        /// and 2 have properties.
        /// </summary>
        public static string policy_coverage_uwclass_value_1_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.uwclass.value.1.dsignp", resourceCulture);
            }
        }
        
        public static string policy_coverage_uwclass_value_2_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.uwclass.value.2.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The modedepot keys use the numbers 30 and 34, which are not consecutive, and no
        /// properties exist for the numbers in between. This key, "policy.modedepot.30.dsignp", is
        /// separate from the depot_mode property near the end, which reads "depot.mode" with
        /// neither a number nor ".dsignp".
        /// </summary>
        public static string policy_modedepot_30_dsignp {
            get {
                return ResourceManager.GetString("policy.modedepot.30.dsignp", resourceCulture);
            }
        }
        
        public static string policy_modedepot_34_dsignp {
            get {
                return ResourceManager.GetString("policy.modedepot.34.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The paymentmode code keys have properties for the numbers 1 and 4 only. The value keys
        /// below use the same two numbers. For the same number, "policy.paymentmode.code.1.dsignp"
        /// and "policy.paymentmode.value.1.dsignp" are separate entries, so changing the text for
        /// one leaves the other as it was.
        /// </summary>
        public static string policy_paymentmode_code_1_dsignp {
            get {
                return ResourceManager.GetString("policy.paymentmode.code.1.dsignp", resourceCulture);
            }
        }
        
        public static string policy_paymentmode_code_4_dsignp {
            get {
                return ResourceManager.GetString("policy.paymentmode.code.4.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value-side properties pair with the code-side ones above by number. A caller that
        /// shows both for a mode must read two properties, since no single getter here returns the
        /// pair.
        /// </summary>
        public static string policy_paymentmode_value_1_dsignp {
            get {
                return ResourceManager.GetString("policy.paymentmode.value.1.dsignp", resourceCulture);
            }
        }
        
        public static string policy_paymentmode_value_4_dsignp {
            get {
                return ResourceManager.GetString("policy.paymentmode.value.4.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The platform.type properties cover the same five ten-digit suffixes as producttype, in
        /// the same order. Only the segment "platform.type" in place of "coverage.producttype"
        /// tells the keys apart.
        /// </summary>
        public static string policy_platform_type_1037400001_dsignp {
            get {
                return ResourceManager.GetString("policy.platform.type.1037400001.dsignp", resourceCulture);
            }
        }
        
        public static string policy_platform_type_1037400002_dsignp {
            get {
                return ResourceManager.GetString("policy.platform.type.1037400002.dsignp", resourceCulture);
            }
        }
        
        public static string policy_platform_type_1037400003_dsignp {
            get {
                return ResourceManager.GetString("policy.platform.type.1037400003.dsignp", resourceCulture);
            }
        }
        
        public static string policy_platform_type_1037400004_dsignp {
            get {
                return ResourceManager.GetString("policy.platform.type.1037400004.dsignp", resourceCulture);
            }
        }
        
        public static string policy_platform_type_1037400005_dsignp {
            get {
                return ResourceManager.GetString("policy.platform.type.1037400005.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The platform.value properties pair with platform.type by suffix. For 1037400003, the
        /// keys are "policy.platform.type.1037400003.dsignp" and
        /// "policy.platform.value.1037400003.dsignp", two separate lookups.
        /// policy_platform_value_1037400005_dsignp is the last "policy." property.
        /// </summary>
        public static string policy_platform_value_1037400001_dsignp {
            get {
                return ResourceManager.GetString("policy.platform.value.1037400001.dsignp", resourceCulture);
            }
        }
        
        public static string policy_platform_value_1037400002_dsignp {
            get {
                return ResourceManager.GetString("policy.platform.value.1037400002.dsignp", resourceCulture);
            }
        }
        
        public static string policy_platform_value_1037400003_dsignp {
            get {
                return ResourceManager.GetString("policy.platform.value.1037400003.dsignp", resourceCulture);
            }
        }
        
        public static string policy_platform_value_1037400004_dsignp {
            get {
                return ResourceManager.GetString("policy.platform.value.1037400004.dsignp", resourceCulture);
            }
        }
        
        public static string policy_platform_value_1037400005_dsignp {
            get {
                return ResourceManager.GetString("policy.platform.value.1037400005.dsignp", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here on the keys neither start with "policy." nor end with ".dsignp".
        /// "pourcentagetravail.domicile.1" becomes pourcentagetravail_domicile_1 under the same
        /// dot-to-underscore rule, and the numbers 1, 2 and 3 each have their own property.
        /// </summary>
        public static string pourcentagetravail_domicile_1 {
            get {
                return ResourceManager.GetString("pourcentagetravail.domicile.1", resourceCulture);
            }
        }
        
        public static string pourcentagetravail_domicile_2 {
            get {
                return ResourceManager.GetString("pourcentagetravail.domicile.2", resourceCulture);
            }
        }
        
        public static string pourcentagetravail_domicile_3 {
            get {
                return ResourceManager.GetString("pourcentagetravail.domicile.3", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has four segments, "pourcentagetravail.domicile.produit.0", one more than its
        /// siblings above. Its 0 is on a different key path, not a fourth number in the 1 to 3
        /// sequence.
        /// </summary>
        public static string pourcentagetravail_domicile_produit_0 {
            get {
                return ResourceManager.GetString("pourcentagetravail.domicile.produit.0", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "illustration.onglet_concept" already contains an underscore. After dots become
        /// underscores, the name looks the same as it would for a key
        /// "illustration.onglet.concept". The property name alone cannot show which form the key
        /// has; only the literal does.
        /// </summary>
        public static string illustration_onglet_concept {
            get {
                return ResourceManager.GetString("illustration.onglet_concept", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is another key with an underscore inside a segment: "produits.titre_cotation" has
        /// two segments, not three. Copying the property name back into a key by turning every
        /// underscore into a dot would miss this entry.
        /// </summary>
        public static string produits_titre_cotation {
            get {
                return ResourceManager.GetString("produits.titre_cotation", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "rapport.titre_rapport" shares its first segment with rapport_notes below. The
        /// two are separate entries, and the underscore in "titre_rapport" belongs to the key
        /// itself.
        /// </summary>
        public static string rapport_titre_rapport {
            get {
                return ResourceManager.GetString("rapport.titre_rapport", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "rapport.notes" has two segments and no underscore, so here the name maps back
        /// to the key by turning each underscore into a dot.
        /// </summary>
        public static string rapport_notes {
            get {
                return ResourceManager.GetString("rapport.notes", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "depot.mode" has no numeric segment and no ".dsignp" ending. It is a separate
        /// entry from the policy.modedepot keys above, despite the shared words.
        /// </summary>
        public static string depot_mode {
            get {
                return ResourceManager.GetString("depot.mode", resourceCulture);
            }
        }
        
        /// <summary>
        /// This single-segment key is written with a capital C and is identical to the property
        /// name. A standard ResourceManager compares names case-sensitively unless its IgnoreCase
        /// is set, so "Commission" and "commission" can be different entries.
        /// </summary>
        public static string Commission {
            get {
                return ResourceManager.GetString("Commission", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three renseignements keys share the first segment "renseignements." and keep an
        /// underscore inside the second segment, as in "renseignements.professionnels_classe".
        /// </summary>
        public static string renseignements_professionnels_classe {
            get {
                return ResourceManager.GetString("renseignements.professionnels_classe", resourceCulture);
            }
        }
        
        public static string renseignements_professionnels_industrie {
            get {
                return ResourceManager.GetString("renseignements.professionnels_industrie", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "renseignements.professionnels_nom_profession" has two underscores after its
        /// only dot. The property name therefore has three underscores, and only the first stands
        /// for a dot in the key.
        /// </summary>
        public static string renseignements_professionnels_nom_profession {
            get {
                return ResourceManager.GetString("renseignements.professionnels_nom_profession", resourceCulture);
            }
        }
    }
}
