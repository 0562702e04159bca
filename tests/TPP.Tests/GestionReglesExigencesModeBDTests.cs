using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using VALVIVIO.LORREVEX.Fwk.Injection;
using VALVIVIO.TPP.AccesDonneesAffaire.Commun;
using VALVIVIO.TPP.AccesDonneesAffaire.Commun.AccesDonnees;
using VALVIVIO.TPP.Exigences.Commun.AccesDonnees;
using VALVIVIO.TPP.ReglesExigences;
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Response;
using Unity;
using Xunit;
using static VALVIVIO.TPP.Exigences.Commun.ConstantesExigences;

namespace TPP.Tests
{
    /// <summary>
    /// Database mode (TPP42ModeConnecteBD true): the rules are read from the SDR and XPert tables
    /// that the scripts beside 059 create through the SQL Server stand-in started by .ci/run. The
    /// call runs in an application domain of its own configured by ModeBD.config.
    /// </summary>
    [Collection("GestionReglesExigences")]
    public class GestionReglesExigencesModeBDTests
    {
        /// <summary>The requirements of a response, one line each, to compare the two modes.</summary>
        internal static string[] Lignes(ObtenirReglesExigencesResponse response)
        {
            return response.Assures.SelectMany(a => a.Exigences.Select(e => a.Identifiant + " " + Ligne(e)))
                .Concat(response.Police.Exigences.Select(e => "Police " + Ligne(e))).ToArray();
        }

        private static string Ligne(Exigence e)
        {
            return string.Join(" ", e.CodeExigenceVALVIVIO, e.CodeExigenceAcord, e.TypeExigence, e.ExigenceInterne);
        }

        [Fact]
        public void ObtenirReglesExigences_ModeBD_DonneLesMemesExigencesQueLeModeXML()
        {
            string dossier = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain domaine = AppDomain.CreateDomain("ModeBD", null, new AppDomainSetup { ApplicationBase = dossier, ConfigurationFile = Path.Combine(dossier, "ModeBD.config") });
            try
            {
                var appel = (AppelModeBD)domaine.CreateInstanceAndUnwrap(typeof(AppelModeBD).Assembly.FullName, typeof(AppelModeBD).FullName);
                string[] modeBD = appel.ObtenirExigences(Path.Combine(dossier, "SelectionDesRisques.sql"), Path.Combine(dossier, "TPP.sql"));

                string[] modeXML = Lignes(new GestionReglesExigences().ObtenirReglesExigences(GestionReglesExigencesTests.RequeteDeuxAssures()));
                Assert.NotEmpty(modeXML);
                Assert.Equal(modeXML, modeBD);
            }
            finally
            {
                AppDomain.Unload(domaine);
            }
        }
    }

    /// <summary>
    /// Runs in the database-mode domain: loads the scripts into their catalogs, then asks the rules
    /// with the XML reader made unreachable, so that a silent fallback to regles.xml fails.
    /// </summary>
    public class AppelModeBD : MarshalByRefObject
    {
        public string[] ObtenirExigences(string scriptSDR, string scriptXPert)
        {
            ChargerScript(ConnexionBD.SelectionDesRisques, scriptSDR);
            ChargerScript(ConnexionBD.TPP, scriptXPert);

            var gestion = new GestionReglesExigences();
            Injection.Container.RegisterFactory<IDeterminerExigencesAccesDonnees>(IdClassesIDeterminerExigenceAccesDonnees.LectXML.ToString(),
                c => throw new InvalidOperationException("Le mode BD ne doit pas lire regles.xml."));
            return GestionReglesExigencesModeBDTests.Lignes(gestion.ObtenirReglesExigences(GestionReglesExigencesTests.RequeteDeuxAssures()));
        }

        /// <summary>Creates the catalog of the connection if needed, through master, then runs the script in it.</summary>
        private static void ChargerScript(ConnexionBD connexionBD, string script)
        {
            var chaine = new SqlConnectionStringBuilder(AccesDonneesBase.ObtenirChaineConnexion(connexionBD));
            string catalogue = chaine.InitialCatalog;
            chaine.InitialCatalog = "master";
            Executer(chaine.ConnectionString, "IF DB_ID(N'" + catalogue + "') IS NULL CREATE DATABASE [" + catalogue + "]");
            chaine.InitialCatalog = catalogue;
            Executer(chaine.ConnectionString, File.ReadAllText(script));
        }

        private static void Executer(string chaineConnexion, string sql)
        {
            using (var connexion = new SqlConnection(chaineConnexion))
            {
                connexion.Open();
                new SqlCommand(sql, connexion).ExecuteNonQuery();
            }
        }
    }
}
