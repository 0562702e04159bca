using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers
{
    public class FileSystemWrapper : IFileSystem
    {
        /// <summary>
        /// Exécute un processus en arrière-plan sur le serveur. Attend que le processus soit terminé.
        /// </summary>
        /// <param name="filename">Nom de l'exécutable qui sera exécutié</param>
        /// <param name="arguments">Arguments du processus sur une ligne</param>
        public void ExecuterCommande(string filename, string arguments)
        {
            using (Process proc = new Process())
            {
                // With the .NET Framework default UseShellExecute true, the shell resolves
                // filename and honours the hidden window style.
                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    FileName = filename,
                    Arguments = arguments,
                };

                proc.StartInfo = startInfo;
                proc.Start();
                // Waits without a time limit; the exit code is not checked, so a failing command
                // goes unnoticed.
                proc.WaitForExit();
            }
        }

        /// <summary>
        /// Reads the whole file at once despite returning IEnumerable.
        /// </summary>
        public IEnumerable<string> LireLignesFichier(string cheminFichier) => File.ReadAllLines(cheminFichier);
      

        /// <summary>
        /// Crée ou écrase un fichier
        /// </summary>
        /// <param name="cheminFichier">Chemin incluant le fichier pour écrire le contenu</param>
        /// <returns>Renvoi un FileStream ouvert en écriture</returns>
        public FileStream Creer(string cheminFichier)
        {
            // Truncates an existing file; the caller owns the stream and must dispose it, or the
            // file stays locked.
            return File.Create(cheminFichier);
        }

        /// <summary>
        /// Efface un fichier
        /// </summary>
        /// <param name="cheminFichier"></param>
        public void Effacer(string cheminFichier)
        {

            // No exception when the file is missing, but a missing directory throws.
            File.Delete(cheminFichier);
        }

        /// <summary>
        /// Efface le dossier s'il ne contient aucun fichier
        /// </summary>
        /// <param name="cheminDossier"></param>
        public void EffacerSiVide(string cheminDossier)
        {
            var repertoire = new DirectoryInfo(cheminDossier);

            // GetFileSystemInfos counts subfolders too, so a folder holding only empty subfolders
            // is kept; a missing folder is ignored.
            if (repertoire.Exists && repertoire.GetFileSystemInfos().Length == 0)
            {
                // Non-recursive delete; throws if an entry appears between the check and this
                // call.
                repertoire.Delete();
            }
        }


        /// <summary>
        /// Copier un fichier dans sa destination
        /// </summary>
        /// <param name="cheminSource"></param>
        /// <param name="cheminDestination"></param>
        public void Copier(string cheminSource, string cheminDestination)
        {
            // Throws if the destination already exists.
            File.Copy(cheminSource, cheminDestination);
        }

        /// <summary>
        /// Déplacer un fichier
        /// </summary>
        /// <param name="cheminSource"></param>
        /// <param name="cheminDestination"></param>
        public void Deplacer(string cheminSource, string cheminDestination)
        {
            // Throws if the destination exists; across volumes the file is copied then deleted.
            File.Move(cheminSource, cheminDestination);
        }

        public void CreerDestionationDeplacerEcrase(string cheminSource, string cheminDestination)
        {
            // CreateDirectory does nothing when the folder exists. Delete then Move is two steps,
            // so for a moment the destination is absent.
            Directory.CreateDirectory(ObtenirNomRepertoire(cheminDestination));
            if (File.Exists(cheminDestination))
                File.Delete(cheminDestination);
            
            File.Move(cheminSource, cheminDestination);
        }

        /// <summary>
        /// Valide si un fichier existe
        /// </summary>
        /// <param name="fichier"></param>
        /// <returns></returns>
        public bool FichierExiste(string fichier) => File.Exists(fichier);
    
        /// <summary>
        /// Valide si un dossier existe
        /// </summary>
        /// <param name="cheminDossier"></param>
        /// <returns></returns>
        public bool DossierExiste(string cheminDossier)
            => Directory.Exists(cheminDossier);
        
        /// <summary>
        /// Créer un sous-dossier dans le chemin donné
        /// </summary>
        /// <param name="cheminDossier">Chemin du dossier</param>
        public void CreerDossier(string cheminDossier)
        {
            Directory.CreateDirectory(cheminDossier);
        }

        /// <summary>
        /// Obtenir la date de création du fichier concerné
        /// </summary>
        /// <param name="fichier"></param>
        /// <returns></returns>
        public DateTime ObtenirDateCreationFichier(string fichier)
        {
            return File.GetCreationTime(fichier);
        }

        public string CombinerChemin(string repertoire, string fichier)
        {
            // A rooted fichier discards repertoire: Combine(@"C:\a", @"D:\b.txt") gives D:\b.txt.
            return Path.Combine(repertoire, fichier);
        }

        public string CombinerChemin(string repertoire, string sousRepertoire, string fichier)
        {
            return Path.Combine(repertoire, sousRepertoire, fichier);
        }

        /// <summary>
        /// Completes when the file appears in its folder by creation or rename; subfolders are not
        /// watched.
        /// </summary>
        public Task LorsqueFichierExiste(string path, CancellationToken cancelToken = default(CancellationToken))
        {
            // Already present: complete at once without a watcher.
            if (File.Exists(path))
                return Task.FromResult(true);

            var tcs = new TaskCompletionSource<bool>();

            cancelToken.Register(() => tcs.TrySetCanceled());

            // GetDirectoryName is empty for a bare file name and the watcher rejects an empty
            // path, so path must include a folder.
            var watcher = new FileSystemWatcher(ObtenirNomRepertoire(path));

            FileSystemEventHandler createdHandler = null;
            RenamedEventHandler renamedHandler = null;


            createdHandler = (s, e) =>
            {
                // e.Name is relative to the watched folder; the comparison is case-sensitive, so a
                // different casing never matches.
                if (e.Name == Path.GetFileName(path))
                {
                    // TrySet because both handlers, repeated events and cancellation can race to
                    // finish the same task.
                    tcs.TrySetResult(true);
                    watcher.Created -= createdHandler;
                    watcher.Dispose();
                }
            };

            renamedHandler = (s, e) =>
            {
                if (e.Name == Path.GetFileName(path))
                {
                    tcs.TrySetResult(true);
                    watcher.Renamed -= renamedHandler;
                    watcher.Dispose();
                }
            };


            watcher.Created += createdHandler;
            watcher.Renamed += renamedHandler;
            // Events are raised only from here on.
            watcher.EnableRaisingEvents = true;
            // The file may have appeared before the watcher started.
            if (File.Exists(path))
            {
                tcs.TrySetResult(true);
                watcher.Dispose();
            }



            return tcs.Task;
        }

        /// <summary>
        /// Obtenir la liste de tous les fichiers du dossier
        /// </summary>
        /// <param name="cheminRepertoire"></param>
        /// <returns></returns>
        public List<FileInfo> ObtenirFichiers(string cheminRepertoire)
        {
            // Top-level files only, no recursion.
            return new DirectoryInfo(cheminRepertoire).GetFiles().ToList();
        }

        /// <summary>
        /// Obtenir la liste des fichiers de dossier correspondant aux patterns
        /// </summary>
        /// <param name="cheminRepertoire">Chemin du dossier</param>
        /// <param name="patternNomFichiers">Pattern de recherche sur le nom</param>
        /// <returns>Liste des fichiers</returns>
        public List<FileInfo> ObtenirFichiers(string cheminRepertoire, string patternNomFichiers)
        {
            // With a three-letter extension the pattern also matches longer ones: "*.xls" matches
            // "a.xlsx".
            return new DirectoryInfo(cheminRepertoire).GetFiles(patternNomFichiers).ToList();
        }

        /// <summary>
        /// Obtenir le nombre de fichiers du dossier
        /// </summary>
        /// <param name="cheminRepertoire"></param>
        /// <returns></returns>
        public int ObtenirNombreFichiers(string cheminRepertoire) => ObtenirFichiers(cheminRepertoire).Count();

        /// <summary>
        /// Obtenir le nombre de fichier du dossier pour la recherche correspondant au pattern
        /// </summary>
        /// <param name="cheminRepertoire"></param>
        /// <param name="patternNomFichier"></param>
        /// <returns></returns>
        public int ObtenirNombreFichiers(string cheminRepertoire, string patternNomFichier) => new DirectoryInfo(cheminRepertoire).GetFiles(patternNomFichier).Count();

        /// <summary>
        /// Lire le contenu du fichier et le mettre dans une liste
        /// </summary>
        /// <param name="path">Chemin complet du fichier</param>
        /// <returns></returns>

        public List<string> LireFichier(string path)
        {
            return File.ReadAllLines(path).ToList();
        }

        /// <summary>
        /// Ecrire le contenu d'une liste dans le fichier spécifié
        /// </summary>
        /// <param name="path">Chemin complet du fichier</param>
        /// <param name="contenu">Liste de strings composant chaque ligne du fichier</param>
        public void EcrireFichier(string path, List<string> contenu)
        {
            // Overwrites the file, writes UTF-8 without BOM and ends every line with a newline.
            File.WriteAllLines(path, contenu);
        }

        public string ObtenirNomFichier(string cheminFichier)
        {
            return Path.GetFileName(cheminFichier);
        }
        public string ObtenirNomFichierSansExtension(string cheminFichier)
        {
            return Path.GetFileNameWithoutExtension(cheminFichier);
        }
        public string ObtenirNomRepertoire(string chemin)
        {
            // Returns null for a root such as C:\.
            return Path.GetDirectoryName(chemin);
        }

        public void DeplacerFichiers(List<string> cheminsFichiers, string cheminDossierDestination)
        {
            // The destination folder must exist; the first failure stops the loop with earlier
            // files already moved. Two sources with the same name collide.
            cheminsFichiers.ForEach(cheminfichier => File.Move(cheminfichier, Path.Combine(cheminDossierDestination, Path.GetFileName(cheminfichier))));
        }

        public void CreerDestinationDeplacerFichiersEcrase(List<string> cheminsFichiers, string cheminDossierDestination)
        {
            Directory.CreateDirectory(cheminDossierDestination);
            // Each file goes through CreerDestionationDeplacerEcrase, so existing targets are
            // replaced.
            cheminsFichiers.ForEach(cheminfichier => CreerDestionationDeplacerEcrase(cheminfichier, Path.Combine(cheminDossierDestination, Path.GetFileName(cheminfichier))));
        }

        public void CopierFichiers(List<string> cheminsFichiers, string cheminDossierDestination)
        {
            // No overwrite: an existing target throws and stops the remaining copies.
            cheminsFichiers.ForEach(cheminfichier => File.Copy(cheminfichier, Path.Combine(cheminDossierDestination, Path.GetFileName(cheminfichier))));
        }

        public void CreerDestinationCopierFichiersEcrase(List<string> cheminsFichiers, string cheminDossierDestination)
        {
            Directory.CreateDirectory(cheminDossierDestination);
            // true overwrites existing targets.
            cheminsFichiers.ForEach(cheminfichier => File.Copy(cheminfichier, Path.Combine(cheminDossierDestination, Path.GetFileName(cheminfichier)), true));
        }

        public void EffacerFichiers(List<string> cheminsFichiers)
        {
            // Missing files are ignored.
            cheminsFichiers.ForEach(cheminfichier => File.Delete(cheminfichier));
        }

        public void ViderDossier(string cheminDossier)
        {
            var repertoire = new DirectoryInfo(cheminDossier);

            if(repertoire.Exists)
            {
                var existingFichiers = ObtenirFichiers(cheminDossier);
                // Only files are deleted; subfolders and their contents remain.
                EffacerFichiers(existingFichiers.Select(f => f.FullName).ToList());
            }
        }

       
    }
}
