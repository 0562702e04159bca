/*
 * One income band: the income, the maximum benefit, and two optional amounts that may be null.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Support.BusinessEntities
{
    public class TrancheMontantRente
    {
        public int MontantRevenu { get; set; }

        public int MontantRenteMaximale { get; set; }

        public int? MontantRenteAssuranceEmploi { get; set; }

        public int? MontantRenteMaximaleRegroupementContrat { get; set; }
    }
}
