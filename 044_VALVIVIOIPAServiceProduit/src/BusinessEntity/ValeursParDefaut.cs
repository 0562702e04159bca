/*
 * Holds one default value, a platform given as a string.
 */
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Produit.BusinessEntity
{
    public class ValeursParDefaut : IValeursParDefaut
    {
        public string PlateformeParDefaut { get; set; }
    }
}
