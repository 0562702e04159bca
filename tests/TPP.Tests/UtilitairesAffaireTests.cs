/*
 * Checks four business utilities. They cover the choice of client number, the XML export of a
 * DataSet under French culture, the parsing of a date with no separators, and the re-reading of an
 * XML request after its text is replaced.
 */
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using VALVIVIO.TPP.AccesDonneesAffaire.Commun;
using VALVIVIO.TPP.AccesDonneesAffaire.Commun.Formattage;
using Xunit;

namespace TPP.Tests
{
    public class UtilitairesAffaireTests
    {
        /// <summary>A typed DataSet, as the reports export: only it lets the schema be left out.</summary>
        private class Rapport : DataSet
        {
            public override SchemaSerializationMode SchemaSerializationMode { get; set; }
        }

        [Fact]
        public void ObtenirNoClient_SansNoGASNiNoTPP_DonneLePlusPetitDesAutresNoTPP()
        {
            // With no GAS and no TPP number (both "0"), the list "456,123" gives 123, the smaller
            // of the two. When every input is "0" the result is 0.
            Assert.Equal(123, Utilitaires.ObtenirNoClient("0", "0", "456,123", "0"));
            Assert.Equal(0, Utilitaires.ObtenirNoClient("0", "0", "0", "0"));
        }

        [Fact]
        public void EcrireDataSetDansFichierXml_EnFrancais_EcritLeMontantAvecUneVirgule()
        {
            var table = new DataTable("Ligne");
            table.Columns.Add("Prime_amount", typeof(decimal));
            table.Rows.Add(1234.5m);
            var donnees = new Rapport();
            donnees.Tables.Add(table);
            string fichier = Path.GetTempFileName();
            // The thread culture is saved and put back in finally, so later tests on this thread
            // are not left in fr-CA even if the write throws.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-CA");
            try
            {
                Utilitaires.EcrireDataSetDansFichierXml(fichier, donnees);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // fr-CA uses a comma as the decimal separator, so 1234.5m is expected as "1234,50":
            // two decimals, formatted with the current culture.
            Assert.Contains("<Prime_amount>1234,50</Prime_amount>", File.ReadAllText(fichier));
            // GetTempFileName created the file, so the test removes it after reading.
            File.Delete(fichier);
        }

        [Fact]
        public void DeyyyyMMddVersDate_LitLaDateSansSeparateur()
        {
            Assert.Equal(new System.DateTime(2020, 3, 1), Formatteur.DeyyyyMMddVersDate("20200301"));
        }

        [Fact]
        public void GetValeur_ApresNouvelleRequete_LitLaNouvelleRequete()
        {
            var requete = new RequeteXML("<Requete><Age>45</Age></Requete>");
            // Replacing the public requete field must change what GetValeur returns, so the value
            // is read at call time: 62, not the 45 given to the constructor.
            requete.requete = "<Requete><Age>62</Age></Requete>";

            Assert.Equal("62", requete.GetValeur("Age"));
        }
    }
}
