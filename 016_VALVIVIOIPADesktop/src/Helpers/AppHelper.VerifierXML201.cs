using System.IO;
using System.Windows;

namespace VALVIVIO.IPA.Desktop.Helpers
{
    public partial class AppHelper
    {
        /// <summary>
        /// Vérifie la signature de chaque fichier XML 201 des produits du site local
        /// (web\App_Data\PolicyProducts). Un fichier dont la signature ne se vérifie pas arrête
        /// l'application : les produits ne sont pas chargés sans leur signature.
        /// </summary>
        private void VerifierXML201()
        {
            if (!Directory.Exists(_repertoireXML201))
            {
                _log.WarnFormat("Répertoire des XML 201 introuvable : {0}", _repertoireXML201);
                return;
            }

            foreach (var fichierXML in Directory.GetFiles(_repertoireXML201, "*.xml", SearchOption.AllDirectories))
            {
                if (!_outilValidationSignature.ValiderSignatureXML(fichierXML))
                {
                    _log.ErrorFormat("Signature invalide pour le fichier {0}", fichierXML);
                    MessageBox.Show(Properties.Resources.message_erreur_technique, Properties.Resources.message_erreur, MessageBoxButton.OK, MessageBoxImage.Hand);
                    App.Shutdown(true);
                }
            }
        }
    }
}
