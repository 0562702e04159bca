/*
 * Turns a string into a checksum string; GenerateurChecksum implements it.
 */
namespace VALVIVIO.TPP.Exigences.Commun
{
    public interface IGenerateurChecksum
    {
        string GenererChecksum(string chaine);
    }
}
