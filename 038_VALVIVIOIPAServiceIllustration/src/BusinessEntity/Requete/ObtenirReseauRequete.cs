/*
 * Request for one network id; its interface lives in a differently ordered namespace.
 */
using VALVIVIO.IPA.Service.Interface.Illustration.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class ObtenirReseauRequete : IObtenirReseauRequete
    {
        public int ReseauId { get; set; }
    }
}
