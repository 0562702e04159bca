/*
 * Holds the SQL text for the SDR requirement queries and the constructors of this partial class,
 * whose other half runs the queries. The column names and aliases selected here are the exact
 * names that the readers' consumers index, so renaming one breaks the matching reader["..."]
 * lookup.
 */
using VALVIVIO.TPP.AccesDonneesAffaire.Commun;

namespace VALVIVIO.TPP.Exigences.Commun.AccesDonnees.SDR
{
    public partial class AccesDonneesExigencesSDR
    {
        /// <summary>
        /// The LEFT JOIN keeps every SDRT0112 mapping row even when no source-system row matches,
        /// and in that case the s columns come back null.
        /// </summary>
        private const string SELECT_TABLE_CODE = "SELECT s.nom_systm_sourc,x.catgr_corsp,s.va_co_systm_sourc,x.va_co_xpert " +
            "FROM SDRT0112_CORSP_CO_XPERT as x " +
            "LEFT JOIN SDRT0113_CO_SYSTM_SOURC as s ON x.id_corsp_co_xpert = s.id_corsp_co_xpert";

        private const string SELECT_REQ_NM = "SELECT va_exign,typ_exign,in_niv_polc,IN_EXIGN_INTER FROM SDRT0114_LISTE_EXIGN";

        private const string SELECT_CHART_NAME_EXIGN = "SELECT va_co_xpert FROM SDRT0112_CORSP_CO_XPERT WHERE catgr_corsp = 'Chart_Name'";
        
        private const string SELECT_REQUIREMENT_EXIGN = "SELECT va_exign FROM SDRT0114_LISTE_EXIGN WHERE in_excut_exign = 1";

        private const string SELECT_RELATION_EXIGENCE = "select lp.va_exign as 'exign_paren',li.va_exign as 'exign_inclu'" +
                                                        " FROM SDRT0116_RELTN_EXIGN as r" +
                                                        " LEFT JOIN SDRT0114_LISTE_EXIGN as li on r.id_exign_inclu = li.id_exign" +
                                                        " LEFT JOIN SDRT0114_LISTE_EXIGN as lp on r.id_exign_paren = lp.id_exign";

        public AccesDonneesExigencesSDR(string uniteTraitement)
            : base(uniteTraitement, ConnexionBD.SelectionDesRisques)
        { }

        public AccesDonneesExigencesSDR()
        { }
    }
}
