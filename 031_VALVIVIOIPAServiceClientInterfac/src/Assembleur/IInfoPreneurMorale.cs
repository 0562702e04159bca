/*
 * Declares how legal-person business entities are turned into legal-person policyholder entities,
 * either one at a time or as a sequence.
 */
using System.Collections.Generic;
using IIPAPreneurMorale = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoPreneurMorale;
using IIPAPersonneMorale = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoPersonneMorale;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Client.Interface.Assembleur
{
    /// <summary>
    /// Interface de contrat d'assembleur pour entité de preneur morale.
    /// </summary>
    public interface IInfoPreneurMorale
    {
        /// <summary>
        /// Sequence form, giving one policyholder result per legal person passed in; it is the
        /// counterpart of the single-entity method below.
        /// </summary>
        IEnumerable<IIPAPreneurMorale> AssemblerPreneursMoral(IEnumerable<IIPAPersonneMorale> infoPersonnesMorale);
        IIPAPreneurMorale AssemblerPreneurMoral(IIPAPersonneMorale ipaPersonneMorale);
    }
}
