/*
 * Base class that fetches one product rate row from the IPAT1001–IPAT1007 tables and, by default,
 * spreads it into monthly columns. ObtenirTauxDurees assembles the query from overridable pieces:
 * subclasses choose the columns, ObtenirRequeteSelect supplies the joins, and the
 * ObtenirConditionsOptionnelles* helpers supply optional filters. Each helper appends its
 * SqlParameter to the shared list as it returns its text. The mandatory product-variation
 * parameter is added last, and the annual row is converted to monthly only when
 * TypeRetourCalculEstMensuel returns true.
 */
using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.AccessLayer.DataAccess
{
    public abstract class TauxBdCalculBase : ITauxBdCalcul
    {
        protected ICalculDataReader _dataReader;
        protected abstract string ObtenirColonnes(int? finPmtDesPrimes, ElementsVariationsBd elementsVariations);

        /// <summary>
        /// Used to turn the insurance amount into an invariant string: "." as decimal separator and
        /// no grouping. For example, 1234567.50m becomes "1234567.50" whatever the thread culture.
        /// </summary>
        private readonly NumberFormatInfo _nfi = new NumberFormatInfo
        {
            NumberDecimalSeparator = ".",
            NumberGroupSeparator = string.Empty
        };

        public TauxBdCalculBase(ICalculDataReader dataReader)
        {
            _dataReader = dataReader;
        }

        public virtual DataTable ObtenirTauxDurees(string typeDetailVariationProduit, string typeTaux, decimal? montantAssurance, int? finPmtDesPrimes, ElementsVariationsBd elementsVariations)
        {
            List<SqlParameter> parametres = new List<SqlParameter>();

            // Ordering drives which single row TOP 1 keeps. The latest rate-variation date wins
            // first, then the latest product-rate date, then the smallest tier ceiling, then the
            // latest product date.
            var requeteSql = string.Format(
                                            @"{0} 
                                              {1}
                                              ORDER BY IPAT1002_DETL_VARTN_TA.DA_DEBUT_EFCTI DESC,
                                              IPAT1006_TA_PRODT.DA_DEBUT_EFCTI DESC,
                                              IPAT1005_PALIER.MO_MAXM_PALR ASC,
                                              IPAT1001_PRODT.DA_DEBUT_EFCTI DESC",
                                            ObtenirRequeteSelect(ObtenirColonnes(finPmtDesPrimes, elementsVariations)),
                                            ObtenirRequeteWhere(parametres, typeTaux, montantAssurance, elementsVariations));

            // The WHERE text always ends with @co_detl_vartn_prodt, so this parameter must be
            // present before the query runs; it is added after the optional ones.
            AjouterParametresObligatoires(parametres, typeDetailVariationProduit);

            DataTable retour = _dataReader.ExecuteReadQuery(requeteSql, parametres);

            if (TypeRetourCalculEstMensuel())
            {
                retour = CalculerRetourMensuel(retour);
            }

            return retour;
        }

        protected virtual bool TypeRetourCalculEstMensuel()
        {
            return true;
        }

        protected virtual DataTable CalculerRetourMensuel(DataTable retour)
        {
            DataTable retourMensuel = new DataTable();

            // The query uses TOP 1, so only zero or one row can arrive. With zero rows the method
            // returns a table with no columns and no rows.
            if (retour.Rows.Count == 1)
            {
                // The row is added before any column exists; each column added later gives it a
                // cell, which is filled right away.
                retourMensuel.Rows.Add();

                for (int i = 0; i < retour.Rows[0].ItemArray.Length; i++)
                {
                    object valeurAnnuelle = retour.Rows[0].ItemArray[i];
                    // Annual column i becomes monthly columns named i*12 to i*12+11, each holding
                    // the same annual value, neither divided nor changed. For example, three
                    // annual columns give 36 decimal columns "0" to "35", and column 1 fills "12"
                    // to "23".
                    for (int j = i * 12; j < i * 12 + 12; j++)
                    {
                        retourMensuel.Columns.Add(j.ToString(), typeof(decimal));
                        retourMensuel.Rows[0][j] = valeurAnnuelle;
                    }
                }
            }

            return retourMensuel;
        }

        protected virtual string ObtenirRequeteSelect(string colonnes)
        {
            return string.Format(
                                 @"SELECT TOP 1 {0}
                      FROM IPAT1007_DETL_TA_PRODT INNER JOIN
                      IPAT1006_TA_PRODT ON IPAT1007_DETL_TA_PRODT.ID_TA_PRODT = IPAT1006_TA_PRODT.ID_TA_PRODT INNER JOIN
                      IPAT1005_PALIER  ON IPAT1006_TA_PRODT.ID_TA_PRODT = IPAT1005_PALIER.ID_TA_PRODT INNER JOIN
                      IPAT1002_DETL_VARTN_TA ON IPAT1005_PALIER.ID_DETL_VARTN_TA = IPAT1002_DETL_VARTN_TA.ID_DETL_VARTN_TA INNER JOIN
                      IPAT1003_DETL_VARTN_PRODT ON IPAT1002_DETL_VARTN_TA.ID_DETL_VARTN_TA = IPAT1003_DETL_VARTN_PRODT.ID_DETL_VARTN_TA INNER JOIN
                      IPAT1001_PRODT ON IPAT1001_PRODT.ID_PRODT = IPAT1003_DETL_VARTN_PRODT.ID_PRODT",
                    colonnes);
        }

        protected virtual string ObtenirRequeteWhere(List<SqlParameter> parametres, string typeTaux, decimal? montantAssurance, ElementsVariationsBd elementsVariations)
        {
            // Each optional fragment ends with "AND ", and the mandatory product-variation
            // condition closes the chain. When no option applies, the clause reduces to that
            // single condition. The arguments are evaluated in order: type, variation elements,
            // then amount, which is also the order their parameters enter the list.
            return string.Format(
                                @"WHERE {0}
                      {1}
                      {2}
                      IPAT1003_DETL_VARTN_PRODT.CO_DETL_VARTN_PRODT = @co_detl_vartn_prodt",
                        ObtenirConditionsOptionnellesTypeTaux(parametres, typeTaux),
                        ObtenirConditionsOptionnellesElementsVariations(parametres, elementsVariations),
                        ObtenirConditionsOptionnellesMontantAssurance(parametres, montantAssurance));
        }

        protected virtual string ObtenirConditionsOptionnellesTypeTaux(List<SqlParameter> parametres, string typeTaux)
        {
            if (string.IsNullOrEmpty(typeTaux))
                return string.Empty;

            parametres.Add(new SqlParameter("@co_typ_ta_prodt", typeTaux));
            return " IPAT1007_DETL_TA_PRODT.CO_TYP_TA_PRODT = @co_typ_ta_prodt AND ";
        }

        protected virtual string ObtenirConditionsOptionnellesElementsVariations(List<SqlParameter> parametres, ElementsVariationsBd elementsVariations)
        {
            StringBuilder strBld = new StringBuilder();

            // elementsVariations is dereferenced without a null check, so callers must pass an
            // instance. Each field that has a value adds one equality or date filter, and a null
            // field adds nothing.
            if (elementsVariations.Sexe.HasValue)
            {
                parametres.Add(new SqlParameter("@va_elmnt_vartn_1", elementsVariations.Sexe));
                strBld.Append(" IPAT1006_TA_PRODT.VA_ELMNT_VARTN_1 = @va_elmnt_vartn_1 AND ");
            }
            if (elementsVariations.StatutFumeur.HasValue)
            {
                parametres.Add(new SqlParameter("@va_elmnt_vartn_2", elementsVariations.StatutFumeur));
                strBld.Append(" IPAT1006_TA_PRODT.VA_ELMNT_VARTN_2 = @va_elmnt_vartn_2 AND ");
            }
            if (elementsVariations.CategorieTaux.HasValue)
            {
                parametres.Add(new SqlParameter("@va_elmnt_vartn_3", elementsVariations.CategorieTaux));
                strBld.Append(" IPAT1006_TA_PRODT.VA_ELMNT_VARTN_3 = @va_elmnt_vartn_3 AND ");
            }
            if (elementsVariations.CodeProduit != null)
            {
                parametres.Add(new SqlParameter("@co_prodt", elementsVariations.CodeProduit));
                strBld.Append(" IPAT1001_PRODT.CO_PRODT = @co_prodt AND ");
            }
            if (elementsVariations.VersionProduit != null)
            {
                parametres.Add(new SqlParameter("@versn", elementsVariations.VersionProduit));
                strBld.Append(" IPAT1001_PRODT.VERSN = @versn AND ");
            }
            if (elementsVariations.DateTarificationCouverture.HasValue)
            {
                // Dates are sent as "yyyy-MM-dd" strings. The "<=" keeps only rows already
                // effective on that date, and the DESC ordering then picks the most recent of
                // them.
                parametres.Add(new SqlParameter("@da_debut_efcti1006", elementsVariations.DateTarificationCouverture.Value.ToString("yyyy-MM-dd")));
                strBld.Append("IPAT1006_TA_PRODT.DA_DEBUT_EFCTI <= @da_debut_efcti1006 AND ");
            }
            if (elementsVariations.DateEffectiveCouverture.HasValue)
            {
                parametres.Add(new SqlParameter("@da_debut_efcti1002", elementsVariations.DateEffectiveCouverture.Value.ToString("yyyy-MM-dd")));
                strBld.Append("IPAT1002_DETL_VARTN_TA.DA_DEBUT_EFCTI <= @da_debut_efcti1002 AND ");
            }

            return strBld.ToString();
        }

        protected virtual string ObtenirConditionsOptionnellesMontantAssurance(List<SqlParameter> parametres, decimal? montantAssurance)
        {
            if (!montantAssurance.HasValue)
                return string.Empty;

            parametres.Add(new SqlParameter("@mo_maxm_palr", montantAssurance.Value.ToString(_nfi)));
            // Keeps tiers whose ceiling covers the amount; the ascending sort then picks the
            // lowest such ceiling. For example, with ceilings 100000 and 500000 and an amount of
            // 250000, the 500000 tier is chosen.
            return " IPAT1005_PALIER.MO_MAXM_PALR >= @mo_maxm_palr AND ";
        }

        protected virtual void AjouterParametresObligatoires(List<SqlParameter> parametres, string typeDetailVariationProduit)
        {
            parametres.Add(new SqlParameter("@co_detl_vartn_prodt", typeDetailVariationProduit));
        }
    }
}
