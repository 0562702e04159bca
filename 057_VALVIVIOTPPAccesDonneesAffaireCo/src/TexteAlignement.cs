/*
 * Names the two text alignments, with Left as 0 and Right as 1.
 */
namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    public enum TexteAlignement
    {
        Left = 0, Right = 1
    }
}
