/*
 * Request for a policy's insureds; DateEffective may be null.
 */
using System;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public interface IObtenirAssuresRequete
    {
        int PoliceId { get; set; }
        DateTime? DateEffective { get; set; }
    }
}
