/*
 * Declares the arithmetic for the maximum rent: raising the income by a capped percentage, and
 * interpolating between two tranches.
 */
namespace VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents
{
    public interface IMontantRenteMaximum
    {
        int CalculerMontant(int montantInferieur, int montantSuperieur, int montantRevenu, int trancheRevenuInferieur,
            int trancheRevenuSuperieur, int multipleArrondi);
        int MajorerMontantRevenu(int montantRevenu, int tauxMajoration, int montantMaxMajoration);
    }
}
