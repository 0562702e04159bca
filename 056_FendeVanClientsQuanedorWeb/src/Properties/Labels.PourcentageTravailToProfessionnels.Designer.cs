namespace FendeVan.Clients.Quanedor.Web.Properties {
    public partial class Labels {
        
        public static string pourcentagetravail_domicile_produit_1 {
            get {
                return ResourceManager.GetString("pourcentagetravail.domicile.produit.1", resourceCulture);
            }
        }
        
        public static string pourcentagetravail_domicile_produit_2 {
            get 
            {
                return ResourceManager.GetString("pourcentagetravail.domicile.produit.2", resourceCulture);
            }
        }
        
        public static string pourcentagetravail_domicile_produit_3 {
            get {
                return ResourceManager.GetString("pourcentagetravail.domicile.produit.3", resourceCulture);
            }
        }

        public static string preneur_ajouter {
            get {
                return ResourceManager.GetString("preneur.ajouter", resourceCulture);
            }
        }
        
        public static string preneur_province {
            get {
                return ResourceManager.GetString("preneur.province", resourceCulture);
            }
        }
        
        public static string preneur_raison_sociale {
            get {
                return ResourceManager.GetString("preneur.raison_sociale", resourceCulture);
            }
        }
        
        public static string preneur_raison_sociale_defaut {
            get {
                return ResourceManager.GetString("preneur.raison_sociale_defaut", resourceCulture);
            }
        }
        
        public static string preneur_supprimer {
            get {
                return ResourceManager.GetString("preneur.supprimer", resourceCulture);
            }
        }
        
        public static string preneur_titre_preneur {
            get {
                return ResourceManager.GetString("preneur.titre_preneur", resourceCulture);
            }
        }
        
        public static string preneur_type {
            get {
                return ResourceManager.GetString("preneur.type", resourceCulture);
            }
        }
        
        public static string preneur_type_0 {
            get {
                return ResourceManager.GetString("preneur.type.0", resourceCulture);
            }
        }
        
        public static string preneur_type_1 {
            get {
                return ResourceManager.GetString("preneur.type.1", resourceCulture);
            }
        }
        
        public static string preneur_type_10 {
            get {
                return ResourceManager.GetString("preneur.type.10", resourceCulture);
            }
        }
        
        public static string preneur_type_12 {
            get {
                return ResourceManager.GetString("preneur.type.12", resourceCulture);
            }
        }
        
        public static string preneur_type_16 {
            get {
                return ResourceManager.GetString("preneur.type.16", resourceCulture);
            }
        }
        
        public static string preneur_type_2 {
            get {
                return ResourceManager.GetString("preneur.type.2", resourceCulture);
            }
        }
        
        public static string preneur_type_23 {
            get {
                return ResourceManager.GetString("preneur.type.23", resourceCulture);
            }
        }
        
        public static string preneur_type_27 {
            get {
                return ResourceManager.GetString("preneur.type.27", resourceCulture);
            }
        }
        
        public static string preneur_type_3 {
            get {
                return ResourceManager.GetString("preneur.type.3", resourceCulture);
            }
        }
        
        public static string prestation_mensuelle_periode_attente {
            get {
                return ResourceManager.GetString("prestation_mensuelle.periode_attente", resourceCulture);
            }
        }
        
        public static string prestation_mensuelle_periode_attente_info {
            get {
                return ResourceManager.GetString("prestation_mensuelle.periode_attente.info", resourceCulture);
            }
        }
        
        public static string prestation_mensuelle_periode_indemnisation {
            get {
                return ResourceManager.GetString("prestation_mensuelle.periode_indemnisation", resourceCulture);
            }
        }
        
        public static string prestation_mensuelle_periode_indemnisation_info {
            get {
                return ResourceManager.GetString("prestation_mensuelle.periode_indemnisation.info", resourceCulture);
            }
        }
        
        public static string prestation_mensuelle_rente_mensuelle {
            get {
                return ResourceManager.GetString("prestation_mensuelle.rente_mensuelle", resourceCulture);
            }
        }
        
        public static string prestation_mensuelle_rente_mensuelle_info {
            get {
                return ResourceManager.GetString("prestation_mensuelle.rente_mensuelle.info", resourceCulture);
            }
        }
        
        public static string preuves_value_10_dsignp {
            get {
                return ResourceManager.GetString("preuves.value.10.dsignp", resourceCulture);
            }
        }
        
        public static string preuves_value_1037423103_dsignp {
            get {
                return ResourceManager.GetString("preuves.value.1037423103.dsignp", resourceCulture);
            }
        }
        
        public static string preuves_value_117_dsignp {
            get {
                return ResourceManager.GetString("preuves.value.117.dsignp", resourceCulture);
            }
        }
        
        public static string preuves_value_13_dsignp {
            get {
                return ResourceManager.GetString("preuves.value.13.dsignp", resourceCulture);
            }
        }
        
        public static string preuves_value_139_dsignp {
            get {
                return ResourceManager.GetString("preuves.value.139.dsignp", resourceCulture);
            }
        }
        
        public static string preuves_value_14_dsignp {
            get {
                return ResourceManager.GetString("preuves.value.14.dsignp", resourceCulture);
            }
        }
        
        public static string preuves_value_143_dsignp {
            get {
                return ResourceManager.GetString("preuves.value.143.dsignp", resourceCulture);
            }
        }
        
        public static string preuves_value_144_dsignp {
            get {
                return ResourceManager.GetString("preuves.value.144.dsignp", resourceCulture);
            }
        }
        
        public static string preuves_value_147_dsignp {
            get {
                return ResourceManager.GetString("preuves.value.147.dsignp", resourceCulture);
            }
        }
        
        public static string preuves_value_2_dsignp {
            get {
                return ResourceManager.GetString("preuves.value.2.dsignp", resourceCulture);
            }
        }
        
        public static string preuves_value_231_dsignp {
            get {
                return ResourceManager.GetString("preuves.value.231.dsignp", resourceCulture);
            }
        }
        
        public static string preuves_value_241_dsignp {
            get {
                return ResourceManager.GetString("preuves.value.241.dsignp", resourceCulture);
            }
        }
        
        public static string preuves_value_5_dsignp {
            get {
                return ResourceManager.GetString("preuves.value.5.dsignp", resourceCulture);
            }
        }
        
        public static string preuves_value_840_dsignp {
            get {
                return ResourceManager.GetString("preuves.value.840.dsignp", resourceCulture);
            }
        }
        
        public static string produit_1037413010_besoinCPP {
            get {
                return ResourceManager.GetString("produit.1037413010.besoinCPP", resourceCulture);
            }
        }
        
        public static string produit_1037413010_ss_besoinCPP {
            get {
                return ResourceManager.GetString("produit.1037413010.ss.besoinCPP", resourceCulture);
            }
        }
        
        public static string produit_1037413020_besoinCPP {
            get {
                return ResourceManager.GetString("produit.1037413020.besoinCPP", resourceCulture);
            }
        }
        
        public static string produit_1037413020_ss_besoinCPP {
            get {
                return ResourceManager.GetString("produit.1037413020.ss.besoinCPP", resourceCulture);
            }
        }
        
        public static string produit_1037413065_besoinCPP {
            get {
                return ResourceManager.GetString("produit.1037413065.besoinCPP", resourceCulture);
            }
        }
        
        public static string produit_1037413065_ss_besoinCPP {
            get {
                return ResourceManager.GetString("produit.1037413065.ss.besoinCPP", resourceCulture);
            }
        }
        
        public static string produit_1037413075_besoinCPP {
            get {
                return ResourceManager.GetString("produit.1037413075.besoinCPP", resourceCulture);
            }
        }
        
        public static string produit_1037413075_ss_besoinCPP {
            get {
                return ResourceManager.GetString("produit.1037413075.ss.besoinCPP", resourceCulture);
            }
        }
        
        public static string produit_CPPT100 {
            get {
                return ResourceManager.GetString("produit.CPPT100", resourceCulture);
            }
        }
        
        public static string produit_CPPT100_abrg {
            get {
                return ResourceManager.GetString("produit.CPPT100.abrg", resourceCulture);
            }
        }
        
        public static string produit_CPPT100_rapport {
            get {
                return ResourceManager.GetString("produit.CPPT100.rapport", resourceCulture);
            }
        }
        
        public static string produit_CPPT75 {
            get {
                return ResourceManager.GetString("produit.CPPT75", resourceCulture);
            }
        }
        
        public static string produit_CPPT75_abrg {
            get {
                return ResourceManager.GetString("produit.CPPT75.abrg", resourceCulture);
            }
        }
        
        public static string produit_CPPT75_rapport {
            get {
                return ResourceManager.GetString("produit.CPPT75.rapport", resourceCulture);
            }
        }
        
        public static string produit_GRP {
            get {
                return ResourceManager.GetString("produit.GRP", resourceCulture);
            }
        }
        
        public static string produit_GRP_cpp {
            get {
                return ResourceManager.GetString("produit.GRP.cpp", resourceCulture);
            }
        }
        
        public static string produit_GRPI {
            get {
                return ResourceManager.GetString("produit.GRPI", resourceCulture);
            }
        }
        
        public static string produit_invalidite_structure_prime {
            get {
                return ResourceManager.GetString("produit_invalidite.structure_prime", resourceCulture);
            }
        }
        
        public static string produit_invalidite_titre {
            get {
                return ResourceManager.GetString("produit_invalidite.titre", resourceCulture);
            }
        }
        
        public static string produit_LT00 {
            get {
                return ResourceManager.GetString("produit.LT00", resourceCulture);
            }
        }
        
        public static string produit_LT00_abrg {
            get {
                return ResourceManager.GetString("produit.LT00.abrg", resourceCulture);
            }
        }
        
        public static string produit_LT00_rapport {
            get {
                return ResourceManager.GetString("produit.LT00.rapport", resourceCulture);
            }
        }
        
        public static string produit_LT10 {
            get {
                return ResourceManager.GetString("produit.LT10", resourceCulture);
            }
        }
        
        public static string produit_LT10_abrg {
            get {
                return ResourceManager.GetString("produit.LT10.abrg", resourceCulture);
            }
        }
        
        public static string produit_LT10_rapport {
            get {
                return ResourceManager.GetString("produit.LT10.rapport", resourceCulture);
            }
        }
        
        public static string produit_LT20 {
            get {
                return ResourceManager.GetString("produit.LT20", resourceCulture);
            }
        }
        
        public static string produit_LT20_abrg {
            get {
                return ResourceManager.GetString("produit.LT20.abrg", resourceCulture);
            }
        }
        
        public static string produit_LT20_rapport {
            get {
                return ResourceManager.GetString("produit.LT20.rapport", resourceCulture);
            }
        }
        
        public static string produit_LT30 {
            get {
                return ResourceManager.GetString("produit.LT30", resourceCulture);
            }
        }
        
        public static string produit_LT30_abrg {
            get {
                return ResourceManager.GetString("produit.LT30.abrg", resourceCulture);
            }
        }
        
        public static string produit_LT30_rapport {
            get {
                return ResourceManager.GetString("produit.LT30.rapport", resourceCulture);
            }
        }
        
        public static string produit_LT65 {
            get {
                return ResourceManager.GetString("produit.LT65", resourceCulture);
            }
        }
        
        public static string produit_LT65_abrg {
            get {
                return ResourceManager.GetString("produit.LT65.abrg", resourceCulture);
            }
        }
        
        public static string produit_LT65_rapport {
            get {
                return ResourceManager.GetString("produit.LT65.rapport", resourceCulture);
            }
        }
        
        public static string produit_LW00 {
            get {
                return ResourceManager.GetString("produit.LW00", resourceCulture);
            }
        }
        
        public static string produit_LW00_abrg {
            get {
                return ResourceManager.GetString("produit.LW00.abrg", resourceCulture);
            }
        }
        
        public static string produit_LW00_rapport {
            get {
                return ResourceManager.GetString("produit.LW00.rapport", resourceCulture);
            }
        }
        
        public static string produit_LW10 {
            get {
                return ResourceManager.GetString("produit.LW10", resourceCulture);
            }
        }
        
        public static string produit_LW10_abrg {
            get {
                return ResourceManager.GetString("produit.LW10.abrg", resourceCulture);
            }
        }
        
        public static string produit_LW10_rapport {
            get {
                return ResourceManager.GetString("produit.LW10.rapport", resourceCulture);
            }
        }
        
        public static string produit_LW15 {
            get {
                return ResourceManager.GetString("produit.LW15", resourceCulture);
            }
        }
        
        public static string produit_LW15_abrg {
            get {
                return ResourceManager.GetString("produit.LW15.abrg", resourceCulture);
            }
        }
        
        public static string produit_LW15_rapport {
            get {
                return ResourceManager.GetString("produit.LW15.rapport", resourceCulture);
            }
        }
        
        public static string produit_LW20 {
            get {
                return ResourceManager.GetString("produit.LW20", resourceCulture);
            }
        }
        
        public static string produit_LW20_abrg {
            get {
                return ResourceManager.GetString("produit.LW20.abrg", resourceCulture);
            }
        }
        
        public static string produit_LW20_rapport {
            get {
                return ResourceManager.GetString("produit.LW20.rapport", resourceCulture);
            }
        }
        
        public static string produit_LW65 {
            get {
                return ResourceManager.GetString("produit.LW65", resourceCulture);
            }
        }
        
        public static string produit_LW65_abrg {
            get {
                return ResourceManager.GetString("produit.LW65.abrg", resourceCulture);
            }
        }
        
        public static string produit_LW65_rapport {
            get {
                return ResourceManager.GetString("produit.LW65.rapport", resourceCulture);
            }
        }
        
        public static string produit_ME2_rapport {
            get {
                return ResourceManager.GetString("produit.ME2.rapport", resourceCulture);
            }
        }
        
        public static string produit_MGT10 {
            get {
                return ResourceManager.GetString("produit.MGT10", resourceCulture);
            }
        }
        
        public static string produit_MGT10_abrg {
            get {
                return ResourceManager.GetString("produit.MGT10.abrg", resourceCulture);
            }
        }
        
        public static string produit_MGT100 {
            get {
                return ResourceManager.GetString("produit.MGT100", resourceCulture);
            }
        }
        
        public static string produit_MGT100_abrg {
            get {
                return ResourceManager.GetString("produit.MGT100.abrg", resourceCulture);
            }
        }
        
        public static string produit_MGT110 {
            get {
                return ResourceManager.GetString("produit.MGT110", resourceCulture);
            }
        }
        
        public static string produit_MGT110_abrg {
            get {
                return ResourceManager.GetString("produit.MGT110.abrg", resourceCulture);
            }
        }
        
        public static string produit_MGT120 {
            get {
                return ResourceManager.GetString("produit.MGT120", resourceCulture);
            }
        }
        
        public static string produit_MGT120_abrg {
            get {
                return ResourceManager.GetString("produit.MGT120.abrg", resourceCulture);
            }
        }
        
        public static string produit_MGT20 {
            get {
                return ResourceManager.GetString("produit.MGT20", resourceCulture);
            }
        }
        
        public static string produit_MGT20_abrg {
            get {
                return ResourceManager.GetString("produit.MGT20.abrg", resourceCulture);
            }
        }
        
        public static string produit_MGT65 {
            get {
                return ResourceManager.GetString("produit.MGT65", resourceCulture);
            }
        }
        
        public static string produit_MGT65_abrg {
            get {
                return ResourceManager.GetString("produit.MGT65.abrg", resourceCulture);
            }
        }
        
        public static string produit_MGT75 {
            get {
                return ResourceManager.GetString("produit.MGT75", resourceCulture);
            }
        }
        
        public static string produit_MGT75_abrg {
            get {
                return ResourceManager.GetString("produit.MGT75.abrg", resourceCulture);
            }
        }
        
        public static string produit_MGTE {
            get {
                return ResourceManager.GetString("produit.MGTE", resourceCulture);
            }
        }
        
        public static string produit_MGTE_abrg {
            get {
                return ResourceManager.GetString("produit.MGTE.abrg", resourceCulture);
            }
        }
        
        public static string produit_MP10_rapport {
            get {
                return ResourceManager.GetString("produit.MP10.rapport", resourceCulture);
            }
        }
        
        public static string produit_MP20_rapport {
            get {
                return ResourceManager.GetString("produit.MP20.rapport", resourceCulture);
            }
        }
        
        public static string produit_MT00_rapport {
            get {
                return ResourceManager.GetString("produit.MT00.rapport", resourceCulture);
            }
        }
        
        public static string produit_MT10_rapport {
            get {
                return ResourceManager.GetString("produit.MT10.rapport", resourceCulture);
            }
        }
        
        public static string produit_MT20_rapport {
            get {
                return ResourceManager.GetString("produit.MT20.rapport", resourceCulture);
            }
        }
        
        public static string produit_MT65_rapport {
            get {
                return ResourceManager.GetString("produit.MT65.rapport", resourceCulture);
            }
        }
        
        public static string produit_MT75_rapport {
            get {
                return ResourceManager.GetString("produit.MT75.rapport", resourceCulture);
            }
        }
        
        public static string produit_PE00 {
            get {
                return ResourceManager.GetString("produit.PE00", resourceCulture);
            }
        }
        
        public static string produit_PE00_abrg {
            get {
                return ResourceManager.GetString("produit.PE00.abrg", resourceCulture);
            }
        }
        
        public static string produit_PE00_rapport {
            get {
                return ResourceManager.GetString("produit.PE00.rapport", resourceCulture);
            }
        }
        
        public static string produit_PE20 {
            get {
                return ResourceManager.GetString("produit.PE20", resourceCulture);
            }
        }
        
        public static string produit_PE20_abrg {
            get {
                return ResourceManager.GetString("produit.PE20.abrg", resourceCulture);
            }
        }
        
        public static string produit_PE20_rapport {
            get {
                return ResourceManager.GetString("produit.PE20.rapport", resourceCulture);
            }
        }
        
        public static string produit_PF00 {
            get {
                return ResourceManager.GetString("produit.PF00", resourceCulture);
            }
        }
        
        public static string produit_PF00_abrg {
            get {
                return ResourceManager.GetString("produit.PF00.abrg", resourceCulture);
            }
        }
        
        public static string produit_PF00_rapport {
            get {
                return ResourceManager.GetString("produit.PF00.rapport", resourceCulture);
            }
        }
        
        public static string produit_PF20 {
            get {
                return ResourceManager.GetString("produit.PF20", resourceCulture);
            }
        }
        
        public static string produit_PF20_abrg {
            get {
                return ResourceManager.GetString("produit.PF20.abrg", resourceCulture);
            }
        }
        
        public static string produit_PF20_rapport {
            get {
                return ResourceManager.GetString("produit.PF20.rapport", resourceCulture);
            }
        }
        
        public static string produit_SAPT10 {
            get {
                return ResourceManager.GetString("produit.SAPT10", resourceCulture);
            }
        }
        
        public static string produit_SAPT10_abrg {
            get {
                return ResourceManager.GetString("produit.SAPT10.abrg", resourceCulture);
            }
        }
        
        public static string produit_SAPT10_long {
            get {
                return ResourceManager.GetString("produit.SAPT10.long", resourceCulture);
            }
        }
        
        public static string produit_SAPT65 {
            get {
                return ResourceManager.GetString("produit.SAPT65", resourceCulture);
            }
        }
        
        public static string produit_SAPT65_abrg {
            get {
                return ResourceManager.GetString("produit.SAPT65.abrg", resourceCulture);
            }
        }
        
        public static string produit_SAPT65_long {
            get {
                return ResourceManager.GetString("produit.SAPT65.long", resourceCulture);
            }
        }
        
        public static string produit_SAST10 {
            get {
                return ResourceManager.GetString("produit.SAST10", resourceCulture);
            }
        }
        
        public static string produit_SAST10_abrg {
            get {
                return ResourceManager.GetString("produit.SAST10.abrg", resourceCulture);
            }
        }
        
        public static string produit_SAST10_long {
            get {
                return ResourceManager.GetString("produit.SAST10.long", resourceCulture);
            }
        }
        
        public static string produit_SAST65 {
            get {
                return ResourceManager.GetString("produit.SAST65", resourceCulture);
            }
        }
        
        public static string produit_SAST65_abrg {
            get {
                return ResourceManager.GetString("produit.SAST65.abrg", resourceCulture);
            }
        }
        
        public static string produit_SAST65_long {
            get {
                return ResourceManager.GetString("produit.SAST65.long", resourceCulture);
            }
        }
        
        public static string produit_SEA_abrg {
            get {
                return ResourceManager.GetString("produit.SEA.abrg", resourceCulture);
            }
        }
        
        public static string produit_SEA_long {
            get {
                return ResourceManager.GetString("produit.SEA.long", resourceCulture);
            }
        }
        
        public static string produit_SEAN_abrg {
            get {
                return ResourceManager.GetString("produit.SEAN.abrg", resourceCulture);
            }
        }
        
        public static string produit_SEAN_long {
            get {
                return ResourceManager.GetString("produit.SEAN.long", resourceCulture);
            }
        }
        
        public static string produit_SEM_abrg {
            get {
                return ResourceManager.GetString("produit.SEM.abrg", resourceCulture);
            }
        }
        
        public static string produit_SEM_long {
            get {
                return ResourceManager.GetString("produit.SEM.long", resourceCulture);
            }
        }
        
        public static string produit_soins_sante_ajouter_enfants {
            get {
                return ResourceManager.GetString("produit_soins_sante.ajouter_enfants", resourceCulture);
            }
        }
        
        public static string produit_soins_sante_assure_enfants {
            get {
                return ResourceManager.GetString("produit_soins_sante.assure_enfants", resourceCulture);
            }
        }
        
        public static string produit_soins_sante_assure_enfants_info {
            get {
                return ResourceManager.GetString("produit_soins_sante.assure_enfants_info", resourceCulture);
            }
        }
        
        public static string produit_soins_sante_province {
            get {
                return ResourceManager.GetString("produit_soins_sante.province", resourceCulture);
            }
        }
        
        public static string produit_soins_sante_province_info {
            get {
                return ResourceManager.GetString("produit_soins_sante.province_info", resourceCulture);
            }
        }
        
        public static string produit_soins_sante_rmp {
            get {
                return ResourceManager.GetString("produit_soins_sante.rmp", resourceCulture);
            }
        }
        
        public static string produit_soins_sante_rmp_info {
            get {
                return ResourceManager.GetString("produit_soins_sante.rmp_info", resourceCulture);
            }
        }
        
        public static string produit_soins_sante_titre {
            get {
                return ResourceManager.GetString("produit_soins_sante.titre", resourceCulture);
            }
        }
        
        public static string produit_SSRB {
            get {
                return ResourceManager.GetString("produit.SSRB", resourceCulture);
            }
        }
        
        public static string produit_SSRB_abrg {
            get {
                return ResourceManager.GetString("produit.SSRB.abrg", resourceCulture);
            }
        }
        
        public static string produit_SSRB_long {
            get {
                return ResourceManager.GetString("produit.SSRB.long", resourceCulture);
            }
        }
        
        public static string produit_SSRE {
            get {
                return ResourceManager.GetString("produit.SSRE", resourceCulture);
            }
        }
        
        public static string produit_SSRE_abrg {
            get {
                return ResourceManager.GetString("produit.SSRE.abrg", resourceCulture);
            }
        }
        
        public static string produit_SSRE_long {
            get {
                return ResourceManager.GetString("produit.SSRE.long", resourceCulture);
            }
        }
        
        public static string produit_VT00 {
            get {
                return ResourceManager.GetString("produit.VT00", resourceCulture);
            }
        }
        
        public static string produit_VT00_abrg {
            get {
                return ResourceManager.GetString("produit.VT00.abrg", resourceCulture);
            }
        }
        
        public static string produit_VT00_rapport {
            get {
                return ResourceManager.GetString("produit.VT00.rapport", resourceCulture);
            }
        }
        
        public static string produit_VT10 {
            get {
                return ResourceManager.GetString("produit.VT10", resourceCulture);
            }
        }
        
        public static string produit_VT10_abrg {
            get {
                return ResourceManager.GetString("produit.VT10.abrg", resourceCulture);
            }
        }
        
        public static string produit_VT10_rapport {
            get {
                return ResourceManager.GetString("produit.VT10.rapport", resourceCulture);
            }
        }
        
        public static string produit_VT20 {
            get {
                return ResourceManager.GetString("produit.VT20", resourceCulture);
            }
        }
        
        public static string produit_VT20_abrg {
            get {
                return ResourceManager.GetString("produit.VT20.abrg", resourceCulture);
            }
        }
        
        public static string produit_VT20_rapport {
            get {
                return ResourceManager.GetString("produit.VT20.rapport", resourceCulture);
            }
        }
        
        public static string produits_date_etablissement {
            get {
                return ResourceManager.GetString("produits.date_etablissement", resourceCulture);
            }
        }
        
        public static string produits_periodicite_prime {
            get {
                return ResourceManager.GetString("produits.periodicite_prime", resourceCulture);
            }
        }
        
        public static string produits_protection {
            get {
                return ResourceManager.GetString("produits.protection", resourceCulture);
            }
        }
        
        public static string produits_titre_produits {
            get {
                return ResourceManager.GetString("produits.titre_produits", resourceCulture);
            }
        }

        public static string professionnels_admissibilite {
            get {
                return ResourceManager.GetString("professionnels.admissibilite", resourceCulture);
            }
        }
        
        public static string professionnels_admissibilite_conge_parental_1037441000 {
            get {
                return ResourceManager.GetString("professionnels.admissibilite.conge_parental.1037441000", resourceCulture);
            }
        }
        
        public static string professionnels_admissibilite_conge_parental_1037443000 {
            get {
                return ResourceManager.GetString("professionnels.admissibilite.conge_parental.1037443000", resourceCulture);
            }
        }
        
        public static string professionnels_admissibilite_criteres_essentiel {
            get {
                return ResourceManager.GetString("professionnels.admissibilite_criteres_essentiel", resourceCulture);
            }
        }
        
        public static string professionnels_admissibilite_message_admissible {
            get {
                return ResourceManager.GetString("professionnels.admissibilite_message_admissible", resourceCulture);
            }
        }
        
        public static string professionnels_admissibilite_nb_hrs_question {
            get {
                return ResourceManager.GetString("professionnels.admissibilite.nb_hrs_question", resourceCulture);
            }
        }
        
        public static string professionnels_admissibilite_tooltip {
            get {
                return ResourceManager.GetString("professionnels.admissibilite_tooltip", resourceCulture);
            }
        }
        
        public static string professionnels_admissibilite_zone_aide_1037441000 {
            get {
                return ResourceManager.GetString("professionnels.admissibilite_zone_aide.1037441000", resourceCulture);
            }
        }
        
        public static string professionnels_admissibilite_zone_aide_1037442000 {
            get {
                return ResourceManager.GetString("professionnels.admissibilite_zone_aide.1037442000", resourceCulture);
            }
        }
        
        public static string professionnels_admissibilite_zone_aide_1037443000 {
            get {
                return ResourceManager.GetString("professionnels.admissibilite_zone_aide.1037443000", resourceCulture);
            }
        }
        
        public static string professionnels_annuler {
            get {
                return ResourceManager.GetString("professionnels.annuler", resourceCulture);
            }
        }
        
        public static string professionnels_appliquer_relevement {
            get {
                return ResourceManager.GetString("professionnels.appliquer_relevement", resourceCulture);
            }
        }
        
        public static string professionnels_assurance_emploi_1037441000 {
            get {
                return ResourceManager.GetString("professionnels.assurance_emploi.1037441000", resourceCulture);
            }
        }
        
        public static string professionnels_assurance_emploi_1037442000 {
            get {
                return ResourceManager.GetString("professionnels.assurance_emploi.1037442000", resourceCulture);
            }
        }
        
        public static string professionnels_assure_citoyen_canadien {
            get {
                return ResourceManager.GetString("professionnels.assure_citoyen_canadien", resourceCulture);
            }
        }
        
        public static string professionnels_assure_non_admissible_essentiel {
            get {
                return ResourceManager.GetString("professionnels.assure_non_admissible_essentiel", resourceCulture);
            }
        }
        
        public static string professionnels_assure_restriction_physique {
            get {
                return ResourceManager.GetString("professionnels.assure_restriction_physique", resourceCulture);
            }
        }
        
        public static string professionnels_assure_travaille_minimum {
            get {
                return ResourceManager.GetString("professionnels.assure_travaille_minimum", resourceCulture);
            }
        }
        
        public static string professionnels_autres_caracteristiques {
            get {
                return ResourceManager.GetString("professionnels.autres_caracteristiques", resourceCulture);
            }
        }
        
        public static string professionnels_autres_caracteristiques_1037441000 {
            get {
                return ResourceManager.GetString("professionnels.autres_caracteristiques.1037441000", resourceCulture);
            }
        }
        
        public static string professionnels_autres_caracteristiques_1037442000 {
            get {
                return ResourceManager.GetString("professionnels.autres_caracteristiques.1037442000", resourceCulture);
            }
        }
        
        public static string professionnels_autres_caracteristiques_1037443000 {
            get {
                return ResourceManager.GetString("professionnels.autres_caracteristiques.1037443000", resourceCulture);
            }
        }
        
        public static string professionnels_classe {
            get {
                return ResourceManager.GetString("professionnels.classe", resourceCulture);
            }
        }
        
        public static string professionnels_classe_description_sommaire_1037441000 {
            get {
                return ResourceManager.GetString("professionnels.classe_description_sommaire.1037441000", resourceCulture);
            }
        }
        
        public static string professionnels_classe_description_sommaire_1037442000 {
            get {
                return ResourceManager.GetString("professionnels.classe_description_sommaire.1037442000", resourceCulture);
            }
        }
        
        public static string professionnels_classe_description_sommaire_1037443000 {
            get {
                return ResourceManager.GetString("professionnels.classe_description_sommaire.1037443000", resourceCulture);
            }
        }
        
        public static string professionnels_classe_zone_aide_1037441000 {
            get {
                return ResourceManager.GetString("professionnels.classe_zone_aide.1037441000", resourceCulture);
            }
        }
        
        public static string professionnels_classe_zone_aide_1037442000 {
            get {
                return ResourceManager.GetString("professionnels.classe_zone_aide.1037442000", resourceCulture);
            }
        }
        
        public static string professionnels_classe_zone_aide_1037443000 {
            get {
                return ResourceManager.GetString("professionnels.classe_zone_aide.1037443000", resourceCulture);
            }
        }
        
        public static string professionnels_colonne_classe {
            get {
                return ResourceManager.GetString("professionnels.colonne_classe", resourceCulture);
            }
        }
        
        public static string professionnels_colonne_industrie {
            get {
                return ResourceManager.GetString("professionnels.colonne_industrie", resourceCulture);
            }
        }
        
        public static string professionnels_colonne_profession {
            get {
                return ResourceManager.GetString("professionnels.colonne_profession", resourceCulture);
            }
        }
        
        public static string professionnels_colonne_relevement_tooltip {
            get {
                return ResourceManager.GetString("professionnels.colonne_relevement_tooltip", resourceCulture);
            }
        }
        
        public static string professionnels_couvert_assurance_emploi {
            get {
                return ResourceManager.GetString("professionnels.couvert_assurance_emploi", resourceCulture);
            }
        }
        
        public static string professionnels_couvert_regime_indemnisation {
            get {
                return ResourceManager.GetString("professionnels.couvert_regime_indemnisation", resourceCulture);
            }
        }
        
        public static string professionnels_couvert_regime_indemnisation_texte_aide {
            get {
                return ResourceManager.GetString("professionnels.couvert_regime_indemnisation_texte_aide", resourceCulture);
            }
        }
        
        public static string professionnels_criteres_admissibilite_pdf {
            get {
                return ResourceManager.GetString("professionnels.criteres_admissibilite_pdf", resourceCulture);
            }
        }
        
        public static string professionnels_criteres_admissibilite_pdf_url {
            get {
                return ResourceManager.GetString("professionnels.criteres_admissibilite_pdf.url", resourceCulture);
            }
        }
        
        public static string professionnels_enregistrer {
            get {
                return ResourceManager.GetString("professionnels.enregistrer", resourceCulture);
            }
        }
        
        public static string professionnels_entree_distincte {
            get {
                return ResourceManager.GetString("professionnels.entree_distincte", resourceCulture);
            }
        }
        
        public static string professionnels_hyperlien_selection_classe {
            get {
                return ResourceManager.GetString("professionnels.hyperlien_selection_classe", resourceCulture);
            }
        }
        
        public static string professionnels_liste_resultats_titre {
            get {
                return ResourceManager.GetString("professionnels.liste_resultats_titre", resourceCulture);
            }
        }
        
        public static string professionnels_majoration_revenu {
            get {
                return ResourceManager.GetString("professionnels.majoration_revenu", resourceCulture);
            }
        }
        
        public static string professionnels_note_renseignements {
            get {
                return ResourceManager.GetString("professionnels.note_renseignements", resourceCulture);
            }
        }
        
        public static string professionnels_pourcentage_travaille_a_domicile {
            get {
                return ResourceManager.GetString("professionnels.pourcentage_travaille_a_domicile", resourceCulture);
            }
        }
        
        public static string professionnels_profession {
            get {
                return ResourceManager.GetString("professionnels.profession", resourceCulture);
            }
        }
    }
}
