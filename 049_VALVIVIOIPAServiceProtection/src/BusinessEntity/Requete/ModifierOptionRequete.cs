/*
 * Wraps one option change with an optional policy id; unlike the other change requests it carries
 * no command.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete
{
    public class ModifierOptionRequete : IModifierOptionRequete
    {
        public IOption Option { get; set; }
        public int? PoliceId { get; set; }
    }
}
