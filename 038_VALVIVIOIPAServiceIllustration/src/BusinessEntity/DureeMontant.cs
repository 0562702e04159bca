/*
 * Pairs an int duration with a decimal amount; deposit requests carry lists of these.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity
{
    public class DureeMontant : IDureeMontant
    {
        public int Duree
        {
            get;set;
        }

        public decimal Montant
        {
            get;set;
        }
    }
}
