/*
 * A single grid row carrying a Type, an IndPreferentiel string and a double Montant.
 */
namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity
{
    public class GrilleParType
    {
        public string Type { get; set; }
        public string IndPreferentiel { get; set; }
        public double Montant { get; set; }
    }
}
