/*
 * One coverage entry in IInfoAssureXPert.ListeCouvertureXPert; CategorieProtection and
 * FamilleProtection have the same names and types as in IXml201ConfigCouverture.
 */
namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity
{
    public interface ICouvertureXPert
    {
        string CategorieProtection { get; set; }
        string CodePlan { get; set; }
        string IndicateurPreferentiel { get; set; }
        double MontantCouvertureEquivalent { get; set; }
        string TypeDemande { get; set; }
        int FamilleProtection { get; set; }
    }
}
