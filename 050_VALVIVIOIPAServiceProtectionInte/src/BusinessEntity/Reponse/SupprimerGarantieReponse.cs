/*
 * Two flags reporting whether the guarantee was a root and whether a root was deleted.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class SupprimerGarantieReponse
    {
        public bool RootAEteSupprime { get; set; }
        public bool GarantieEstRoot { get; set; }
    }
}
