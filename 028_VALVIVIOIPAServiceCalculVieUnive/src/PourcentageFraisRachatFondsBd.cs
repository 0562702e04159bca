/*
 * Reads the fund surrender fee percentages in force at a pricing date and spreads them into a
 * monthly list. ObtenirPourcentageFraisRachatFonds builds the query from ObtenirColonnes and
 * ObtenirRequeteWhere. It runs the query through the injected reader and passes the result to
 * CalculerRetourMensuel.
 */
namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.AccessLayer.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using Interfaces.VieUniverselle.AccessLayer.DataAccess;
    using Service.Calcul.AccessLayer.DataAccess;

    public class PourcentageFraisRachatFondsBd : IPourcentageFraisRachatFondsBd
    {        
        private readonly ICalculDataReader _dataReader;

        public PourcentageFraisRachatFondsBd(ICalculDataReader dataReader)
        {
            _dataReader = dataReader;
        }

        public List<decimal> ObtenirPourcentageFraisRachatFonds(DateTime dateTarificationIllustration)
        {
            List<SqlParameter> parametres = new List<SqlParameter>();

            // Rows whose effective date is not later than the pricing date are kept and sorted
            // newest first, so TOP 1 gives the rates that applied on that date.
            string requeteSql = string.Format(@"SELECT TOP 1 {0}
                                    FROM IPAT1011_TAUX_FRAIS_RACHT_FOND 
                                    WHERE {1}
                                    ORDER BY DA_DEBUT_EFECT DESC",
                                    this.ObtenirColonnes(),
                                    this.ObtenirRequeteWhere(parametres, dateTarificationIllustration));
            var retour = _dataReader.ExecuteReadQuery(requeteSql, parametres);

            return this.CalculerRetourMensuel(retour);
        }

        protected string ObtenirColonnes()
        {
            List<string> listeColonnes = new List<string>();

            // Durations run from 1 to 100 here, giving 100 yearly columns and no TA_DUREE_0.
            for (int i = 1; i <= 100; i++)
            {
                listeColonnes.Add(string.Format("TA_DUREE_{0}", i));
            }

            return string.Join(", ", listeColonnes);
        }

        protected string ObtenirRequeteWhere(List<SqlParameter> parametres, DateTime dateTarificationIllustration)
        {
            StringBuilder sb = new StringBuilder();

            // The date is sent as a yyyy-MM-dd string, which drops the time of day.
            parametres.Add(new SqlParameter("@da_debut_efect", dateTarificationIllustration.ToString("yyyy-MM-dd")));
            sb.Append(" IPAT1011_TAUX_FRAIS_RACHT_FOND.DA_DEBUT_EFECT <= @da_debut_efect ");

            return sb.ToString();
        }

        /// <summary>
        /// Repeats each yearly rate twelve times, so 100 columns give 1,200 monthly values. For
        /// example, TA_DUREE_1 fills entries 0 to 11 and TA_DUREE_2 fills entries 12 to 23. No
        /// matching row gives an empty list. A NULL cell makes Convert.ToDecimal throw
        /// InvalidCastException.
        /// </summary>
        private List<decimal> CalculerRetourMensuel(DataTable retour)
        {
            List<decimal> retourMensuel = new List<decimal>();

            if (retour.Rows.Count == 1)
            {
                for (int i = 0; i < retour.Rows[0].ItemArray.Length; i++)
                {
                    object taux = retour.Rows[0].ItemArray[i];

                    for (int j = i * 12; j < i * 12 + 12; j++)
                    {
                        retourMensuel.Add(Convert.ToDecimal(taux));
                    }
                }
            }

            return retourMensuel;
        }
    }
}
