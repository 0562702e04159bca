using VALVIVIO.LORREVEX.Fwk.Injection;
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using Unity;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers
{

    /// <summary>
    /// Holds one ZipArchive: either a new archive written through a FileStream it creates, or an
    /// existing archive opened for update. Creer or Ouvrir must run before AjouterFichier, which
    /// resolves IFileSystem from the Unity container to name entries. Dispose releases the archive
    /// before the stream so the archive's contents are written first.
    /// </summary>
    public class ZipArchiveWrapper : IZipArchiveWrapper
    {
        // Private
        private ZipArchive _archive;
        private FileStream _stream;

        // Public
        public ReadOnlyCollection<ZipArchiveEntry> Entrees
        {
            get
            {
                // Null before Creer or Ouvrir has run.
                if (_archive == null)
                {
                    return null;
                }
                else
                {
                    return _archive.Entries;
                }
            }
        }

        public void Creer(string cheminRepertoireArchive, string nomArchive)
        {
            var fichierWrapper = Injection.Injection.Container.Resolve<IFileSystem>();

            var cheminArchive = fichierWrapper.CombinerChemin(cheminRepertoireArchive, nomArchive);
            _stream = File.Create(cheminArchive);

            // leaveOpen is true, so disposing the archive leaves _stream open, and Dispose closes
            // the stream separately.
            _archive = new ZipArchive(_stream, ZipArchiveMode.Create, true);
        }

        public void Ouvrir(string cheminArchive)
        {
            _archive = ZipFile.Open(cheminArchive, ZipArchiveMode.Update);
        }

        public void AjouterFichiers(List<string> cheminsFichiers)
        {
            cheminsFichiers.ForEach(AjouterFichier);
        }

        public void AjouterFichier(string cheminFichier)
        {
            var fichierWrapper = Injection.Injection.Container.Resolve<IFileSystem>();
            // Each entry takes only the file's name, without its folder path.
            _archive.CreateEntryFromFile(cheminFichier, fichierWrapper.ObtenirNomFichier(cheminFichier));
        }

        public void ExtraireVersFichier(ZipArchiveEntry entree, string cheminDestinationFichier)
        {
            // ExtractToFile without overwrite throws IOException if the destination file already
            // exists.
            entree.ExtractToFile(cheminDestinationFichier);
        }

        public void Dispose()
        {
            if (_archive != null)
                _archive.Dispose();

            if (_stream != null)
                _stream.Dispose();
        }
    }
}
