/*
 * Internal to this assembly; names a protection id and a policy product code.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete
{
    internal class OptionRemplacerAssureRequete : IOptionRemplacerAssureRequete
    {
        public int ProtectionId { get; set; }
        public string PolicyProductCode { get; set; }
    }
}
