/*
 * Deletes old log files in the background. EffacerHistorique starts a thread at below-normal
 * priority and returns at once. The thread waits five seconds, gathers the folder of each log4net
 * FileAppender in the first repository, and cleans each folder with the day count from the
 * NBJourSupprimeLogs setting. Only files directly in each folder are checked, and subfolders are
 * left alone.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;

namespace FendeVan.Clients.Quanedor.Web.Helper
{
    public class LogUtil
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(LogUtil));

        public static void EffacerHistorique()
        {
            try
            {
                Logger.Info("Début EffacerHistorique");
                // The try block covers only creating and starting the thread. Errors from the
                // cleanup itself are caught inside ThreadEffacerHistorique, and the "Fin" message
                // is logged before the cleanup has run.
                ThreadStart ths = new ThreadStart(ThreadEffacerHistorique);
                Thread th = new Thread(ths);
                th.Priority = ThreadPriority.BelowNormal;
                th.Start();
            }
            catch
            {
                Logger.Warn("Erreur EffacerHistorique");
            }
            Logger.Info("Fin EffacerHistorique");
        }

        private static void ThreadEffacerHistorique()
        {
            try
            {
                Thread.Sleep(5000);
                List<string> lstRepertoire = ObtenirListeRepertoires();
                foreach (var repertoire in lstRepertoire)
                {
                    Logger.Info("Repertoire  = " + repertoire);
                    //Effacer les fichiers de plus de N jours et ne pas effacer le répertoire s'il est vide
                    Nettoyer(new DirectoryInfo(repertoire), AppSettings.Get<int>("NBJourSupprimeLogs"), false, false);
                }
            }
            catch (Exception e)
            {
                Logger.Error("Erreur ThreadEffacerHistorique : " + e.ToString());
            }
        }
        private static List<string> ObtenirListeRepertoires()
        {
            var repertoires = new List<string>();

            // When there is no log4net repository, FirstOrDefault returns null and the call on it
            // throws. The thread's catch block then logs the error.
            foreach (var appender in LogManager.GetAllRepositories().FirstOrDefault().GetAppenders())
                if (appender is log4net.Appender.FileAppender)
                    repertoires.Add(Path.GetDirectoryName(((log4net.Appender.FileAppender)appender).File));

            return repertoires;
        }

        /// <summary>
        /// Méthode de nettoyage (supprime les fichiers datant de plus de N jours)
        /// </summary>
        private static void Nettoyer(DirectoryInfo repertoire, int nbJours, bool effacerSiVide, bool effacerSousRepSiVide)
        {
            DateTime dtDateNow = DateTime.Now;
            FileInfo[] filesInDir = repertoire.GetFiles();

            //Effacer tous les fichiers qui sont vieux de X jours
            foreach (FileInfo fichier in filesInDir)
            {
                // TimeSpan.Days counts whole days, so with nbJours = 30 a file 30 days and 23
                // hours old is kept and a file 31 days old is deleted. Both its creation time and
                // its last-write time must pass that limit, so a recently written file is kept.
                if ((dtDateNow - fichier.CreationTime).Days > nbJours
                    && (dtDateNow - fichier.LastWriteTime).Days > nbJours)
                {
                    // A file that cannot be deleted, for example one still held open, is skipped
                    // without logging.
                    try
                    {
                        Thread.Sleep(0);
                        File.Delete(fichier.FullName);
                    }
                    catch { }
                }
            }
        }
    }
}
