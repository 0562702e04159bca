/*
 * Hashes a string with MD5 and decodes the raw hash bytes with the platform default encoding, not
 * hex, so the text result depends on the code page.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace VALVIVIO.TPP.Exigences.Commun
{
    public class GenerateurChecksum : IGenerateurChecksum
    {
        public string GenererChecksum(string chaine)
        {
            using (var md5 = MD5.Create())
            {
                return Encoding.Default.GetString(md5.ComputeHash(new MemoryStream(Encoding.Default.GetBytes(chaine))));
            }
        }
    }
}
