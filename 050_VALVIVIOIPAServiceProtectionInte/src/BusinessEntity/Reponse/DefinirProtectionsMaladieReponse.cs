/*
 * Ids of the illness protection added and of the one removed; both stay 0 unless set.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class DefinirProtectionsMaladieReponse
    {
        public int IdProtectionMaladieAjoute { get; set; }

        public int IdProtectionMaladieRetire { get; set; }
    }
}
