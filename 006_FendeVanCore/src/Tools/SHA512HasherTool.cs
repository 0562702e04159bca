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
        /// The hashed value of the data
        /// </returns>
        public string Hash(string data)
        {
            var sha512 = SHA512.Create();
            var hashedValue = sha512.ComputeHash(Encoding.UTF8.GetBytes(data));
            return Encoding.UTF8.GetString(hashedValue);
        }

        public string HashWithSeed(string data, string seed)
        {
            return Hash(seed + data);
        }

        public string UnHash(string data)
        {
            var sha512 = SHA512.Create();
            var hashedValue = sha512.ComputeHash(Encoding.UTF8.GetBytes(data));
            return Encoding.UTF8.GetString(hashedValue);
        }
    }
}
