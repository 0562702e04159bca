using System.Xml.Linq;

namespace FendeVan.Clients.Quanedor.Core.Tools.Transformation
{
    /// <summary>
    /// Interface pour la classe Xsl2Processeur. Toute référence à Xsl2Processeur devrait utiliser cette interface
    /// dans le but d'injecter un collaborateur mockable lors des tests.
    /// </summary>
    public interface IXsl2Processor
    {
        /// <summary>
        /// A stylesheet must be loaded before calling Transformer. A later load replaces the
        /// earlier one.
        /// </summary>
        void ChargerXSL(string fichier);

        /// <summary>
        /// This applies the last loaded stylesheet and returns a new document.
        /// </summary>
        XDocument Transformer(XDocument donnees);

    }
}
