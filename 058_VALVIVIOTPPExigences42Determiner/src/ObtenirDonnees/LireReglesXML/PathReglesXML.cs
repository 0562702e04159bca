using System;
using System.IO;
using System.Reflection;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.LireReglesXML
{
    public class PathReglesXML : IPathReglesXML
    {
        /// <summary>
        /// Permet d'obtenir l'emplacement de regles.xml à partir du dossier d'exécution.
        /// </summary>
        public string ObtenirPath()
        {
            // CodeBase is a file URI, so Uri.LocalPath turns it back into a local path; the file
            // is always looked up beside the assembly as regles.xml.
            return Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath), "regles.xml");
        }
    }
}
