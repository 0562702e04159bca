/*
 * Looks up the latest product variation detail row for a product and returns its rate columns as a
 * DataTable. ObtenirValeursTaux joins the product, variation and detail tables. It takes its
 * column list from the subclass and its WHERE clause from ObtenirRequeteWhere, which runs the
 * optional variation conditions and then the product conditions against one shared parameter list.
 * Every optional condition ends in AND and the product code test closes the chain, so a subclass
 * that adds conditions must keep that trailing AND.
 */
using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.AccessLayer.DataAccess
{
    public abstract class ValeursTauxBd : IValeursTauxBd
    {
        private readonly ICalculDataReader _dataReader;

        public ValeursTauxBd(ICalculDataReader dataReader)
        {
            _dataReader = dataReader;
        }

        public DataTable ObtenirValeursTaux(ElementsVariationsBd elementsVariations)
        {
            var parametres = new List<SqlParameter>();

            // TOP 1 with ORDER BY DA_DEBUT_EFCTI DESC picks the row with the newest effective
            // date; together with the <= date filter, it gives the latest detail in force on the
            // pricing date.
            var query = string.Format(@"
                SELECT TOP 1 {0}
                  FROM IPAT1001_PRODT
                 INNER JOIN IPAT1004_VA_PRODT ON IPAT1004_VA_PRODT.ID_PRODT = IPAT1001_PRODT.ID_PRODT
                 INNER JOIN IPAT1009_DETL_VA_PRODT ON IPAT1009_DETL_VA_PRODT.ID_DETL_VA_PRODT = IPAT1004_VA_PRODT.ID_DETL_VA_PRODT
                 {1} 
                 ORDER BY IPAT1009_DETL_VA_PRODT.DA_DEBUT_EFCTI DESC
            ", ObtenirColonnes(elementsVariations), ObtenirRequeteWhere(parametres, elementsVariations));

            return _dataReader.ExecuteReadQuery(query, parametres);
        }

        private string ObtenirRequeteWhere(List<SqlParameter> parametres, ElementsVariationsBd elementsVariations)
        {
            // Optional conditions go first so that their trailing AND is followed by the product
            // conditions; if none apply, WHERE is followed directly by the product code test.
            return string.Format(@"WHERE {0}
                            {1}"
                          , ObtenirConditionsOptionnellesElementsVariations(parametres, elementsVariations)
                          , ObtenirConditionsProduit(parametres, elementsVariations));
        }

        protected abstract string ObtenirColonnes(ElementsVariationsBd elementsVariations);

        protected virtual string ObtenirConditionsOptionnellesElementsVariations(List<SqlParameter> parametres, ElementsVariationsBd elementsVariations)
        {
            var conditions = new StringBuilder();

            if (elementsVariations.CodeTypeDetailVariationProduit != null)
            {
                parametres.Add(new SqlParameter("@co_typ_detl_va_prodt", elementsVariations.CodeTypeDetailVariationProduit));
                conditions.Append(@" IPAT1009_DETL_VA_PRODT.CO_TYP_DETL_VA_PRODT = @co_typ_detl_va_prodt AND ");
            }

            if (elementsVariations.Sexe.HasValue)
            {
                parametres.Add(new SqlParameter("@co_sexe", elementsVariations.Sexe));
                conditions.Append(@" IPAT1009_DETL_VA_PRODT.CO_SEXE = @co_sexe AND ");
            }

            if (elementsVariations.StatutFumeur.HasValue)
            {
                parametres.Add(new SqlParameter("@co_fumr", elementsVariations.StatutFumeur));
                conditions.Append(@" IPAT1009_DETL_VA_PRODT.CO_FUMR = @co_fumr AND ");
            }

            if (elementsVariations.DateTarificationCouverture.HasValue)
            {
                // The date is sent as a yyyy-MM-dd string rather than a DateTime, so SQL Server
                // converts it for the comparison.
                parametres.Add(new SqlParameter("@da_debut_efcti", elementsVariations.DateTarificationCouverture.Value.ToString("yyyy-MM-dd")));
                conditions.Append(@"IPAT1009_DETL_VA_PRODT.DA_DEBUT_EFCTI <= @da_debut_efcti AND  ");
            }
            return conditions.ToString();
        }

        protected virtual string ObtenirConditionsProduit(List<SqlParameter> parametres, ElementsVariationsBd elementsVariations)
        {
            var conditions = new StringBuilder();

            if (elementsVariations.VersionProduit != null)
            {
                parametres.Add(new SqlParameter("@versn", elementsVariations.VersionProduit));
                conditions.Append(@" IPAT1001_PRODT.VERSN = @versn AND ");
            }

            // Unlike the other conditions, the product code test is always written, and a null
            // CodeProduit is passed as DBNull.Value so the parameter still carries a value.
            parametres.Add(new SqlParameter("@co_prodt", (object)elementsVariations.CodeProduit ?? DBNull.Value));
            conditions.Append(@" IPAT1001_PRODT.CO_PRODT = @co_prodt ");

            return conditions.ToString();
        }
    }
}
