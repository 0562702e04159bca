/*
 * Reads and writes string values under HKEY_CURRENT_USER for Notification and the tray form,
 * behind IOutilRegistre so another implementation can replace it.
 */
using Microsoft.Win32;

namespace VALVIVIO.IPA.Application.Notifications.Outils
{
    public interface IOutilRegistre
    {
        bool Ecrire(string repertoireCle, string nomCle, object valeur);
        string Lire(string repertoireCle, string keyName);
    }

    public class OutilRegistre : IOutilRegistre
    {
        public string Lire(string repertoireCle, string keyName)
        {
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(repertoireCle);
            // Returns null when the subkey is missing, and also when the value is missing. A
            // non-string value makes the cast throw.
            if (registryKey == null)
                return null;
            else
                return (string)registryKey.GetValue(keyName);
        }

        public bool Ecrire(string repertoireCle, string nomCle, object valeur)
        {
            // CreateSubKey opens the key for writing and creates it if it is absent.
            RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(repertoireCle);
            if (registryKey == null)
                return false;
            else
                registryKey.SetValue(nomCle, valeur);
            return true;
        }
    }
}
