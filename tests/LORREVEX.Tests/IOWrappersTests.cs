/*
 * Round-trips a Personne through SerialisationXml in a fresh temporary folder made with
 * FileSystemWrapper. It then checks that EffacerSiVide deletes the folder only once the folder
 * holds no file.
 */
using System.IO;
using VALVIVIO.LORREVEX.Fwk.IOWrappers;
using Xunit;

namespace LORREVEX.Tests
{
    public class Personne
    {
        public string Nom { get; set; }
        public int Age { get; set; }
    }

    public class IOWrappersTests
    {
        [Fact]
        public void SerialisationXml_relit_le_fichier_qu_elle_ecrit()
        {
            var dossier = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var fichiers = new FileSystemWrapper();
            fichiers.CreerDossier(dossier);
            var chemin = fichiers.CombinerChemin(dossier, "personne.xml");

            new SerialisationXml().Serialiser(new Personne { Nom = "Tremblay", Age = 42 }, chemin);
            var relue = new SerialisationXml().Deserialiser<Personne>(chemin);

            Assert.Equal("Tremblay", relue.Nom);
            Assert.Equal(42, relue.Age);
            // The first call comes while personne.xml is still there, so the folder has to survive
            // it.
            fichiers.EffacerSiVide(dossier);
            Assert.True(fichiers.DossierExiste(dossier));
            fichiers.Effacer(chemin);
            // Once the file is deleted, the same call removes the now empty folder, which also
            // clears the temporary directory.
            fichiers.EffacerSiVide(dossier);
            Assert.False(fichiers.DossierExiste(dossier));
        }
    }
}
