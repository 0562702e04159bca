/*
 * Asks for a policy's insureds, optionally as of a given effective date.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using System;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete
{
    public class ObtenirAssuresRequete : IObtenirAssuresRequete
    {
        public int PoliceId { get; set; }
        public DateTime? DateEffective { get; set; }
    }
}
