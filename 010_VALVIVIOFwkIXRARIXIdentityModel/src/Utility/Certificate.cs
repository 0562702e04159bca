using System.Configuration;
using System.Net;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Utility
{
    /// <summary>
    /// Politique de validation du certificat serveur pour les appels HTTPS sortants.
    /// </summary>
    internal static class Certificate
    {
        /// <summary>
        /// Lit le paramètre IgnorerValidationCertificatServeur : "true" accepte tout certificat
        /// serveur (environnements de développement aux certificats autosignés); absent ou autre
        /// valeur remet la validation par défaut.
        /// </summary>
        public static void DefinirClientCertificatValidationCallbackSelonConfig()
        {
            bool ignorer;
            if (bool.TryParse(ConfigurationManager.AppSettings["IgnorerValidationCertificatServeur"], out ignorer) && ignorer)
            {
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificat, chaine, erreurs) => true;
            }
            else
            {
                ServicePointManager.ServerCertificateValidationCallback = null;
            }
        }
    }
}
