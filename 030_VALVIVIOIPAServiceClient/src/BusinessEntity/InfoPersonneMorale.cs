/*
 * Plain data for a legal person: its id, business name, a numeric name-type code and a
 * policyholder flag.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Client.BusinessEntity
{
    public class InfoPersonneMorale : IInfoPersonneMorale
    {
        public int PersonneMoraleId { get; set; }

        public string RaisonSocialeNom { get; set; }

        public int TypeRaisonSociale { get; set; }

        public bool EstPreneur { get; set; }
    }
}
