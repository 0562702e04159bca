using Microsoft.VisualBasic;
using System;
using System.Reflection;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Authorization.Utility
{

    internal sealed class ConnexionBD
    {

        private const string nomConnexionStringIXRARIX = "IXRARIX";

        private static string mConnectionStringNom = string.Empty;

        /// <summary>
        /// Reads the "IXRARIX" connection string on every access. A missing entry makes the indexer
        /// return null, and the failure is traced and rethrown wrapped with a French message.
        /// </summary>
        public static string ConnexionIXRARIX
        {
            get
            {
                try
                {
                    mConnectionStringNom = System.Configuration.ConfigurationManager.ConnectionStrings[nomConnexionStringIXRARIX].ConnectionString;
                }
                catch (Exception ex)
                {
                    Tracing.Erreur(MethodBase.GetCurrentMethod().Name, ex, "La section connexionString pour la base de données IXRARIX n'a pas été trouvé dans le fichier de confiugration");
                    throw new Exception("La section connexionString pour la base de données IXRARIX n'a pas été trouvé dans le fichier de confiugration", ex);
                }

                return mConnectionStringNom;
            }
        }
    }
}
