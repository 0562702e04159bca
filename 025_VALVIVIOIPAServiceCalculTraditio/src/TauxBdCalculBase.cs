/*
 * Builds and runs one parameterized SQL query that reads rate rows joined across product,
 * variation detail, tier and rate tables, and returns them as a DataTable. ObtenirTauxDurees
 * assembles SELECT, WHERE and ORDER BY from overridable pieces; subclasses choose the columns and
 * may add conditions. Every WHERE piece appends its SqlParameters to one shared list and ends with
 * AND, and the mandatory variation detail parameter is added after the text is built. The RMC
 * potential flag switches the query between one and two rows, which also changes the tier filter
 * and its sort direction.
 */
using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.AccessLayer.DataAccess
{
    /// <summary>
    /// Subclasses must implement ObtenirColonnes. The overrides of
    /// ObtenirConditionsOptionnellesElementsVariations shown here call the base first and append
    /// their own piece ending in AND.
    /// </summary>
    public abstract class TauxBdCalculBase
        : ITauxBdCalcul
    {
        protected ICalculDataReader _dataReader;
        /// <summary>
        /// Duration index used by TauxBdCalculUnique to build its repeated TA_DUREE_0 column.
        /// </summary>
        protected const int _positionTauxUnique = 0;

        /// <summary>
        /// Formats insurance amounts with a dot decimal separator and no grouping, whatever the
        /// thread culture, so 250000.50 is sent as "250000.50".
        /// </summary>
        private readonly NumberFormatInfo _nfi = new NumberFormatInfo()
        {
            NumberDecimalSeparator = ".",
            NumberGroupSeparator = string.Empty
        };

        public TauxBdCalculBase(ICalculDataReader dataReader)
        {
            _dataReader = dataReader;
        }

        public virtual DataTable ObtenirTauxDurees(ElementsVariationsBd elementsVariations)
        {
            List<SqlParameter> parametres = new List<SqlParameter>();

            // Sorting puts the latest variation detail and rate effective dates first, so TOP
            // keeps the newest rows. The tier sort and then the product date only break ties among
            // rows with equal dates.
            string sql = $@"{ObtenirRequeteSelect(elementsVariations.IndicateurRMCPotentiel, ObtenirColonnes(elementsVariations))} 
                                      {ObtenirRequeteWhere(parametres, elementsVariations)}
                                      ORDER BY IPAT1002_DETL_VARTN_TA.DA_DEBUT_EFCTI DESC,
                                      IPAT1006_TA_PRODT.DA_DEBUT_EFCTI DESC,
                                      {ObtenirOrdreIPAT1005(elementsVariations.IndicateurRMCPotentiel)}
                                      IPAT1001_PRODT.DA_DEBUT_EFCTI DESC";

            AjouterParametresObligatoires(parametres, elementsVariations.CodeTypeDetailVariationProduit);
            return _dataReader.ExecuteReadQuery(sql, parametres);
        }

        protected virtual string ObtenirRequeteSelect(bool? indicateurRMCPotentiel, string colonnes)
        {
            // TOP is 1 or 2, taken from the RMC flag. The inner joins keep only rate rows linked
            // through a tier and a variation detail to a product.
            return $@"SELECT TOP {ObtenirNombreEnregistrementTaux(indicateurRMCPotentiel)} {colonnes}
                          FROM IPAT1007_DETL_TA_PRODT INNER JOIN
                          IPAT1006_TA_PRODT ON IPAT1007_DETL_TA_PRODT.ID_TA_PRODT = IPAT1006_TA_PRODT.ID_TA_PRODT INNER JOIN
                          IPAT1005_PALIER  ON IPAT1006_TA_PRODT.ID_TA_PRODT = IPAT1005_PALIER.ID_TA_PRODT INNER JOIN
                          IPAT1002_DETL_VARTN_TA ON IPAT1005_PALIER.ID_DETL_VARTN_TA = IPAT1002_DETL_VARTN_TA.ID_DETL_VARTN_TA INNER JOIN
                          IPAT1003_DETL_VARTN_PRODT ON IPAT1002_DETL_VARTN_TA.ID_DETL_VARTN_TA = IPAT1003_DETL_VARTN_PRODT.ID_DETL_VARTN_TA INNER JOIN
                          IPAT1001_PRODT ON IPAT1001_PRODT.ID_PRODT = IPAT1003_DETL_VARTN_PRODT.ID_PRODT";
        }

        protected virtual string ObtenirRequeteWhere(List<SqlParameter> parametres, ElementsVariationsBd elementsVariations)
        {
            // Each optional piece either ends in AND or is empty, so the fixed last condition on
            // CO_DETL_VARTN_PRODT always completes the clause. With no optional input, the WHERE
            // holds that condition alone.
            return $@"WHERE {ObtenirConditionsOptionnellesTypeTaux(parametres, elementsVariations.TypeDeTaux)}
                      {ObtenirConditionsOptionnellesElementsVariations(parametres, elementsVariations)}
                      {ObtenirConditionsOptionnellesMontantAssurance(parametres, elementsVariations.IndicateurRMCPotentiel, elementsVariations.MontantCouverture)}
                      IPAT1003_DETL_VARTN_PRODT.CO_DETL_VARTN_PRODT = @co_detl_vartn_prodt";
        }

        protected virtual string ObtenirConditionsOptionnellesTypeTaux(List<SqlParameter> parametres, string typeTaux)
        {
            // An empty or null rate type adds no filter, so rows of any rate type can match.
            if (!string.IsNullOrEmpty(typeTaux))
            {
                parametres.Add(new SqlParameter("@co_typ_ta_prodt", typeTaux));
                return " IPAT1007_DETL_TA_PRODT.CO_TYP_TA_PRODT = @co_typ_ta_prodt AND ";
            }

            return string.Empty;
        }

        protected virtual string ObtenirConditionsOptionnellesElementsVariations(List<SqlParameter> parametres, ElementsVariationsBd elementsVariations)
        {
            StringBuilder conditionsOptionnelles = new StringBuilder();

            // Each of EV1 to EV6 filters only when it has a value; an absent one matches any value
            // in its column.
            if (elementsVariations.EV1.HasValue)
            {
                parametres.Add(new SqlParameter("@va_elmnt_vartn_1", elementsVariations.EV1));
                conditionsOptionnelles.Append(" IPAT1006_TA_PRODT.VA_ELMNT_VARTN_1 = @va_elmnt_vartn_1 AND ");
            }

            if (elementsVariations.EV2.HasValue)
            {
                parametres.Add(new SqlParameter("@va_elmnt_vartn_2", elementsVariations.EV2));
                conditionsOptionnelles.Append(" IPAT1006_TA_PRODT.VA_ELMNT_VARTN_2 = @va_elmnt_vartn_2 AND ");
            }

            if (elementsVariations.EV3.HasValue)
            {
                parametres.Add(new SqlParameter("@va_elmnt_vartn_3", elementsVariations.EV3));
                conditionsOptionnelles.Append(" IPAT1006_TA_PRODT.VA_ELMNT_VARTN_3 = @va_elmnt_vartn_3 AND ");
            }

            if (elementsVariations.EV4.HasValue)
            {
                parametres.Add(new SqlParameter("@va_elmnt_vartn_4", elementsVariations.EV4));
                conditionsOptionnelles.Append(" IPAT1006_TA_PRODT.VA_ELMNT_VARTN_4 = @va_elmnt_vartn_4 AND ");
            }

            if (elementsVariations.EV5.HasValue)
            {
                parametres.Add(new SqlParameter("@va_elmnt_vartn_5", elementsVariations.EV5));
                conditionsOptionnelles.Append(" IPAT1006_TA_PRODT.VA_ELMNT_VARTN_5 = @va_elmnt_vartn_5 AND ");
            }

            if (elementsVariations.EV6.HasValue)
            {
                parametres.Add(new SqlParameter("@va_elmnt_vartn_6", elementsVariations.EV6));
                conditionsOptionnelles.Append(" IPAT1006_TA_PRODT.VA_ELMNT_VARTN_6 = @va_elmnt_vartn_6 AND ");
            }

            // Code and version are skipped when null, whereas DonneesBdCalcul sends them as
            // DBNull.
            if (elementsVariations.CodeProduit != null)
            {
                parametres.Add(new SqlParameter("@co_prodt", elementsVariations.CodeProduit));
                conditionsOptionnelles.Append(" IPAT1001_PRODT.CO_PRODT = @co_prodt AND ");
            }

            if (elementsVariations.VersionProduit != null)
            {
                parametres.Add(new SqlParameter("@versn", elementsVariations.VersionProduit));
                conditionsOptionnelles.Append(" IPAT1001_PRODT.VERSN = @versn AND ");
            }

            // Dates are sent as yyyy-MM-dd text and keep rows whose start date is on or before the
            // coverage date. The ORDER BY then puts the latest of these first.
            if (elementsVariations.DateTarificationCouverture.HasValue)
            {
                parametres.Add(new SqlParameter("@da_debut_efcti1006", elementsVariations.DateTarificationCouverture.Value.ToString("yyyy-MM-dd")));
                conditionsOptionnelles.Append("IPAT1006_TA_PRODT.DA_DEBUT_EFCTI <= @da_debut_efcti1006 AND ");
            }

            if (elementsVariations.DateEffectiveCouverture.HasValue)
            {
                parametres.Add(new SqlParameter("@da_debut_efcti1002", elementsVariations.DateEffectiveCouverture.Value.ToString("yyyy-MM-dd")));
                conditionsOptionnelles.Append("IPAT1002_DETL_VARTN_TA.DA_DEBUT_EFCTI <= @da_debut_efcti1002 AND ");
            }

            return conditionsOptionnelles.ToString();
        }

        protected virtual string ObtenirConditionsOptionnellesMontantAssurance(List<SqlParameter> parametres, bool? indicateurRMCPotentiel, decimal? montantAssurance)
        {
            string conditionsOptionnelles = string.Empty;

            // With the RMC flag, the subquery keeps the two lowest MO_MAXM_PALR values of the same
            // variation detail that reach the amount, or the two lowest overall when no amount is
            // given. For example, tiers 100000, 250000 and 500000 with amount 200000 keep 250000
            // and 500000.
            if (ObtenirNombreEnregistrementTaux(indicateurRMCPotentiel) == 2)
            {
                string conditionSupplementaire = string.Empty;
                if (montantAssurance.HasValue)
                {
                    parametres.Add(new SqlParameter("@mo_maxm_palr", montantAssurance.Value.ToString(_nfi)));
                    conditionSupplementaire = " SYNC.MO_MAXM_PALR >= @mo_maxm_palr AND ";
                }

                conditionsOptionnelles = $@" IPAT1005_PALIER.MO_MAXM_PALR IN (SELECT DISTINCT TOP {ObtenirNombreEnregistrementTaux(indicateurRMCPotentiel)} SYNC.MO_MAXM_PALR 
                                                        FROM IPAT1005_PALIER SYNC 
                                                        WHERE 
                                                        {conditionSupplementaire}
                                                        SYNC.ID_DETL_VARTN_TA = IPAT1005_PALIER.ID_DETL_VARTN_TA
                                                        ORDER By SYNC.MO_MAXM_PALR ASC) AND ";
            }
            else if (montantAssurance.HasValue)
            {
                // Without the flag, tiers at or above the amount remain, and the ascending tier
                // sort with TOP 1 favors the smallest, 250000 in the same example. With no flag
                // and no amount, no tier filter is added.
                parametres.Add(new SqlParameter("@mo_maxm_palr", montantAssurance.Value.ToString(_nfi)));
                conditionsOptionnelles = " IPAT1005_PALIER.MO_MAXM_PALR >= @mo_maxm_palr AND ";
            }

            return conditionsOptionnelles;
        }

        protected virtual string ObtenirOrdreIPAT1005(bool? indicateurRMCPotentiel)
        {
            // Two-row reads list the larger tier first, and single-row reads list the smaller one
            // first.
            if(ObtenirNombreEnregistrementTaux(indicateurRMCPotentiel) == 2)
            {
                return " IPAT1005_PALIER.MO_MAXM_PALR DESC, ";
            }

            return " IPAT1005_PALIER.MO_MAXM_PALR ASC, ";
        }

        /// <summary>
        /// Adds the parameter for the closing WHERE condition, which is always present in the query
        /// text.
        /// </summary>
        protected virtual void AjouterParametresObligatoires(List<SqlParameter> parametres, string typeDetailVariationProduit)
        {
            parametres.Add(new SqlParameter("@co_detl_vartn_prodt", typeDetailVariationProduit));
        }

        /// <summary>
        /// Only a true flag gives 2; false and null both give 1.
        /// </summary>
        protected int ObtenirNombreEnregistrementTaux(bool? indicateurRMCPotentiel)
        {
            return indicateurRMCPotentiel == true ? 2 : 1;
        }

        /// <summary>
        /// Returns the comma-separated column list placed after SELECT TOP n. An empty list leaves
        /// no columns to select.
        /// </summary>
        protected abstract string ObtenirColonnes(ElementsVariationsBd elementsVariations);
    }
}
