using System;
using System.Xml;

namespace VALVIVIO.LORREVEX.Fwk.Configuration
{
    /// <summary>
    /// Lit des valeurs dans le fichier de configuration de l'application, hors des sections connues
    /// de ConfigurationManager (par exemple la section solutionVALVIVIO).
    /// </summary>
    public static class GestionnaireConfiguration
    {
        /// <summary>
        /// Retourne la valeur d'un attribut d'un élément de la configuration.
        /// </summary>
        /// <param name="chemin">Chemin de l'élément sous la racine configuration, par exemple
        /// "solutionVALVIVIO/ConnectionStrings/SelectionDesRisques".</param>
        /// <param name="attribut">Nom de l'attribut à lire.</param>
        /// <returns>La valeur de l'attribut, ou null si l'élément ou l'attribut est absent.</returns>
        public static string ReadAttributeFromSection(string chemin, string attribut)
        {
            XmlDocument configuration = new XmlDocument();
            configuration.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);

            XmlElement element = configuration.DocumentElement.SelectSingleNode(chemin) as XmlElement;
            if (element == null || !element.HasAttribute(attribut))
            {
                return null;
            }
            return element.GetAttribute(attribut);
        }
    }
}
