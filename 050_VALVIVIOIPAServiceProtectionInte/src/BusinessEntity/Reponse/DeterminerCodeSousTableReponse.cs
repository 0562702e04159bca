/*
 * Carries two sub-table codes, St1 and St2, as plain strings.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class DeterminerCodeSousTableReponse
    {
        public string St1 { get; set; }

        public string St2 { get; set; }
    }
}
