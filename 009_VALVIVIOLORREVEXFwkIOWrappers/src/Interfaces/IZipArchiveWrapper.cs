/*
 * Contract for one zip archive at a time: create a new one or open an existing one, add files,
 * list entries and extract an entry to a file; disposing releases the archive.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Compression;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces
{
    public interface IZipArchiveWrapper : System.IDisposable
    {
        ReadOnlyCollection<ZipArchiveEntry> Entrees { get; }

        void Creer(string cheminRepertoireArchive, string nomArchive);
        void Ouvrir(string cheminArchive);
        void AjouterFichier(string cheminFichier);
        void AjouterFichiers(List<string> cheminsFichiers);
        void ExtraireVersFichier(ZipArchiveEntry entree, string cheminDestinationFichier);
    }
}
