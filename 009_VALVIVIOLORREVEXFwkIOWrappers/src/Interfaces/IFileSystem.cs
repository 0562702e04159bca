/*
 * Contract for file and folder work by path: running a process, creating, reading, writing,
 * copying, moving and deleting single files or lists of files, checking existence, listing and
 * counting files, splitting and combining paths, and awaiting a file.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces
{
    public interface IFileSystem
    {
        void ExecuterCommande(string filename, string arguments);
        FileStream Creer(string cheminFichier);
        void Effacer(string cheminFichier);
        /// <summary>
        /// Deletes the folder only when it exists and holds neither files nor subfolders.
        /// </summary>
        void EffacerSiVide(string cheminDossier);
        void Copier(string cheminSource, string cheminDestination);
        void Deplacer(string cheminSource, string cheminDestination);
        /// <summary>
        /// Creates the destination's folder, deletes any file already at the destination, then
        /// moves the source there.
        /// </summary>
        void CreerDestionationDeplacerEcrase(string cheminSource, string cheminDestination);
       
        List<string> LireFichier(string path);
        void EcrireFichier(string path, List<string> contenu);

        bool FichierExiste(string fichier);
        bool DossierExiste(string cheminDossier);
        void CreerDossier(string cheminDossier);

        System.DateTime ObtenirDateCreationFichier(string fichier);

        string CombinerChemin(string chemin, string fichier);
        string CombinerChemin(string repertoire, string sousRepertoire, string fichier);

        List<FileInfo> ObtenirFichiers(string cheminRepertoire);
        List<FileInfo> ObtenirFichiers(string cheminRepertoire, string patternNomFichier);

        int ObtenirNombreFichiers(string cheminRepertoire);
        int ObtenirNombreFichiers(string cheminRepertoire, string patternNomFichier);

        string ObtenirNomFichier(string cheminFichier);
        string ObtenirNomFichierSansExtension(string cheminFichier);
        string ObtenirNomRepertoire(string chemin);

        void DeplacerFichiers(List<string> cheminsFichiers, string cheminDossierDestination);
        /// <summary>
        /// Like DeplacerFichiers, but creates the destination folder first and replaces files of
        /// the same name; each file keeps its own name.
        /// </summary>
        void CreerDestinationDeplacerFichiersEcrase(List<string> cheminsFichiers, string cheminDossierDestination);
        void CopierFichiers(List<string> cheminsFichiers, string cheminDossierDestination);
        /// <summary>
        /// Like CopierFichiers, but creates the destination folder first and overwrites files of
        /// the same name.
        /// </summary>
        void CreerDestinationCopierFichiersEcrase(List<string> cheminsFichiers, string cheminDossierDestination);
        void EffacerFichiers(List<string> cheminsFichiers);
        void ViderDossier(string cheminDossier);

        System.Collections.Generic.IEnumerable<string> LireLignesFichier(string cheminFichier);
        /// <summary>
        /// The task completes once the file exists, whether it was already there or is created or
        /// renamed into place in its folder, and is cancelled if the token fires first.
        /// </summary>
        Task LorsqueFichierExiste(string path, CancellationToken cancelToken = default(CancellationToken));
    }
}
