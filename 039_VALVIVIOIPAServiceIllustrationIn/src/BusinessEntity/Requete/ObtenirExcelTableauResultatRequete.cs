/*
 * Carries a policy id and a flag that says whether display rules apply.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    public class ObtenirExcelTableauResultatRequete
    {
        public int PoliceId { get; set; }
        public bool AppliquerReglesAffichage { get; set; }
    }
}
