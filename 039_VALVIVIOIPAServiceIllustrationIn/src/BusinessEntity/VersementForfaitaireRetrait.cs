/*
 * One entry holds a whole-number duration and a decimal amount, for a payment or a withdrawal.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity
{
    public class VersementForfaitaireRetrait
    {
        public int Duree { get; set; }
        public decimal Montant { get; set; }
    }
}
