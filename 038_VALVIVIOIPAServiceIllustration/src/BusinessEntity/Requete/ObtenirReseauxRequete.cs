/*
 * Request with no fields; its type alone identifies it.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class ObtenirReseauxRequete : IObtenirReseauxRequete
    {
    }
}
