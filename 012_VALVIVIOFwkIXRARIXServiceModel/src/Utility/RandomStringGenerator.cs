using System.Security.Cryptography;
using System.Text;

namespace VALVIVIO.Fwk.IXRARIX.ServiceModel.Utility
{
    /// <summary>
    /// Génère les numéros de confirmation du journal : 10 caractères pris parmi les majuscules
    /// et les chiffres, sans O, 0, I ni 1 pour qu'ils se lisent sans ambiguïté.
    /// </summary>
    internal class RandomStringGenerator
    {
        private const string Caracteres = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        private const int Longueur = 10;

        public string Generate()
        {
            byte[] octets = new byte[Longueur];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(octets);
            }
            var sb = new StringBuilder(Longueur);
            foreach (byte octet in octets)
            {
                // 32 characters divide 256 evenly, so each one is equally likely.
                sb.Append(Caracteres[octet % Caracteres.Length]);
            }
            return sb.ToString();
        }
    }
}
