/*
 * Input for adding a guarantee to a policy and client, optionally under a root guarantee, with the
 * product code as text and an optional permanent extra premium.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class AjouterGarantieRequete
    {
        public int PoliceId { get; set; }
        public int ClientId { get; set; }
        public int? RootGarantieId { get; set; }
        public string ProductCode { get; set; }
        public int? SurprimePerm { get; set; }
    }
}
