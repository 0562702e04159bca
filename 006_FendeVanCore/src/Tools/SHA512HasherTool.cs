/*
 * Computes SHA-512 over the UTF-8 bytes of a string and returns the 64-byte digest as an
 * 88-character Base64 string.
 */
namespace FendeVan.Core.Tools
{
    using System.Security.Cryptography;
    using System.Text;

    public class SHA512HasherTool : Interfaces.IHasherTool
    {
        /// <summary>
        /// Hash a string
        /// </summary>
        /// <param name="data">
        /// Data to hash
        /// </param>
        /// <returns>
        /// The hashed value of the data, in base 64 (the hash's bytes read as UTF-8 lost those that
        /// make no character and kept NUL characters)
        /// </returns>
        public string Hash(string data)
        {
            var sha512 = SHA512.Create();
            var hashedValue = sha512.ComputeHash(Encoding.UTF8.GetBytes(data));
            return System.Convert.ToBase64String(hashedValue);
        }

        public string HashWithSeed(string data, string seed)
        {
            // The seed is prefixed to the data, so HashWithSeed(d, s) equals Hash(s + d); a null
            // seed concatenates as an empty string.
            return Hash(seed + data);
        }

        public string UnHash(string data)
        {
            var sha512 = SHA512.Create();
            var hashedValue = sha512.ComputeHash(Encoding.UTF8.GetBytes(data));
            return System.Convert.ToBase64String(hashedValue);
        }
    }
}
