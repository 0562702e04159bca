/*
 * Declares the business-component lookup that lists the legal persons linked to a policy, returned
 * as business entities.
 */
using System.Collections.Generic;
using IIPAPersonneMorale = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoPersonneMorale;
using IIPAAssemblyClientPersonneMorale = VALVIVIO.IPA.Service.Client.Interface.Assembleur.IInfoPersonneMorale;
using IPolicyEX = FendeVan.Clients.Quanedor.Core.Models.IPAPolicyEx;
using IPAFendeVanDbContext = FendeVan.Clients.Quanedor.Core.Models.DatabaseContext.IIPAFendeVanDbContext;

namespace VALVIVIO.IPA.Service.Client.Interface.BusinessComponent
{
    public interface IPersonneMorale
    {
        /// <summary>
        /// Returns an IList, so callers can count or index the legal persons directly.
        /// </summary>
        IList<IIPAPersonneMorale> ObtenirPersonneMorales(int idPolice);
    }
}
