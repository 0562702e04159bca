/*
 * Declares how client business entities are turned into natural-person policyholder entities,
 * either one at a time or as a sequence.
 */
using System.Collections.Generic;
using IIPAPreneurPhysique = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoPreneurPhysique;
using IIPAClient = VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.IInfoClient;
using FendeVan.Clients.Quanedor.Core.Models;

namespace VALVIVIO.IPA.Service.Client.Interface.Assembleur
{
    /// <summary>
    /// Interface de contrat pour assembleur d'entité de preneur physique.
    /// </summary>
    public interface IInfoPreneurPhysique
    {
        /// <summary>
        /// Takes client business entities rather than database models, so Insured records have to
        /// be assembled into clients first.
        /// </summary>
        IEnumerable<IIPAPreneurPhysique> AssemblerPreneursPhysique(IEnumerable<IIPAClient> infosClient);
        IIPAPreneurPhysique AssemblerPreneurPhysique(IIPAClient infoClient);
    }
}
