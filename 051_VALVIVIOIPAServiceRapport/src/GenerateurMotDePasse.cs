/*
 * Builds random passwords of the requested length, each character drawn from a fixed 73-character
 * set through a shared cryptographic generator with rejection sampling.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace VALVIVIO.IPA.Service.Rapport
{
    public class GenerateurMotDePasse : IGenerateurMotDePasse
    {
        const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789!@#$%^&*()_";

        private static readonly RNGCryptoServiceProvider _random = new RNGCryptoServiceProvider();

        public string Generer(int longueur)
        {
            return new string(Enumerable.Repeat(chars, longueur)
              .Select(s => s[IndexAleatoire(s.Length)]).ToArray());
        }

        private static int IndexAleatoire(int maximum)
        {
            var octets = new byte[4];
            // For 73 this is 4294967264, a multiple of 73; redrawing values at or above it makes
            // every remainder equally likely.
            uint limite = uint.MaxValue - (uint.MaxValue % (uint)maximum);
            uint valeur;
            do
            {
                _random.GetBytes(octets);
                valeur = BitConverter.ToUInt32(octets, 0);
            } while (valeur >= limite);
            return (int)(valeur % (uint)maximum);
        }
    }
}
