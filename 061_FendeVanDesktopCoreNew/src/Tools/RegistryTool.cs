/*
 * Reads and writes named values under Software\Illustration in the current user's registry hive.
 * Each static method opens or creates that key itself, logs any exception, and returns a neutral
 * result (null, false or 0) instead of throwing. Read and the count methods treat a missing key as
 * empty, while Write and DeleteKey create the key when it is absent.
 */
using System;
using System.Reflection;
using Microsoft.Win32;

namespace FendeVan.Desktop.CoreNew.Tools
{
    public class RegistryTool
    {
        private const string SubKey = @"Software\Illustration";
        private static readonly Common.Logging.ILog Log = Common.Logging.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly RegistryKey BaseRegistryKey = Registry.CurrentUser;

        public static string Read(string keyName)
        {
            var rk = BaseRegistryKey;
            var sk1 = rk.OpenSubKey(SubKey);

            if (sk1 == null)
            {
                return null;
            }
            try
            {
                // A missing value returns null. A value that is not a string makes the cast throw,
                // which the catch turns into null.
                return (string)sk1.GetValue(keyName);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return null;
            }
        }

        public static bool Write(string keyName, object value)
        {
            try
            {
                var rk = BaseRegistryKey;
                // CreateSubKey opens the key for writing and creates it if it does not exist.
                var sk1 = rk.CreateSubKey(SubKey);

                if (sk1 == null)
                    return false;
                sk1.SetValue(keyName, value);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }

        public static bool DeleteKey(string keyName)
        {
            try
            {
                var rk = BaseRegistryKey;
                var sk = rk.CreateSubKey(SubKey);
                if (sk == null)
                    return true;
                // DeleteValue throws when the name does not exist, so deleting an absent value
                // logs the error and returns false.
                sk.DeleteValue(keyName);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }

        public static bool DeleteSubKeyTree()
        {
            try
            {
                var rk = BaseRegistryKey;
                var sk = rk.OpenSubKey(SubKey);
                // Removes the key along with all its subkeys and values. A key that is already
                // gone still counts as success.
                if (sk != null)
                    rk.DeleteSubKeyTree(SubKey);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
        }

        public static int SubKeyCount()
        {
            try
            {
                var rk = BaseRegistryKey;
                var sk = rk.OpenSubKey(SubKey);
                // Counts subkeys only; ValueCount below counts the named values.
                if (sk != null)
                    return sk.SubKeyCount;
                return 0;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return 0;
            }
        }

        public static int ValueCount()
        {
            try
            {
                var rk = BaseRegistryKey;
                var sk = rk.OpenSubKey(SubKey);
                if (sk != null)
                    return sk.ValueCount;
                return 0;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return 0;
            }
        }
    }
}
