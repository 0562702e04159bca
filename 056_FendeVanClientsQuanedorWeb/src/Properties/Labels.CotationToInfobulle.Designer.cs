namespace FendeVan.Clients.Quanedor.Web.Properties
{
    public partial class Labels
    {
        public static string cotation_speciale_titre_produits
        {
            get
            {
                return ResourceManager.GetString("cotation_speciale.titre_produits", resourceCulture);
            }
        }

        public static string cotation_speciale_tooltip_code_plan
        {
            get
            {
                return ResourceManager.GetString("cotation_speciale.tooltip_code_plan", resourceCulture);
            }
        }

        public static string cotation_speciale_unite_annee
        {
            get
            {
                return ResourceManager.GetString("cotation_speciale.unite_annee", resourceCulture);
            }
        }

        public static string cotation_speciale_unite_pourcent
        {
            get
            {
                return ResourceManager.GetString("cotation_speciale.unite_pourcent", resourceCulture);
            }
        }

        public static string couverture_assuranceemploi_0
        {
            get
            {
                return ResourceManager.GetString("couverture.assuranceemploi.0", resourceCulture);
            }
        }

        public static string couverture_assuranceemploi_1
        {
            get
            {
                return ResourceManager.GetString("couverture.assuranceemploi.1", resourceCulture);
            }
        }

        public static string couverture_indemnisationaccidentstravail_0
        {
            get
            {
                return ResourceManager.GetString("couverture.indemnisationaccidentstravail.0", resourceCulture);
            }
        }

        public static string couverture_indemnisationaccidentstravail_1
        {
            get
            {
                return ResourceManager.GetString("couverture.indemnisationaccidentstravail.1", resourceCulture);
            }
        }

        public static string critere_admissibilite_solo_essentiel_1
        {
            get
            {
                return ResourceManager.GetString("critere.admissibilite.solo.essentiel.1", resourceCulture);
            }
        }

        public static string critere_admissibilite_solo_essentiel_2
        {
            get
            {
                return ResourceManager.GetString("critere.admissibilite.solo.essentiel.2", resourceCulture);
            }
        }

        public static string critere_admissibilite_solo_essentiel_4
        {
            get
            {
                return ResourceManager.GetString("critere.admissibilite.solo.essentiel.4", resourceCulture);
            }
        }

        public static string DefaultCaseName
        {
            get
            {
                return ResourceManager.GetString("DefaultCaseName", resourceCulture);
            }
        }

        public static string depot_annee
        {
            get
            {
                return ResourceManager.GetString("depot.annee", resourceCulture);
            }
        }

        public static string depot_annuler
        {
            get
            {
                return ResourceManager.GetString("depot.annuler", resourceCulture);
            }
        }

        public static string depot_bouton_vers_forf_retrait_repeter
        {
            get
            {
                return ResourceManager.GetString("depot.bouton_vers_forf_retrait_repeter", resourceCulture);
            }
        }

        public static string depot_boutonDepotSpecifie
        {
            get
            {
                return ResourceManager.GetString("depot.boutonDepotSpecifie", resourceCulture);
            }
        }

        public static string depot_capital_deces
        {
            get
            {
                return ResourceManager.GetString("depot.capital_deces", resourceCulture);
            }
        }

        public static string depot_capital_deces_croissant
        {
            get
            {
                return ResourceManager.GetString("depot.capital_deces_croissant", resourceCulture);
            }
        }

        public static string depot_colonne_montant_annuel
        {
            get
            {
                return ResourceManager.GetString("depot.colonne_montant_annuel", resourceCulture);
            }
        }

        public static string depot_colonne_montant_mensuel
        {
            get
            {
                return ResourceManager.GetString("depot.colonne_montant_mensuel", resourceCulture);
            }
        }

        public static string depot_colonne_montant_retrait
        {
            get
            {
                return ResourceManager.GetString("depot.colonne_montant_retrait", resourceCulture);
            }
        }

        public static string depot_colonne_montant_vers_forf
        {
            get
            {
                return ResourceManager.GetString("depot.colonne_montant_vers_forf", resourceCulture);
            }
        }

        public static string depot_enregistrer
        {
            get
            {
                return ResourceManager.GetString("depot.enregistrer", resourceCulture);
            }
        }

        public static string depot_fiscalite
        {
            get
            {
                return ResourceManager.GetString("depot.fiscalite", resourceCulture);
            }
        }

        public static string depot_info_taux_impot
        {
            get
            {
                return ResourceManager.GetString("depot.info_taux_impot", resourceCulture);
            }
        }

        public static string depot_infobulle_colonne_montant_retrait
        {
            get
            {
                return ResourceManager.GetString("depot.infobulle_colonne_montant_retrait", resourceCulture);
            }
        }

        public static string depot_infobulle_colonne_montant_vers_forf
        {
            get
            {
                return ResourceManager.GetString("depot.infobulle_colonne_montant_vers_forf", resourceCulture);
            }
        }

        public static string depot_mode_depot
        {
            get
            {
                return ResourceManager.GetString("depot.mode_depot", resourceCulture);
            }
        }

        public static string depot_montant_depot
        {
            get
            {
                return ResourceManager.GetString("depot.montant_depot", resourceCulture);
            }
        }

        public static string depot_montant_depot_annuel
        {
            get
            {
                return ResourceManager.GetString("depot.montant_depot_annuel", resourceCulture);
            }
        }

        public static string depot_montant_depot_mensuel
        {
            get
            {
                return ResourceManager.GetString("depot.montant_depot_mensuel", resourceCulture);
            }
        }

        public static string depot_periode_depot
        {
            get
            {
                return ResourceManager.GetString("depot.periode_depot", resourceCulture);
            }
        }

        public static string depot_periode_depot_ans
        {
            get
            {
                return ResourceManager.GetString("depot.periode_depot_ans", resourceCulture);
            }
        }

        public static string depot_periodicite_annuelle
        {
            get
            {
                return ResourceManager.GetString("depot.periodicite_annuelle", resourceCulture);
            }
        }

        public static string depot_periodicite_mensuelle
        {
            get
            {
                return ResourceManager.GetString("depot.periodicite_mensuelle", resourceCulture);
            }
        }

        public static string depot_pourcentage
        {
            get
            {
                return ResourceManager.GetString("depot.pourcentage", resourceCulture);
            }
        }

        public static string depot_quitter_non
        {
            get
            {
                return ResourceManager.GetString("depot.quitter_non", resourceCulture);
            }
        }

        public static string depot_quitter_oui
        {
            get
            {
                return ResourceManager.GetString("depot.quitter_oui", resourceCulture);
            }
        }

        public static string depot_reinitialiser_duree
        {
            get
            {
                return ResourceManager.GetString("depot.reinitialiser_duree", resourceCulture);
            }
        }

        public static string depot_taux_impot
        {
            get
            {
                return ResourceManager.GetString("depot.taux_impot", resourceCulture);
            }
        }

        public static string depot_titre_depot
        {
            get
            {
                return ResourceManager.GetString("depot.titre_depot", resourceCulture);
            }
        }

        public static string depot_titre_modale_depot
        {
            get
            {
                return ResourceManager.GetString("depot.titre_modale_depot", resourceCulture);
            }
        }

        public static string depot_titre_modale_versement_forf_retrait
        {
            get
            {
                return ResourceManager.GetString("depot.titre_modale_versement_forf_retrait", resourceCulture);
            }
        }

        public static string depot_valeur_fonds
        {
            get
            {
                return ResourceManager.GetString("depot.valeur_fonds", resourceCulture);
            }
        }

        public static string depot_vers_forf_retrait
        {
            get
            {
                return ResourceManager.GetString("depot.vers_forf_retrait", resourceCulture);
            }
        }

        public static string depot_versement_forfaitaire
        {
            get
            {
                return ResourceManager.GetString("depot.versement_forfaitaire", resourceCulture);
            }
        }

        public static string Duree10et10
        {
            get
            {
                return ResourceManager.GetString("Duree10et10", resourceCulture);
            }
        }

        public static string Duree10et5
        {
            get
            {
                return ResourceManager.GetString("Duree10et5", resourceCulture);
            }
        }

        public static string Duree5et10
        {
            get
            {
                return ResourceManager.GetString("Duree5et10", resourceCulture);
            }
        }

        public static string Duree5et5
        {
            get
            {
                return ResourceManager.GetString("Duree5et5", resourceCulture);
            }
        }

        public static string DureeToutes
        {
            get
            {
                return ResourceManager.GetString("DureeToutes", resourceCulture);
            }
        }

        public static string entreedistincte_achalandagevisible_0
        {
            get
            {
                return ResourceManager.GetString("entreedistincte.achalandagevisible.0", resourceCulture);
            }
        }

        public static string entreedistincte_achalandagevisible_1
        {
            get
            {
                return ResourceManager.GetString("entreedistincte.achalandagevisible.1", resourceCulture);
            }
        }

        public static string Exigence_10
        {
            get
            {
                return ResourceManager.GetString("Exigence.10", resourceCulture);
            }
        }

        public static string Exigence_1037423101
        {
            get
            {
                return ResourceManager.GetString("Exigence.1037423101", resourceCulture);
            }
        }

        public static string Exigence_1037423103
        {
            get
            {
                return ResourceManager.GetString("Exigence.1037423103", resourceCulture);
            }
        }

        public static string Exigence_117
        {
            get
            {
                return ResourceManager.GetString("Exigence.117", resourceCulture);
            }
        }

        public static string Exigence_13
        {
            get
            {
                return ResourceManager.GetString("Exigence.13", resourceCulture);
            }
        }

        public static string Exigence_14
        {
            get
            {
                return ResourceManager.GetString("Exigence.14", resourceCulture);
            }
        }

        public static string Exigence_143
        {
            get
            {
                return ResourceManager.GetString("Exigence.143", resourceCulture);
            }
        }

        public static string Exigence_144
        {
            get
            {
                return ResourceManager.GetString("Exigence.144", resourceCulture);
            }
        }

        public static string Exigence_147
        {
            get
            {
                return ResourceManager.GetString("Exigence.147", resourceCulture);
            }
        }

        public static string Exigence_2
        {
            get
            {
                return ResourceManager.GetString("Exigence.2", resourceCulture);
            }
        }

        public static string Exigence_231
        {
            get
            {
                return ResourceManager.GetString("Exigence.231", resourceCulture);
            }
        }

        public static string Exigence_5
        {
            get
            {
                return ResourceManager.GetString("Exigence.5", resourceCulture);
            }
        }

        public static string Exigence_514
        {
            get
            {
                return ResourceManager.GetString("Exigence.514", resourceCulture);
            }
        }

        public static string Exigence_697
        {
            get
            {
                return ResourceManager.GetString("Exigence.697", resourceCulture);
            }
        }

        public static string Exigence_840
        {
            get
            {
                return ResourceManager.GetString("Exigence.840", resourceCulture);
            }
        }

        public static string Exigence_860
        {
            get
            {
                return ResourceManager.GetString("Exigence.860", resourceCulture);
            }
        }

        public static string famille_1
        {
            get
            {
                return ResourceManager.GetString("famille.1", resourceCulture);
            }
        }

        public static string famille_1037400001_1_rech
        {
            get
            {
                return ResourceManager.GetString("famille.1037400001.1.rech", resourceCulture);
            }
        }

        public static string famille_1037400001_1037413000_rech
        {
            get
            {
                return ResourceManager.GetString("famille.1037400001.1037413000.rech", resourceCulture);
            }
        }

        public static string famille_1037400001_1037413100_rech
        {
            get
            {
                return ResourceManager.GetString("famille.1037400001.1037413100.rech", resourceCulture);
            }
        }

        public static string famille_1037400001_1037413500_rech
        {
            get
            {
                return ResourceManager.GetString("famille.1037400001.1037413500.rech", resourceCulture);
            }
        }

        public static string famille_1037400001_2_rech
        {
            get
            {
                return ResourceManager.GetString("famille.1037400001.2.rech", resourceCulture);
            }
        }

        public static string famille_1037400002_1_rech
        {
            get
            {
                return ResourceManager.GetString("famille.1037400002.1.rech", resourceCulture);
            }
        }

        public static string famille_1037400002_2_rech
        {
            get
            {
                return ResourceManager.GetString("famille.1037400002.2.rech", resourceCulture);
            }
        }

        public static string famille_1037400003_1_rech
        {
            get
            {
                return ResourceManager.GetString("famille.1037400003.1.rech", resourceCulture);
            }
        }

        public static string famille_1037400004_1037441000_rech
        {
            get
            {
                return ResourceManager.GetString("famille.1037400004.1037441000.rech", resourceCulture);
            }
        }

        public static string famille_1037400004_1037442000_rech
        {
            get
            {
                return ResourceManager.GetString("famille.1037400004.1037442000.rech", resourceCulture);
            }
        }

        public static string famille_1037400004_1037443000_rech
        {
            get
            {
                return ResourceManager.GetString("famille.1037400004.1037443000.rech", resourceCulture);
            }
        }

        public static string famille_1037400005_1037451000_rech
        {
            get
            {
                return ResourceManager.GetString("famille.1037400005.1037451000.rech", resourceCulture);
            }
        }

        public static string famille_1037413000
        {
            get
            {
                return ResourceManager.GetString("famille.1037413000", resourceCulture);
            }
        }

        public static string famille_1037413100
        {
            get
            {
                return ResourceManager.GetString("famille.1037413100", resourceCulture);
            }
        }

        public static string famille_1037413500
        {
            get
            {
                return ResourceManager.GetString("famille.1037413500", resourceCulture);
            }
        }

        public static string famille_1037441000
        {
            get
            {
                return ResourceManager.GetString("famille.1037441000", resourceCulture);
            }
        }

        public static string famille_1037442000
        {
            get
            {
                return ResourceManager.GetString("famille.1037442000", resourceCulture);
            }
        }

        public static string famille_1037443000
        {
            get
            {
                return ResourceManager.GetString("famille.1037443000", resourceCulture);
            }
        }

        public static string famille_1037451000
        {
            get
            {
                return ResourceManager.GetString("famille.1037451000", resourceCulture);
            }
        }

        public static string famille_2
        {
            get
            {
                return ResourceManager.GetString("famille.2", resourceCulture);
            }
        }

        public static string fiscalite_taux_impot_info
        {
            get
            {
                return ResourceManager.GetString("fiscalite.taux_impot.info", resourceCulture);
            }
        }

        public static string frequence_annuelle
        {
            get
            {
                return ResourceManager.GetString("frequence.annuelle", resourceCulture);
            }
        }

        public static string frequence_annuelle_abrg
        {
            get
            {
                return ResourceManager.GetString("frequence.annuelle.abrg", resourceCulture);
            }
        }

        public static string frequence_mensuelle
        {
            get
            {
                return ResourceManager.GetString("frequence.mensuelle", resourceCulture);
            }
        }

        public static string frequence_mensuelle_abrg
        {
            get
            {
                return ResourceManager.GetString("frequence.mensuelle.abrg", resourceCulture);
            }
        }

        public static string garantie_1037419001
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419001", resourceCulture);
            }
        }

        public static string garantie_1037419001_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419001.abrg", resourceCulture);
            }
        }

        public static string garantie_1037419001_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419001.info", resourceCulture);
            }
        }

        public static string garantie_1037419001_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419001.rapport", resourceCulture);
            }
        }

        public static string garantie_1037419001_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419001.ss", resourceCulture);
            }
        }

        public static string garantie_1037419002
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419002", resourceCulture);
            }
        }

        public static string garantie_1037419002_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419002.abrg", resourceCulture);
            }
        }

        public static string garantie_1037419002_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419002.info", resourceCulture);
            }
        }

        public static string garantie_1037419002_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419002.rapport", resourceCulture);
            }
        }

        public static string garantie_1037419002_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419002.ss", resourceCulture);
            }
        }

        public static string garantie_1037419003
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419003", resourceCulture);
            }
        }

        public static string garantie_1037419003_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419003.abrg", resourceCulture);
            }
        }

        public static string garantie_1037419003_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419003.info", resourceCulture);
            }
        }

        public static string garantie_1037419003_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419003.rapport", resourceCulture);
            }
        }

        public static string garantie_1037419003_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419003.ss", resourceCulture);
            }
        }

        public static string garantie_1037419004
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419004", resourceCulture);
            }
        }

        public static string garantie_1037419004_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419004.abrg", resourceCulture);
            }
        }

        public static string garantie_1037419004_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419004.info", resourceCulture);
            }
        }

        public static string garantie_1037419004_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419004.rapport", resourceCulture);
            }
        }

        public static string garantie_1037419004_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419004.ss", resourceCulture);
            }
        }

        public static string garantie_1037419005
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419005", resourceCulture);
            }
        }

        public static string garantie_1037419005_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419005.abrg", resourceCulture);
            }
        }

        public static string garantie_1037419005_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419005.info", resourceCulture);
            }
        }

        public static string garantie_1037419005_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419005.rapport", resourceCulture);
            }
        }

        public static string garantie_1037419005_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419005.ss", resourceCulture);
            }
        }

        public static string garantie_1037419006
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419006", resourceCulture);
            }
        }

        public static string garantie_1037419006_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419006.abrg", resourceCulture);
            }
        }

        public static string garantie_1037419006_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419006.info", resourceCulture);
            }
        }

        public static string garantie_1037419006_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419006.rapport", resourceCulture);
            }
        }

        public static string garantie_1037419006_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419006.ss", resourceCulture);
            }
        }

        public static string garantie_1037419007
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419007", resourceCulture);
            }
        }

        public static string garantie_1037419007_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419007.abrg", resourceCulture);
            }
        }

        public static string garantie_1037419007_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419007.info", resourceCulture);
            }
        }

        public static string garantie_1037419007_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419007.rapport", resourceCulture);
            }
        }

        public static string garantie_1037419007_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419007.ss", resourceCulture);
            }
        }

        public static string garantie_1037419008
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419008", resourceCulture);
            }
        }

        public static string garantie_1037419008_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419008.abrg", resourceCulture);
            }
        }

        public static string garantie_1037419008_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419008.info", resourceCulture);
            }
        }

        public static string garantie_1037419008_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419008.rapport", resourceCulture);
            }
        }

        public static string garantie_1037419008_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419008.ss", resourceCulture);
            }
        }

        public static string garantie_1037419009
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419009", resourceCulture);
            }
        }

        public static string garantie_1037419009_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419009.abrg", resourceCulture);
            }
        }

        public static string garantie_1037419009_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419009.info", resourceCulture);
            }
        }

        public static string garantie_1037419009_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419009.rapport", resourceCulture);
            }
        }

        public static string garantie_1037419009_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419009.ss", resourceCulture);
            }
        }

        public static string garantie_1037419010
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419010", resourceCulture);
            }
        }

        public static string garantie_1037419010_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419010.abrg", resourceCulture);
            }
        }

        public static string garantie_1037419010_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419010.info", resourceCulture);
            }
        }

        public static string garantie_1037419010_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419010.rapport", resourceCulture);
            }
        }

        public static string garantie_1037419011
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419011", resourceCulture);
            }
        }

        public static string garantie_1037419011_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419011.abrg", resourceCulture);
            }
        }

        public static string garantie_1037419011_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419011.info", resourceCulture);
            }
        }

        public static string garantie_1037419011_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419011.rapport", resourceCulture);
            }
        }

        public static string garantie_1037419011_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037419011.ss", resourceCulture);
            }
        }

        public static string garantie_1037429000_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429000.info", resourceCulture);
            }
        }

        public static string garantie_1037429001
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429001", resourceCulture);
            }
        }

        public static string garantie_1037429001_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429001.abrg", resourceCulture);
            }
        }

        public static string garantie_1037429001_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429001.info", resourceCulture);
            }
        }

        public static string garantie_1037429001_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429001.rapport", resourceCulture);
            }
        }

        public static string garantie_1037429001_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429001.ss", resourceCulture);
            }
        }

        public static string garantie_1037429004
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429004", resourceCulture);
            }
        }

        public static string garantie_1037429004_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429004.abrg", resourceCulture);
            }
        }

        public static string garantie_1037429004_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429004.info", resourceCulture);
            }
        }

        public static string garantie_1037429004_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429004.rapport", resourceCulture);
            }
        }

        public static string garantie_1037429004_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429004.ss", resourceCulture);
            }
        }

        public static string garantie_1037429007
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429007", resourceCulture);
            }
        }

        public static string garantie_1037429007_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429007.abrg", resourceCulture);
            }
        }

        public static string garantie_1037429007_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429007.info", resourceCulture);
            }
        }

        public static string garantie_1037429007_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429007.rapport", resourceCulture);
            }
        }

        public static string garantie_1037429007_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429007.ss", resourceCulture);
            }
        }

        public static string garantie_1037429008
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429008", resourceCulture);
            }
        }

        public static string garantie_1037429008_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429008.abrg", resourceCulture);
            }
        }

        public static string garantie_1037429008_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429008.info", resourceCulture);
            }
        }

        public static string garantie_1037429008_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429008.rapport", resourceCulture);
            }
        }

        public static string garantie_1037429008_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429008.ss", resourceCulture);
            }
        }

        public static string garantie_1037429012
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429012", resourceCulture);
            }
        }

        public static string garantie_1037429012_abrg
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429012.abrg", resourceCulture);
            }
        }

        public static string garantie_1037429012_info
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429012.info", resourceCulture);
            }
        }

        public static string garantie_1037429012_rapport
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429012.rapport", resourceCulture);
            }
        }

        public static string garantie_1037429012_ss
        {
            get
            {
                return ResourceManager.GetString("garantie.1037429012.ss", resourceCulture);
            }
        }

        public static string garantie_calcul_valeur_marchande
        {
            get
            {
                return ResourceManager.GetString("garantie.calcul_valeur_marchande", resourceCulture);
            }
        }

        public static string garantie_complementaire_ajouter_enfant
        {
            get
            {
                return ResourceManager.GetString("garantie_complementaire.ajouter_enfant", resourceCulture);
            }
        }

        public static string garantie_complementaire_aucun_montant
        {
            get
            {
                return ResourceManager.GetString("garantie_complementaire.aucun_montant", resourceCulture);
            }
        }

        public static string garantie_complementaire_colonne_client
        {
            get
            {
                return ResourceManager.GetString("garantie_complementaire.colonne_client", resourceCulture);
            }
        }

        public static string garantie_complementaire_colonne_garantie
        {
            get
            {
                return ResourceManager.GetString("garantie_complementaire.colonne_garantie", resourceCulture);
            }
        }

        public static string garantie_complementaire_colonne_montant
        {
            get
            {
                return ResourceManager.GetString("garantie_complementaire.colonne_montant", resourceCulture);
            }
        }

        public static string garantie_complementaire_cumulatif
        {
            get
            {
                return ResourceManager.GetString("garantie_complementaire.cumulatif", resourceCulture);
            }
        }

        public static string garantie_complementaire_titre
        {
            get
            {
                return ResourceManager.GetString("garantie_complementaire.titre", resourceCulture);
            }
        }

        public static string garantie_fichier_calcul_valeur_marchande
        {
            get
            {
                return ResourceManager.GetString("garantie.fichier_calcul_valeur_marchande", resourceCulture);
            }
        }

        public static string groupe_produit_1
        {
            get
            {
                return ResourceManager.GetString("groupe.produit.1", resourceCulture);
            }
        }

        public static string groupe_produit_2
        {
            get
            {
                return ResourceManager.GetString("groupe.produit.2", resourceCulture);
            }
        }

        public static string groupe_produit_3
        {
            get
            {
                return ResourceManager.GetString("groupe.produit.3", resourceCulture);
            }
        }

        public static string groupe_produit_4
        {
            get
            {
                return ResourceManager.GetString("groupe.produit.4", resourceCulture);
            }
        }

        public static string healthplantype_1037451070_dsignp
        {
            get
            {
                return ResourceManager.GetString("healthplantype.1037451070.dsignp", resourceCulture);
            }
        }

        public static string healthplantype_1037451071_dsignp
        {
            get
            {
                return ResourceManager.GetString("healthplantype.1037451071.dsignp", resourceCulture);
            }
        }

        public static string heuressemainestravail_sas_ss_0
        {
            get
            {
                return ResourceManager.GetString("heuressemainestravail.sas.ss.0", resourceCulture);
            }
        }

        public static string heuressemainestravail_sas_ss_1
        {
            get
            {
                return ResourceManager.GetString("heuressemainestravail.sas.ss.1", resourceCulture);
            }
        }

        public static string heuressemainestravail_sas_ss_2
        {
            get
            {
                return ResourceManager.GetString("heuressemainestravail.sas.ss.2", resourceCulture);
            }
        }

        public static string heuressemainestravail_sas_ss_3
        {
            get
            {
                return ResourceManager.GetString("heuressemainestravail.sas.ss.3", resourceCulture);
            }
        }

        public static string heuressemainestravail_sp_ss_0
        {
            get
            {
                return ResourceManager.GetString("heuressemainestravail.sp.ss.0", resourceCulture);
            }
        }

        public static string heuressemainestravail_sp_ss_1
        {
            get
            {
                return ResourceManager.GetString("heuressemainestravail.sp.ss.1", resourceCulture);
            }
        }

        public static string heuressemainestravail_sp_ss_2
        {
            get
            {
                return ResourceManager.GetString("heuressemainestravail.sp.ss.2", resourceCulture);
            }
        }

        public static string heuressemainestravail_sp_ss_3
        {
            get
            {
                return ResourceManager.GetString("heuressemainestravail.sp.ss.3", resourceCulture);
            }
        }

        public static string illustration_comparer
        {
            get
            {
                return ResourceManager.GetString("illustration.comparer", resourceCulture);
            }
        }

        public static string illustration_dupliquer
        {
            get
            {
                return ResourceManager.GetString("illustration.dupliquer", resourceCulture);
            }
        }

        public static string illustration_fermer
        {
            get
            {
                return ResourceManager.GetString("illustration.fermer", resourceCulture);
            }
        }

        public static string illustration_fermer_tous
        {
            get
            {
                return ResourceManager.GetString("illustration.fermer_tous", resourceCulture);
            }
        }

        public static string illustration_nom_defaut
        {
            get
            {
                return ResourceManager.GetString("illustration.nom_defaut", resourceCulture);
            }
        }

        public static string illustration_nouveau
        {
            get
            {
                return ResourceManager.GetString("illustration.nouveau", resourceCulture);
            }
        }

        public static string illustration_onglet_clients
        {
            get
            {
                return ResourceManager.GetString("illustration.onglet_clients", resourceCulture);
            }
        }

        public static string illustration_onglet_concepts
        {
            get
            {
                return ResourceManager.GetString("illustration.onglet_concepts", resourceCulture);
            }
        }

        public static string illustration_onglet_cotationspeciale
        {
            get
            {
                return ResourceManager.GetString("illustration.onglet_cotationspeciale", resourceCulture);
            }
        }

        public static string illustration_onglet_depotplacement
        {
            get
            {
                return ResourceManager.GetString("illustration.onglet_depotplacement", resourceCulture);
            }
        }

        public static string illustration_onglet_produits
        {
            get
            {
                return ResourceManager.GetString("illustration.onglet_produits", resourceCulture);
            }
        }

        public static string illustration_onglet_rapport
        {
            get
            {
                return ResourceManager.GetString("illustration.onglet_rapport", resourceCulture);
            }
        }

        public static string illustration_onglet_resultats
        {
            get
            {
                return ResourceManager.GetString("illustration.onglet_resultats", resourceCulture);
            }
        }

        public static string illustration_selectionner
        {
            get
            {
                return ResourceManager.GetString("illustration.selectionner", resourceCulture);
            }
        }

        public static string illustration_titre_modale_messages
        {
            get
            {
                return ResourceManager.GetString("illustration.titre_modale_messages", resourceCulture);
            }
        }

        public static string illustration_tous
        {
            get
            {
                return ResourceManager.GetString("illustration.tous", resourceCulture);
            }
        }

        public static string infobullegrp_1037413065
        {
            get
            {
                return ResourceManager.GetString("infobullegrp.1037413065", resourceCulture);
            }
        }

        public static string infobullegrp_1037413075
        {
            get
            {
                return ResourceManager.GetString("infobullegrp.1037413075", resourceCulture);
            }
        }

        public static string infobullegrp_1037413100
        {
            get
            {
                return ResourceManager.GetString("infobullegrp.1037413100", resourceCulture);
            }
        }

        public static string infobullegrp_1037413110
        {
            get
            {
                return ResourceManager.GetString("infobullegrp.1037413110", resourceCulture);
            }
        }
    }
}
