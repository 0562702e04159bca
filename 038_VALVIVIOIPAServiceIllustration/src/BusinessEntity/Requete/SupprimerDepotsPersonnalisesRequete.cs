/*
 * Policy id with an optional duration, which may be left null.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class SupprimerDepotsPersonnalisesRequete : ISupprimerDepotsPersonnalisesRequete
    {
        public int PoliceId { get; set; }

        public int? Duree { get; set; }
    }
}
