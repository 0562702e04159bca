/*
 * Pairs a policy id with the ICotationSpecialePolice flags to apply; the flags object is null
 * unless set.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class ModifierCotationSpecialePoliceRequete : IModifierCotationSpecialePoliceRequete
    {
        public ICotationSpecialePolice CotationSpecialePolice { get; set; }
        public int PoliceId { get; set; }
    }
}
