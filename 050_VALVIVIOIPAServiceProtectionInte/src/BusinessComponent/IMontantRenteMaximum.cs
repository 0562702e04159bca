/*
 * Contract that reads a police's product family through a database context, then maps a family to
 * its IPAInvalidite value.
 */
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    /// <summary>
    /// Interface MontantRente
    /// </summary>
    public interface IMontantRenteMaximum
    {
        PolicyProductType ObtenirFamille(int policyId, IIPAFendeVanDbContext contexteBD);

        /// <summary>
        /// Takes only the family and no database context.
        /// </summary>
        IPAInvalidite ObtenirIPAInvalidite(PolicyProductType famille);
    }
}
