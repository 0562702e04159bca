namespace FendeVan.Clients.Quanedor.Web.Properties {
    public partial class Labels {

        public static string policy_coverage_productcategorie_LT30_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.LT30.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_LT65_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.LT65.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_LW00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.LW00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_LW10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.LW10.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_LW15_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.LW15.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_LW20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.LW20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_LW65_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.LW65.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_MC00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.MC00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_MC75_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.MC75.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_ME2_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.ME2.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_MP10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.MP10.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_MP20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.MP20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_MT00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.MT00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_MT10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.MT10.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_MT20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.MT20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_MT65_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.MT65.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_MT75_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.MT75.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_PC00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.PC00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_PC0D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.PC0D.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_PC0V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.PC0V.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_PC20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.PC20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_PC2D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.PC2D.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_PC2V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.PC2V.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_PP00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.PP00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_PP0D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.PP0D.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_PP0V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.PP0V.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_PP20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.PP20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_PP2D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.PP2D.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_PP2V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.PP2V.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_SAMB_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.SAMB.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_SAME_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.SAME.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_SPBDL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.SPBDL.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_SPBDR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.SPBDR.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_VT00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.VT00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_VT10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.VT10.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcategorie_VT20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcategorie.VT20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIBDL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIBDL.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIBDR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIBDR.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIGBL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIGBL.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIGBR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIGBR.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIINL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIINL.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIINR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIINR.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIOEL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIOEL.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIOER_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIOER.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIPDL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIPDL.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIPDR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIPDR.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIRDL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIRDL.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIRDR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIRDR.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIRPB_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIRPB.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIRPE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIRPE.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIRPI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIRPI.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIRPP_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIRPP.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_AIRPR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.AIRPR.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_CACCI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.CACCI.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_CGA00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.CGA00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_CGASE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.CGASE.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_CMM00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.CMM00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_AIBDL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.AIBDL.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_AIBDR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.AIBDR.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_CACCI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.CACCI.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_CGA_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.CGA.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_CGASE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.CGASE.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_CMM_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.CMM.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_CVIE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.CVIE.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_CVM_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.CVM.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GAC_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GAC.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GAE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GAE.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GEI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GEI.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GFR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GFR.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GFREN_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GFREN.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GGA_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GGA.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GGASE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GGASE.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GMM_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GMM.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GMU_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GMU.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GOA20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GOA20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GOS00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GOS00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GOS15_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GOS15.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GOS20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GOS20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GOS65_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GOS65.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_GRPI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.GRPI.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_INP_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.INP.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_INR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.INR.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_LT00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.LT00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_LT10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.LT10.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_LT20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.LT20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_LT30_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.LT30.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_LT65_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.LT65.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_LW00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.LW00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_LW10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.LW10.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_LW15_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.LW15.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_LW20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.LW20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_LW65_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.LW65.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_MC00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.MC00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_MC75_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.MC75.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_ME2_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.ME2.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_MP10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.MP10.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_MP20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.MP20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_MT00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.MT00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_MT10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.MT10.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_MT20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.MT20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_MT65_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.MT65.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_MT75_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.MT75.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_OAF_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.OAF.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_PC00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.PC00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_PC0D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.PC0D.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_PC0V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.PC0V.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_PC20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.PC20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_PC2D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.PC2D.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_PC2V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.PC2V.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_PP00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.PP00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_PP0D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.PP0D.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_PP0V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.PP0V.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_PP20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.PP20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_PP2D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.PP2D.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_PP2V_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.PP2V.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_PPPH_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.PPPH.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_SAMB_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.SAMB.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_SAME_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.SAME.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_SDTB_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.SDTB.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_SDTE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.SDTE.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_SPBDL_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.SPBDL.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_SPBDR_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.SPBDR.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_SRXB_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.SRXB.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_SRXE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.SRXE.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_SRXQ_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.SRXQ.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_VT00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.VT00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_VT10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.VT10.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_code_VT20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.code.VT20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_CVMCI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.CVMCI.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GAC00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GAC00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GAC10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GAC10.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GAC15_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GAC15.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GAC20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GAC20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GAEID_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GAEID.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GAENF_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GAENF.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GEINI_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GEINI.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GEINO_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GEINO.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GFR00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GFR00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GFR10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GFR10.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GFR15_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GFR15.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GFR20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GFR20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GFREN_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GFREN.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GFRID_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GFRID.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GGA00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GGA00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GGA10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GGA10.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GGA15_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GGA15.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GGA20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GGA20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GGASE_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GGASE.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GMM00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GMM00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GMM10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GMM10.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GMM15_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GMM15.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GMM20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GMM20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GMU00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GMU00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GMU10_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GMU10.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GMU15_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GMU15.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GMU20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GMU20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GOA20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GOA20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GOS00_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GOS00.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GOS15_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GOS15.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GOS20_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GOS20.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_GOS65_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.GOS65.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_LT00D_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LT00D.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_LT00E_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LT00E.dsignp", resourceCulture);
            }
        }

        public static string policy_coverage_productcode_LT00F_dsignp {
            get {
                return ResourceManager.GetString("policy.coverage.productcode.LT00F.dsignp", resourceCulture);
            }
        }
    }
}
