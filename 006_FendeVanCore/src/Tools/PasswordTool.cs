/*
 * Hashes a password by appending the salt, encoding as UTF-8, taking SHA-512 and returning Base64;
 * verification recomputes the hash and compares the strings ordinally.
 */
namespace FendeVan.Core.Tools
{
    using System;
    using System.Security.Cryptography;

    public static class PasswordTool
    {
        public static string HashPassword(string password, string salt)
        {
            byte[] bytes = new byte[0];
            HashAlgorithm hash = new SHA512Managed();

            // The salt goes after the password, the reverse of SHA512HasherTool.HashWithSeed, so
            // their outputs differ for the same inputs.
            var saltedPassword = password + salt;
            bytes = hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(saltedPassword));

            return Convert.ToBase64String(bytes);
        }

        public static bool VerifyPassword(string password, string salt, string hash)
        {
            return HashPassword(password, salt).Equals(hash);
        }
    }
}
