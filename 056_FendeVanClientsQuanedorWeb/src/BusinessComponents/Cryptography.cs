/*
 * Encrypts and decrypts strings with AES, deriving both key and IV from a passphrase through
 * Rfc2898DeriveBytes and a fixed salt. Strings are UTF-8 encoded and ciphertext travels as Base64.
 * Decrypt therefore only accepts text shaped like Encrypt's output, made with the same key.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents {
    public class Cryptography {

        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");

        #region AES

        public static string Encrypt(string input, string key) {
            return System.Convert.ToBase64String(Encrypt(System.Text.Encoding.UTF8.GetBytes(input), key));
        }

        private static byte[] Encrypt(byte[] input, string key) {
            var pdb = new Rfc2898DeriveBytes(key, Salt);
            var ms = new MemoryStream();

            Aes alg = new AesManaged();

            // The key is drawn first and the IV from the following bytes of the same derivation.
            // With AesManaged's default 256-bit key and 128-bit block this takes 32 then 16 bytes.
            // Decrypt must repeat exactly this order to get the same pair.
            alg.Key = pdb.GetBytes(alg.KeySize / 8);
            alg.IV = pdb.GetBytes(alg.BlockSize / 8);

            var cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(input, 0, input.Length);
            // Closing the CryptoStream flushes the final padded block into the memory stream;
            // reading ms before this would miss it.
            cs.Close();

            return ms.ToArray();
        }

        public static string Decrypt(string input, string key) {
            return System.Text.Encoding.UTF8.GetString(Decrypt(System.Convert.FromBase64String(input), key));
        }

        private static byte[] Decrypt(byte[] input, string key) {
            var pdb = new Rfc2898DeriveBytes(key, Salt);
            var ms = new MemoryStream();

            Aes alg = new AesManaged();

            alg.Key = pdb.GetBytes(alg.KeySize / 8);
            alg.IV = pdb.GetBytes(alg.BlockSize / 8);

            var cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(input, 0, input.Length);
            cs.Close();

            return ms.ToArray();
        }

        #endregion
    }
}
