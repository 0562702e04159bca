/*
 * Request for ObtenirMontantRenteMaximum; TauxMajoration is nullable, while MultipleArrondi and
 * MontantMaxMajoration read 0 when unset.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Support.Requests
{
    public class MontantRenteMaximumRequete
    {
        public int CodeFamille { get; set; }

        public int MontantRevenu { get; set; }

        public bool IndicateurMajoration { get; set; }

        public int? TauxMajoration { get; set; }

        public bool IndicateurRegroupementContrat { get; set; }

        public bool IndicateurAssuranceEmploi { get; set; }

        public int MultipleArrondi { get; set; }

        public int MontantMaxMajoration { get; set; }
    }
}
