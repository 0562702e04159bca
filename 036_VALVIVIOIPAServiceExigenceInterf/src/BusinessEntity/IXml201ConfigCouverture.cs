/*
 * Pairs a protection category and family with an integer PourcentageEquivalence; this type places
 * no limit on its range.
 */
namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity
{
    public interface IXml201ConfigCouverture
    {
        string CategorieProtection { get; set; }
        int FamilleProtection { get; set; }
        int PourcentageEquivalence { get; set; }
    }
}
